/*
 * Manages two parallel string lists, where entry i of list 0 pairs with entry i of list 1, and
 * stores each list in its own BinaryFormatter file. Init must run before the other members and
 * SetFilePath before LoadData or SaveData. GetRegistNum reports a count only while both lists have
 * the same length. Search, AddRegist and Remove all depend on that count, so the pairing stays
 * intact only when both lists change together. LoadFile uses RegistListBinder from REGIST_LIST.cs.
 */
using System;
using System.Collections;

using System.IO;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
///////////////////////////////////////////////////////////////////////////////
// 説明  登録項目管理(2つ用)    ComboBox(ItemsCollection)2つ分の内部管理に使用
// 機能  ComboBox(ItemsCollection)内容の内部管理
///////////////////////////////////////////////////////////////////////////////
namespace SuperMultiMode
{
    public struct REGIST_LIST_2
	{
		//**********************************************************************/
		// 定義区
		#region メンバー変数
		//**********************************************************************/
		// 定義区
		// メンバー変数宣言領域
		//**********************************************************************/
		public ArrayList[]	m_RegistArray;	   //登録配列
		public string[]		m_strFilePath;	//登録ファイルのパス
		#endregion

		#region 初期化
		public void Init()
		{
			m_RegistArray   = new ArrayList[2];
			m_strFilePath   = new string[2];
			m_RegistArray[0] = new ArrayList();
			m_RegistArray[1] = new ArrayList();
		}
		#endregion

		#region セットパス
		public void SetFilePath (string strPath0,string strPath1)
		{
			m_strFilePath[0] = strPath0;
			m_strFilePath[1] = strPath1;
		}
		#endregion

		#region 登録数取得
		///<summary>　登録データ数を取得する</summary>
		/// <returns>登録数</returns>
		public int GetRegistNum()
		{
			int nRes1 = 0;
			int nRes2 = 0;

			try
			{
				// Before Init the array is null, so this throws NullReferenceException, which is
				// caught here and turned into a count of 0.
				nRes1 = m_RegistArray[0].Count;
				nRes2 = m_RegistArray[1].Count;
			}
			catch (NullReferenceException)
			{
				nRes1 = 0;
				nRes2 = 0;
			}
			// Unequal lengths count as empty. For example, lengths 3 and 2 give 0, so Search finds
			// nothing.
			if (nRes1 != nRes2)
			{
				nRes1 = 0;
			}


			return nRes1;
		}
		#endregion

		/// <summary>
		/// 要素を追加する　同じデータがあったらスルー
		/// </summary>
		public bool AddRegist(string strData0, string strData1)
        {
			if (string.IsNullOrEmpty(strData0))
			{ return false; }

			if (string.IsNullOrEmpty(strData1))
			{ return false; }

			// Null or empty values are rejected above, and the method returns false for them.
			if ((GetRegistNum() > 0) && m_RegistArray[0].Contains(strData0))
			{
				int     nNum = -1;
				nNum = Search(0, strData0);
				// An existing key updates its partner instead of adding a pair. For example,
				// ("A","x") plus AddRegist("A","y") gives ("A","y"), and the count is unchanged.
				if (nNum >= 0)
				{
					//同じProductIDがあったら、Productの文字列を更新する
					m_RegistArray[1][nNum] = strData1;
				}
				else
				{
					return false;
				}
            }
			else
			{
				// Both lists grow together, so their indexes stay paired. If the lengths already
				// differed, for example 2 and 1, they still differ after this, as 3 and 2.
				m_RegistArray[0].Add(strData0); 
				m_RegistArray[1].Add(strData1); 
			}
			return true;
        }

		#region ArrayListの要素を削除
		public bool RemoveAt(int nIndex)
		{
			// The index must exist in both lists so that the whole pair is removed.
			if ((m_RegistArray[0].Count > nIndex) && (m_RegistArray[1].Count > nIndex))
			{
				m_RegistArray[0].RemoveAt(nIndex);
				m_RegistArray[1].RemoveAt(nIndex);
			}
			else
			{
				return false;
			}
			return true;
		}
		#endregion 

