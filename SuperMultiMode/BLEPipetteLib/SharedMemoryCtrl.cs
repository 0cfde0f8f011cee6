/*
 * Wraps ten named memory-mapped regions that another process must already have created: one per
 * BLE channel 0 to 7, a common command block (8) and a status block (9). It exchanges byte buffers
 * with that process through them. InitializeMemory must run first: it allocates the per-index
 * arrays and opens the common block, and only when that succeeds does it open the channel and
 * status blocks. Each 512-byte block has a send half and a receive half, each a short byte count
 * followed by data; senders write the data and then the count, while readers poll the count, copy
 * the data and zero the count. The Request methods build ASCII command strings and push them
 * through the common block after clearing its receive count.
 */
using System;
using System.IO.MemoryMappedFiles;
using System.Text;

namespace LormeNix.UserClass
{
    /* ==================================================================
        Description     :   GARMETRO BLE共有メモリ操作制御クラス。
                            名称に共有メモリと付けてはいるが、C/C++版との
                            共有メモリ操作ではなく、おおもとはストリーム
                            型のファイル操作である。
                            高速でのストリーム動作がないとうまく動作でき
                            ないが、共有メモリ操作を利用しているため、
                            かなり高速である。
                            本クラス自身に通信を行う機能はなく、通信動作
                            を行うのはICLServerのデバイスドライバである。
                            本クラスは、GARMETROServerにデータを送信するときに、
                            送信バッファにデータをセットし、受信データの
                            問い合わせをしたときに、受信バッファから受信
                            データを取り出す動作を行う。
                            当然ながら、GARMETROServer側では送受信バッファの動
                            作をする処理が組まれている。
 ================================================================== */
    public class SharedMemoryCtrl
    {
        /// <summary>
        /// Indexed by device number: entries 0 to 7 are the channel blocks, 8 the common block and
        /// 9 the status block, matching the GARMETRO_BLEDEV_* constants. OpenSharedMemory opens
        /// these names with OpenExisting, so each must match the name the other process created
        /// exactly.
        /// </summary>
        public string[] GARMETRO_SHARED_MEM_NAME = new string[]{
                                    "_GARMETRO_BLE_Communication_Memory_1___"
                                    ,"_GARMETRO_BLE_Communication_Memory_2___"
                                    ,"_GARMETRO_BLE_Communication_Memory_3___"
                                    ,"_GARMETRO_BLE_Communication_Memory_4___"
                                    ,"_GARMETRO_BLE_Communication_Memory_5___"
                                    ,"_GARMETRO_BLE_Communication_Memory_6___"
                                    ,"_GARMETRO_BLE_Communication_Memory_7___"
                                    ,"_GARMETRO_BLE_Communication_Memory_8___"
                                    ,"_GARMETRO_BLE_Communication_Memory_CMN_"
                                    ,"_GARMETRO_BLE_Communication_Memory_STS_" };

