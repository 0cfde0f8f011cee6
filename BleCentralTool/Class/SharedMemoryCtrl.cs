/*
 * Creates and manages ten named memory-mapped areas that let this program exchange data with
 * another process: eight per-channel send/receive areas, one common area and one 16-byte
 * connection-status area. Initialize must run first because it allocates the arrays every other
 * method indexes, and CreateSharedMemory then creates the areas and marks each one open. The
 * send/receive methods read or write a 2-byte count plus a data block at fixed offsets in one
 * channel's area, while the status methods treat the status area as one Int16 per device. BLE
 * addresses are kept per channel so ConnectDeviceByAddress can find a channel and start
 * communication through the registered BLECentral. Terminate disposes every accessor and mapping.
 */
using System;
using System.Text;
using System.IO.MemoryMappedFiles;

namespace LormeNix.BleCentralClass
{
    public class SharedMemoryCtrl
    {

        #region メンバ変数    ///////////////////////////////////////////////////////
        /// <summary>
        /// Each channel area is 512 bytes, split into two halves. The send count sits at offset 0
        /// and send data runs from 2 to 255, giving 254 bytes. The receive count sits at 256 and
        /// receive data runs from 258 to 511, also 254 bytes.
        /// </summary>
        public const int GARMETRO_SHARED_MEM_SIZE = 512;     //ICLプロセス間通信メモリのデータ格納領域サイズ
        public const int GARMETRO_SHARED_MEM_S_NUM_PTR = 0;     //送信バッファのデータ数（2バイト）
        public const int GARMETRO_SHARED_MEM_S_DATA_PTR = 2;     //送信バッファ データ格納領域
        public const int GARMETRO_SHARED_MEM_R_NUM_PTR = 256;   //受信バッファのデータ数（2バイト）
        public const int GARMETRO_SHARED_MEM_R_DATA_PTR = 258;   //受信バッファ データ格納領域

        /// <summary>
        /// The status area holds one Int16 per channel at offset device number × 2, so 16 bytes
        /// cover device numbers 0 to 7.
        /// </summary>
        public const int GARMETRO_SHARED_STATUS_SIZE = 16;      //ICLプロセス間通信メモリのデータ格納領域サイズ
        //以後、ステータス領域にデバイスの接続状態格納
        //状態遷移：未接続 → 接続 → 接続失敗
        //書き込みアクセス：AllDeviceManagerClass
        //読み込みアクセス：AlldeviceOrganizerClass

        private bool[] m_bIsOpen;          //各共有メモリの使用状態

        /// <summary>
        /// Nine is the count of device slots: Ch1–Ch8 use indexes 0–7 and the common area uses 8.
        /// The status area adds a tenth slot, so GARMETRO_SHARED_MEM_LOOP comes to 10.
        /// </summary>
        public const short GARMETRO_BLE_DEVICE_MAX = 9;         //BLEデバイスの最大数
        public const short GARMETRO_BLEDEV_CH_1 = 0;            //BLEデバイスCh1番
        public const short GARMETRO_BLEDEV_CH_2 = 1;            //BLEデバイスCh2番
        public const short GARMETRO_BLEDEV_CH_3 = 2;            //BLEデバイスCh3番
        public const short GARMETRO_BLEDEV_CH_4 = 3;            //BLEデバイスCh4番
        public const short GARMETRO_BLEDEV_CH_5 = 4;            //BLEデバイスCh5番
        public const short GARMETRO_BLEDEV_CH_6 = 5;            //BLEデバイスCh6番
        public const short GARMETRO_BLEDEV_CH_7 = 6;            //BLEデバイスCh7番
        public const short GARMETRO_BLEDEV_CH_8 = 7;            //BLEデバイスCh8番
        public const short GARMETRO_BLEDEV_COMMON = 8;          //BLEデバイス共通
        /// <summary>
        /// This has the same value as GARMETRO_STATUS_MEM_PTR, which is the index the status
        /// methods actually use.
        /// </summary>
        public const short GARMETRO_BLEDEV_STATUS = 9;          //BLEデバイスステータス

