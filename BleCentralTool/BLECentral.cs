/*
 * Manages up to MAX_CHANNEL Bluetooth LE peripherals that expose the Nordic UART service, one per
 * channel slot indexed from zero. Initialize must run first to allocate the per-channel arrays;
 * the UI then supplies its labels, text boxes and the shared-memory object through the setters.
 * SearchBleDevice stores discovered MAC addresses in shared memory, CheckSearchDeviceEnd copies
 * them to the address labels, and StartCommunicate reads a slot's address back to choose which
 * device to connect. On a successful connect a per-channel notification handler records the text
 * and appends the raw bytes to a buffer passed to shared memory. SendData and SendByteData write
 * to the TX characteristic only while the slot's connect flag is set, and EndCommunicate or
 * Terminate dispose the service and clear that flag.
 */
using System;
using Windows.Devices.Bluetooth;
using Windows.Devices.Bluetooth.GenericAttributeProfile;
using Windows.Security.Cryptography;
using Windows.Storage.Streams;
using ToolboxIdentifications;

using System.Runtime.InteropServices.WindowsRuntime;

using Windows.Devices.Enumeration;
using System.Text;
using System.Windows.Controls;
using System.Threading.Tasks;

// 共有メモリクラス
using LormeNix.BleCentralClass;

namespace BleCentralTool
{
    /// <summary>
    /// Every array field is indexed by channel number, from zero up to MAX_CHANNEL minus one, and
    /// each one is null until Initialize allocates it.
    /// </summary>
    public class BLECentral
    {
        // GATTデバイスサービスクラスの宣言
        GattDeviceService[] m_BleService;
        // GATTキャラクタリスティック（送信）クラスの宣言
        GattCharacteristic[] m_BleTxCharacteristics;
        // GATTキャラクタリスティック（受信）クラスの宣言
        GattCharacteristic[] m_BleRxCharacteristics;
        // ブルートゥース接続フラグ
        bool[] m_bBleConnect;

        /// <summary>
        /// Slots stay null until SetLabelDeviceName is called; StartCommunicate and SearchBleDevice
        /// write to them without a null check.
        /// </summary>
        Label[] m_labelDeviceName;
        /// <summary>
        /// Filled by SetLabelDeviceAddress; CheckSearchDeviceEnd writes to every slot, so all of
        /// them must be set before it runs.
        /// </summary>
        Label[] m_labelDeviceAddress;

        /// <summary>
        /// Per-channel input boxes; SendData reads the Text of the box for its channel.
        /// </summary>
        TextBox[] m_textSendBuffer;
        /// <summary>
        /// Per-channel output boxes, stored here but not read or written anywhere in this class.
        /// </summary>
        TextBox[] m_textReceiveBuffer;

        // 共有メモリクラス
        SharedMemoryCtrl m_SharedMemory;

        // 受信データ 
        private string[] m_strRecvData;
        /// <summary>
        /// One byte buffer per channel that accumulates notification bytes; the write position is
        /// kept by the shared-memory object rather than by this class.
        /// </summary>
        private byte[][] m_byRecvData;

        /// <summary>
        /// Like the other setters, this writes into an array that Initialize creates, so calling it
        /// before Initialize throws NullReferenceException.
        /// </summary>
        public void SetLabelDeviceName(int nIndex, ref Label labelDeviceName)
        {
            m_labelDeviceName[nIndex] = labelDeviceName;
        }

        public void SetLabelDeviceAddress(int nIndex, ref Label labelDeviceAddress)
        {
            m_labelDeviceAddress[nIndex] = labelDeviceAddress;
        }

        public void SetTextBoxSendBuff(int nIndex, ref TextBox textSendBuff)
        {
            m_textSendBuffer[nIndex] = textSendBuff;
        }

        public void SetTextBoxRecvBuff(int nIndex, ref TextBox textRecvBuff)
        {
            m_textReceiveBuffer[nIndex] = textRecvBuff;
        }

        /// <summary>
        /// Stores the shared-memory object; search, connect, disconnect and receive all call into
        /// it, so it has to be set before any of those run.
        /// </summary>
        public void SetSharedMemory(ref SharedMemoryCtrl SharedMemory)
        {
            m_SharedMemory = SharedMemory;
        }