        /// <summary>
        /// Layout of each channel or common block: the send half has a two-byte count at 0 and data
        /// from 2, and the receive half has its count at 256 and data from 258. Each half therefore
        /// leaves room for 254 data bytes, and the receive data ends at byte 511.
        /// </summary>
        public const int GARMETRO_SHARED_MEM_SIZE =  512;    //  Memory Blocks - Size=512byte
        public const int GARMETRO_SHARED_MEM_S_NUM_PTR = 0;  //  block start pointer
        public const int GARMETRO_SHARED_MEM_S_DATA_PTR = GARMETRO_SHARED_MEM_S_NUM_PTR + sizeof(short); //  block start pointer
        public const int GARMETRO_SHARED_MEM_R_NUM_PTR = 256;//  block start pointer
        public const int GARMETRO_SHARED_MEM_R_DATA_PTR = GARMETRO_SHARED_MEM_R_NUM_PTR + sizeof(short);  //  block start pointer
        /// <summary>
        /// Eight two-byte words, one per channel 0 to 7, which GetBleDeviceStatus reads at offset
        /// nDeviceNo × 2.
        /// </summary>
        public const int GARMETRO_SHARED_STATUS_SIZE = 16;
        /// <summary>
        /// Per-index open flags, set when OpenSharedMemory succeeds and cleared by
        /// CloseSharedMemory; every buffer method checks the flag before touching the accessor.
        /// </summary>
        private bool[] m_bIsOpen;
        /// <summary>
        /// Every array is sized GARMETRO_BLE_DEVICE_MAX + 1 = 10 so that the status block at index
        /// 9 has a slot as well.
        /// </summary>
        public const short GARMETRO_BLE_DEVICE_MAX = 9;   // GARMETRO_BLE_CH_1-8 + COMMON
        public const short GARMETRO_BLEDEV_CH_1 = 0;
        public const short GARMETRO_BLEDEV_CH_2 = 1;
        public const short GARMETRO_BLEDEV_CH_3 = 2;
        public const short GARMETRO_BLEDEV_CH_4 = 3;
        public const short GARMETRO_BLEDEV_CH_5 = 4;
        public const short GARMETRO_BLEDEV_CH_6 = 5;
        public const short GARMETRO_BLEDEV_CH_7 = 6;
        public const short GARMETRO_BLEDEV_CH_8 = 7;
        public const short GARMETRO_BLEDEV_COMMON = 8;
        public const short GARMETRO_BLEDEV_STATUS = 9;
        /// <summary>
        /// GetBleDeviceStatus falls back to 0, the same value as GARMETRO_BLEDEV_NONE, when the
        /// number is negative or the status block is not open, so those cases read as NONE.
        /// </summary>
        public const short GARMETRO_BLEDEV_NONE = 0;
        public const short GARMETRO_BLEDEV_CONNECT = 1;
        public const short GARMETRO_BLEDEV_UNREACH = -1;
        public const short GARMETRO_BLEDEV_NULL_CONDITION = -2;

        //  BLEサーバー（共通の共有メモリ）
        public enum PORT_NAME_TYPE { BLE_PROGRAM = GARMETRO_BLEDEV_COMMON }
        //  Open/Closeリクエストの応答を受け取る共有メモリ
        public enum DEVICE_NAME_TYPE { CONNECT_RESPONSE = GARMETRO_BLEDEV_COMMON }
        //  BLE機器毎のステータス
        public enum BLE_STATUS_TYPE { CONNECTED = GARMETRO_BLEDEV_CONNECT }

        //  shared memory
        private MemoryMappedFile[] m_MemMappedFile;
        /// <summary>
        /// All buffer reads and writes go through these views, and CloseSharedMemory disposes each
        /// view before its mapping.
        /// </summary>
        private MemoryMappedViewAccessor[] m_Accessor;
        private string[] m_strBleDeviceAddress;

        //  Command define
        public const string GARMETRO_SHARED_MEMCMD_SHUT_DOWN = "__Shut Down_____";    // Early: 16byte + NULL
        public const string GARMETRO_SHARED_MEMCMD_RESEARCH = "__Re-Search_____";   // Early: 16byte + NULL
        /// <summary>
        /// RequestConnectBleDevice appends the address to this prefix. With an address such as
        /// 00:00:00:00:00:00 the payload is 16 + 17 = 33 ASCII bytes, and no zero byte is added
        /// because the written count marks the end.
        /// </summary>
        public const string GARMETRO_SHARED_MEMCMD_DEV_OPEN = "__DeviceOpen___:";    // Early: 16byte + 00:00:00:00:00:00(17byte) + NULL
        public const string GARMETRO_SHARED_MEMCMD_DEV_CLOSE = "__DeviceClose__:";    // Early: 16byte + 00(2byte) + : + NULL

        /* ==================================
            Open状態の確認
         =================================== */
        public bool IsOpened( short nDeviceNo )
        {
            // Only negative numbers are rejected here. The number must also be below 10, the array
            // size, and InitializeMemory must already have allocated the array.
            if (nDeviceNo < GARMETRO_BLEDEV_CH_1)
                return false;
            return m_bIsOpen[nDeviceNo];
        }

