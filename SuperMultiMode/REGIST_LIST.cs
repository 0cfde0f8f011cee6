/*
 * Holds a list of strings in an ArrayList, like the items of a ComboBox, and keeps it in a file
 * through BinaryFormatter. Init must run before any other member, since none of them checks for a
 * null list. SetFilePath supplies the path that LoadData and SaveData use. Loading passes through
 * RegistListBinder, which lets only an ArrayList of strings be rebuilt from the file.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;

///////////////////////////////////////////////////////////////////////////////
// 説明  登録項目管理(1つ用)　ComboBox(ItemsCollection)内容の内部管理に使用
// 機能  ComboBox(ItemsCollection)内容の内部管理
///////////////////////////////////////////////////////////////////////////////
namespace SuperMultiMode
{
    public struct REGIST_LIST
	{
		//**********************************************************************/
		// 定義区
		#region メンバー変数
		//**********************************************************************/
		// 定義区
		// メンバー変数宣言領域
		//**********************************************************************/
        public System.Collections.ArrayList m_RegistArray;	   //登録配列

		public string m_strFilePath;	//登録ファイルのパス
		#endregion

		#region 初期化
		public void Init()
		{
			m_RegistArray = new ArrayList();
		}
		#endregion

		#region セットパス
		public void SetFilePath(string strPath)
		{
			m_strFilePath = strPath;
		}
		#endregion

		#region 登録数取得
		public int GetRegistNum()
		{
			return m_RegistArray.Count;
		}
		#endregion

		#region 登録追加
		public bool AddRegist(string strData)
		{
			bool	bRes = true;

			if( strData != null && strData.Length > 0 )
			{
				// Only non-empty strings are checked for duplicates, and a duplicate returns false
				// without being added. Null and "" are appended on every call.
				if( m_RegistArray.Contains(strData) )
				{
					return false;
				}
			}
			m_RegistArray.Add( strData );
	
			return bRes;
		}
		#endregion

		#region 登録追加
		public bool AddRegist2(string strData )
		{
			bool	bRes = true;
			// Appends without any check, so duplicates are kept.
			m_RegistArray.Add( strData );
	
			return bRes;
		}
		#endregion

		#region ArrayListの要素を削除
		public bool RemoveAt(int nIndex)
		{
			// An index at or past Count returns false and leaves the list as it is.
			if( m_RegistArray.Count > nIndex )
			{
				m_RegistArray.RemoveAt( nIndex );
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
		public void Remove(string strData)
		{
			m_RegistArray.Remove(strData);
		}
		#endregion

		#region 1データ取得
		public string GetData( int nIndex)
		{
			string strRes = "";
			// An index at or past Count gives "" instead of an element.
			if( m_RegistArray.Count > nIndex )
			{
				strRes = (string)m_RegistArray[nIndex];
			}
			return strRes;

		}
		#endregion
		
		#region 1データセット
		public void SetData( string strData, int nIndex)
		{
			if( m_RegistArray.Count > nIndex )
			{
				m_RegistArray[nIndex] = strData;
			}

		}
		#endregion


		
		#region データ読み込み
		public bool LoadData( )
		{
			if( File.Exists( m_strFilePath ) )
			{
				// The whole list is replaced by the file contents. LoadFile catches nothing, so
				// errors from opening or deserializing reach the caller.
				m_RegistArray = LoadFile( m_strFilePath );
			}
			else
			{
				return false;
			}
			return true;

		}
		#endregion

		#region データ保存
		public bool SaveData( )
		{
			SaveFile( m_RegistArray, m_strFilePath );
	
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
			// FileMode.Create truncates an existing file, so the old list is fully replaced.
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
			// The binder decides which types the stream may create during Deserialize.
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

	// 登録ファイルの読み込みで文字列リスト以外の型を拒否する
	internal sealed class RegistListBinder : SerializationBinder
	{
		public override Type BindToType(string assemblyName, string typeName)
		{
			// Only ArrayList, string and object[] pass, matched by full type name, and
			// assemblyName is ignored. Any other type throws SerializationException, which stops
			// Deserialize.
			if (typeName == typeof(ArrayList).FullName || typeName == typeof(string).FullName || typeName == typeof(object[]).FullName)
			{
				return Type.GetType(typeName);
			}
			throw new SerializationException(typeName);
		}
	}
}