        /// <summary>
        /// Calling this again discards any existing services and UI references without disposing
        /// them, and it always returns true.
        /// </summary>
        public bool Initialize()
        {
            // 初期化
            m_BleService = new GattDeviceService[(short)ConstParameters.ENumOfChannel.MAX_CHANNEL]; // デバイスを格納するリスト
            m_BleTxCharacteristics = new GattCharacteristic[(short)ConstParameters.ENumOfChannel.MAX_CHANNEL]; // デバイスを格納するリスト
            m_BleRxCharacteristics = new GattCharacteristic[(short)ConstParameters.ENumOfChannel.MAX_CHANNEL]; // キャラクタリスティックを格納するリスト
            m_bBleConnect = new bool[(short)ConstParameters.ENumOfChannel.MAX_CHANNEL]; // 接続状態リスト

            m_labelDeviceName = new Label[(short)ConstParameters.ENumOfChannel.MAX_CHANNEL];  // ラベル
            m_labelDeviceAddress = new Label[(short)ConstParameters.ENumOfChannel.MAX_CHANNEL]; // MACアドレス

            m_textSendBuffer = new TextBox[(short)ConstParameters.ENumOfChannel.MAX_CHANNEL]; // 送信バッファ
            m_textReceiveBuffer = new TextBox[(short)ConstParameters.ENumOfChannel.MAX_CHANNEL]; // 受信バッファ

            m_strRecvData = new string[(short)ConstParameters.ENumOfChannel.MAX_CHANNEL]; // 受信データ
            m_byRecvData = new byte[(short)ConstParameters.ENumOfChannel.MAX_CHANNEL][]; // 受信データ

            for (short nIndex = 0; nIndex < (short)ConstParameters.ENumOfChannel.MAX_CHANNEL; nIndex++)
            {
                m_BleService[nIndex] = null;
                m_BleTxCharacteristics[nIndex] = null;
                m_BleRxCharacteristics[nIndex] = null;
                m_bBleConnect[nIndex] = false;

                m_labelDeviceName[nIndex] = null;
                m_labelDeviceAddress[nIndex] = null;

                m_textSendBuffer[nIndex] = null;
                m_textReceiveBuffer[nIndex] = null;

                m_strRecvData[nIndex] = "";
                // Each receive buffer gets the fixed BYTE_SIZE_256 length, and SetMemoryData never
                // writes past it.
                m_byRecvData[nIndex] = new byte[(short)ConstParameters.EByteSize.BYTE_SIZE_256];
            }

            return true;
        }

        /// <summary>
        /// Disconnects every channel in index order, and EndCommunicate simply skips slots that
        /// have no service, so this can run even if nothing is connected; it always returns true.
        /// </summary>
        public bool Terminate()
        {
            for (short nIndex = 0; nIndex < (short)ConstParameters.ENumOfChannel.MAX_CHANNEL; nIndex++)
            {
                // 切断
                EndCommunicate(nIndex);
            }

            return true;
        }

        ////////////////////////////////////////////////////////////////////////////////////////////
        // コールバック
        ////////////////////////////////////////////////////////////////////////////////////////////
        private void BleCh1Callback(GattCharacteristic sender, GattValueChangedEventArgs eventArgs)
        {
            // コールバック
            var result = System.Text.Encoding.ASCII.GetString(eventArgs.CharacteristicValue.ToArray());
            // The ValueChanged event does not say which channel fired, so each handler is bound to
            // one channel and carries that index as a constant. StartCommunicate picks the handler
            // with a switch over the channel number.
            short nIndex = 0;

            // 受信データ
            m_strRecvData[nIndex] = result;

            // 共有メモリ書き込み
            SetMemoryData(nIndex, eventArgs);
        }

        private void BleCh2Callback(GattCharacteristic sender, GattValueChangedEventArgs eventArgs)
        {
            // コールバック
            var result = System.Text.Encoding.ASCII.GetString(eventArgs.CharacteristicValue.ToArray());
            short nIndex = 1;

            // 受信データ
            m_strRecvData[nIndex] = result;

            // 共有メモリ書き込み
            SetMemoryData(nIndex, eventArgs);
        }

        private void BleCh3Callback(GattCharacteristic sender, GattValueChangedEventArgs eventArgs)
        {
            // コールバック
            var result = System.Text.Encoding.ASCII.GetString(eventArgs.CharacteristicValue.ToArray());
            short nIndex = 2;

            // 受信データ
            m_strRecvData[nIndex] = result;

            // 共有メモリ書き込み
            SetMemoryData(nIndex, eventArgs);
        }