        /* ==================================
            Shared Memroyの解放
         =================================== */
        public bool Terminate()
        {
            // Walks indexes 0 to 9, covering the eight channels, the common block and the status
            // block. The arrays must exist, so InitializeMemory has to have run first.
            for (short nDevice = 0; nDevice < (GARMETRO_BLE_DEVICE_MAX + 1); nDevice++)
            {
                CloseSharedMemory(nDevice);
                m_bIsOpen[nDevice] = false;
            }
            return true;
        }

        /* ==================================
            共有メモリを閉じる
         =================================== */
        private bool CloseSharedMemory(short nDeviceNo)
        {
            // Returns false only for a number outside 0 to 9. Closing an index that was never
            // opened still returns true, because the null checks just skip the dispose.
            bool bRet = false;
            if ((nDeviceNo >= GARMETRO_BLEDEV_CH_1) && (nDeviceNo < (GARMETRO_BLE_DEVICE_MAX + 1)))
            {
                if (m_Accessor[nDeviceNo] != null)
                {
                    // Nulling the view and the mapping after disposing them lets a second close
                    // pass over them without touching disposed objects.
                    m_Accessor[nDeviceNo].Dispose();
                    m_Accessor[nDeviceNo] = null;
                }

                if (m_MemMappedFile[nDeviceNo] != null)
                {
                    m_MemMappedFile[nDeviceNo].Dispose();
                    m_MemMappedFile[nDeviceNo] = null;
                }
                m_bIsOpen[nDeviceNo] = false;
                bRet = true;
            }
            return bRet;
        }

        /* ==================================
            送信バッファーのデータ数を取得
         =================================== */
        public short GetSendBuffDataNumber(short nDeviceNo)
        {
            // Returns -1 for a negative number or a closed block, which callers can tell apart
            // from an empty buffer that reads as 0.
            short nRetValue = -1;

            if ((nDeviceNo < GARMETRO_BLEDEV_CH_1) )    //デバイス番号が不正な場合
                return nRetValue;

            if (m_bIsOpen[nDeviceNo] == false)
                return nRetValue;

            if (m_Accessor[nDeviceNo] != null)
            {
                nRetValue = m_Accessor[nDeviceNo].ReadInt16(GARMETRO_SHARED_MEM_S_NUM_PTR);
            }

            return nRetValue;
        }

        /* ==================================
            送信バッファにデータを設定
         =================================== */
        public bool SetSendBuffData(short nDeviceNo, short nNum, byte[] byData)
        {
            bool bRet = false;

            if ( (nDeviceNo < GARMETRO_BLEDEV_CH_1) )    //デバイス番号が不正な場合
                return bRet;
            if (m_bIsOpen[nDeviceNo] == false)
                return bRet;

            // The data is written at offset 2 before the count goes to offset 0, so the count that
            // starts the send only appears once its bytes are in place. nNum must not exceed
            // byData.Length, and keeping it at or below 254 keeps the bytes out of the receive
            // half at 256.
            if (m_Accessor[nDeviceNo] != null)
            {
                //  shared memory accesser に送信データを書き込む
                m_Accessor[nDeviceNo].WriteArray(GARMETRO_SHARED_MEM_S_DATA_PTR, byData, 0, nNum);
                //  送信バイト数を書き込む（この値を書き終わると送信される）
                m_Accessor[nDeviceNo].Write(GARMETRO_SHARED_MEM_S_NUM_PTR, nNum);
                bRet = true;
            }
            else
            {
                bRet = false;
            }
            return bRet;
        }

        /* ==================================
            受信バッファのデータ数を取得
         =================================== */
        public short GetReceiveBuffDataNumber(short nDeviceNo)
        {
            short nRetValue = -1;

            if ((nDeviceNo < GARMETRO_BLEDEV_CH_1))    //デバイス番号が不正な場合
                return nRetValue;

            if (m_bIsOpen[nDeviceNo] == false)
                return nRetValue;

            if (m_Accessor[nDeviceNo] != null)
            {
                // Reads the count at offset 256; a negative device number or a closed block gives
                // -1 as in GetSendBuffDataNumber.
                nRetValue = m_Accessor[nDeviceNo].ReadInt16(GARMETRO_SHARED_MEM_R_NUM_PTR);
            }

            return nRetValue;
        }