        //BLEデバイスStatus
        public const short GARMETRO_BLEDEV_NONE = 0;            //接続なし
        /// <summary>
        /// These are the Int16 values stored per device in the status area by SetBleDeviceStatus
        /// and read back by GetBleDeviceStatus.
        /// </summary>
        public const short GARMETRO_BLEDEV_CONNECT = 1;         //接続完了
        public const short GARMETRO_BLEDEV_UNREACH = -1;        //接続失敗
        public const short GARMETRO_BLEDEV_NULL_CONDITION = -2; //該当なし

        /// <summary>
        /// Indexed 0–9 like m_Accessor and m_bIsOpen. A null entry means that area was never
        /// created or has been closed.
        /// </summary>
        private MemoryMappedFile[] m_MemMappedFile;       //プロセス間通信用共有メモリ
        private MemoryMappedViewAccessor[] m_Accessor;    //共有メモリアクセスオブジェクト

        /// <summary>
        /// Has nine entries, but only indexes 0–7 are set, read or searched by the address methods.
        /// </summary>
        private string[] m_strBleDeviceAddress;               //各共有メモリに対応するBLEデバイスのアドレス

        /// <summary>
        /// Stays null until SetBLECentral is called. ConnectDeviceByAddress depends on it.
        /// </summary>
        private BleCentralTool.BLECentral m_BLECentral;       //BLECentralオブジェクト

        #endregion



        #region メンバ関数    ///////////////////////////////////////////////////////
        //プロセス間通信用共有メモリ使用可否取得
        public bool IsOpened(
            short nDeviceNo     //対象デバイス番号
            )
        {
            // Only negative numbers are rejected here. The number must also be below 10 to index
            // m_bIsOpen.
            if (nDeviceNo < 0)
            {
                return false;
            }

            return (m_bIsOpen[nDeviceNo]);
        }


        //終了
        public bool Terminate()
        {
            // Walks all ten slots, the eight channels plus common and status, and releases each
            // one.
            for (short nDeviceNo = 0; nDeviceNo < GARMETRO_SHARED_MEM_LOOP; nDeviceNo++)
            {
                // 確保した共有メモリの解放
                CloseSharedMemory(nDeviceNo);
                // 各通信メモリの使用可否初期化
                m_bIsOpen[nDeviceNo] = false;
            }
            return true;
        }


        //共有メモリ解放
        private bool CloseSharedMemory(
            short nDeviceNo     //対象デバイス番号
            )
        {
            bool bRet = false;

            // Out-of-range numbers return false and touch nothing. In range, the accessor is
            // disposed before the mapping that backs it, and each reference is nulled so a second
            // call is a no-op.
            if ((0 <= nDeviceNo) && (nDeviceNo < GARMETRO_SHARED_MEM_LOOP))
            {
                // アクセス用のポインタ解放
                if (m_Accessor[nDeviceNo] != null)
                {
                    m_Accessor[nDeviceNo].Dispose();
                    m_Accessor[nDeviceNo] = null;
                }
                // 共有メモリ解放
                if (m_MemMappedFile[nDeviceNo] != null)
                {
                    //共有メモリを閉じる
                    m_MemMappedFile[nDeviceNo].Dispose();
                    m_MemMappedFile[nDeviceNo] = null;
                }
                // 使用可否クリア
                m_bIsOpen[nDeviceNo] = false;
                bRet = true;
            }
            return bRet;
        }


        //送信データサイズ取得
        public Int16 GetSendBuffDataNumber(
            Int16 nDeviceNo     //対象デバイス番号
            )
        {
            // A result of -1 means the device number was negative or the area is not open; 0 means
            // the area is open but holds no send data.
            Int16 nSize = -1;

            if (nDeviceNo < 0)
            {
                return nSize;
            }

            // The count is read as a raw Int16 from offset 0 and is not checked against the
            // 254-byte data block.
            if ((m_bIsOpen[nDeviceNo] == true) && (m_Accessor[nDeviceNo] != null))
            {
                // 指定メモリ領域からデータ長参照
                nSize = m_Accessor[nDeviceNo].ReadInt16(GARMETRO_SHARED_MEM_S_NUM_PTR);
            }
            return nSize;
        }