        private void BleCh4Callback(GattCharacteristic sender, GattValueChangedEventArgs eventArgs)
        {
            // コールバック
            var result = System.Text.Encoding.ASCII.GetString(eventArgs.CharacteristicValue.ToArray());
            short nIndex = 3;

            // 受信データ
            m_strRecvData[nIndex] = result;

            // 共有メモリ書き込み
            SetMemoryData(nIndex, eventArgs);
        }

        private void BleCh5Callback(GattCharacteristic sender, GattValueChangedEventArgs eventArgs)
        {
            // コールバック
            var result = System.Text.Encoding.ASCII.GetString(eventArgs.CharacteristicValue.ToArray());
            short nIndex = 4;

            // 受信データ
            m_strRecvData[nIndex] = result;

            // 共有メモリ書き込み
            SetMemoryData(nIndex, eventArgs);
        }

        private void BleCh6Callback(GattCharacteristic sender, GattValueChangedEventArgs eventArgs)
        {
            // コールバック
            var result = System.Text.Encoding.ASCII.GetString(eventArgs.CharacteristicValue.ToArray());
            short nIndex = 5;

            // 受信データ
            m_strRecvData[nIndex] = result;

            // 共有メモリ書き込み
            SetMemoryData(nIndex, eventArgs);
        }

        private void BleCh7Callback(GattCharacteristic sender, GattValueChangedEventArgs eventArgs)
        {
            // コールバック
            var result = System.Text.Encoding.ASCII.GetString(eventArgs.CharacteristicValue.ToArray());
            short nIndex = 6;

            // 受信データ
            m_strRecvData[nIndex] = result;

            // 共有メモリ書き込み
            SetMemoryData(nIndex, eventArgs);
        }

        private void BleCh8Callback(GattCharacteristic sender, GattValueChangedEventArgs eventArgs)
        {
            // コールバック
            var result = System.Text.Encoding.ASCII.GetString(eventArgs.CharacteristicValue.ToArray());
            short nIndex = 7;

            // 受信データ
            m_strRecvData[nIndex] = result;

            // 共有メモリ書き込み
            SetMemoryData(nIndex, eventArgs);
        }

        // 共有メモリ書き込み
        private bool SetMemoryData(short nIndex, GattValueChangedEventArgs eventArgs)
        {
            bool bResult = false;

            //バイト型配列への変換
            short nAryLength = (short)eventArgs.CharacteristicValue.Length;
            byte[] bytRcvByte = new byte[nAryLength];
            // ReadBytes fills the array to exactly its length, which was sized from the buffer's
            // Length, so the whole payload is read.
            DataReader.FromBuffer(eventArgs.CharacteristicValue).ReadBytes(bytRcvByte);

            // 受信バッファ書き込み位置取得
            short nRecvBuffNum = m_SharedMemory.GetReceiveBuffDataNumber(nIndex);

            // 受信バッファに受信データ書き込み
            byte[] byRecvBuff = m_byRecvData[nIndex];
            for (short i = 0; i < nAryLength && nRecvBuffNum >= 0 && nRecvBuffNum < byRecvBuff.Length; i++)
            {
                byRecvBuff[nRecvBuffNum++] = bytRcvByte[i];
            }

            // 受信バッファに受信データ記載
            if (m_SharedMemory != null)
            {
                // The buffer passed on is the shared per-channel array, not a copy, so later
                // notifications keep writing into the same storage.
                m_SharedMemory.SetReceiveBuffData(nIndex, nRecvBuffNum, m_byRecvData[nIndex]);

                bResult = true;
            }

            return bResult;
        }

        // 受信データ取得
        public string GetReceiveDataString(short nIndex)
        {
            // Returns only the most recent notification as ASCII text; each callback overwrites
            // the previous value. Bytes above 0x7F decode as '?'.
            return m_strRecvData[nIndex];
        }

        /// <summary>
        /// Sends the channel's text box contents followed by CR LF as ASCII, without waiting for a
        /// write response. If the channel is not connected the call does nothing. It reads a WPF
        /// TextBox, so it must be called on the thread that owns that control.
        /// </summary>
        public async Task SendData(short nIndex)
        {
            // Nordic Uart Serviceの送信用GATTキャラクタリスティックにデータを書き込む
            if (m_bBleConnect[nIndex] == true)
            {
                // 並列演算の処理を指定して、他の処理が待機しないようにする
                string strTemp = m_textSendBuffer[nIndex].Text;
                await m_BleTxCharacteristics[nIndex].WriteValueAsync(Encoding.ASCII.GetBytes(strTemp + "\r\n").AsBuffer(), GattWriteOption.WriteWithoutResponse);
            }
        }