        /* ==================================
            受信バッファのデータを取得
         =================================== */
        public bool GetReceiveBuffData(short nDeviceNo, short nNum, ref byte[] byData)
        {
            bool bRet = false;

            if ((nDeviceNo < GARMETRO_BLEDEV_CH_1))    //デバイス番号が不正な場合
                return bRet;

            if (m_bIsOpen[nDeviceNo] == false)
                return bRet;

            if (m_Accessor[nDeviceNo] != null)
            {
                // Copies nNum bytes from offset 258 into byData starting at index 0, so byData
                // must already hold at least nNum bytes. The receive count is left as it is, and
                // ClearReceiveBuffData is the step that zeroes it.
                m_Accessor[nDeviceNo].ReadArray(GARMETRO_SHARED_MEM_R_DATA_PTR, byData, 0, nNum);
                bRet = true;
            }
            return bRet;
        }

        /* ==================================
            受信バッファのデータ数をクリア
         =================================== */
        public bool ClearReceiveBuffData(short nDeviceNo)
        {
            bool bRet = false;
            // Only the count is zeroed; the old bytes from offset 258 stay in memory but are no
            // longer counted.
            short nClr = 0;

            if ((nDeviceNo < GARMETRO_BLEDEV_CH_1))    //デバイス番号が不正な場合
                return bRet;

            if (m_bIsOpen[nDeviceNo] == false)
                return bRet;

            if (m_Accessor[nDeviceNo] != null)
            {
                m_Accessor[nDeviceNo].Write(GARMETRO_SHARED_MEM_R_NUM_PTR, nClr); //  0クリア
                bRet = true;
            }
            
            return bRet;
        }

        /* ==================================
            BLE機器毎のステータスを取得
         =================================== */
        public short GetBleDeviceStatus(short nDeviceNo)
        {
            short nRetValue = 0;
            // Each channel owns one two-byte word, so device 3 reads offset 6. Offsets 0 to 14
            // cover channels 0 to 7 inside the 16-byte view, and only those channels fit.
            short nAddr = (short)(nDeviceNo * 2);

            if (nDeviceNo < GARMETRO_BLEDEV_CH_1)    //デバイス番号が不正な場合
                return nRetValue;

            // The status block's flag and accessor are checked, not the channel's own, so a
            // channel's status can be read even when its channel block failed to open.
            if (m_bIsOpen[GARMETRO_BLEDEV_STATUS] == false)
                return nRetValue;

            if (m_Accessor[GARMETRO_BLEDEV_STATUS] != null)
            {
                nRetValue = m_Accessor[GARMETRO_BLEDEV_STATUS].ReadInt16(nAddr);
            }
            return nRetValue;
        }

