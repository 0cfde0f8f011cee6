/*
 * Relays data between a shared memory area and BLE devices on up to eight channels. Window_Loaded
 * creates the shared memory and the BLE central, links each to the other, hands over each
 * channel's labels and text boxes, starts a device search and then starts a 10 ms timer. Every
 * tick moves any bytes waiting in a channel's send area to its device and refreshes that channel's
 * received text. The tick then runs at most one command from the common area: open by address,
 * close, search again or shut down. Window_Closed stops the timer before terminating the central
 * and the shared memory.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

// 共有メモリクラス
using LormeNix.BleCentralClass;

namespace BleCentralTool
{
    public partial class MainWindow : Window
    {
        #region メンバ変数
        // 共有メモリクラス
        SharedMemoryCtrl m_SharedMemory;
        // BLEセントラルクラス
        BLECentral m_BLECentral;
        // 共有メモリ監視タイマー
        DispatcherTimer m_Timer;

        Label[] m_labelDeviceName;
        Label[] m_labelDeviceAddress;

        TextBox[] m_textSendBuffer;
        TextBox[] m_textReceiveBuffer;
        #endregion

        /// <summary>
        /// Array index n holds the controls for channel n + 1; each array needs MAX_CHANNEL
        /// entries, because Window_Loaded and Timer_Tick index all four arrays up to that count.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();

            m_labelDeviceName = new Label[] { labelDeviceName1, labelDeviceName2, labelDeviceName3, labelDeviceName4, labelDeviceName5, labelDeviceName6, labelDeviceName7, labelDeviceName8 };
            m_labelDeviceAddress = new Label[] { labelDeviceAddress1, labelDeviceAddress2, labelDeviceAddress3, labelDeviceAddress4, labelDeviceAddress5, labelDeviceAddress6, labelDeviceAddress7, labelDeviceAddress8 };
            m_textSendBuffer = new TextBox[] { textSendBuff1, textSendBuff2, textSendBuff3, textSendBuff4, textSendBuff5, textSendBuff6, textSendBuff7, textSendBuff8 };
            m_textReceiveBuffer = new TextBox[] { textRecvBuff1, textRecvBuff2, textRecvBuff3, textRecvBuff4, textRecvBuff5, textRecvBuff6, textRecvBuff7, textRecvBuff8 };
        }

        #region イベント
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // 共有メモリ生成
            m_SharedMemory = new SharedMemoryCtrl();
            m_SharedMemory.Initialize();
            m_SharedMemory.CreateSharedMemory();

            // BLEセントラル初期化
            m_BLECentral = new BLECentral();
            m_BLECentral.Initialize();

            // 相互にオブジェクトを登録
            m_SharedMemory.SetBLECentral(ref m_BLECentral);
            // Both links are made before any channel control is handed over or the timer starts,
            // so each side can reach the other from the first tick.
            m_BLECentral.SetSharedMemory(ref m_SharedMemory);

            for (short nIndex = 0; nIndex < (short)ConstParameters.ENumOfChannel.MAX_CHANNEL; nIndex++)
            {
                m_BLECentral.SetLabelDeviceName(nIndex, ref m_labelDeviceName[nIndex]);
                m_BLECentral.SetLabelDeviceAddress(nIndex, ref m_labelDeviceAddress[nIndex]);
                m_BLECentral.SetTextBoxSendBuff(nIndex, ref m_textSendBuffer[nIndex]);
                m_BLECentral.SetTextBoxRecvBuff(nIndex, ref m_textReceiveBuffer[nIndex]);
            }

            // デバイス検索
            _ = m_BLECentral.SearchBleDevice();

            // 共有メモリ監視開始
            m_Timer = new DispatcherTimer();
            // The search task is discarded, so Timer_Tick learns that the search has ended by
            // calling CheckSearchDeviceEnd on each 10 ms tick; DispatcherTimer ticks on the UI
            // thread, so the handler can write to text boxes directly.
            m_Timer.Interval = TimeSpan.FromMilliseconds(10);
            m_Timer.Tick += Timer_Tick;
            m_Timer.Start();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // 切断して共有メモリ解放
            m_Timer.Stop();
            // The timer is stopped first so that no tick uses the central or the shared memory
            // after they are terminated; the central is terminated before the shared memory.
            m_BLECentral.Terminate();
            m_SharedMemory.Terminate();
        }

        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            // デバイス再検索
            _ = m_BLECentral.SearchBleDevice();
        }

        /// <summary>
        /// Each send button's Tag holds its channel index as text; Int16.Parse throws if a Tag is
        /// missing or is not a number.
        /// </summary>
        private void btnSend_Click(object sender, RoutedEventArgs e)
        {
            // 送信バッファの文字列を該当チャンネルへ送信
            _ = m_BLECentral.SendData(Int16.Parse((string)((Button)sender).Tag));
        }

        // 共有メモリ監視
        private void Timer_Tick(object sender, EventArgs e)
        {
            // 検索結果を表示（検索中はfalse）
            bool bSearchEnd = m_BLECentral.CheckSearchDeviceEnd();

            // 各チャンネルの送信データをBLEデバイスへ中継し、受信データを表示
            Int16 nNum;
            for (short nIndex = 0; nIndex < (short)ConstParameters.ENumOfChannel.MAX_CHANNEL; nIndex++)
            {
                // Number of bytes waiting in this channel's send area; zero means there is nothing
                // to relay on this tick.
                nNum = m_SharedMemory.GetSendBuffDataNumber(nIndex);
                if (nNum > 0)
                {
                    byte[] bySendData = new byte[nNum];
                    m_SharedMemory.GetSendBuffData(nIndex, nNum, ref bySendData);
                    _ = m_BLECentral.SendByteData(nIndex, nNum, bySendData);
                    // Cleared after the send call so the same bytes are not relayed again on the
                    // next tick.
                    m_SharedMemory.ClearSendBuffData(nIndex);
                }
                // The receive text is replaced on every tick with the central's current string for
                // the channel, not appended to.
                m_textReceiveBuffer[nIndex].Text = m_BLECentral.GetReceiveDataString(nIndex);
            }

            // 共通コマンド（デバイスオープンは検索終了まで保留）
            nNum = m_SharedMemory.GetSendBuffDataNumber(SharedMemoryCtrl.GARMETRO_BLEDEV_COMMON);
            string strCmd = m_SharedMemory.GetSendDataByString(SharedMemoryCtrl.GARMETRO_BLEDEV_COMMON, nNum);
            // An open command seen while the search is still running is neither cleared nor run,
            // so it waits in the buffer and is retried on each tick until CheckSearchDeviceEnd
            // returns true; any other command runs at once.
            if ((nNum > 0) && (bSearchEnd || !strCmd.StartsWith(SharedMemoryCtrl.GARMETRO_SHARED_MEMCMD_DEV_OPEN)))
            {
                // Cleared before the command is handled, so a command that matches no branch below
                // is dropped with no reply.
                m_SharedMemory.ClearSendBuffData(SharedMemoryCtrl.GARMETRO_BLEDEV_COMMON);

                if (strCmd.StartsWith(SharedMemoryCtrl.GARMETRO_SHARED_MEMCMD_DEV_OPEN))
                {
                    // アドレスで接続し、チャンネル番号を2桁で返す（該当なしは"-1"）
                    Int16 nDeviceNo = m_SharedMemory.ConnectDeviceByAddress(strCmd.Substring(SharedMemoryCtrl.GARMETRO_SHARED_MEMCMD_DEV_OPEN.Length));
                    // Format "00;-0" pads positive values to two digits and keeps the sign on
                    // negative ones: channel 3 replies "03", no match (-1) replies "-1".
                    m_SharedMemory.SetReceiveDataByString(SharedMemoryCtrl.GARMETRO_BLEDEV_COMMON, nDeviceNo.ToString("00;-0"));
                }
                else if (strCmd.StartsWith(SharedMemoryCtrl.GARMETRO_SHARED_MEMCMD_DEV_CLOSE))
                {
                    // 該当チャンネルを切断して"OK"を返す
                    if (Int16.TryParse(strCmd.Substring(SharedMemoryCtrl.GARMETRO_SHARED_MEMCMD_DEV_CLOSE.Length), out Int16 nDeviceNo))
                    {
                        // If the text after the prefix is not a number, no channel is closed, yet
                        // "OK" is still returned.
                        m_BLECentral.EndCommunicate(nDeviceNo);
                    }
                    m_SharedMemory.SetReceiveDataByString(SharedMemoryCtrl.GARMETRO_BLEDEV_COMMON, "OK");
                }
                else if (strCmd == SharedMemoryCtrl.GARMETRO_SHARED_MEMCMD_RESEARCH)
                {
                    // デバイス再検索
                    _ = m_BLECentral.SearchBleDevice();
                }
                else if (strCmd == SharedMemoryCtrl.GARMETRO_SHARED_MEMCMD_SHUT_DOWN)
                {
                    // 終了
                    Close();
                }
            }
        }
        #endregion
    }
}