		#region ArrayListの要素を削除
		//******************************************************
		//機能　ArrayListの要素を削除します
		//      
		//引数　RemoveData:削除したい値
		//戻り値　なし
		//
		//備考  指定した値がArrayListの中にあれば、その要素を削除します
		//     
		//******************************************************
		public void Remove(int nRow, string strData)
        {
			int	nNum = -1;
			// nRow selects the list to match in. For example, Remove(1, "y") finds the entry by
			// its list-1 value and then removes both halves of that pair.
			nNum = Search(nRow, strData );
			if (nNum >= 0)
			{
				RemoveAt(nNum);
			}
		}
		#endregion

		public int Search(int nRow, string strData)
		{
			int	i;
			int	nRes = -1;
			int nNum = GetRegistNum();

			if (nNum > 0)
			{
				// Only the first GetRegistNum entries are scanned, and the first entry equal to
				// strData by string == wins.
				for( i = 0; i < nNum; i++ )
				{
					if( (string)m_RegistArray[nRow][i] == strData )
					{
						nRes = i;
						break;
					}
				}
			}
			return nRes;
		}
			#region 1データ取得
		public string GetData( int nRow, int nIndex)
		{
			string strRes = "";
			// nRow must be 0 or 1, because the array holds two lists.
			if( m_RegistArray[nRow].Count > nIndex )
			{
				strRes = (string)m_RegistArray[nRow][nIndex];
			}
			return strRes;

		}
		#endregion
		
		#region 1データセット
		public void SetData( int nRow, string strData, int nIndex)
		{
			if( m_RegistArray[nRow].Count > nIndex )
			{
				m_RegistArray[nRow][nIndex] = strData;
			}

		}
		#endregion


		
		#region データ読み込み
		/// <summary>
		/// データを読み込む
		/// ArrayList構造体には、
		/// ComboBox.ItemsCollection同様のデータが蓄積される。
		/// </summary>
		/// <returns>上手くいってtrue　、読み込み失敗false</returns>
		public bool LoadData( )
		{
			bool	bRes = true;
			if( File.Exists( m_strFilePath[0] ) )
			{
				m_RegistArray[0] = LoadFile( m_strFilePath[0] );

				// List 0 is already replaced at this point. If the second file is missing, the
				// lists can end up different lengths, and GetRegistNum then returns 0.
				if (File.Exists(m_strFilePath[1]))
				{
					m_RegistArray[1] = LoadFile(m_strFilePath[1]);
				}
				else
				{
					bRes = false;
				}
			}
			else
			{
				bRes = false;
				return bRes ;
			}
			return bRes;

		}
		#endregion

		#region データ保存
		public bool SaveData( )
		{
			// i selects both the list and its matching path.
			for( int i=0; i<2; i++ )
			{
				SaveFile( m_RegistArray[i], m_strFilePath[i] );
				SaveFile( m_RegistArray[i], m_strFilePath[i] );
			}
	
			return true;
		}
		#endregion

		#region データ保存
		//ファイルにデータを保存する
		//9引数：保存するオブジェクト
		//二引数：保存ファイル名
		void SaveFile( ArrayList ar, string filename )
		{
			BinaryFormatter binaryFormatter= new BinaryFormatter();
			FileStream fileStream= new FileStream(filename,FileMode.Create);
			try
			{
				binaryFormatter.Serialize(fileStream,ar );
			}
			finally
			{
				fileStream.Close();
			}
		}
		#endregion

		#region データ読み込み
		ArrayList LoadFile(string filename)
		{
			BinaryFormatter binaryFormatter = new BinaryFormatter();
			binaryFormatter.Binder = new RegistListBinder();
			FileStream fileStream = new FileStream( filename, FileMode.Open);
			ArrayList ar;
			try
			{
				ar = (ArrayList) binaryFormatter.Deserialize(fileStream);
			}
			finally
			{
				fileStream.Close();
			}

			return ar;
		}
		#endregion
	}
}