        /* ==================================
            shared memory オブジェクトのオープン
         =================================== */
        public bool InitializeMemory()
        {
            //  memory file
            m_MemMappedFile = new MemoryMappedFile[GARMETRO_BLE_DEVICE_MAX + 1];   // GARMETRO_BLE_CH_1-8 + COMMON
            // Ten slots each, for indexes 0 to 9; the flags start false and the accessors null
            // until an open succeeds.
            m_Accessor = new MemoryMappedViewAccessor[GARMETRO_BLE_DEVICE_MAX + 1]; // GARMETRO_BLE_CH_1-8 + COMMON
            m_bIsOpen = new bool[GARMETRO_BLE_DEVICE_MAX + 1];
            m_strBleDeviceAddress = new string[GARMETRO_BLE_DEVICE_MAX + 1];

            m_MemMappedFile[GARMETRO_BLEDEV_COMMON] = null;
            m_Accessor[GARMETRO_BLEDEV_COMMON] = null;
            // The common block gates the rest. If it fails, the channels and status block are
            // never tried, their flags stay false and their accessors stay null, and the method
            // returns false.
            if (OpenSharedMemory(GARMETRO_BLEDEV_COMMON))
            {
                m_bIsOpen[GARMETRO_BLEDEV_COMMON] = true;
                for (short nDevice = GARMETRO_BLEDEV_CH_1; nDevice < GARMETRO_BLEDEV_COMMON; nDevice++)
                {
                    m_MemMappedFile[nDevice] = null;
                    m_Accessor[nDevice] = null;
                    m_strBleDeviceAddress[nDevice] = "";
                    // A channel that fails to open just keeps its flag false. The loop moves on to
                    // the next channel, and the method's result does not change.
                    if (OpenSharedMemory(nDevice))
                    {
                        m_bIsOpen[nDevice] = true;
                    }
                    else
                    {
                        m_bIsOpen[nDevice] = false;
                    }
                }

                m_MemMappedFile[GARMETRO_BLEDEV_STATUS] = null;
                m_Accessor[GARMETRO_BLEDEV_STATUS] = null;
                if (OpenSharedMemory(GARMETRO_BLEDEV_STATUS))
                {
                    m_bIsOpen[GARMETRO_BLEDEV_STATUS] = true;
                }
                else
                {
                    m_bIsOpen[GARMETRO_BLEDEV_STATUS] = false;
                }
            }
            else
            {
                m_bIsOpen[GARMETRO_BLEDEV_COMMON] = false;
            }

            return m_bIsOpen[GARMETRO_BLEDEV_COMMON];   // 戻り値は共通の共有メモリがOpenできたか
        }

        /* ==================================
            システム終了リクエスト
         =================================== */
        public bool RequestShutDown()
        {
            //  GARMETRO_SHARED_MEM_CMD_SHUT_DOWNを送信するがこの機能は呼ばれることはない
            byte[] byData;

            // The 16-character command becomes 16 ASCII bytes, and the length passed to
            // SetSendBuffData is all that marks its end.
            byData = Encoding.ASCII.GetBytes(GARMETRO_SHARED_MEMCMD_SHUT_DOWN);

            //  受信領域のクリア
            ClearReceiveBuffData(GARMETRO_BLEDEV_COMMON);

            //  送信ポートにコマンドバイト列を送信するとEstablishされる
            return SetSendBuffData(GARMETRO_BLEDEV_COMMON, (short)byData.Length, byData);
        }

        /* ==================================
            デバイス再検索リクエスト
         =================================== */
        public bool RequestDeviceSearch()
        {
            byte[] byData;

            byData = Encoding.ASCII.GetBytes(GARMETRO_SHARED_MEMCMD_RESEARCH);

            //  受信領域のクリア
            ClearReceiveBuffData(GARMETRO_BLEDEV_COMMON);

            //  送信ポートにコマンドバイト列を送信するとEstablishされる
            return SetSendBuffData(GARMETRO_BLEDEV_COMMON, (short)byData.Length, byData);
        }

        /* ==================================
            B L E デバイスへの接続リクエスト
         =================================== */
        public bool RequestConnectBleDevice(string strDeviceAddress)
        {
            // The address is appended as given, without any check of its format, and the ASCII
            // encoder turns non-ASCII characters into '?'.
            string strDeviceOpen = GARMETRO_SHARED_MEMCMD_DEV_OPEN + strDeviceAddress;
            byte[] byData;

            byData = Encoding.ASCII.GetBytes(strDeviceOpen);

            //  受信領域のクリア
            ClearReceiveBuffData(GARMETRO_BLEDEV_COMMON);

            //  送信ポートにコマンドバイト列を送信するとEstablishされる
            return SetSendBuffData(GARMETRO_BLEDEV_COMMON, (short)byData.Length, byData);
        }