        /// <summary>
        /// Sends the first nDataNum bytes of bySendData. Array.Copy throws if nDataNum is larger
        /// than the source array, and a negative count fails when the array is allocated.
        /// </summary>
        public async Task SendByteData(short nIndex, short nDataNum, byte[] bySendData)
        {
            // Nordic Uart Serviceの送信用GATTキャラクタリスティックにデータを書き込む
            if (m_bBleConnect[nIndex] == true)
            {
                // 必要な数を取得
                byte[] bytData = new byte[nDataNum];
                Array.Copy(bySendData, bytData, nDataNum);
                // DataWriter格納用データに変換
                IBuffer bytBuffer = CryptographicBuffer.CreateFromByteArray(bytData);
                // 並列演算の処理を指定して、他の処理が待機しないようにする
                await m_BleTxCharacteristics[nIndex].WriteValueAsync(bytBuffer, GattWriteOption.WriteWithoutResponse);
            }
        }

        /// <summary>
        /// スキャンして見つかったデバイスのIDを元にMACアドレスを返却
        /// </summary>
        private string GetMacAddressFromDeviceId(string strSource)
        {
            // Pulls the MAC address out of a device Id string. The code locates "{Nordic UART
            // UUID}_" case-insensitively and formats the 12 characters that follow as six
            // space-separated pairs. For example, an Id containing "{uuid}_aabbccddeeff" yields
            // "AA BB CC DD EE FF". If the marker is not found, or it sits at position zero, the
            // placeholder of six "00" pairs is returned instead.
            int nStartIdx = 0;
            int nSrcLength = strSource.Length;

            string strTemp = "{" + GattServiceUuids.Nordic_UART.ToString("D") + "}_";
            string strResult = "00 00 00 00 00 00";

            string strUuidUpper = strTemp.ToUpper();
            string strSrcUpper = strSource.ToUpper();

            int nIndex = strSrcUpper.IndexOf(strUuidUpper);

            // Substring needs 12 characters after the marker. An Id that ends sooner makes
            // Substring throw, whatever the total length.
            if (nSrcLength > 12 && nIndex > 0)
            {
                // 大文字のMACアドレスが含まれている場合は最後の12桁(=MACアドレスの文字数)を取り出して変数に格納
                nStartIdx = nIndex + strUuidUpper.Length;
                strTemp = strSrcUpper.Substring(nStartIdx, 12);
                strResult = "";
                nIndex = 0;
                for (int i = 0; i < 6; i++)
                {
                    strResult += strTemp.Substring(nIndex, 2);
                    nIndex += 2;
                    if (i < 5) strResult += " ";
                }
            }

            return strResult;
        }

        /// <summary>
        /// Uses the last channel's address slot as a completion signal. SearchBleDevice writes the
        /// slots in index order, so a non-empty last slot means every slot has been written. Only
        /// then does it copy all addresses to the labels, and it returns true once that copy is
        /// done.
        /// </summary>
        public bool CheckSearchDeviceEnd()
        {
            bool bResult = false;
            short nLoop = (short)ConstParameters.ENumOfChannel.MAX_CHANNEL;

            // 最後のチャンネルの情報があるか確認
            string strAddress;
            strAddress = m_SharedMemory.GetBleDeviceAddress((short)(nLoop - 1));
            if (strAddress.Length != 0)
            {
                // 一度画面に出力して次へ
                // 検索文字列が追加されます
                for (short nIndex=0; nIndex < nLoop; nIndex++)
                {
                    // 1チャンネルずつ取り出して画面に出力
                    strAddress = m_SharedMemory.GetBleDeviceAddress(nIndex);
                    m_labelDeviceAddress[nIndex].Content = strAddress;
                }

                bResult = true;
            }

            return bResult;
        }