        //該当データを送信バッファに書き込み
        public bool SetSendBuffData(
            Int16 nDeviceNo,    //対象デバイス番号
            Int16 nNum,         //書き込みデータ数
            byte[] byData       //書き込みデータ
            )
        {
            // nNum bytes of byData go to offset 2. byData must hold at least nNum bytes, and nNum
            // should not exceed 254, the size of the send data block.
            bool bRet = false;

            if ( nDeviceNo < 0)
            {
                return bRet;
            }

            // The data is written before the count. A reader that polls the count therefore sees
            // the new value only after the bytes are already in place.
            if ((m_bIsOpen[nDeviceNo] == true) && (m_Accessor[nDeviceNo] != null))
            {
                // 指定メモリ領域に送信データ書き込み
                m_Accessor[nDeviceNo].WriteArray(GARMETRO_SHARED_MEM_S_DATA_PTR, byData, 0, nNum);
                // 指定メモリ領域に送信データ数書き込み
                m_Accessor[nDeviceNo].Write(GARMETRO_SHARED_MEM_S_NUM_PTR, nNum);
                bRet = true;
            }
            return bRet;
        }


        //受信データサイズの取得
        public Int16 GetReceiveBuffDataNumber(
            Int16 nDeviceNo     //対象デバイス番号
            )
        {
            // Works like GetSendBuffDataNumber but reads the count at offset 256. It returns -1
            // when the device number is negative or the area is closed.
            Int16 nSize = -1;

            if (nDeviceNo < 0)
            {
                return nSize;
            }

            if ((m_bIsOpen[nDeviceNo] == true) && (m_Accessor[nDeviceNo] != null))
            {
                // 指定メモリ領域から受信データ長参照
                nSize = m_Accessor[nDeviceNo].ReadInt16(GARMETRO_SHARED_MEM_R_NUM_PTR);
            }
            return nSize;
        }


        //受信バッファのデータ取得
        public bool GetReceiveBuffData(
            Int16 nDeviceNo,    //対象デバイス番号
            Int16 nNum,         //読み込みデータ数
            ref byte[] byData   //読み込みデータ
            )
        {
            // Copies nNum bytes from offset 258 into the caller's array. The count comes from the
            // caller rather than from the stored count, so callers usually take it from
            // GetReceiveBuffDataNumber first.
            bool bRet = false;

            if (nDeviceNo < 0)
            {
                return bRet;
            }

            if ((m_bIsOpen[nDeviceNo] == true) && (m_Accessor[nDeviceNo] != null))
            {
                // 指定メモリ領域から受信データ取得
                m_Accessor[nDeviceNo].ReadArray(GARMETRO_SHARED_MEM_R_DATA_PTR, byData, 0, nNum);
                bRet = true;
            }
            return bRet;
        }


        //受信データのクリア
        public bool ClearReceiveBuffData(
            Int16 nDeviceNo     //対象デバイス番号
            )
        {
            bool bRet = false;
            // Clearing only zeroes the receive count at offset 256. The old data bytes stay in
            // memory but are no longer counted.
            Int16 nSize = 0;

            if (nDeviceNo < 0)
            {
                return bRet;
            }

            if ((m_bIsOpen[nDeviceNo] == true) && (m_Accessor[nDeviceNo] != null))
            {
                m_Accessor[nDeviceNo].Write(GARMETRO_SHARED_MEM_R_NUM_PTR, nSize);
                bRet = true;
            }
            return bRet;
        }


        //接続ステータスセット
        public bool SetBleDeviceStatus(
            Int16 nDeviceNo,    //対象デバイス番号
            Int16 nStatus       //接続ステータス
            )
        {
            bool bRet = false;
            // The address is the device number times two because each status is an Int16. For
            // example, device 3 writes at offset 6 and device 7 at offset 14.
            Int16 addr = (Int16)(nDeviceNo * 2);

            if (nDeviceNo < 0)
            {
                return bRet;
            }

            // The open check is made on the status area, not on the device's own channel area.
            if ((m_bIsOpen[GARMETRO_STATUS_MEM_PTR] == true) && (m_Accessor[GARMETRO_STATUS_MEM_PTR] != null))
            {
                m_Accessor[GARMETRO_STATUS_MEM_PTR].Write(addr, nStatus);
                bRet = true;
            }
            return bRet;
        }