        /* ==================================
            B L E デバイスへの切断リクエスト
         =================================== */
        public bool RequestDisconnectBleDevice(short nDeviceNo)
        {
            bool bRet = false;
            // Formats with at least two digits: device 3 gives "03" and the command
            // "__DeviceClose__:03", which is 18 bytes.
            string strDevNo = nDeviceNo.ToString("00");
            string strDisconnect = GARMETRO_SHARED_MEMCMD_DEV_CLOSE + strDevNo;
            byte[] byData;

            // A negative number returns false before the receive count is cleared or anything is
            // sent.
            if (nDeviceNo < GARMETRO_BLEDEV_CH_1)    //デバイス番号が不正な場合
                return bRet;

            byData = Encoding.ASCII.GetBytes(strDisconnect);

            //  受信領域のクリア
            ClearReceiveBuffData(GARMETRO_BLEDEV_COMMON);

            bRet = SetSendBuffData(GARMETRO_BLEDEV_COMMON, (short)byData.Length, byData);
            return bRet;
        }

        /* ==================================
            共有メモリオブジェクトを開く
         =================================== */
        private bool OpenSharedMemory(short nDeviceNo)
        {
            bool bRet = false;

            // Accepts 0 to 9; any other number returns false without touching the arrays.
            if ((nDeviceNo < GARMETRO_BLEDEV_CH_1) || (nDeviceNo > GARMETRO_BLEDEV_STATUS))    //デバイス番号が不正な場合
                return bRet;

            try
            {
                if (nDeviceNo < GARMETRO_BLEDEV_COMMON)
                {
                    // OpenExisting only attaches to a mapping the other process has already
                    // created under this name. If none exists it throws, the catch below logs it,
                    // and the method returns false with the slot left null.
                    m_MemMappedFile[nDeviceNo] = MemoryMappedFile.OpenExisting(GARMETRO_SHARED_MEM_NAME[nDeviceNo], MemoryMappedFileRights.ReadWrite);
                    m_Accessor[nDeviceNo] = m_MemMappedFile[nDeviceNo].CreateViewAccessor(0, GARMETRO_SHARED_MEM_SIZE, MemoryMappedFileAccess.ReadWrite);
                    if (m_Accessor[nDeviceNo] != null)
                    {
                        m_bIsOpen[nDeviceNo] = true;
                        bRet = true;
                    }
                }
                else if (nDeviceNo == GARMETRO_BLEDEV_COMMON)
                {
                    // The common block gets the same 512-byte view as a channel, so commands and
                    // their responses use the same send and receive layout.
                    m_MemMappedFile[GARMETRO_BLEDEV_COMMON] = MemoryMappedFile.OpenExisting(GARMETRO_SHARED_MEM_NAME[GARMETRO_BLEDEV_COMMON], MemoryMappedFileRights.ReadWrite);
                    m_Accessor[GARMETRO_BLEDEV_COMMON] = m_MemMappedFile[GARMETRO_BLEDEV_COMMON].CreateViewAccessor(0, GARMETRO_SHARED_MEM_SIZE, MemoryMappedFileAccess.ReadWrite);
                    if (m_Accessor[GARMETRO_BLEDEV_COMMON] != null)
                    {
                        m_bIsOpen[GARMETRO_BLEDEV_COMMON] = true;
                        bRet = true;
                    }
                }
                else if (nDeviceNo == GARMETRO_BLEDEV_STATUS)
                {
                    m_MemMappedFile[GARMETRO_BLEDEV_STATUS] = MemoryMappedFile.OpenExisting(GARMETRO_SHARED_MEM_NAME[GARMETRO_BLEDEV_STATUS], MemoryMappedFileRights.ReadWrite);
                    // This view is mapped at 16 bytes rather than 512, enough for the eight
                    // channel status words.
                    m_Accessor[GARMETRO_BLEDEV_STATUS] = m_MemMappedFile[GARMETRO_BLEDEV_STATUS].CreateViewAccessor(0, GARMETRO_SHARED_STATUS_SIZE, MemoryMappedFileAccess.ReadWrite);
                    if (m_Accessor[GARMETRO_BLEDEV_STATUS] != null)
                    {
                        m_bIsOpen[GARMETRO_BLEDEV_STATUS] = true;
                        bRet = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures go only to the debug output; callers see nothing but the false result.
                System.Diagnostics.Debug.WriteLine("---\r\n" + ex.Message + "\r\n" + ex.StackTrace);
            }
            return bRet;
        }


    }

}