        /// <summary>
        /// Clears the stored addresses, then enumerates devices that advertise the Nordic UART
        /// service. It fills the slots in discovery order with the MAC addresses of devices named
        /// exactly "Nordic_UART", up to the channel count. Slots left over keep the six-"00"
        /// placeholder. Every slot is written back to shared memory at the end, so
        /// CheckSearchDeviceEnd sees the last slot filled.
        /// </summary>
        public async Task SearchBleDevice()
        {
            // 共有メモリのファイル名をクリア
            m_SharedMemory.ClearBleDeviceAddress();

            // 検索開始
            var devices = await DeviceInformation.FindAllAsync(GattDeviceService.GetDeviceSelectorFromUuid(GattServiceUuids.Nordic_UART));

            // デバイス名を表示    
            short nNumber = 0;
            string[] strDeviceAddress = new string[(short)ConstParameters.ENumOfChannel.MAX_CHANNEL];
            for (short nIndex = 0; nIndex < (short)ConstParameters.ENumOfChannel.MAX_CHANNEL; nIndex++)
            {
                strDeviceAddress[nIndex] = "00 00 00 00 00 00";
            }

            foreach (var device in devices)
            {
                // Devices found beyond the channel count are ignored.
                if (nNumber >= (short)ConstParameters.ENumOfChannel.MAX_CHANNEL) break;     // チャンネル数まで
                if (device.Name == "Nordic_UART")
                {
                    // addressaの解析にてNullReferenceが発生した時の補足
                    try
                    {
                        // Bluetoothデバイスを知らせるメッセージを返却
                        strDeviceAddress[nNumber] = GetMacAddressFromDeviceId(device.Id);
                        // The counter only advances after a successful parse, so if a device
                        // fails, the next matching device fills the same slot.
                        nNumber++;
                    }
                    catch (NullReferenceException)
                    {
                        m_bBleConnect[nNumber] = false;
                        m_labelDeviceName[nNumber].Content = "NullReferenceException";
                        // 共有メモリ エラー設定
                        m_SharedMemory.SetBleDeviceStatus(nNumber, SharedMemoryCtrl.GARMETRO_BLEDEV_NULL_CONDITION);
                    }
                }
            }

            // 共有メモリのファイル名をセット
            for (short nIndex = 0; nIndex < (short)ConstParameters.ENumOfChannel.MAX_CHANNEL; nIndex++)
            {   
                // Writing proceeds from slot 0 upward, which leaves the last channel's slot for
                // last; CheckSearchDeviceEnd relies on that.
                m_SharedMemory.SetBleDeviceAddress(nIndex, strDeviceAddress[nIndex]);
            }

        }