        //接続ステータスゲット
        public Int16 GetBleDeviceStatus(
            Int16 nDeviceNo     //対象デバイス番号
            )
        {
            // NONE (0) is returned for a negative device number or a closed status area, so those
            // cases cannot be told apart from a device that is genuinely not connected.
            Int16 nRet = GARMETRO_BLEDEV_NONE;
            Int16 addr = (Int16)(nDeviceNo * 2);

            if (nDeviceNo < 0)
            {
                return nRet;
            }

            if ((m_bIsOpen[GARMETRO_STATUS_MEM_PTR] == true) && (m_Accessor[GARMETRO_STATUS_MEM_PTR] != null))
            {
                nRet = m_Accessor[GARMETRO_STATUS_MEM_PTR].ReadInt16(addr);
            }
            return nRet;
        }


        //BLECentralオブジェクトの登録
        public void SetBLECentral(ref BleCentralTool.BLECentral BLECentralCls)
        {
            // Registers the object whose StartCommunicate(channel) ConnectDeviceByAddress calls.
            m_BLECentral = BLECentralCls;
        }


        // 初期化
        public bool Initialize()
        {
            //各共有メモリのデータ領域
            m_MemMappedFile = new MemoryMappedFile[GARMETRO_SHARED_MEM_LOOP];
            // All three arrays get ten slots, one per area. A later CreateSharedMemory fills them.
            m_Accessor      = new MemoryMappedViewAccessor[GARMETRO_SHARED_MEM_LOOP];
            m_bIsOpen   = new bool[GARMETRO_SHARED_MEM_LOOP];

            //各共有メモリに対応するデバイスのアドレス領域
            m_strBleDeviceAddress = new string[GARMETRO_SHARED_MEM_LOOP - 1];

            // Runs for indexes 0–8, resetting each channel slot and its address to an empty
            // string. Index 8 is the common slot, which is reset again just below.
            for (int i = 0; i < (GARMETRO_SHARED_MEM_LOOP - 1); i++)
            {
                m_MemMappedFile[i] = null;
                m_Accessor[i]      = null;
                m_strBleDeviceAddress[i] = "";
                m_bIsOpen[i] = false;
            }

            // The common and status slots are reset explicitly. The status slot, index 9, is not
            // covered by the loop above.
            m_MemMappedFile[GARMETRO_COMMON_MEM_PTR] = null;
            m_Accessor[GARMETRO_COMMON_MEM_PTR] = null;
            m_bIsOpen[GARMETRO_COMMON_MEM_PTR] = false;

            m_MemMappedFile[GARMETRO_STATUS_MEM_PTR] = null;
            m_Accessor[GARMETRO_STATUS_MEM_PTR] = null;
            m_bIsOpen[GARMETRO_STATUS_MEM_PTR] = false;

            return true;
        }

