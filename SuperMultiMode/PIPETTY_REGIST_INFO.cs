/*
 * Keeps up to four records of connected pipettes, their type, maximum volume, ID, MAC address, COM
 * port and device number, and stores part of them in a binary file. Init must run first, because
 * it allocates the four-slot array that every other method indexes without a null check.
 * SetFilePath supplies the path that LoadData and SaveData pass to LoadFile and SaveFile. Copies
 * of this struct share one array, since m_PipettyInfo is a reference.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;

///////////////////////////////////////////////////////////////////////////////
// 説明  接続成功したピペクリ情報を格納しておく構造体 
// 機能  ピペクリCの情報を管理してしておく情報の内部管理に使用
///////////////////////////////////////////////////////////////////////////////
namespace SuperMultiMode
{
    public struct PIPETTY_REGIST_INFO
	{
		//**********************************************************************/
		// 定義区
		#region メンバー変数
		//**********************************************************************/
		// 定義区
		// メンバー変数宣言領域
		//**********************************************************************/
        public PIPETTY_INFO[] m_PipettyInfo;
        public string m_strFilePath;	//登録ファイルのパス
		#endregion

		#region 初期化
		public void Init()
		{
			// Each slot is reset to -1 for type and device number, 0 for volume and empty strings.
			// Right after Init, IsAllDeviceClose is true and SearchMacAddressIndex("") returns 0.
			m_PipettyInfo = new PIPETTY_INFO[4];
			for( int i = 0; i < 4; i++)
			{
				m_PipettyInfo[i].nType			= -1;
				m_PipettyInfo[i].wMaxVolume		=  0;
				m_PipettyInfo[i].strId			= "";
				m_PipettyInfo[i].strMacAddress	= "";
				m_PipettyInfo[i].strComPort		= "";
				m_PipettyInfo[i].nDeviceNo		= -1;
			}
		}
		#endregion

		#region セットパス
		public void SetFilePath(string strPath)
		{
			m_strFilePath = strPath;
		}
		#endregion

		#region 1データ取得
		public PIPETTY_INFO GetData( int nIndex)
		{
			// Indexes outside 0–3 throw IndexOutOfRangeException from the array itself.
			return m_PipettyInfo[nIndex];
		}
		#endregion
		
		#region 1データセット
		public void SetData( PIPETTY_INFO PipettyInfo, int nIndex)
		{
			m_PipettyInfo[nIndex] = PipettyInfo;
		}
		#endregion


		
		#region データ読み込み
		public bool LoadData( )
		{
			if( File.Exists( m_strFilePath ) )
			{
				// LoadFile writes the slots in place, so a read that fails part way leaves the
				// earlier slots already overwritten.
				if( !LoadFile( m_strFilePath ) ) return false;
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
			SaveFile( m_strFilePath );
	
			return true;
		}
		#endregion

		#region データ保存
		//ファイルにデータを保存する
		//9引数：保存するオブジェクト
		//二引数：保存ファイル名
		private bool SaveFile( string filename )
		{
			bool bRes;
			FileStream fileStream= new FileStream(filename,FileMode.Create);
			BinaryWriter binaryWriter;

			binaryWriter = new BinaryWriter(fileStream);

			try 
			{
				// Slots 0–2 are written, each in the fixed order nType, wMaxVolume, ID, MAC, COM
				// port. Slot 3 and nDeviceNo are not stored, and LoadFile must read the fields
				// back in this same order.
				for (int i = 0;i < 3;i++)
				{
					binaryWriter.Write(m_PipettyInfo[i].nType);
					binaryWriter.Write(m_PipettyInfo[i].wMaxVolume) ;
					binaryWriter.Write(m_PipettyInfo[i].strId) ;
					binaryWriter.Write(m_PipettyInfo[i].strMacAddress);
					binaryWriter.Write(m_PipettyInfo[i].strComPort);
				}

				bRes = true;
			}
			catch (SerializationException)
			{
				bRes = false;
			}

			// Cleanup
			binaryWriter.Close();
			fileStream.Close();

			return bRes;
		}
		#endregion

		#region データ読み込み
		bool LoadFile(string filename)
		{
			FileStream fileStream = new FileStream( filename, FileMode.Open);
			BinaryReader binaryReader;

			binaryReader = new BinaryReader(fileStream);

			bool bRes;
			try 
			{
				for (int i = 0;i < 3;i++)
				{
					// The read widths must match the byte counts that SaveFile's Write overloads
					// produced for these fields. BinaryWriter writes strings with a length prefix,
					// and ReadString expects that prefix.
					m_PipettyInfo[i].nType			= binaryReader.ReadInt16();
					m_PipettyInfo[i].wMaxVolume		= binaryReader.ReadUInt16() ;
					m_PipettyInfo[i].strId			= binaryReader.ReadString() ;
					m_PipettyInfo[i].strMacAddress	= binaryReader.ReadString();
					m_PipettyInfo[i].strComPort		= binaryReader.ReadString();
				}

				bRes = true;
			}
			catch (EndOfStreamException)
			{
				// A file that holds fewer than three complete records runs past its end here, and
				// the method returns false.
				bRes = false;
			}
			catch (SerializationException)
			{
				bRes = false;
			}
			finally
			{
				// Cleanup
				binaryReader.Close();
				fileStream.Close();
			}

			return bRes;
		}
		#endregion

		public bool IsAllDeviceClose()
		{
			bool	bRes = true;
			for( int i = 0; i < 4; i++)
			{
				// All four slots are checked, and one slot with a device number of 0 or more makes
				// the result false.
				if( m_PipettyInfo[i].nDeviceNo >= 0 )
				{
					bRes = false;
					break;
				}
			}
			return bRes;
		}

		public int SearchMacAddressIndex(string strMacAddress)
        {
			int nRes = -1;

			// Only slots 0–2 are searched, which is the range the file keeps. The first equal MAC
			// wins, and -1 means no match.
			for (int i = 0; i < 3; i++)
			{
				if (m_PipettyInfo[i].strMacAddress == strMacAddress )
				{
					nRes = i;
					break;
				}
			}
			return nRes;
        }
	}

}
