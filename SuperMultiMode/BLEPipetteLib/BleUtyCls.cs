/*
 * Drives BLE pipette devices through a SharedMemoryCtrl object: each call writes a framed command
 * into a per-device send buffer, then polls that device's receive buffer until a reply arrives or
 * a time limit passes. Commands use STX frames with a little-endian length, XOR checksum, ETX and
 * CR, or ESC frames whose replies are read as fixed-size blocks. Opening a port comes first,
 * because it yields the device number that every later call takes. Readers check the checksum and,
 * for some replies, retry it after inserting LF or CR. Registry and string helpers format
 * Bluetooth addresses and the current date and time.
 */
using Microsoft.Win32;
using System;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace LormeNix.UserClass
{
    /// <summary>
    /// Keeps no fields of its own. All connection state lives in the SharedMemoryCtrl passed in by
    /// ref, so calls for different device numbers share one object.
    /// </summary>
    class BleUtyCls
    {
        #region "Ascii define"

        /// <summary>
        /// STX starts every framed command and reply here. Readers skip any bytes that come before
        /// it.
        /// </summary>
        public const byte STX = 0x02;      // Start of TeXt ^B
        public const byte ETX = 0x03;      // End of TeXt
        public const byte ENQ = 0x05;
        /// <summary>
        /// A 7-byte STX reply carries ACK at index 4 to report success. Bare one-byte answers, such
        /// as the reply to ENQ or to a flash write, are also compared with it.
        /// </summary>
        public const byte ACK = 0x06;      // Acknowledge
        public const byte LF = 0x0A;       // \n
        public const byte CR = 0x0D;       // \r
        public const byte DC1 = 0x11;      // XON
        public const byte DC2 = 0x12;
        public const byte DC3 = 0x13;      // XOFF
        public const byte DC4 = 0x14;
        /// <summary>
        /// ESC opens the frames that fnSendESCPacketData builds and that the ESC readers and their
        /// repair routine parse.
        /// </summary>
        public const byte ESC = 0x1b;      // Escape
        public const byte NACK = 0x15;     // Negative acknowledgement

        /// <summary>
        /// If XON or XOFF appears where a frame start is expected, the STX and ESC readers that
        /// check for it stop at once and return false.
        /// </summary>
        public const byte XON = DC1;         // DC1
        public const byte XOFF = DC3;         // DC3

        #endregion

        #region "Time define"

        /// <summary>
        /// Drain windows in milliseconds for fnClearBleBuffermsec. A value of zero makes that
        /// method loop until a single poll finds the buffer empty, instead of draining for a fixed
        /// time.
        /// </summary>
        public const Int32 CLEAR_BUFF_TIME = 100;
        public const Int32 CLEAR_BUFF_TIME2 = 200;
        public const Int32 CLEAR_BUFF_TIME3 = 300;
        public const Int32 CLEAR_BUFF_TIME5 = 500;
        public const Int32 CLEAR_BUFF_TIME0 = 0;

        /// <summary>
        /// Idle timeouts in milliseconds for fnWaitSerialReceive. COMMAND_READ_TIME is the shorter
        /// limit most callers give the packet readers once the bytes are already known to be there.
        /// </summary>
        public const Int32 COMMAND_RESPONS_TIME = 3000;
        public const Int32 COMMAND_RESPONS_TIME5 = 5000;
        public const Int32 COMMAND_RESPONS_TIME10 = 10000;
        public const Int32 COMMAND_READ_TIME = 1000;

        public const short DEVICE_NUMBER = 3;
        public const short DEVICE_CH1 = 0;
        public const short DEVICE_CH2 = 1;
        public const short DEVICE_CH3 = 2;
        public const short DEVICE_COMMON = 3;

        /// <summary>
        /// Length of an ESC reply frame. The checksum sits at index 11 and covers indexes 0 to 10,
        /// so a 13-byte block is needed before the ESC reader parses anything.
        /// </summary>
        public const short ESC_PACKET_SIZE = 13;
        /// <summary>
        /// Model codes. Values 0 to 2 are copied from the device's reply; the negative values
        /// report a failed open, a reply code above 2, or any other failure.
        /// </summary>
        public const short RESULT_MODEL_PRO = 0;
        public const short RESULT_MODEL_NEO = 1;
        public const short RESULT_MODEL_SMART = 2;
        public const short RESULT_OPEN_ERROR = -1;
        public const short RESULT_NO_MODEL = -2;
        public const short RESULT_ERROR_ETC = -3;

        /// <summary>
        /// Milliseconds fnOpenBlePort waits, after the connect reply, for the device status to turn
        /// non-zero.
        /// </summary>
        private const int PIPETTY_CONNECT_WAIT_TIME = 10000;      // サーバーステータスがOPENになるまでのタイムアウト値
        public const int CONNECT_RETRY_COUNT = 5;                // 再接続回数

        #endregion

        // サーバーのステータスが指定された時間内にステータスを返すかチェックする
        private short CheckBleConnectStatus(ref SharedMemoryCtrl BleSharedMemory, int nTime, int nDeviceNo)
        {
            // Polls the status of nDeviceNo until it becomes non-zero or nTime milliseconds pass,
            // pumping window messages between reads. It returns the last status read, which is 0
            // on timeout.
            int nTimeOutCounter;
            short nStatus = 0;
            // Masking TickCount with Int32.MaxValue keeps both readings non-negative, so the
            // elapsed difference starts at zero.
            int nCtrlTimeCounter = Environment.TickCount & Int32.MaxValue;
            nTimeOutCounter = Environment.TickCount & Int32.MaxValue;
            while ((nTimeOutCounter - nCtrlTimeCounter) < nTime)
            {
                nStatus = BleSharedMemory.GetBleDeviceStatus((short)nDeviceNo);
                if (nStatus != 0) break;

                nTimeOutCounter = Environment.TickCount & Int32.MaxValue;
                Application.DoEvents();
            }
            return nStatus;
        }

        //                *************************
        //                *                       *
        //                *       BLE接続LIB      *
        //                *                       *
        //                *************************


        //
        //                  BLE port open
        //      引数　BleSharedMemory:共有メモリーアドレス,
        //      戻り値　bool :true=成功,false=失敗
        //
        public static bool fnOpenBlePort(ref SharedMemoryCtrl BleSharedMemory, ref short nDeviceNo, String strDevAddress)
        {
            // Connects in three steps. It asks the BLE server to connect strDevAddress, reads the
            // device number that the server writes as ASCII text into the CONNECT_RESPONSE buffer,
            // and then waits up to ten seconds for that device's status. Only the CONNECTED status
            // counts as success.
            int nTimeCounter;
            int nCtrlTimeCounter;
            short nStatus;

            String strData;

            // Preset to RESULT_OPEN_ERROR (-1), so the returns that happen before the reply is
            // parsed leave the caller holding no usable device number.
            nDeviceNo = BleUtyCls.RESULT_OPEN_ERROR;
            // BLEサーバーのオープンを確認
            if (!BleSharedMemory.IsOpened((int)SharedMemoryCtrl.PORT_NAME_TYPE.BLE_PROGRAM))
            {
                return false;
            }

            // ピペットのオープンを指示する
            if (!BleSharedMemory.RequestConnectBleDevice(strDevAddress))
            {
                return false;
            }

            // ピペットからの応答データを受信完了チェック
            if (!fnWaitSerialReceive(ref BleSharedMemory, 2, COMMAND_RESPONS_TIME5, (short)SharedMemoryCtrl.DEVICE_NAME_TYPE.CONNECT_RESPONSE))
            {
                return false;
            }

            // Open戻し値を取得する
            short nBufLength;
            // The wait above only required two bytes, so the whole buffered reply is read here.
            // For example, the text "03" parses to device 3, while text that does not parse as a
            // 16-bit integer leaves nDeviceNo at -1 and the method returns false.
            nBufLength = BleSharedMemory.GetReceiveBuffDataNumber((short)SharedMemoryCtrl.DEVICE_NAME_TYPE.CONNECT_RESPONSE);
            byte[] byRecvData = new byte[nBufLength];
            if (BleSharedMemory.GetReceiveBuffData((short)SharedMemoryCtrl.DEVICE_NAME_TYPE.CONNECT_RESPONSE, nBufLength, ref byRecvData))
            {
                strData = Encoding.ASCII.GetString(byRecvData);
                if (Int16.TryParse(strData, out short nResult))
                {
                    nDeviceNo = nResult;
                }
            }
            // The response buffer is cleared whether or not parsing worked, so a later open or
            // close cannot read this reply again.
            BleSharedMemory.ClearReceiveBuffData((short)SharedMemoryCtrl.DEVICE_NAME_TYPE.CONNECT_RESPONSE);
            if (nDeviceNo < 0) return false;

            nTimeCounter = Environment.TickCount & Int32.MaxValue;
            nCtrlTimeCounter = Environment.TickCount & Int32.MaxValue;
            nStatus = 0;
            // Any non-zero status ends the wait, but only CONNECTED counts as success. An error
            // status therefore returns false at once instead of after the full ten seconds. A
            // valid device number may still be left in nDeviceNo on that path.
            while ((nCtrlTimeCounter - nTimeCounter) < PIPETTY_CONNECT_WAIT_TIME)
            {
                nStatus = BleSharedMemory.GetBleDeviceStatus(nDeviceNo);
                if (nStatus != 0) break;

                nCtrlTimeCounter = Environment.TickCount & Int32.MaxValue;
                // Pumps window messages so the form keeps responding during this busy wait. It
                // also means UI event handlers can run inside this call.
                Application.DoEvents();
            }
            // connect状態が返らない場合は終了する
            if (nStatus != (int)SharedMemoryCtrl.BLE_STATUS_TYPE.CONNECTED) return false;

            // BLEデバイスの状態がCONNECTになるのを確認する
            return true;
        }

        //
        //  オープン処理2　
        //
        public static short fnOpenBlePort2(ref SharedMemoryCtrl BleSharedMemory, ref short nDeviceNo, String strDevAddress)
        {
            // Returns RESULT_OPEN_ERROR when the connection fails; otherwise it returns the model
            // query result, 0 to 2 on success or a negative code. On a negative code the model
            // query has already tried to close the port.
            short nModel = BleUtyCls.RESULT_ERROR_ETC;

            // BLEポートのオープン
            if (!fnOpenBlePort(ref BleSharedMemory, ref nDeviceNo, strDevAddress))
            {
                nModel = BleUtyCls.RESULT_OPEN_ERROR;
            }
            else
            {
                // 接続プロファイルが適切かをチェックして返す
                nModel = fnGetPipettyModel2(ref BleSharedMemory, ref nDeviceNo);
            }
            return nModel;
        }

        //
        //                  BLE ポートcloseを行う
        //      引数　BleSharedMemory:共有メモリーアドレス,
        //      戻り値　bool :true=成功,false=失敗
        //
        public static bool fnCloseBlePort(ref SharedMemoryCtrl BleSharedMemory, ref short nDeviceNo)
        {
            // Asks the server to disconnect nDeviceNo and waits for at least two bytes on the
            // CONNECT_RESPONSE buffer, resetting the five-second idle limit whenever new bytes
            // arrive. Only an ASCII reply of exactly "OK" counts as success and resets nDeviceNo
            // to -1, so on any failure the caller keeps its device number.
            bool bRcode = false;

            // シリアルポートのオープンを確認
            if (!BleSharedMemory.IsOpened((int)SharedMemoryCtrl.PORT_NAME_TYPE.BLE_PROGRAM))
            {
                return false;
            }

            // ピペットのクローズを指示する
            if (!BleSharedMemory.RequestDisconnectBleDevice(nDeviceNo))
            {
                return false;
            }

            // ピペットからの応答データを受信完了チェック
            if (fnWaitSerialReceive(ref BleSharedMemory, 2, COMMAND_RESPONS_TIME5, (short)SharedMemoryCtrl.DEVICE_NAME_TYPE.CONNECT_RESPONSE))
            {
                // Open戻し値取得
                short nBufLength;
                nBufLength = BleSharedMemory.GetReceiveBuffDataNumber((short)SharedMemoryCtrl.DEVICE_NAME_TYPE.CONNECT_RESPONSE);
                byte[] byRecvData = new byte[nBufLength];
                if (BleSharedMemory.GetReceiveBuffData((short)SharedMemoryCtrl.DEVICE_NAME_TYPE.CONNECT_RESPONSE, nBufLength, ref byRecvData))
                {
                    String strData;
                    strData = Encoding.ASCII.GetString(byRecvData);

                    // The comparison is exact over the whole buffer, so a reply carrying extra
                    // bytes, such as a trailing CR, does not match.
                    if (strData == "OK")
                    {
                        nDeviceNo = -1;
                        bRcode = true;
                    }
                }
                BleSharedMemory.ClearReceiveBuffData((short)SharedMemoryCtrl.DEVICE_NAME_TYPE.CONNECT_RESPONSE);
            }
            return bRcode;
        }

        //
        //             SetInspectionMode
        //
        public static bool fnSetInspectionMode(ref SharedMemoryCtrl BleSharedMemory, bool bSuperMulti, short nDeviceNo)
        {
            // Sends a one-byte STX command, 0x10 when bSuperMulti is set and 0x20 otherwise. It
            // expects a 7-byte answer: STX, two length bytes, the command echoed at index 3, ACK
            // at index 4, the checksum at index 5 and ETX at index 6.
            bool bRcode = false;
            byte[] byCommand = new byte[32];
            byte[] byReadBuff = new byte[32];
            int intP;

            intP = 0;
            if (bSuperMulti == true)
            {
                byCommand[intP++] = 0X10;
            }
            else
            {
                byCommand[intP++] = 0X20;
            }

            // A length of 3 counts the one command byte plus the checksum and ETX, because
            // fnSendSTXPacketData copies nCmdLength minus 2 payload bytes.
            if (fnSendSTXPacketData(ref BleSharedMemory, byCommand, 3, nDeviceNo))
            {
                if (fnWaitSerialReceive(ref BleSharedMemory, 7, COMMAND_RESPONS_TIME5, nDeviceNo))
                {
                    // Success here rests only on the byte checks below. On a short read the reader
                    // leaves the unfilled positions at 0xFF, and those fail the checks.
                    fnGetBleSTXPacket(ref BleSharedMemory, ref byReadBuff, 7, COMMAND_READ_TIME, nDeviceNo);
                    if ((byReadBuff[0] == STX) && (byReadBuff[3] == byCommand[0]) &&
                                (byReadBuff[4] == ACK) && (byReadBuff[6] == ETX))
                    {
                        bRcode = true;
                    }
                }
            }
            return bRcode;
        }

        //
        //             ExitInspectionMode
        //
        public static bool fnExitInspectionMode(ref SharedMemoryCtrl BleSharedMemory, bool bSuperMulti, bool bMessage, short nDeviceNo)
        {
            // Runs the same exchange as fnSetInspectionMode with command byte 0x1F or 0x2F. It
            // skips the separate byte-count wait and instead lets the reader poll for up to five
            // seconds itself.
            bool bRcode = false;
            byte[] byCommand = new byte[32];
            byte[] byReadBuff = new byte[32];
            int intP;

            intP = 0;
            if (bSuperMulti == true)
            {
                byCommand[intP++] = 0X1F;
            }
            else
            {
                byCommand[intP++] = 0X2F;
            }

            if (fnSendSTXPacketData(ref BleSharedMemory, byCommand, 3, nDeviceNo))
            {
                fnGetBleSTXPacket(ref BleSharedMemory, ref byReadBuff, 7, COMMAND_RESPONS_TIME5, nDeviceNo);
                if ((byReadBuff[0] == STX) && (byReadBuff[3] == byCommand[0]) &&
                            (byReadBuff[4] == ACK) && (byReadBuff[6] == ETX))
                {
                    bRcode = true;
                }
            }
            if (!bRcode)
            {
                // ピペットからの検査終了応答に失敗しても、
                // 単に検査終了に失敗しただけで、何の影響もない為
                // 検査完了時には失敗時を含めて、失敗アラートを表示しない
            }
            return bRcode;
        }

        //
        //  指定バイト数の受信が完了するまで指定時間待つ
        //      引数　nBytes : 受信待ちバイト数
        //              nTime : 受信待ちタイムアウト値[msec]
        //
        public static bool fnWaitSerialReceive(ref SharedMemoryCtrl BleSharedMemory, int nBytes, int nTime, short nDeviceNo)
        {
            // Polls the device's receive count every 20 ms and returns true once it reaches
            // nBytes. The limit is an idle limit, not a total one: each change in the count resets
            // the start time. For example, with nTime 5000 and one byte arriving every 3 seconds,
            // the wait only ends when the count is reached or the bytes stop.
            int nTimeOutCounter;
            int nCtrlTimeCounter = Environment.TickCount & Int32.MaxValue;
            short nRecvBytes;
            int nPreRecvSize;

            nTimeOutCounter = Environment.TickCount & Int32.MaxValue;
            nPreRecvSize = 0;
            while ((nTimeOutCounter - nCtrlTimeCounter) < nTime)
            {
                nRecvBytes = BleSharedMemory.GetReceiveBuffDataNumber(nDeviceNo);
                if (nRecvBytes >= nBytes)
                {
                    return true;
                }
                // The 20 ms sleep keeps the poll from spinning. Unlike the connect waits, no
                // window messages are pumped here, so the calling UI thread blocks.
                Thread.Sleep(20);
                nTimeOutCounter = Environment.TickCount & Int32.MaxValue;
                if (nRecvBytes != nPreRecvSize)
                {
                    nPreRecvSize = nRecvBytes;
                    nCtrlTimeCounter = nTimeOutCounter;
                }
            }
            return false;
        }


        //
        //  Response
        //
        public static bool fnCheckResponse(ref SharedMemoryCtrl BleSharedMemory, short nDeviceNo)
        {
            // Sends a bare ENQ byte with no framing and expects ACK as the first byte of the
            // reply. The receive buffer is drained for 300 ms first. If data was still arriving at
            // the last check, or the count read negative, nothing is sent and the result is false.
            byte[] byCommand = new byte[32];
            byte[] byReadBuff = new byte[32];
            bool bRcode = false;
            int intP;

            intP = 0;
            byCommand[intP++] = ENQ;

            // ピペットに対し、ENQを送信した後にデータを読み出し
            // （RC処理前に、BLE信号しか送信していないが、
            //   RMのシーケンス中は、RM信号しか送信しない前提で、
            //   ここでは、シリアル出力バッファをフラッシュしない）
            if (fnClearBleBuffermsec(ref BleSharedMemory, CLEAR_BUFF_TIME3, nDeviceNo))
            {
                BleSharedMemory.SetSendBuffData(nDeviceNo, (short)intP, byCommand);
                if (fnWaitSerialReceive(ref BleSharedMemory, 1, COMMAND_RESPONS_TIME5, nDeviceNo))
                {
                    // Only one byte is read even if more arrived. The clear below drops the rest
                    // so it cannot be taken as the next reply.
                    BleSharedMemory.GetReceiveBuffData(nDeviceNo, 1, ref byReadBuff);
                    if (byReadBuff[0] == ACK)
                    {
                        bRcode = true;
                    }
                    BleSharedMemory.ClearReceiveBuffData(nDeviceNo);
                }
            }
            return bRcode;
        }

        //
        //  RemoteResponse check
        //
        public static bool fnCheckRemoteResponse(ref SharedMemoryCtrl BleSharedMemory, short nDeviceNo)
        {
            // Sends STX command 0x13 and accepts only a checksum-valid 7-byte reply with STX, the
            // echoed 0x13, ACK and ETX in place. It waits with a ten-second idle limit for the
            // bytes to arrive.
            byte[] byCommand = new byte[32];
            byte[] byReadBuff = new byte[32];
            bool bRcode = false;
            int intP;

            intP = 0;
            //      リモートON以外の値は32byteより大きい値となっているので0x13で固定する
            byCommand[intP++] = 0x13;
            if (fnSendSTXPacketData(ref BleSharedMemory, byCommand, 3, nDeviceNo))
            {
                if (fnWaitSerialReceive(ref BleSharedMemory, 7, COMMAND_RESPONS_TIME10, nDeviceNo))
                {
                    if (fnGetBleSTXPacket(ref BleSharedMemory, ref byReadBuff, 7, COMMAND_READ_TIME, nDeviceNo))
                    {
                        if ((byReadBuff[0] == STX) && (byReadBuff[3] == 0x13) &&
                            (byReadBuff[4] == ACK) && (byReadBuff[6] == ETX))
                        {
                            bRcode = true;
                        }
                    }
                }
            }
            return bRcode;
        }

        //
        //  RemoteResponse check2
        //
        public static bool fnCheckRemoteResponse2(ref SharedMemoryCtrl BleSharedMemory, short nDeviceNo)
        {
            // Same exchange as fnCheckRemoteResponse, but with a three-second idle wait per try
            // and up to five tries. After each failed try the buffer is drained for 300 ms, so a
            // late reply to that try is not read as the answer to the next one.
            byte[] byCommand = new byte[32];
            byte[] byReadBuff = new byte[32];
            bool bRcode = false;
            int intP, intCount;

            intCount = 0;
            intP = 0;
            //      リモートON以外の値は32byteより大きい値となっているので0x13で固定する
            byCommand[intP++] = 0x13;
            // intCount rises only on failure, so the loop ends either through the break on success
            // or after the fifth failed try.
            while (intCount < 5)
            {
                if (fnSendSTXPacketData(ref BleSharedMemory, byCommand, 3, nDeviceNo))
                {
                    if (fnWaitSerialReceive(ref BleSharedMemory, 7, COMMAND_RESPONS_TIME, nDeviceNo))
                    {
                        if (fnGetBleSTXPacket(ref BleSharedMemory, ref byReadBuff, 7, COMMAND_READ_TIME, nDeviceNo))
                        {
                            if ((byReadBuff[0] == STX) && (byReadBuff[3] == 0x13) &&
                                (byReadBuff[4] == ACK) && (byReadBuff[6] == ETX))
                            {
                                bRcode = true;
                                break;
                            }
                        }
                    }
                }
                if (!bRcode)
                {
                    fnClearBleBuffermsec(ref BleSharedMemory, CLEAR_BUFF_TIME3, nDeviceNo);
                    intCount++;
                }
            }
            return bRcode;
        }
        //
        //  RemoteEndResponse check
        //
        public static bool fnCheckRemoteEndResponse(ref SharedMemoryCtrl BleSharedMemory, short nDeviceNo)
        {
            // Mirrors fnCheckRemoteResponse with command 0x14 and a five-second idle wait. The
            // reply must echo 0x14 and carry ACK.
            byte[] byCommand = new byte[32];
            byte[] byReadBuff = new byte[32];
            bool bRcode = false;
            int intP;

            intP = 0;
            byCommand[intP++] = 0x14;

            if (fnSendSTXPacketData(ref BleSharedMemory, byCommand, 3, nDeviceNo))
            {
                if (fnWaitSerialReceive(ref BleSharedMemory, 7, COMMAND_RESPONS_TIME5, nDeviceNo))
                {
                    if (fnGetBleSTXPacket(ref BleSharedMemory, ref byReadBuff, 7, COMMAND_READ_TIME, nDeviceNo))
                    {
                        if ((byReadBuff[0] == STX) && (byReadBuff[3] == 0x14) &&
                            (byReadBuff[4] == ACK) && (byReadBuff[6] == ETX))
                        {

                            bRcode = true;
                        }
                    }
                }
            }
            return bRcode;
        }

        //
        //  指定バイト数受信データを破棄する
        //
        public static bool fnClearBleBuffermsec(ref SharedMemoryCtrl BleSharedMemory, int nMsec, short nDeviceNo)
        {
            // Discards incoming data for nMsec milliseconds counted from the call, clearing the
            // buffer whenever bytes are present, with no sleep between polls. The result tells
            // whether the last poll found the buffer empty. With nMsec 300 and a byte arriving at
            // 250 ms, that byte is cleared and the next poll sees zero, so the result is true. A
            // negative count ends the call at once with false.
            short nWaitSize;
            int nTimeOutCounter;
            int nCtrlTimeCounter = Environment.TickCount & Int32.MaxValue;
            bool bRCode = true;

            nTimeOutCounter = Environment.TickCount & Int32.MaxValue;
            while (((nTimeOutCounter - nCtrlTimeCounter) < nMsec) || (nMsec == 0))
            {
                nWaitSize = BleSharedMemory.GetReceiveBuffDataNumber(nDeviceNo);
                if (nWaitSize > 0)
                {
                    BleSharedMemory.ClearReceiveBuffData(nDeviceNo);
                    // nCtrlTimeCounter never moves, so the window is measured from the call, not
                    // from the last data seen.
                    nTimeOutCounter = Environment.TickCount & Int32.MaxValue;
                    bRCode = false;
                }
                else
                {
                    if (nWaitSize < 0)
                    {
                        bRCode = false;
                        break;
                    }
                    else
                    {
                        nTimeOutCounter = Environment.TickCount & Int32.MaxValue;
                        bRCode = true;
                        // With nMsec 0 the loop only ends here or on a negative count, so it keeps
                        // clearing for as long as data keeps arriving.
                        if (nMsec == 0) break;
                    }
                }
            }
            return bRCode;
        }


        //
        //  BLEからのSTXデータ入力
        //
        public static bool fnGetBleSTXPacket(ref SharedMemoryCtrl BleSharedMemory, ref byte[] byBufR, int nBytes, int nTime, short nDeviceNo)
        {
            // Waits up to nTime ms until at least nBytes are buffered, then takes and clears
            // everything buffered. It skips to STX, reads the low and high length bytes, and
            // copies bytes until the length count is met. The frame passes when the byte before
            // the last copied one equals the checksum of everything before it. Example: for 02 04
            // 00 cmd 06 sum 03 the length is 4, copying stops after ETX at index 6, and index 5
            // must match the checksum of indexes 0 to 4.
            byte[] byBufET = new byte[64];
            int nTimeOutCounter;
            int nCtrlTimeCounter = Environment.TickCount & Int32.MaxValue;
            int nDataNum = 0;
            int nPoint = 0;
            int nByteNum = 0;
            int nState = 0;
            int nI;
            int nDataLength = 0;
            int nRecvCount = 0;

            // Prefilling with 0xFF means that callers checking fixed positions see 0xFF, not old
            // data, wherever nothing was copied.
            for (nI = 0; nI < nBytes; nI++)
            {
                byBufR[nI] = 0xff;
            }

            nTimeOutCounter = Environment.TickCount & Int32.MaxValue;
            while ((nTimeOutCounter - nCtrlTimeCounter) < nTime) 
            {
                nDataNum = BleSharedMemory.GetReceiveBuffDataNumber(nDeviceNo);
                byBufET = new byte[nDataNum];
                if (nDataNum >= nBytes)
                {
                    BleSharedMemory.GetReceiveBuffData(nDeviceNo, (short)nDataNum, ref byBufET);
                    BleSharedMemory.ClearReceiveBuffData(nDeviceNo);

                    nByteNum = 0;
                    nPoint = 0;
                    while (nByteNum <= nBytes)
                    {
                        switch (nState)
                        {
                            case 0: // スタートデータ判定
                                if (byBufET[nPoint] == STX)
                                {
                                    byBufR[nByteNum++] = byBufET[nPoint++];
                                    nState = 1;
                                }
                                else
                                {
                                    if ((byBufET[nPoint] == XON) || (byBufET[nPoint] == XOFF))
                                    {
                                        byBufR[nByteNum++] = byBufET[nPoint++];
                                        // "XON"/"XOFF"文字により、検出を終了する
                                        return false;
                                    }
                                    else
                                    {
                                        nPoint++;
                                    }
                                }
                                break;
                            case 1: // L
                                nDataLength = byBufET[nPoint];
                                byBufR[nByteNum++] = byBufET[nPoint++];
                                nState = 2;
                                break;
                            case 2: // H
                                // The length is little-endian, low byte first: 04 00 gives 4, and
                                // 2C 01 would give 300. byBufR must be large enough for the whole
                                // frame the length announces.
                                nDataLength += (byBufET[nPoint] << 8);
                                byBufR[nByteNum++] = byBufET[nPoint++];
                                nState = 3;
                                break;
                            case 3: // 受信データ
                                byBufR[nByteNum++] = byBufET[nPoint++];
                                nRecvCount++;
                                if (nRecvCount >= nDataLength)
                                {
                                    if ((nByteNum - 2) < 0) return (false);
                                    if (fnCalcCheckSum(byBufR, (short)(nByteNum - 2)) != byBufR[nByteNum - 2])
                                    {
                                        return false;
                                    }

                                    return true;
                                }
                                break;
                        }
                        // When the taken bytes run out, the call returns false instead of waiting
                        // for more, and the taken bytes are not put back.
                        if (nPoint >= nDataNum) return false;
                    }
                }
                else
                {
                    // Bleのコンテンツ側の処理に変更したため、Pollingではない
                    // 受信ウェイト時間を挿入する
                    Thread.Sleep(5);
                    nTimeOutCounter = Environment.TickCount & Int32.MaxValue;
                }
            }
            return false;
        }

        public static bool fnGetBleSTXPacket2(ref SharedMemoryCtrl BleSharedMemory, ref byte[] byBufR, int nBytes, int nTime, short nDeviceNo)
        {
            // Same parse as fnGetBleSTXPacket, except that XON and XOFF are skipped like any other
            // byte before STX. A checksum mismatch also gets a second chance through
            // CheckDataMissCharacterristicStx, which may rewrite byBufR in place.
            byte[] byBufET = new byte[64];
            int nTimeOutCounter;
            int nCtrlTimeCounter = Environment.TickCount & Int32.MaxValue;
            int nDataNum = 0;
            int nPoint = 0;
            int nByteNum = 0;
            int nState = 0;
            int nI;
            int nDataLength = 0;
            int nRecvCount = 0;

            for (nI = 0; nI < nBytes; nI++)
            {
                byBufR[nI] = 0xff;
            }

            nTimeOutCounter = Environment.TickCount & Int32.MaxValue;
            while ((nTimeOutCounter - nCtrlTimeCounter) < nTime)
            {
                nDataNum = BleSharedMemory.GetReceiveBuffDataNumber(nDeviceNo);
                byBufET = new byte[nDataNum];
                if (nDataNum >= nBytes)
                {
                    BleSharedMemory.GetReceiveBuffData(nDeviceNo, (short)nDataNum, ref byBufET);
                    BleSharedMemory.ClearReceiveBuffData(nDeviceNo);

                    nByteNum = 0;
                    nPoint = 0;
                    while (nByteNum <= nBytes)
                    {
                        switch (nState)
                        {
                            case 0: // スタートデータ判定
                                if (byBufET[nPoint] == STX)
                                {
                                    byBufR[nByteNum++] = byBufET[nPoint++];
                                    nState = 1;
                                }
                                else
                                {
                                    nPoint++;
                                }
                                break;
                            case 1: // L
                                nDataLength = byBufET[nPoint];
                                byBufR[nByteNum++] = byBufET[nPoint++];
                                nState = 2;
                                break;
                            case 2: // H
                                nDataLength += (byBufET[nPoint] << 8);
                                byBufR[nByteNum++] = byBufET[nPoint++];
                                nState = 3;
                                break;
                            case 3: // 受信データ
                                byBufR[nByteNum++] = byBufET[nPoint++];
                                nRecvCount++;
                                if (nRecvCount >= nDataLength)
                                {
                                    if ((nByteNum - 2) < 0) return (false);
                                    // The repair routine is given nBytes, not the count copied, so
                                    // it rebuilds only the first nBytes bytes of byBufR.
                                    if ((fnCalcCheckSum(byBufR, (short)(nByteNum - 2)) == byBufR[nByteNum - 2]) ||
                                         CheckDataMissCharacterristicStx(ref byBufR, nBytes))
                                    {
                                        return true;
                                    }

                                    return false;
                                }
                                break;
                        }
                        if (nPoint >= nDataNum) return false;
                    }
                }
                else
                {
                    // Bleのコンテンツ側の処理に変更したため、Pollingではない
                    // 受信ウェイト時間を挿入する
                    Thread.Sleep(5);
                    nTimeOutCounter = Environment.TickCount & Int32.MaxValue;
                }
            }
            return false;
        }

        // データの中にLFが入っていた場合の救済処理
        // CRでしか終端していないデータ
        private static bool CheckDataMissCharacterristicStx(ref byte[] byBufR, Int32 nDataNum)
        {
            // Rebuilds an STX frame on the basis that an LF was missing after a CR or LF in the
            // payload. While copying nDataNum bytes it reads the length from indexes 1 and 2. From
            // source index 5 up to that length, it inserts an LF after each CR or LF. Example:
            // with nDataNum 12 and a CR at index 6, LF lands at 7, later bytes shift right, and
            // the last source byte drops off. If the checksum still fails, the last inserted byte
            // becomes CR and the checksum is tried once more.
            Byte[] byTmpBuf = new Byte[nDataNum + 1];
            // Starts beyond nDataNum as a marker that nothing was inserted, so the CR retry below
            // is skipped in that case.
            Int32 iCRPos = nDataNum + 1;
            Int32 iDataLength = 0;
            Int32 i = 0;
            Int32 j = 0;
            Int32 iLength;
            bool bCheck = false;

            // テンポラリにデータをコピーしながら、LFをコピーするかチェック
            iLength = 0;
            while(j < nDataNum)
            {
                byTmpBuf[j] = byBufR[i];

                if (iLength == 1)
                {
                    iDataLength = byBufR[i];
                }
                else if (iLength == 2)
                {
                    iDataLength += (byBufR[i] << 8);
                }
                else if((iLength > 4) && (iLength <= iDataLength))
                {
                    if ((byBufR[i] == CR) || (byBufR[i] == LF))
                    {
                        j++;
                        byTmpBuf[j] = LF;
                        iCRPos = j;
                    }
                }

                j++;
                i++;
                iLength++;
            }

            if(fnCalcCheckSum(byTmpBuf, (short)(j - 2)) == byTmpBuf[j - 2])
            {
                bCheck = true;
            }
            else if (iCRPos <= nDataNum)
            {
                byTmpBuf[iCRPos] = CR;
                if (fnCalcCheckSum(byTmpBuf, (short)(j - 2)) == byTmpBuf[j - 2])
                {
                    bCheck = true;
                }
            }

            // OKならデータをコピーする
            if (bCheck)
            {
                // Only the first nDataNum bytes are copied back. The spare slot in byTmpBuf is
                // used only when an insertion lands on the last position.
                Buffer.BlockCopy(byTmpBuf, 0, byBufR, 0, nDataNum);
            }

            return bCheck;
        }

        //  BLEからのSTXデータ入力 再編成
        //
        public static bool fnGetBleSTXPacketReMake(ref SharedMemoryCtrl BleSharedMemory, ref byte[] byBufR, int nBytes, short nDeviceNo)
        {
            // Parses whatever is buffered right now, without waiting. It takes and clears the
            // buffer, finds STX, requires the length field to equal nBytes minus 3, and copies the
            // payload into a 256-byte work buffer. From the fourth payload byte on, each CR or LF
            // gets an LF inserted after it. The checksum is then tried as built and, failing that,
            // with the last inserted byte turned into CR.
            byte[] byBufET;
            byte[] byTmpBuf = new byte[256];
            int nDataNum = 0;
            int nPoint = 0;
            int nPoint2 = 0;
            int nI;
            int nDataLength;
            int iLFPos = 256;
            bool bCheck = false;

            // 最初に受信バッファをクリア
            for (nI = 0; nI < nBytes; nI++)
            {
                byBufR[nI] = 0xff;
            }

            // 受信したデータをバッファに入れる
            nDataNum = BleSharedMemory.GetReceiveBuffDataNumber(nDeviceNo);
            byBufET = new byte[nDataNum];
            BleSharedMemory.GetReceiveBuffData(nDeviceNo, (short)nDataNum, ref byBufET);
            BleSharedMemory.ClearReceiveBuffData(nDeviceNo);

            nPoint2 = 0;
            nPoint = 0;

            // STX検索
            if (nDataNum < 3) return false;     // STXとデータ長まで届いていない
            // STX must lie early enough for its length bytes to follow. With 10 bytes buffered,
            // STX must be found by index 6 or the call returns false.
            while (byBufET[nPoint] != STX)
            {
                if (nPoint >= (nDataNum - 4)) return false;
                nPoint++;
            }

            // テキトーな位置にLFがあった場合、
            // データが書き換えられる場合の対処用コードを追加

            // STX格納
            byTmpBuf[nPoint2++] = byBufET[nPoint++];

            // データ長格納
            nDataLength = byBufET[nPoint];
            byTmpBuf[nPoint2++] = byBufET[nPoint++];
            nDataLength += (byBufET[nPoint] << 8);
            byTmpBuf[nPoint2++] = byBufET[nPoint++];

            // For example, a call with nBytes 12 accepts only frames whose length field reads 9,
            // and any other frame is rejected before copying.
            if (nDataLength != (nBytes - 3)) return false;

            // シリアルコードを見て、データCRやLF入っていたら、LFを挿入して格納する
            for (nI = 0; nI < nDataLength; nI++)
            {
                if (nPoint >= nDataNum) return false;
                if (nI < 3)
                {
                    byTmpBuf[nPoint2++] = byBufET[nPoint++];
                }
                else if ((byBufET[nPoint] == LF) ||
                         (byBufET[nPoint] == CR))
                {
                    byTmpBuf[nPoint2++] = byBufET[nPoint++];
                    byTmpBuf[nPoint2] = LF;
                    iLFPos = nPoint2;
                    nPoint2++;
                }
                else
                {
                    byTmpBuf[nPoint2++] = byBufET[nPoint++];
                }
            }

            // CheckSumを確認する
            if (fnCalcCheckSum(byTmpBuf, (short)(nPoint2 - 2)) == byTmpBuf[nPoint2 - 2])
            {
                bCheck = true;
            }
            else if (iLFPos < byTmpBuf.Length)
            {
                byTmpBuf[iLFPos] = CR;
                if (fnCalcCheckSum(byTmpBuf, (short)(nPoint2 - 2)) == byTmpBuf[nPoint2 - 2])
                {
                    bCheck = true;
                }
            }

            // データ受信成功
            if(bCheck)
            {
                // Only nBytes bytes are copied out, so when an LF was inserted, the frame's final
                // byte stays in byTmpBuf.
                Buffer.BlockCopy(byTmpBuf, 0, byBufR, 0, nBytes);
            }

            return bCheck;
        }

        //
        //  BLEからのESCデータ入力
        //
        public static bool fnGetBleESCPacket(ref SharedMemoryCtrl BleSharedMemory, ref byte[] byBufR, int nTime, short nDeviceNo)
        {
            // Waits up to nTime ms for a 13-byte ESC frame and keeps every chunk taken from the
            // buffer in ResultArray. It skips to ESC and copies 13 bytes into byBufR. The frame
            // passes if index 11 matches the checksum of indexes 0 to 10, or if
            // CheckDataMissCharacterristicEsc can repair it from the saved raw bytes. On timeout,
            // anything still buffered is added and the repair is tried as the last resort.
            byte[] byBufET = new byte[64];
            int nTimeOutCounter;
            int nCtrlTimeCounter = Environment.TickCount & Int32.MaxValue;
            int nDataNum = 0;
            int nPoint = 0;
            int nByteNum = ESC_PACKET_SIZE;
            int nByteNum2 = 0;
            int nByteNum3 = 0;

            int nState = 0;
            int nI;
            byte[] ResultArray = new byte[1024];
            int nResultTotalPos = 0;

            for (nI = 0; nI < nByteNum; nI++)
            {
                byBufR[nI] = 0xff;
            }

            nTimeOutCounter = Environment.TickCount & Int32.MaxValue;
            while ((nTimeOutCounter - nCtrlTimeCounter) < nTime)
            {
                nDataNum = BleSharedMemory.GetReceiveBuffDataNumber(nDeviceNo);
                // Nothing is taken until 13 bytes are buffered, so shorter replies reach only the
                // timeout path below.
                if (nDataNum >= nByteNum)
                {
                    var receiveData = new Byte[nDataNum];
                    BleSharedMemory.GetReceiveBuffData(nDeviceNo, (short)nDataNum, ref receiveData);
                    BleSharedMemory.ClearReceiveBuffData(nDeviceNo);

                    Buffer.BlockCopy(receiveData, 0, ResultArray, nResultTotalPos, nDataNum);
                    nResultTotalPos += nDataNum;

                    nByteNum3 = 0;
                    nPoint = 0;
                    while (nByteNum3 <= nDataNum)
                    {
                        switch (nState)
                        {
                            case 0: // コマンドスタートデータ判定
                                if (receiveData[nPoint] == ESC)
                                {
                                    byBufR[nByteNum3++] = receiveData[nPoint++];
                                    nByteNum2++;
                                    nState = 1;
                                }
                                else
                                {
                                    if ((receiveData[nPoint] == XON) || (receiveData[nPoint] == XOFF))
                                    {
                                        byBufR[nByteNum3++] = receiveData[nPoint++];
                                        return false;
                                    }
                                    else
                                    {
                                        nPoint++;
                                    }
                                }
                                break;
                            case 1: // 受信データ
                                byBufR[nByteNum3++] = receiveData[nPoint++];
                                nByteNum2++;
                                if (nByteNum2 >= ESC_PACKET_SIZE)
                                {
                                    // The plain checksum is tried first. The repair runs only on a
                                    // mismatch, because the || operator short-circuits.
                                    return ((fnCalcCheckSum(byBufR, (short)(nByteNum3 - 2)) == byBufR[nByteNum3 - 2]) ||
                                        (CheckDataMissCharacterristicEsc(ResultArray, nResultTotalPos, ref byBufR)));
                                }
                                break;
                        }
                        if (nPoint >= nDataNum) return false;
                    }
                }
                else
                {
                    // Bleのコンテンツ側の処理に変更したため、Pollingではない
                    // 受信ウェイト時間を挿入する
                    Thread.Sleep(5);
                    nTimeOutCounter = Environment.TickCount & Int32.MaxValue;
                }
            }

            // nDataNum still holds the count from the last poll, which was below 13. Those bytes
            // are fetched and appended so the repair sees everything received.
            if (nDataNum != 0)
            {
                var receiveData = new Byte[nDataNum];
                BleSharedMemory.GetReceiveBuffData(nDeviceNo, (short)nDataNum, ref receiveData);
                BleSharedMemory.ClearReceiveBuffData(nDeviceNo);
                Buffer.BlockCopy(receiveData, 0, ResultArray, nResultTotalPos, nDataNum);
                nResultTotalPos += nDataNum;
            }
            return CheckDataMissCharacterristicEsc(ResultArray, nResultTotalPos, ref byBufR);
        }

        private static bool CheckDataMissCharacterristicEsc(byte[] byBufOrg, int nDataNum, ref byte[] byBufR)
        {
            // Finds the first ESC in the raw bytes, and if the byte three after it is CR or LF,
            // rebuilds a 13-byte frame by inserting first LF and then CR right after that byte.
            // The first variant whose checksum at index 11 matches is accepted. After the
            // insertion, index 11 holds the raw byte at ESC plus 10, so a frame that arrived one
            // byte short gets its checksum back in place.
            int j;
            int i;
            int nPoint = 0;
            Byte[] byTmpBuf = new Byte[ESC_PACKET_SIZE + 1];
            bool bCheck = false;

            j = 0;
            nPoint = 0;
            // The post-increment leaves nPoint one past the ESC, which is why 1 is subtracted
            // below. If no ESC appears within nDataNum bytes, the result is false.
            while (byBufOrg[nPoint++] != ESC)
            {
                if (nPoint >= nDataNum) return (false);
            }

            int nESCPos = nPoint - 1;

            // 終端までのデータ数が異常な場合は取れる変えようがない
            if ((nDataNum - nESCPos) < (ESC_PACKET_SIZE - 1))
            {
                return false;
            }

            // 終端が"CR/LF"の場合は、LFやCRが抜かれている可能性がある
            if ((byBufOrg[nESCPos + 3] == CR) || (byBufOrg[nESCPos + 3] == LF))
            {
                Byte[] byRewriteByte = new Byte[] { LF, CR };

                foreach (var byValue in byRewriteByte)
                {
                    j = 0;

                    // 先にバイト列を入れておいて、書き換える
                    for (i = nESCPos; i < nESCPos + ESC_PACKET_SIZE; i++)
                    {
                        byTmpBuf[j++] = byBufOrg[i];
                        if (i == nESCPos + 3)
                        {
                            byTmpBuf[j++] = byValue;
                        }
                    }

                    if (fnCalcCheckSum(byTmpBuf, ESC_PACKET_SIZE - 2) == byTmpBuf[ESC_PACKET_SIZE - 2])
                    {
                        bCheck = true;
                        break;
                    }
                }
            }

            // OKならデータをコピーする
            if (bCheck)
            {
                // Copies 13 of the 14 built bytes. The extra slot holds only the byte shifted out
                // by the insertion.
                Buffer.BlockCopy(byTmpBuf, 0, byBufR, 0, ESC_PACKET_SIZE);
            }

            return bCheck;
        }

        //  BLEからのESCデータ入力2
        //
        public static bool fnGetBleESCPacket2(ref SharedMemoryCtrl BleSharedMemory, ref byte[] byBufR, int nTime, short nDeviceNo)
        {
            // Reads a 21-byte ESC frame in the same way fnGetBleESCPacket reads 13. It checks the
            // checksum strictly at index 19, over indexes 0 to 18, with no repair. byBufR must
            // hold at least 21 bytes.
            byte[] byBufET = new byte[64];
            int nTimeOutCounter;
            int nCtrlTimeCounter = Environment.TickCount & Int32.MaxValue;
            int nDataNum = 0;
            int nPoint = 0;
            int nByteNum = 21;
            int nByteNum2 = 0;
            int nByteNum3 = 0;

            int nState = 0;
            int nI;

            for (nI = 0; nI < nByteNum; nI++)
            {
                byBufR[nI] = 0xff;
            }

            nTimeOutCounter = Environment.TickCount & Int32.MaxValue;
            while ((nTimeOutCounter - nCtrlTimeCounter) < nTime)
            {
                nDataNum = BleSharedMemory.GetReceiveBuffDataNumber(nDeviceNo);
                if (nDataNum >= nByteNum)
                {
                    byBufET = new byte[nDataNum];
                    BleSharedMemory.GetReceiveBuffData(nDeviceNo, (short)nDataNum, ref byBufET);
                    BleSharedMemory.ClearReceiveBuffData(nDeviceNo);

                    nByteNum3 = 0;
                    nPoint = 0;
                    while (nByteNum3 <= nDataNum)
                    {
                        switch (nState)
                        {
                            case 0: // コマンドスタートデータ判定
                                if (byBufET[nPoint] == ESC)
                                {
                                    byBufR[nByteNum3++] = byBufET[nPoint++];
                                    nByteNum2++;
                                    nState = 1;
                                }
                                else
                                {
                                    if ((byBufET[nPoint] == XON) || (byBufET[nPoint] == XOFF))
                                    {
                                        byBufR[nByteNum3++] = byBufET[nPoint++];
                                        return false;
                                    }
                                    else
                                    {
                                        nPoint++;
                                    }
                                }
                                break;
                            case 1: // 受信データ
                                byBufR[nByteNum3++] = byBufET[nPoint++];
                                nByteNum2++;
                                if (nByteNum2 >= nByteNum)
                                {
                                    if ((fnCalcCheckSum(byBufR, (short)(nByteNum3 - 2)) != byBufR[nByteNum3 - 2]))
                                    {
                                        return false;
                                    }

                                    return true;
                                }
                                break;
                        }
                        if (nPoint >= nDataNum) return false;
                    }
                }
                else
                {
                    // Bleのコンテンツ側の処理に変更したため、Pollingではない
                    // 受信ウェイト時間を挿入する
                    Thread.Sleep(5);
                    nTimeOutCounter = Environment.TickCount & Int32.MaxValue;
                }
            }
            return false;
        }

        public static bool fnGetFlashDataA(ref SharedMemoryCtrl BleSharedMemory, ref byte[] byFlashBuff, int nBank, short nDeviceNo)
        {
            // Sends ESC command 0x52 with the bank number and accepts a reply that echoes 0x72 and
            // the bank. Reply bytes 3 to 10 are stored in byFlashBuff at nBank times 8, so bank 2
            // fills indexes 16 to 23. byFlashBuff must be long enough for that bank.
            byte[] byCommand = new byte[32];
            byte[] byReadBuff = new byte[32];
            int nPointW;
            int nPointf;
            int nI;
            bool bRcode = false;

            nPointW = 0;
            nPointf = nBank * 8;

            byCommand[nPointW++] = 0x52;
            byCommand[nPointW++] = (byte)nBank;
            if (fnSendESCPacketData(ref BleSharedMemory, byCommand, (short)nPointW, nDeviceNo))
            {
                // The 13-byte wait uses fnWaitSerialReceive's two-second idle limit; the reader
                // then gets 500 ms more to parse the frame or repair it.
                if (fnWaitSerialReceive(ref BleSharedMemory, ESC_PACKET_SIZE, 2000, nDeviceNo))
                {
                    // ESCArrayにETX * CRが存在するようになったため、修正
                    if (fnGetBleESCPacket(ref BleSharedMemory, ref byReadBuff, 500, nDeviceNo))
                    {
                        if ((byReadBuff[0] == ESC) && (byReadBuff[1] == 0x72) && (byReadBuff[2] == (byte)nBank))
                        {
                            for (nI = 3; nI < (3 + 8); nI++)
                            {
                                byFlashBuff[nPointf++] = byReadBuff[nI];
                            }
                            bRcode = true;
                        }
                    }
                }
            }
            return bRcode;
        }

        public static bool fnSetFlashDataA(ref SharedMemoryCtrl BleSharedMemory, byte[] byFlashBuff, int nBank, short nDeviceNo)
        {
            // Writes the 8 bytes at nBank times 8 using ESC command 0x57 and the bank number.
            // These 10 command bytes, plus ESC, checksum and CR, make a 13-byte frame. A single
            // ACK byte in reply counts as success.
            byte[] byCommand = new byte[32];
            byte[] byReadBuff = new byte[32];
            int nPointW;
            int nPointf;
            int nI;
            bool bRcode = false;

            nPointW = 0;
            nPointf = nBank * 8;

            byCommand[nPointW++] = 0x57;
            byCommand[nPointW++] = (byte)nBank;
            for (nI = 0; nI < 8; nI++)
            {
                byCommand[nPointW++] = byFlashBuff[nPointf++];
            }
            if (fnSendESCPacketData(ref BleSharedMemory, byCommand, (short)nPointW, nDeviceNo))
            {
                if (fnWaitSerialReceive(ref BleSharedMemory, 1, COMMAND_RESPONS_TIME, nDeviceNo))
                {
                    BleSharedMemory.GetReceiveBuffData(nDeviceNo, 1, ref byReadBuff);
                    if (byReadBuff[0] == ACK)
                    {
                        bRcode = true;
                    }
                    BleSharedMemory.ClearReceiveBuffData(nDeviceNo);
                }
            }
            return bRcode;
        }

        //
        //  Bank_B
        //
        public static bool fnGetFlashDataB(ref SharedMemoryCtrl BleSharedMemory, ref byte[] byFlashBuff, int nBank, short nDeviceNo)
        {
            // Sends ESC command 0x81 and accepts two reply layouts. A 21-byte frame carries 16
            // bytes at indexes 3 to 18, of which indexes 3, 5, up to 17 are kept. A 13-byte frame
            // carries 8 bytes at indexes 3 to 10. Either way, 8 bytes go to byFlashBuff at nBank
            // times 8.
            byte[] byCommand = new byte[32];
            byte[] byReadBuff = new byte[32];
            int nPointW;
            int nPointf;
            int nI;
            bool bRcode = false;

            nPointW = 0;
            nPointf = nBank * 8;

            byCommand[nPointW++] = 0X81;
            byCommand[nPointW++] = (byte)nBank;

            if (fnSendESCPacketData(ref BleSharedMemory, byCommand, (short)nPointW, nDeviceNo))
            {
                if (fnWaitSerialReceive(ref BleSharedMemory, ESC_PACKET_SIZE, 2000, nDeviceNo))
                {
                    // A 13-byte reply never reaches the 21-byte threshold, so the first reader
                    // times out after 500 ms and leaves those bytes in place for this fallback to
                    // parse.
                    if (!fnGetBleESCPacket2(ref BleSharedMemory, ref byReadBuff, 500, nDeviceNo))
                    {
                        if (fnGetBleESCPacket(ref BleSharedMemory, ref byReadBuff, 500, nDeviceNo))
                        {
                            if ((byReadBuff[0] == ESC) && (byReadBuff[1] == 0x81) && (byReadBuff[2] == (byte)nBank))
                            {
                                for (nI = 3; nI < (3 + 8); nI++)
                                {
                                    byFlashBuff[nPointf++] = byReadBuff[nI];
                                }
                                bRcode = true;
                            }
                        }
                    }
                    else
                    {
                        if ((byReadBuff[0] == ESC) && (byReadBuff[1] == 0x81) && (byReadBuff[2] == (byte)nBank))
                        {
                            for (nI = 3; nI < (3 + 16); nI += 2)
                            {
                                byFlashBuff[nPointf++] = byReadBuff[nI];
                            }
                            bRcode = true;
                        }
                    }


                }
                else
                {
                    // If 13 bytes did not arrive, one more short try takes 12 buffered bytes.
                    // fnGetBleESCPacket then reaches its timeout path, which can repair a frame
                    // missing one byte.
                    if (fnWaitSerialReceive(ref BleSharedMemory, 12, 20, nDeviceNo))
                    {
                        if (fnGetBleESCPacket(ref BleSharedMemory, ref byReadBuff, 20, nDeviceNo))
                        {
                            if ((byReadBuff[0] == ESC) && (byReadBuff[1] == 0x81) && (byReadBuff[2] == (byte)nBank))
                            {
                                for (nI = 3; nI < (3 + 8); nI++)
                                {
                                    byFlashBuff[nPointf++] = byReadBuff[nI];
                                }
                                bRcode = true;
                            }
                        }
                    }
                }
            }
            return bRcode;
        }

        //
        //  Bank_B
        //
        public static bool fnSetFlashDataB(ref SharedMemoryCtrl BleSharedMemory, byte[] byFlashBuff, int nBank, short nDeviceNo)
        {
            // Same write as fnSetFlashDataA, using command 0x80 instead of 0x57.
            byte[] byCommand = new byte[32];
            byte[] byReadBuff = new byte[32];
            int nPointW;
            int nPointf;
            int nI;
            bool bRcode = false;

            nPointW = 0;
            nPointf = nBank * 8;

            byCommand[nPointW++] = 0x80;
            byCommand[nPointW++] = (byte)nBank;
            for (nI = 0; nI < 8; nI++)
            {
                byCommand[nPointW++] = byFlashBuff[nPointf++];
            }
            if (fnSendESCPacketData(ref BleSharedMemory, byCommand, (short)nPointW, nDeviceNo))
            {
                if (fnWaitSerialReceive(ref BleSharedMemory, 1, COMMAND_RESPONS_TIME, nDeviceNo))
                {
                    BleSharedMemory.GetReceiveBuffData(nDeviceNo, 1, ref byReadBuff);
                    if (byReadBuff[0] == ACK)
                    {
                        bRcode = true;
                    }
                    BleSharedMemory.ClearReceiveBuffData(nDeviceNo);
                }
            }
            return bRcode;
        }

        public static String fnGetPipettyNo(ref SharedMemoryCtrl BleSharedMemory, short nDeviceNo)
        {
            // Sends STX command 'N' and expects a 12-byte reply with the echo at index 3 and ETX
            // at index 11. The ID is built from indexes 4 to 9 as characters. An empty string is
            // returned when any step fails.
            int intP;
            byte[] byReadBuf = new byte[64];
            byte[] byCommand = new byte[64];
            String strPipettyId = "";

            intP = 0;
            byCommand[intP++] = (byte)'N'; // 0x4E

            if (fnSendSTXPacketData(ref BleSharedMemory, byCommand, 3, nDeviceNo))
            {
                if (fnWaitSerialReceive(ref BleSharedMemory, 12, COMMAND_RESPONS_TIME, nDeviceNo))
                {
                    if (fnGetBleSTXPacket(ref BleSharedMemory, ref byReadBuf, 12, COMMAND_READ_TIME, nDeviceNo))
                    {
                        if ((byReadBuf[0] == STX) && (byReadBuf[3] == byCommand[0]) &&
                            (byReadBuf[11] == ETX))
                        {
                            // 先頭 CH/HA/LA の２桁はPROトリプルFSWやPROはやて４HP以降はなくなる
                            for (intP = 4; intP < 10; intP++)
                            {
                                // A zero byte ends the ID early, so an ID shorter than six
                                // characters is read only up to its first zero.
                                if (byReadBuf[intP] == 0)
                                {
                                    break;
                                }
                                else
                                {
                                    strPipettyId += ((char)byReadBuf[intP]);
                                }
                            }
                        }
                    }
                }
            }
            return strPipettyId;
        }

        public static bool fnSetPipettyNo(ref SharedMemoryCtrl BleSharedMemory, byte[] byPipettyId, short nDeviceNo)
        {
            // Sends 'M' followed by the first six bytes of byPipettyId as an STX frame of length
            // 9: seven payload bytes plus checksum and ETX. The reply is checked only by reading 5
            // raw bytes and looking for ACK at index 4, without parsing a frame or its checksum.
            byte[] byCommand = new byte[32];
            byte[] byReadBuff = new byte[32];
            int intP;
            int intI;
            bool bRcode = false;

            intP = 0;
            intI = 0;

            byCommand[intP++] = (byte)'M'; // 0x4D

            // ストレージデバイスの通信用IDの転送
            for (intI = 0; intI < 6; intI++)
            {
                byCommand[intP++] = byPipettyId[intI];
            }

            if (fnSendSTXPacketData(ref BleSharedMemory, byCommand, 9, nDeviceNo))
            {
                if (fnWaitSerialReceive(ref BleSharedMemory, 5, COMMAND_RESPONS_TIME, nDeviceNo))
                {
                    BleSharedMemory.GetReceiveBuffData(nDeviceNo, 5, ref byReadBuff);
                    if (byReadBuff[4] == ACK)
                    {
                        bRcode = true;
                    }
                    BleSharedMemory.ClearReceiveBuffData(nDeviceNo);
                }
            }
            return bRcode;
        }

        public static bool fnGetPipettyFunction(ref SharedMemoryCtrl BleSharedMemory, ref UInt16 uPptFunction, short nDeviceNo, byte[] byReadBuff = null)
        {
            // Sends 'F' and reads a 9-byte STX reply whose indexes 4 and 5 form a 16-bit value,
            // low byte first, so 03 01 gives 0x0103. A caller-supplied byReadBuff receives the raw
            // reply. uPptFunction is zeroed first and stays 0 on failure.
            byte[] byCommand = new byte[32];
            byReadBuff = byReadBuff ?? new byte[32];
            bool bRcode = false;

            uPptFunction = 0;
            int intP;

            intP = 0;
            byCommand[intP++] = (byte)'F'; // 0x46

            if (fnSendSTXPacketData(ref BleSharedMemory, byCommand, 3, nDeviceNo))
            {
                if (fnWaitSerialReceive(ref BleSharedMemory, 9, COMMAND_RESPONS_TIME, nDeviceNo))
                {
                    if (fnGetBleSTXPacket(ref BleSharedMemory, ref byReadBuff, 9, COMMAND_RESPONS_TIME, nDeviceNo))
                    {
                        if ((byReadBuff[0] == STX) && (byReadBuff[3] == byCommand[0]) &&
                            (byReadBuff[8] == ETX))
                        {
                            bRcode = true;
                            uPptFunction = byReadBuff[4];
                            uPptFunction = (UInt16)(uPptFunction + (byReadBuff[5] << 8));
                        }
                    }
                }
            }
            return bRcode;
        }

        //
        //  Version情報の取得
        //
        public static bool fnGetPipettyVersion(ref SharedMemoryCtrl BleSharedMemory, ref String strVersion, short nDeviceNo)
        {
            // Sends ESC command 'V' and expects a 13-byte ESC reply starting with ESC and 'v'. The
            // nine bytes at indexes 2 to 10 become the version string as raw characters, with any
            // zero bytes included.
            byte[] byCommand = new byte[32];
            byte[] byReadBuff = new byte[32];
            int intP, intI;
            bool bRcode = false;

            intP = 0;
            byCommand[intP++] = (byte)'V'; // 0x56

            strVersion = "";
            if (fnSendESCPacketData(ref BleSharedMemory, byCommand, (short)intP, nDeviceNo))
            {
                if (fnWaitSerialReceive(ref BleSharedMemory, ESC_PACKET_SIZE, COMMAND_RESPONS_TIME, nDeviceNo))
                {
                    if (fnGetBleESCPacket(ref BleSharedMemory, ref byReadBuff, COMMAND_READ_TIME, nDeviceNo))
                    {
                        if ((byReadBuff[0] == ESC) &&
                            (byReadBuff[1] == (byte)'v'))
                        {
                            string strData = "";
                            for (intI = 2; intI < 11; intI++)
                            {
                                strData += ((char)byReadBuff[intI]);
                            }
                            bRcode = true;
                            strVersion = strData;
                        }
                        else
                        {
                            bRcode = false;
                        }
                    }

                    // Once the wait succeeded, the buffer is cleared after the parse attempt, so
                    // leftover reply bytes do not reach the next command.
                    BleSharedMemory.ClearReceiveBuffData(nDeviceNo);
                }
                else
                {
                    bRcode = false;
                }
            }
            return bRcode;
        }

        //
        //  Mac address 取得 bt mu Usb
        //
        public static String fnGetMacAddressBTMUSB(String strSource)
        {
            // Reads the BDAddress bytes from the registry key under HKEY_LOCAL_MACHINE Enum at the
            // path strSource. BitConverter.ToString writes the bytes as dash-joined hex pairs,
            // three characters per byte. The loop reads pairs from offset 15 down to 0, reversing
            // the first six bytes: 11-22-33-44-55-66 becomes "66 55 44 33 22 11 ". A missing key,
            // a missing value or fewer than six bytes gives "****".
            String strMacAddress = "****";
            String strKeyData = "SYSTEM\\CurrentControlSet\\Enum\\";
            strKeyData += strSource;
            strKeyData += "\\Device Parameters";

            RegistryKey cRegistryKey = Registry.LocalMachine.OpenSubKey(strKeyData);
            if (cRegistryKey == null) return strMacAddress;

            byte[] byAddress = (byte[])cRegistryKey.GetValue("BDAddress");
            String Bthaddr = (byAddress != null) ? BitConverter.ToString(byAddress) : "";
            cRegistryKey.Close();

            // アドレスは、FFFFFFFFFF
            if (Bthaddr.Length >= 16)
            {
                int intI = 15;
                strMacAddress = "";
                for (int intJ = 0; intJ < 6; intJ++)
                {
                    strMacAddress += Bthaddr.Substring(intI, 2);
                    strMacAddress += " ";
                    intI = intI - 3;
                }
            }
            return strMacAddress;

        }

        //
        //  Mac address 取得 BT HENUM
        //
        public static String fnGetMacAddressBTHENUM(String strSource)
        {
            // Finds the last '&' after index 0 and takes the 12 characters that follow it as the
            // address, written as six pairs each followed by a space. For example,
            // "A&001122334455" gives "00 11 22 33 44 55 ". If fewer than 12 characters follow, the
            // result is "****". With no '&' at all, the count starts from index 0.
            int intP = 0;
            int intPointer = 9999;
            int intLength = strSource.Length;
            // IndexOf returns -1 when no further '&' exists. That ends the loop with intP left on
            // the last '&' found.
            while (intPointer >= 0)
            {
                intPointer = strSource.IndexOf('&', intP + 1);
                if (intPointer >= 0)
                {
                    intP = intPointer;
                }
            }

            String strMacAddress;
            if ((intP + 12) < intLength)
            {
                // アドレスを取得
                string Bthaddr = strSource.Substring(intP + 1, 12);
                strMacAddress = "";
                intP = 0;
                for (int intJ = 0; intJ < 6; intJ++)
                {
                    strMacAddress += Bthaddr.Substring(intP, 2);
                    strMacAddress += " ";
                    intP += 2;
                }
            }
            else
            {
                strMacAddress = "****";
            }

            return strMacAddress;
        }

        //
        //  日付データを作成
        //
        public static String fnGetCurrentDate()
        {
            // In a custom DateTime format, "/" stands for the current culture's date separator, so
            // the result may use a different separator on other systems.
            String strData;
            DateTime dtDate;

            dtDate = DateTime.Now;

            strData = dtDate.ToString("yyyy/MM/dd");

            return strData;
        }

        // 
        //  時刻データを作成
        //
        public static String fnGetCurrentTime()
        {
            // In a custom DateTime format, ":" stands for the current culture's time separator; HH
            // gives a 24-hour clock with two digits.
            String strData;
            DateTime dtDate;

            dtDate = DateTime.Now;

            strData = dtDate.ToString("HH:mm:ss");

            return strData;
        }

        //
        //  Mac address 取得 BT HENUM
        //
        public static String fnGetMacAddressBTHLE(String strSource)
        {
            // Takes the last 12 characters of strSource and writes them as six pairs, each
            // followed by a space. Strings of 12 characters or fewer give "00 00 00 00 00 00",
            // with no trailing space.
            int intP;
            int intLength = strSource.Length;
            String strMacAddress = "00 00 00 00 00 00";

            if (intLength > 12)
            {
                intP = intLength - 12;
                string Bthaddr = strSource.Substring(intP, 12);
                strMacAddress = "";
                intP = 0;
                for (int intJ = 0; intJ < 6; intJ++)
                {
                    strMacAddress += Bthaddr.Substring(intP, 2);
                    strMacAddress += " ";
                    intP += 2;
                }
            }
            return strMacAddress;

        }

        
        //
        //  BLEポート STXパケットデータ出力
        //
        public static bool fnSendSTXPacketData(ref SharedMemoryCtrl BleSharedMemory, byte[] byBuffer, short nCmdLength, short nDeviceNo)
        {
            // Builds STX, nCmdLength as two little-endian bytes, nCmdLength minus 2 payload bytes,
            // a checksum, ETX and CR, for nCmdLength plus 4 bytes in all. Example: nCmdLength 3
            // with 0x50 gives 02 03 00 50 D1 03 0D. Before sending, the buffer is cleared until a
            // poll finds it empty, so stale bytes are not read as this command's reply. A negative
            // nDeviceNo sends nothing and returns false.
            byte[] byBufET = new byte[64];
            byte[] byWork = new byte[64];
            Int16 nPointT;
            short nI;
            bool bRcode = false;

            nPointT = 0;
            if (nDeviceNo >= 0)
            {
                byBufET[nPointT++] = STX;
                //
                //      最初の入力バイト数 ＋４ を出力バイト数とする
                //
                byBufET[nPointT++] = (byte)(nCmdLength & 0x00ff);
                byBufET[nPointT++] = (byte)((nCmdLength >> 8) & 0x00ff);
                for (nI = 0; nI < (nCmdLength - 2); nI++)
                {
                    byBufET[nPointT++] = byBuffer[nI];
                }
                // nCmdLength + 1 equals everything written so far: three header bytes plus
                // nCmdLength - 2 payload bytes.
                byBufET[nPointT++] = fnCalcCheckSum(byBufET, (short)(nCmdLength + 1));
                byBufET[nPointT++] = ETX;
                byBufET[nPointT++] = CR;

                // BLEポートへ送信
                // データ送信前に、従来のACKやENQ、XON、XOFFといった受信データを破棄
                if (fnClearBleBuffermsec(ref BleSharedMemory, CLEAR_BUFF_TIME0, nDeviceNo))
                {
                    if (BleSharedMemory.SetSendBuffData(nDeviceNo, nPointT, byBufET))
                    {
                        bRcode = true;
                    }
                }
            }
            return bRcode;
        }

        //
        //  BLEポートへ ESCデータ出
        //
        public static bool fnSendESCPacketData(ref SharedMemoryCtrl BleSharedMemory, byte[] byBuffer, short nCmdLength, short nDeviceNo)
        {
            // Builds ESC, nCmdLength command bytes, a checksum over those nCmdLength + 1 bytes,
            // and CR, for nCmdLength plus 3 bytes with no length field. 'V' alone gives a 4-byte
            // frame, and the 10-byte flash write gives 13. The same buffer clear and device-number
            // check as in fnSendSTXPacketData apply.
            byte[] byBufET = new byte[64];
            byte[] byWork = new byte[64];
            Int16 nPointT;
            short nI;
            bool bRcode = false;

            nPointT = 0;
            if (nDeviceNo >= 0)
            {
                byBufET[nPointT++] = ESC;
                //
                //      送信バイトサイズは、13バイト固定
                //
                for (nI = 0; nI < nCmdLength; nI++)
                {
                    byBufET[nPointT++] = byBuffer[nI];
                }
                // checksumを付加する
                byBufET[nPointT++] = fnCalcCheckSum(byBufET, (short)(nCmdLength + 1));
                // リターンを付加する
                byBufET[nPointT++] = CR;

                // データ送信前に、従来のACKやENQ、XON、XOFFといった受信データを破棄
                if (fnClearBleBuffermsec(ref BleSharedMemory, CLEAR_BUFF_TIME0, nDeviceNo))
                {
                    if (BleSharedMemory.SetSendBuffData(nDeviceNo, nPointT, byBufET))
                    {
                        bRcode = true;
                    }
                }
            }
            return bRcode;
        }

        //
        //  Check SUM CALC　チェクサムを計算
        //
        public static byte fnCalcCheckSum(byte[] byBuffer, short nDataLength)
        {
            // XORs the first nDataLength bytes and then sets bit 7, so the result is always 0x80
            // or above and never equals STX, ETX, ESC, CR or LF. Example: 02 03 00 50 XOR to 0x51,
            // which becomes 0xD1. nDataLength 0 gives 0x80.
            byte byCheckSum = 0;

            for (short nI = 0; nI < nDataLength; nI++)
            {
                byCheckSum ^= byBuffer[nI];
            }

            byCheckSum = (byte)(byCheckSum | 0x80);

            return byCheckSum;
        }

        //                          ベースコードライブラリ
        //
        //*********************************************************************************
        //*              ESCパケット通信ルーチン
        //*********************************************************************************
        //
        //  モデル情報だけを設定する処理（子ピペットの場合）
        //
        public static bool fnSetPipettyModel(ref SharedMemoryCtrl BleSharedMemory, short nPipettyModel, short nDeviceNo)
        {
            // Sends 'Q' followed by nPipettyModel truncated to one byte, as an STX frame of length
            // 4. It requires the 7-byte reply with the echo and ACK that the other STX commands
            // use.
            byte[] byCommand = new byte[32];
            byte[] byReadBuff = new byte[32];
            int intP;
            bool bRcode = false;

            intP = 0;
            byCommand[intP++] = (byte)'Q'; // 0x51
                                           // BLEデバイスのモデル情報を転送(子ピペットの場合は、親のモデル仕様に変更)
            byCommand[intP++] = (byte)nPipettyModel;

            if (fnSendSTXPacketData(ref BleSharedMemory, byCommand, 4, nDeviceNo))
            {
                if (fnWaitSerialReceive(ref BleSharedMemory, 7, COMMAND_RESPONS_TIME, nDeviceNo))
                {
                    if (fnGetBleSTXPacket(ref BleSharedMemory, ref byReadBuff, 7, COMMAND_READ_TIME, nDeviceNo))
                    {
                        if ((byReadBuff[0] == STX) && (byReadBuff[3] == byCommand[0]) &&
                                    (byReadBuff[4] == ACK) && (byReadBuff[6] == ETX))
                        {
                            bRcode = true;
                        }
                    }
                }
            }
            return bRcode;
        }

        //
        //** BLE チェック 
        //
        //   Get model
        //   (30)   PRO /NEO
        //          0H: PRO4
        //          1H: NEOや子ピペットPRO4CH/NEO 4CH/HERCULES、TRITON 
        //          2H: PROはやて５以降
        //      00:出力情報無効
        //
        public static short fnGetPipettyModel(ref SharedMemoryCtrl BleSharedMemory, short nDeviceNo)
        {
            // Sends 'P' and reads a 7-byte reply whose index 4 carries the model code. Values 0 to
            // 2 are returned as they are, anything higher gives RESULT_NO_MODEL, and a missing or
            // malformed reply gives RESULT_ERROR_ETC. No ACK is checked, since index 4 holds the
            // data.
            byte[] byCommand = new byte[32];
            byte[] byReadBuff = new byte[32];
            int intP;
            short nModel = BleUtyCls.RESULT_ERROR_ETC;

            intP = 0;
            byCommand[intP++] = (byte)'P'; // 0x50

            if (fnSendSTXPacketData(ref BleSharedMemory, byCommand, 3, nDeviceNo))
            {
                if (fnWaitSerialReceive(ref BleSharedMemory, 7, COMMAND_RESPONS_TIME, nDeviceNo))
                {
                    if (fnGetBleSTXPacket(ref BleSharedMemory, ref byReadBuff, 7, COMMAND_READ_TIME, nDeviceNo))
                    {
                        if ((byReadBuff[0] == STX) && (byReadBuff[3] == byCommand[0]) &&
                                                        (byReadBuff[6] == ETX))
                        {
                            if (byReadBuff[4] <= BleUtyCls.RESULT_MODEL_SMART)
                            {
                                nModel = byReadBuff[4];
                            }
                            else
                            {
                                nModel = BleUtyCls.RESULT_NO_MODEL;
                            }
                        }
                    }
                }
            }
            return nModel;
        }

        //
        //   Get model
        //   (30)   PRO /NEO
        //          0H: PRO4
        //          1H: NEOや子ピペットPRO4CH/NEO 4CH/HERCULES、TRITON 
        //          2H: PROはやて５以降
        //      00:出力情報無効
        //
        private static short fnGetPipettyModel2(ref SharedMemoryCtrl BleSharedMemory, ref short nDeviceNo)
        {
            // Same query as fnGetPipettyModel, with up to five tries and a 300 ms drain after each
            // failed try. A code above 2 does not stop the retries, but it remains the result if
            // no later try succeeds.
            byte[] byCommand = new byte[32];
            byte[] byReadBuff = new byte[32];
            bool bRcode = false;
            int intP, intCount;
            short nModel = BleUtyCls.RESULT_ERROR_ETC;

            intCount = 0;
            intP = 0;
            byCommand[intP++] = (byte)'P'; // 0x50

            while (intCount < 5)
            {
                if (fnSendSTXPacketData(ref BleSharedMemory, byCommand, 3, nDeviceNo))
                {
                    if (fnWaitSerialReceive(ref BleSharedMemory, 7, COMMAND_RESPONS_TIME, nDeviceNo))
                    {
                        if (fnGetBleSTXPacket(ref BleSharedMemory, ref byReadBuff, 7, COMMAND_READ_TIME, nDeviceNo))
                        {
                            if ((byReadBuff[0] == STX) && (byReadBuff[3] == byCommand[0]) &&
                                                            (byReadBuff[6] == ETX))
                            {
                                if (byReadBuff[4] <= BleUtyCls.RESULT_MODEL_SMART)
                                {
                                    nModel = byReadBuff[4];
                                    bRcode = true;
                                    break;
                                }
                                else
                                {
                                    nModel = BleUtyCls.RESULT_NO_MODEL;
                                }
                            }
                        }
                    }
                }
                if (!bRcode)
                {
                    fnClearBleBuffermsec(ref BleSharedMemory, CLEAR_BUFF_TIME3, nDeviceNo);
                    intCount++;
                }
            }

            // A negative result closes the port. fnCloseBlePort resets nDeviceNo to -1 only if the
            // device confirms with "OK".
            if (nModel < 0)
            {
                fnCloseBlePort(ref BleSharedMemory, ref nDeviceNo);
            }

            return nModel;
        }
    }
}