        //該当するアドレスに気づき、それのデバイスをConnectする
        public Int16 ConnectDeviceByAddress(
            string strAddress   //接続対象デバイス番号
            )
        {
            // Returns the matching channel number 0–7, or -1 when no slot matches or an exception
            // is thrown.
            Int16 nRet = -1;

            try
            {
                // Only the eight channel slots are searched, and the first match wins.
                for (Int16 i = 0; i < (GARMETRO_SHARED_MEM_LOOP - 2); i++)
                {
                    // IndexOf does a substring match, so a partial address matches too, and an
                    // empty string matches the first slot that has an accessor. A null address
                    // throws, the catch below absorbs it, and the method returns -1.
                    if ((m_strBleDeviceAddress[i].IndexOf(strAddress) >= 0) && (m_Accessor[i] != null))
                    {
                        // 指定デバイスとの接続処理実行
                        m_BLECentral.StartCommunicate(i);
                        // 接続ができたらメモリ使用可否をTrueにする
                        m_bIsOpen[i] = true;
                        // The area is marked open only after StartCommunicate returns. If that
                        // call throws, or m_BLECentral was never set, the catch leaves the flag
                        // unchanged and the result stays -1.
                        nRet = i;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                // 接続不可時は終了
            }

            return nRet;
        }


        //共有メモリオブジェクトの生成
        public bool CreateSharedMemory()
        {
            // Stays false if the channel loop runs zero times, and in that case the common and
            // status areas are not created either.
            bool bRet = false;

            // ----- チャンネル1～8用デバイス共通送受信領域 -----
            for (int nDeviceNo = 0; nDeviceNo < (int)BleCentralTool.ConstParameters.ENumOfChannel.MAX_CHANNEL; nDeviceNo++)
            {
                // 通信用共有メモリの生成
                try
                {
                    //通信用共有メモリの生成
                    m_MemMappedFile[nDeviceNo] = MemoryMappedFile.CreateNew(
                        GARMETRO_SHARED_MEM_NAME[nDeviceNo],           // 共有メモリ名
                        GARMETRO_SHARED_MEM_SIZE,                          // 共有メモリサイズ
                        MemoryMappedFileAccess.ReadWrite              // アクセス設定
                        );

                    // アクセス用のポインタ取得
                    m_Accessor[nDeviceNo] = m_MemMappedFile[nDeviceNo].CreateViewAccessor(
                        0,
                        GARMETRO_SHARED_MEM_SIZE,
                        MemoryMappedFileAccess.ReadWrite
                        );

                    // 共有メモリ使用可否をTrueで初期化
                    m_bIsOpen[nDeviceNo] = true;

                    // bRet ends up reflecting only the last channel attempted. A failure stops the
                    // loop at once, and any channel areas already created stay open until
                    // Terminate.
                    bRet = true;
                }
                catch (Exception)
                {
                    // CreateNew throws if a mapping with the same name already exists, for example
                    // when this method runs twice without Terminate in between.
                    bRet = false;
                    break;
                }
            }


            // ----- デバイス共通送受信領域 -----
            if (bRet == true)
            {
                // 通信用共有メモリの生成
                try
                {
                    //通信用共有メモリの生成
                    m_MemMappedFile[GARMETRO_COMMON_MEM_PTR] = MemoryMappedFile.CreateNew(
                        GARMETRO_SHARED_MEM_NAME[GARMETRO_COMMON_MEM_PTR],  // 共有メモリ名
                        GARMETRO_SHARED_MEM_SIZE,                          // 共有メモリサイズ
                        MemoryMappedFileAccess.ReadWrite              // アクセス設定
                        );

                    // アクセス用のポインタ取得
                    m_Accessor[GARMETRO_COMMON_MEM_PTR] = m_MemMappedFile[GARMETRO_COMMON_MEM_PTR].CreateViewAccessor(
                        0,
                        GARMETRO_SHARED_MEM_SIZE,
                        MemoryMappedFileAccess.ReadWrite
                        );

                    // 共有メモリ使用可否をTrueで初期化
                    m_bIsOpen[GARMETRO_COMMON_MEM_PTR] = true;

                    // The common area follows the same 512-byte layout as a channel area and is
                    // created only if every channel area succeeded.
                    bRet = true;
                }
                catch (Exception)
                {
                    bRet = false;
                }
            }


            // ----- ステータス領域 -----
            if (bRet == true)
            {
                // 通信用共有メモリの生成
                try
                {
                    //通信用共有メモリの生成
                    m_MemMappedFile[GARMETRO_STATUS_MEM_PTR] = MemoryMappedFile.CreateNew(
                        GARMETRO_SHARED_MEM_NAME[GARMETRO_STATUS_MEM_PTR],  // 共有メモリ名
                        GARMETRO_SHARED_STATUS_SIZE,                       // 共有メモリサイズ
                        MemoryMappedFileAccess.ReadWrite              // アクセス設定
                        );

                    // アクセス用のポインタ取得
                    m_Accessor[GARMETRO_STATUS_MEM_PTR] = m_MemMappedFile[GARMETRO_STATUS_MEM_PTR].CreateViewAccessor(
                        0,
                        GARMETRO_SHARED_STATUS_SIZE,
                        MemoryMappedFileAccess.ReadWrite
                        );

                    // 共有メモリ使用可否をTrueで初期化
                    m_bIsOpen[GARMETRO_STATUS_MEM_PTR] = true;

                    // The status area is the only one sized at 16 bytes, and it is created last.
                    bRet = true;
                }
                catch (Exception)
                {
                    bRet = false;
                }
            }

            // Returns true only when the channel loop, the common area and the status area all
            // succeeded.
            return bRet;
        }


        //送信バッファから該当データを取得
        public bool GetSendBuffData(
            Int16 nDeviceNo,    //対象デバイス番号
            Int16 nNum,         //読み込みデータ数
            ref byte[] byData   //読み込みデータ
            )
        {
            // This mirrors GetReceiveBuffData but reads from the send data block at offset 2.
            // byData must be at least nNum bytes long.
            bool bRet = false;

            if (nDeviceNo < 0)
            {
                return bRet;
            }

            if ((m_bIsOpen[nDeviceNo] == true) && (m_Accessor[nDeviceNo] != null))
            {
                // 指定メモリ領域から送信データ取得
                m_Accessor[nDeviceNo].ReadArray(GARMETRO_SHARED_MEM_S_DATA_PTR, byData, 0, nNum);
                bRet = true;
            }
            return bRet;
        }


        //送信データのStringの取得
        public string GetSendDataByString(
            Int16 nDeviceNo,    //対象デバイス番号
            Int16 nNum          //受信文字列サイズ
            )
        {
            string strRet = "";

            if (nDeviceNo < 0)
            {
                return strRet;
            }

            // A count of zero or less returns an empty string without reading memory.
            if (nNum > 0)
            {
                byte[] byBuff = new byte[nNum];

                // The send data is decoded as ASCII, so any byte above 127 becomes '?' in the
                // result. For example, a 16-byte read yields a 16-character string.
                if ((m_bIsOpen[nDeviceNo] == true) && (m_Accessor[nDeviceNo] != null))
                {
                    // 指定メモリ領域から送信データ取得
                    m_Accessor[nDeviceNo].ReadArray(GARMETRO_SHARED_MEM_S_DATA_PTR, byBuff, 0, nNum);
                    //データをバイトから文字列形式に変換
                    strRet = System.Text.Encoding.ASCII.GetString(byBuff);
                }
            }
            return strRet;
        }


        //受信バッファにデータをセットする
        //Centralから読み出す時に使用
        public bool SetReceiveBuffData(
            Int16 nDeviceNo,    //対象デバイス番号
            Int16 nNum,         //読み込みデータ数
            byte[] byData       //読み込みデータ
            )
        {
            // Writes nNum bytes of byData at offset 258 and then the count at offset 256. As with
            // sending, the data goes in before the count.
            bool bRet = false;

            if (nDeviceNo < 0)
            {
                return bRet;
            }

            if ((m_bIsOpen[nDeviceNo] == true) && (m_Accessor[nDeviceNo] != null))
            {
                // 指定メモリ領域に受信データ書き込み
                m_Accessor[nDeviceNo].WriteArray(GARMETRO_SHARED_MEM_R_DATA_PTR, byData, 0, nNum);
                // 指定メモリ領域に受信データ数書き込み
                m_Accessor[nDeviceNo].Write(GARMETRO_SHARED_MEM_R_NUM_PTR, nNum);
                bRet = true;
            }
            return bRet;
        }


        //受信バッファに文字列データをセットする
        public bool SetReceiveDataByString(
            Int16 nDeviceNo,       //対象デバイス番号
            string strData      //受信文字列
            )
        {
            bool bRet = false;

            if(nDeviceNo < 0)
            {
                return bRet;
            }

            //データを文字列からバイト形式に変換
            byte[] byBuff = System.Text.Encoding.ASCII.GetBytes(strData);
            // The string's ASCII byte length becomes the stored count. A string longer than the
            // 254-byte receive data block does not fit the area.
            bRet = SetReceiveBuffData(nDeviceNo, (Int16)byBuff.Length, byBuff);

            return bRet;
        }


        //送信データのクリア
        public bool ClearSendBuffData(
            Int16 nDeviceNo     //対象デバイス番号
            )
        {
            // Like ClearReceiveBuffData, only the count at offset 0 is zeroed and the send data
            // bytes are left in place.
            bool bRet = false;
            Int16 nSize = 0;

            if (nDeviceNo < 0)
            {
                return bRet;
            }

            if ((m_bIsOpen[nDeviceNo] == true) && (m_Accessor[nDeviceNo] != null))
            {
                m_Accessor[nDeviceNo].Write(GARMETRO_SHARED_MEM_S_NUM_PTR, nSize);
                bRet = true;
            }
            return bRet;
        }

        //初期化前にBleDeviceAddressをすべて削除
        public void ClearBleDeviceAddress()
        {
            // Clears addresses 0–7, the same range that SetBleDeviceAddress and
            // ConnectDeviceByAddress use.
            for(Int16 i = 0; i < GARMETRO_SHARED_MEM_LOOP - 2; i++)
            {
                m_strBleDeviceAddress[i] = "";
            }
        }

        //共有メモリに対応するBleDeviceAddressを保持
        public bool SetBleDeviceAddress(
            Int16 nDeviceNo,        //対象配列番号
            string strAddress       //接続対象デバイス番号
            )
        {
            bool bRet = false;

            // Accepts only 0–7 and returns false otherwise. The address string is stored as given,
            // including null.
            if ((nDeviceNo >= 0) && (nDeviceNo < GARMETRO_SHARED_MEM_LOOP - 2))
            {
                m_strBleDeviceAddress[nDeviceNo] = strAddress;
                bRet = true;
            }

            return bRet;
        }

        //保持しているBleDeviceのアドレスを取得
        public string GetBleDeviceAddress(
            Int16 nDeviceNo       //対象配列番号
            )
        {
            // An out-of-range index returns this fixed all-zero placeholder instead of throwing.
            string strAddress = "00 00 00 00 00 00";

            if((nDeviceNo >= 0) && (nDeviceNo < GARMETRO_SHARED_MEM_LOOP - 2))
            {
                strAddress = m_strBleDeviceAddress[nDeviceNo];
            }

            return strAddress;
        }

        #endregion


        #region パラメータ
        /// <summary>
        /// Names are indexed exactly like the area arrays: 0–7 for the channels, 8 for the common
        /// area and 9 for the status area. The other process must open the same names to share the
        /// memory.
        /// </summary>
        public string[] GARMETRO_SHARED_MEM_NAME = {
                "_GARMETRO_BLE_Communication_Memory_1___",   //Ch1
                "_GARMETRO_BLE_Communication_Memory_2___",   //Ch2
                "_GARMETRO_BLE_Communication_Memory_3___",   //Ch3
                "_GARMETRO_BLE_Communication_Memory_4___",   //Ch4
                "_GARMETRO_BLE_Communication_Memory_5___",   //Ch5
                "_GARMETRO_BLE_Communication_Memory_6___",   //Ch6
                "_GARMETRO_BLE_Communication_Memory_7___",   //Ch7
                "_GARMETRO_BLE_Communication_Memory_8___",   //Ch8
                "_GARMETRO_BLE_Communication_Memory_CMN_",   //デバイス共通
                "_GARMETRO_BLE_Communication_Memory_STS_",   //ステータス
        };

        /// <summary>
        /// Array indexes for the two non-channel areas. They match GARMETRO_BLEDEV_COMMON and
        /// GARMETRO_BLEDEV_STATUS.
        /// </summary>
        const Int16 GARMETRO_COMMON_MEM_PTR = 8; //以下共通データ用領域の添字
        const Int16 GARMETRO_STATUS_MEM_PTR = 9; //以下ステータスデータ用領域の添字

        /// <summary>
        /// 9 + 1 = 10 areas in total. The address methods use LOOP − 2 = 8, which is the channel
        /// count.
        /// </summary>
        const Int16 GARMETRO_SHARED_MEM_LOOP = GARMETRO_BLE_DEVICE_MAX + 1;  //プロセス間通信用共有メモリの利用数
        #endregion


        #region 共有メモリプロトコル：CGRA→C#（チャネルデータ受信用）
        /// <summary>
        /// Each command string is exactly 16 characters long. GetSendDataByString with a count of
        /// 16 returns a string of the same length for comparison.
        /// </summary>
        public const string GARMETRO_SHARED_MEMCMD_SHUT_DOWN     = "__Shut Down_____";     //Device Shut Down
        public const string GARMETRO_SHARED_MEMCMD_RESEARCH      = "__Re-Search_____";     //Device Re-Search

        /// <summary>
        /// These two commands end in a colon, unlike the two above.
        /// </summary>
        public const string GARMETRO_SHARED_MEMCMD_DEV_OPEN      = "__DeviceOpen___:";     //該当チャンネルにデバイスを接続
        public const string GARMETRO_SHARED_MEMCMD_DEV_CLOSE     = "__DeviceClose__:";     //該当チャンネルのデバイスを切断 
        #endregion
    }
}