        /// <summary>
        /// Connects the channel to the enumerated device whose parsed MAC contains the address
        /// stored for that channel, so SearchBleDevice must have run first. This matching also
        /// accepts devices named "Nordic_UART_HID". If the channel is already flagged as connected,
        /// the call does nothing.
        /// </summary>
        public async Task StartCommunicate(short nDeviceNo)
        {
            short nDevice;
            string strName;
            string strDeviceAddress;
            // 全デバイス対象の検索を行う
            var devices = await DeviceInformation.FindAllAsync(GattDeviceService.GetDeviceSelectorFromUuid(GattServiceUuids.Nordic_UART));

            nDevice = 0;
            strDeviceAddress = m_SharedMemory.GetBleDeviceAddress(nDeviceNo);


            if (m_bBleConnect[nDeviceNo] == false)
            {
                foreach (var device in devices)
                {
                    // ラボデバイスを知らせるメッセージを返却
                    strName = string.Format("{0} : {1}", device.Name, device.IsEnabled);
                    // strName is built for every enumerated device, but the label shows the name
                    // of the device that passed the address match.
                    if ((device.Name == "Nordic_UART") || (device.Name == "Nordic_UART_HID"))
                    {
                        // 対象となるアドレスとBluetoothデバイスのアドレスが一致したら
                        if (GetMacAddressFromDeviceId(device.Id).IndexOf(strDeviceAddress) >= 0)
                        {
                            try
                            {
                                // Bluetoothデバイスサービスを作成する 
                                if (m_BleService[nDeviceNo] == null)
                                {
                                    m_BleService[nDeviceNo] = await GattDeviceService.FromIdAsync(device.Id);
                                }
                                else
                                {
                                    if (device.Id != m_BleService[nDeviceNo].DeviceId)
                                    {
                                        {
                                            m_BleService[nDeviceNo].Dispose();
                                            m_BleService[nDeviceNo] = null;
                                            m_BleService[nDeviceNo] = await GattDeviceService.FromIdAsync(device.Id);
                                        }
                                    }
                                }

                                // キャラクタリスティック作成
                                m_BleTxCharacteristics[nDeviceNo] = m_BleService[nDeviceNo].GetCharacteristics(GattCharacteristicsUuid.TX)[0];
                                // Takes the first TX and the first RX characteristic. Only
                                // NullReferenceException is caught below, so any other exception
                                // thrown here reaches the caller.
                                m_BleRxCharacteristics[nDeviceNo] = m_BleService[nDeviceNo].GetCharacteristics(GattCharacteristicsUuid.RX)[0];

                                // 接続状態を確認するためにUARTを送信
                                byte[] bytBuffer = new byte[15]{0x4e, 0x55, 0x53, 0x3a, 0x50, 0x43, 0x2d,
                                                                0x53, 0x74, 0x61, 0x72, 0x74, 0x0D, 0x0A, 0x00 };
                                // A fixed 15-byte probe is written without response. Its status
                                // alone decides whether the channel is marked connected.
                                var result = await m_BleTxCharacteristics[nDeviceNo].WriteValueAsync(bytBuffer.AsBuffer(), GattWriteOption.WriteWithoutResponse);

                                if (result == GattCommunicationStatus.Success)
                                {
                                    // 受信時のコールバック追加Characteristic Value Changedイベントを登録
                                    m_bBleConnect[nDeviceNo] = true;
                                    // ラベルにデバイス名を表示
                                    m_labelDeviceName[nDeviceNo].Content = strName;

                                    // 共有メモリ 接続設定
                                    m_SharedMemory.SetBleDeviceStatus(nDeviceNo, SharedMemoryCtrl.GARMETRO_BLEDEV_CONNECT);

                                    // Channels 0 through 7 each get their own handler; for any
                                    // other channel number, no receive handler is attached.
                                    switch (nDeviceNo)
                                    {
                                        case 0:
                                            m_BleRxCharacteristics[nDeviceNo].ValueChanged += BleCh1Callback;
                                            break;
                                        case 1:
                                            m_BleRxCharacteristics[nDeviceNo].ValueChanged += BleCh2Callback;
                                            break;
                                        case 2:
                                            m_BleRxCharacteristics[nDeviceNo].ValueChanged += BleCh3Callback;
                                            break;
                                        case 3:
                                            m_BleRxCharacteristics[nDeviceNo].ValueChanged += BleCh4Callback;
                                            break;
                                        case 4:
                                            m_BleRxCharacteristics[nDeviceNo].ValueChanged += BleCh5Callback;
                                            break;
                                        case 5:
                                            m_BleRxCharacteristics[nDeviceNo].ValueChanged += BleCh6Callback;
                                            break;
                                        case 6:
                                            m_BleRxCharacteristics[nDeviceNo].ValueChanged += BleCh7Callback;
                                            break;
                                        case 7:
                                            m_BleRxCharacteristics[nDeviceNo].ValueChanged += BleCh8Callback;
                                            break;
                                    }

                                    // The handler is attached before notifications are enabled, so
                                    // the first notifications after this write already reach
                                    // SetMemoryData.
                                    await m_BleRxCharacteristics[nDeviceNo].WriteClientCharacteristicConfigurationDescriptorAsync(GattClientCharacteristicConfigurationDescriptorValue.Notify);



                                }
                                else
                                {
                                    m_bBleConnect[nDeviceNo] = false;
                                    // ラベルに
                                    m_labelDeviceName[nDeviceNo].Content = "Unreachable";

                                    // 共有メモリ非接続
                                    m_SharedMemory.SetBleDeviceStatus(nDeviceNo, SharedMemoryCtrl.GARMETRO_BLEDEV_UNREACH);
                                }
                            }
                            catch (NullReferenceException)
                            {
                                m_bBleConnect[nDeviceNo] = false;
                                // ラベルに
                                m_labelDeviceName[nDeviceNo].Content = "NullReferenceException";

                                // 共有メモリ非接続
                                m_SharedMemory.SetBleDeviceStatus(nDeviceNo, SharedMemoryCtrl.GARMETRO_BLEDEV_NULL_CONDITION);
                            }
                        }
                        // ホリゾンタルリストの表示位置をカウントアップ
                        nDevice++;
                    }
                }
            }

        }

        /// <summary>
        /// Only a slot that holds a service is disposed, cleared, marked disconnected and reported
        /// to shared memory; otherwise nothing changes. The characteristic references remain, but
        /// the cleared flag stops SendData and SendByteData from using them. It always returns
        /// true.
        /// </summary>
        public bool EndCommunicate(short nDeviceNo)
        {
            if (m_BleService[nDeviceNo] != null)
            {
                m_BleService[nDeviceNo].Dispose();
                m_BleService[nDeviceNo] = null;
                m_bBleConnect[nDeviceNo] = false;

                // 共有メモリ非接続
                m_SharedMemory.SetBleDeviceStatus(nDeviceNo, SharedMemoryCtrl.GARMETRO_BLEDEV_NONE);
            }

            return true;
        }

    }   
}
