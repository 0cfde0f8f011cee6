/*
 * Runs a logging window for a pipette that talks over BLE through a shared-memory channel. The
 * user picks a registered device and connects; the form reads the device's flash data, sends a
 * single- or multi-mode logging start command and starts bkgWorkerLogger. The worker polls the
 * shared receive buffer, decodes each 11-byte logging packet into m_LogData, advances
 * m_nLoggingNo, acknowledges the record and invalidates the form. The Paint handler turns the
 * records between m_nLoggingDispNo and m_nLoggingNo into grid rows, rewrites the PDF log from the
 * whole grid, starts a new file when key header fields change, and redraws the three battery bars.
 * Disconnecting or closing the form sends the end command and closes the port.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace SuperMultiMode
{
    /// <summary>
    /// ロギング画面クラス
    /// </summary>
    public partial class BTLoggingForm : Form
    {
        /// <summary>
        /// ログヘッダデータ
        /// </summary>
        public struct LOG_HEADER
        {
            public string strPipettyNo;         // PipettyNo
            public string strDate;              // 測定日
            public string strReagent;           // 試薬名
            public string strPipetty;           // ピペット型式
            public string strWorker;            // ご担当者
            public string strChip;              // チップ名
            public string strTemperature;       // 温度
            public string strHumidity;          // 湿度
            public string strBikou;             // 備考
            /// <summary>
            /// Compares all nine fields with the given header using string value equality, so null
            /// and an empty string count as different. After the first mismatch bEqual is false,
            /// and the &amp;&amp; makes every later test short-circuit, so the result is true only
            /// when every field matches.
            /// </summary>
            public bool   DataCompare(LOG_HEADER TempHeader)
            {
                bool bEqual = true;

                if( ( this.strPipettyNo != TempHeader.strPipettyNo) && bEqual)
                {
                    bEqual = false;
                }
                if( (this.strDate != TempHeader.strDate) && bEqual)
                {
                    bEqual = false;
                }                
                if( (this.strReagent != TempHeader.strReagent) && bEqual)
                {
                    bEqual = false;
                }
                if( (this.strPipetty != TempHeader.strPipetty) && bEqual)
                {
                    bEqual = false;
                }
                if( (this.strWorker != TempHeader.strWorker) && bEqual)
                {
                    bEqual = false;
                }
                if( ( this.strChip != TempHeader.strChip) && bEqual)
                {
                    bEqual = false;
                }
                if( (this.strTemperature != TempHeader.strTemperature) && bEqual)
                {
                    bEqual = false;
                }                
                if( (this.strHumidity != TempHeader.strHumidity) && bEqual)
                {
                    bEqual = false;
                }
                if( (this.strBikou != TempHeader.strBikou) && bEqual)
                {
                    bEqual = false;
                }
                return bEqual;
            }
            /// <summary>
            /// Same comparison as DataCompare, but over the first six fields only; temperature,
            /// humidity and strBikou are ignored. Paint uses this one, so editing those three
            /// fields never starts a new log file. A change of device number, date, reagent, model
            /// text, worker or chip does start one.
            /// </summary>
            public bool DataCompare2(LOG_HEADER TempHeader)
            {
                bool bEqual = true;

                if ((this.strPipettyNo != TempHeader.strPipettyNo) && bEqual)
                {
                    bEqual = false;
                }
                if ((this.strDate != TempHeader.strDate) && bEqual)
                {
                    bEqual = false;
                }
                if ((this.strReagent != TempHeader.strReagent) && bEqual)
                {
                    bEqual = false;
                }
                if ((this.strPipetty != TempHeader.strPipetty) && bEqual)
                {
                    bEqual = false;
                }
                if ((this.strWorker != TempHeader.strWorker) && bEqual)
                {
                    bEqual = false;
                }
                if ((this.strChip != TempHeader.strChip) && bEqual)
                {
                    bEqual = false;
                }
                return bEqual;
            }
        }

        /// <summary>
        /// ログデータ
        /// </summary>
        public struct LOG_DATA
        {
            /// <summary>
            /// wLogID is the low 14 bits and wLogBat the top 2 bits of packet bytes 4-5, as split
            /// in bkgWorkerLogger_DoWork, so wLogBat is always 0 to 3.
            /// </summary>
            public ushort    wLogID;            // ログID
            public ushort    wLogBat;           // ログ(バッテリー残量)
            /// <summary>
            /// Raw mode byte taken from packet byte 6. Paint masks it with LOG_MODE_MASK for the
            /// entry kind and with LOG_BAT_MASK for the battery text.
            /// </summary>
            public Byte      byLogMode;         // ログモード
            /// <summary>
            /// Packet bytes 7-8 with bit 15 cleared, so the range is 0 to 32767. Most modes display
            /// it divided by 10.
            /// </summary>
            public ushort    wLogValue;         // ログ値(分注値)
            /// <summary>
            /// strTime and strDate are stamped from the PC clock when the record is stored, not
            /// taken from the packet. Only strTime is shown and written out.
            /// </summary>
            public string   strTime;            // 時刻
            public string   strDate;            // 日付
        }

        /// <summary>
        /// Registered device list. cmbPipettyProSel's selected index is used directly into its
        /// m_PipettyInfo array for the id and MAC address, so the combo items must line up with
        /// that array.
        /// </summary>
        private PIPETTY_REGIST_INFO m_PipettyRegist;
        /// <summary>
        /// Set by ReConnectionBT while it closes and reopens the port. The worker loop waits while
        /// it is set, so it does not poll the receive buffer during the reconnect.
        /// </summary>
        private bool m_bReconnectReq;
        /// <summary>
        /// Keeps the worker inside its reconnect wait. btnDisconnect_Click clears it so the worker
        /// can leave that wait.
        /// </summary>
        private bool m_bReconnectResLoop;
        /// <summary>
        /// Pause in milliseconds between worker polls of the receive buffer.
        /// </summary>
        private const int LOGGER_THREAD_INTERVAL = 10;
        /// <summary>
        /// Number of records preallocated in m_LogData; the whole array is created once with the
        /// form.
        /// </summary>
        private const int MAX_LOG = 200000;
        /// <summary>
        /// Index of the next free slot in m_LogData, advanced by the worker. m_nLoggingDispNo
        /// counts how many of those records Paint has already turned into grid rows.
        /// </summary>
        private int m_nLoggingNo;
        private int m_nLoggingDispNo;
        /// <summary>
        /// m_HeaderRegist is the header the current log file belongs to. m_HeaderNow is refreshed
        /// from the input controls on every paint and is what gets written into the files. Paint
        /// compares the two to decide when to switch to a new file.
        /// </summary>
        public LOG_HEADER m_HeaderRegist;
        public LOG_HEADER m_HeaderNow;
        /// <summary>
        /// Full path of the PDF that Paint rewrites. It is chosen by MakeLogFileName and replaced
        /// whenever DataClear runs.
        /// </summary>
        private string m_strLogFileName;
        /// <summary>
        /// Channel passed in by SetSharedMemory. Every BLE call in this class goes through it
        /// together with m_nDeviceNo.
        /// </summary>
        private LormeNix.UserClass.SharedMemoryCtrl m_SharedMemoryCtrl;
        /// <summary>
        /// Number of the open port, set to -1 by SetSharedMemory. Code in this class treats a
        /// negative value as "not connected".
        /// </summary>
        private short m_nDeviceNo;
        private uint m_dwPipettyClass;
        /// <summary>
        /// Loop flag for bkgWorkerLogger_DoWork. It is set before RunWorkerAsync and cleared by the
        /// end and disconnect paths; the loop exits only after finishing its current pass.
        /// </summary>
        private bool m_bLoggingLoop;
        /// <summary>
        /// Lists supplied by SetDataList and SetPathList. Load reads all four, so both setters must
        /// be called before the form is shown.
        /// </summary>
        private REGIST_LIST m_WorkerList;
        private REGIST_LIST m_ReagentList;
        private REGIST_LIST m_ChipList;
        private REGIST_LIST m_DataPathList;
        private string m_strPipettyNo;
        private string m_strToolStrip1Text;
        /// <summary>
        /// Battery level 0 to 3 from the latest packet, written by the worker, next to the level
        /// Paint last drew. The bars are redrawn only when the two differ.
        /// </summary>
        private int m_nBatLevel;
        private int m_nBatLevelDisp;
        /// <summary>
        /// Receives the device's flash data in btnConnect_Click. Load fills it with 0xFF first, and
        /// byte 6 selects the pipette class.
        /// </summary>
        private byte[] m_byFlashBuff = new byte[128];
        private LOG_DATA[] m_LogData = new LOG_DATA[MAX_LOG];
        /// <summary>
        /// True selects single-mode commands and titles, false selects multi-mode. It is read in
        /// Load, btnConnect_Click and the file writers, so set it through SetLogSingleMode before
        /// the form loads.
        /// </summary>
        private bool m_bSFModeLogging = true;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BTLoggingForm()
        {
            // The controls must exist before any handler or setter touches them. The counters are
            // reset again in Shown and in DataClear.
            InitializeComponent();

            m_nLoggingNo = 0;
            m_strToolStrip1Text = "";
            m_nBatLevel = 0;
            m_nBatLevelDisp = 0;
        }

        /// <summary>
        /// 共有メモリクラスのセット処理
        /// </summary>
        public void SetSharedMemory( ref LormeNix.UserClass.SharedMemoryCtrl BleSharedMemoryCtrl )
        {
            // Stores the caller's channel object. An m_nDeviceNo of -1 means no port is open, so
            // btnEnd_Click and btnDisconnect_Click skip the device commands until btnConnect_Click
            // opens one.
            m_SharedMemoryCtrl = BleSharedMemoryCtrl;
            m_nDeviceNo = -1;
        }

        /// <summary>
        /// ピペット情報のセット処理
        /// </summary>
        /// <param name="PipettyInfo">ピペット情報</param>
        public void SetPipettyInfo( ref PIPETTY_REGIST_INFO PipettyInfo )
        {
            // Keeps the list that selection, connect and reconnect use to look up the id and MAC
            // address by combo index.
            m_PipettyRegist = PipettyInfo;
        }

        public void SetLogSingleMode(bool bSFLogMode)
        {
            m_bSFModeLogging = bSFLogMode;
        }

        /// <summary>
        /// ピペットクラスのセット処理
        /// </summary>
        /// <param name="dwPipettyClass">ピペットクラス</param>
        private void SetPipettyClass(uint dwPipettyClass )
        {
            // Records the class and sets the model text in both headers: SS gives 20.0 μL, SM
            // gives 250 μL and SL gives 1000 μL. Any other class leaves the previous text in
            // place.
            m_dwPipettyClass = dwPipettyClass;

            if (m_dwPipettyClass == (uint)PIPETTY_CLASS.USM_PIPETTY_CLASS_SS) /* シングル 20μL */
            {
                m_HeaderRegist.strPipetty = "20.0 μL";
                m_HeaderNow.strPipetty = "20.0 μL";
            }
            else if (m_dwPipettyClass == (uint)PIPETTY_CLASS.USM_PIPETTY_CLASS_SM) /* シングル 200μL */
            {
                m_HeaderRegist.strPipetty = "250 μL";
                m_HeaderNow.strPipetty = "250 μL";
            }
            else if (m_dwPipettyClass == (uint)PIPETTY_CLASS.USM_PIPETTY_CLASS_SL) /* シングル 1000μL */
            {
                m_HeaderRegist.strPipetty = "1000 μL";
                m_HeaderNow.strPipetty = "1000 μL";
            }
        }

        /// <summary>
        /// ピペットNoのセット処理
        /// </summary>
        /// <param name="strPipettyNo">ピペット番号</param>
        private void SetPipettyNo(string strPipettyNo)
        {
            // Writes the number into both headers but blanks every other registered field except
            // strPipetty. The next Paint therefore sees the registered header differ from the one
            // read off the controls.
            m_strPipettyNo = strPipettyNo;

            m_HeaderRegist.strPipettyNo = m_strPipettyNo;
            m_HeaderNow.strPipettyNo = m_strPipettyNo;

            m_HeaderRegist.strDate      = "";
            m_HeaderRegist.strReagent   = "";
            m_HeaderRegist.strWorker    = "";
            m_HeaderRegist.strChip      = "";
            m_HeaderRegist.strTemperature = "";
            m_HeaderRegist.strHumidity  = "";
            m_HeaderRegist.strBikou     = "";
        }

        /// <summary>
        /// 項目リストのセット処理
        /// </summary>
        public void SetDataList(ref REGIST_LIST WorkerList, ref REGIST_LIST ReagentList, ref REGIST_LIST ChipList)
        {
            // Only the references are kept; Load copies their entries into the combo boxes.
            m_WorkerList = WorkerList;
            m_ReagentList = ReagentList;
            m_ChipList = ChipList;
        }

        /// <summary>
        /// フォルダ名リストのセット処理
        /// </summary>
        public void SetPathList(REGIST_LIST DataPathList)
        {
            // Its FL_LOG entry is the folder that MakeLogFileName builds paths in.
            m_DataPathList = DataPathList;
        }

        /// <summary>
        /// ロード時の処理
        /// </summary>
        private void BTLoggingForm_Load(object sender, EventArgs e)
        {
            int i, nCnt;
            string strDispText = "";

            // 見出しにピペット型式セット
            if( m_bSFModeLogging )
            {
                // The window title depends on the mode chosen through SetLogSingleMode.
                strDispText = SuperMultiMode.Properties.Resources.ids_TitleLogingForm_Single;
            }
            else
            {
                strDispText = SuperMultiMode.Properties.Resources.ids_TitleLoggingForm_Multi;
            }
            this.Text = strDispText;

            // Each combo is rebuilt from its registered list in list order. The text of the
            // selected item is what GetBTLoggingHeaderData puts into the header.
            nCnt = m_WorkerList.GetRegistNum();
            cmbWorker.Items.Clear();
            for (i = 0; i < nCnt; i++)
            {
                  cmbWorker.Items.Add(m_WorkerList.GetData(i));
            }
            nCnt = m_ReagentList.GetRegistNum();
            cmbReagent.Items.Clear();
            for (i = 0; i < nCnt; i++)
            {
                  cmbReagent.Items.Add(m_ReagentList.GetData(i));
            }
            nCnt = m_ChipList.GetRegistNum();
            cmbChip.Items.Clear();
            for (i = 0; i < nCnt; i++)
            {
                  cmbChip.Items.Add(m_ChipList.GetData(i));
            }
            // Fills the buffer with 0xFF before any flash read; btnConnect_Click overwrites it
            // from the device.
            for(i=0;i<128;i++)
            {
                m_byFlashBuff[i] = 0xFF;
            }

            cmbPipettyProSel.Enabled  = true;
            btnConnect.Enabled        = true;
            btnDisconnect.Enabled     = false;

            // The date is the date at load time. textDate is read-only, so the header's date field
            // only changes if code sets it.
            textDate.Text             = UtyCls.fnGetCurrentDate();

            textPipettyNo.Text        = m_strPipettyNo;

            // iTextAsian.dll(Asian font add) 
            string strAppPath = Application.StartupPath;
            // If iTextAsian.dll sits next to the executable, it is registered with iTextSharp as a
            // resource source. This lets MakeLoggingFile resolve the CJK fonts it creates.
            strAppPath += "\\iTextAsian.dll";
            if (System.IO.File.Exists(strAppPath))
            {
                iTextSharp.text.pdf.BaseFont.AddToResourceSearch(strAppPath);
            }

            // ログファイル名更新
            this.m_strLogFileName = MakeLogFileName();

            textTemperature.Text = "";
            textHumidity.Text    = "";
            textBikou.Text       = "";

            m_strToolStrip1Text = "";
            toolStripStatusLabel1.Text = m_strToolStrip1Text;

            // The start buttons stay disabled here until Shown enables them, and Shown disables
            // btnStop again.
            btnStart.Enabled = false;
            btnMultiStart.Enabled = false;
            btnStop.Enabled = true;
            cmbPipettyProSel.Enabled = true;
            lblPipettyPro.Enabled = true;
            btnConnect.Enabled = true;
            btnDisconnect.Enabled = false;

            // If the window is larger than the screen, it is shrunk and moved to the top-left
            // corner. Each oversized dimension becomes the screen size minus the border, where the
            // border is window size minus client size. Example: a 1366×768 screen with a 1400×900
            // window and a 1384×861 client area gives 1366−16 = 1350 wide and 768−39 = 729 high. A
            // dimension that fits keeps the window's own size; SetDesktopBounds takes these values
            // as the outer window size.
            int nMonitorHight = System.Windows.Forms.Screen.GetBounds(this).Height;
            int nMonitorWidth = System.Windows.Forms.Screen.GetBounds(this).Width;
            System.Drawing.Size clientSize = ClientSize;
            System.Drawing.Size rtFormWindow = Size;

            if ((rtFormWindow.Width > nMonitorWidth) || (rtFormWindow.Height > nMonitorHight))
            {
                int offsetSize = Size.Width - clientSize.Width;
                if (rtFormWindow.Width > nMonitorWidth)
                {
                    clientSize.Width = nMonitorWidth - offsetSize;
                }
                else
                {
                    clientSize.Width = rtFormWindow.Width;
                }

                offsetSize = Size.Height - clientSize.Height;
                if (rtFormWindow.Height > nMonitorHight)
                {
                    clientSize.Height = nMonitorHight - offsetSize;
                }
                else
                {
                    clientSize.Height = rtFormWindow.Height;
                }
                this.SetDesktopBounds(0, 0, clientSize.Width, clientSize.Height);
            }
        }

        /// <summary>
        /// 表示後のクリア処理
        /// </summary>
        private void BTLoggingForm_Shown(object sender, EventArgs e)
        {
            // Runs after Load: empties the grid, resets both counters and enables both start
            // buttons while disabling btnStop.
            dataGridViewLogging.Rows.Clear();

            m_nLoggingNo = 0;
            m_nLoggingDispNo = 0;

            btnStart.Enabled = true;
            btnMultiStart.Enabled = true;
            btnStop.Enabled = false;
        }

        /// <summary>
        /// 閉じた後の処理
        /// </summary>
        private void BTLoggingForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// 閉じた時の処理
        /// </summary>
        private void BTLoggingForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing always goes through the disconnect path. That path stops the worker loop
            // and, if a port is open, ends logging and closes the port.
            btnDisconnect_Click(sender, e);
        }


        /// <summary>
        /// 画面ペイントの処理
        /// </summary>
        private void BTLoggingForm_Paint(object sender, PaintEventArgs e)
        {
            int i;
            string strDispLine1;
            string strDispLine2;
            string strDispLine4;
            string strLogMode;
            string strTime;
            double fVolume;

            // Status text queued elsewhere, for example by the start methods, is copied to the
            // label here and then cleared, so each message is applied once.
            if (m_strToolStrip1Text != "")
            {
                toolStripStatusLabel1.Text = m_strToolStrip1Text;
                m_strToolStrip1Text = "";
            }

            // 見出し文字列更新
            this.GetBTLoggingHeaderData();

            // 見出し文字列が更新されているかをチェック
            if (!this.m_HeaderRegist.DataCompare2(this.m_HeaderNow))
            {
                // A header change while entries exist starts a new file. The newest record is
                // saved, the new header becomes the registered one, and DataClear empties the grid
                // and counters and picks the next free file name. The saved record is then put
                // back as entry 0 with the count at 1, and the row loop below redraws it so the
                // new file opens with that entry. With no entries yet, the registered header is
                // left unchanged and the difference is seen again on later paints.
                if (m_nLoggingNo != 0)
                {
                    // ログファイル名更新
                    LOG_DATA lastLogdata = m_LogData[m_nLoggingNo - 1];
                    this.m_HeaderRegist = this.m_HeaderNow;
                    this.m_strLogFileName = MakeLogFileName();
                    DataClear();
                    this.m_LogData[0] = lastLogdata;
                    m_nLoggingNo = 1;
                }
            }
            else
            {
                // A header that matches on the compared fields is still copied, so the registered
                // copy picks up temperature, humidity and strBikou edits.
                this.m_HeaderRegist = this.m_HeaderNow;
            }

            // Only records added since the last paint become rows. Grid row i matches m_LogData[i]
            // because both restart at zero together.
            if (m_nLoggingNo != m_nLoggingDispNo)
            {
                for (i = m_nLoggingDispNo; i < m_nLoggingNo; i++)
                {
                    dataGridViewLogging.Rows.Add();

                    // 表示文字列クリア
                    strDispLine1 = "";
                    strDispLine2 = "";
                    strDispLine4 = "";

                    // 表示文字列編集
                    strLogMode = "";
                    strTime = "";

                    // ログモードとバッテリー残量を取り出し
                    byte byLogMode = (byte)(m_LogData[i].byLogMode & (byte)LOG_MODE_BIT.LOG_MODE_MASK);
                    // The battery bits of the mode byte become the text for the third column,
                    // shown under the Speed header. LOG_BAT_LOW gives Lo, the 20, 60 and 90 values
                    // give 2, 3 and 4, LOG_BAT_HI gives Hi, and anything else leaves it empty. The
                    // setting entries below overwrite this text with --.
                    switch ((byte)(m_LogData[i].byLogMode & (byte)LOG_MODE_BIT.LOG_BAT_MASK))
                    {
                        case (byte)LOG_MODE_BIT.LOG_BAT_LOW:
                            strDispLine4 = "Lo";
                            break;
                        case (byte)LOG_MODE_BIT.LOG_BAT_20:
                            strDispLine4 = "2";
                            break;
                        case (byte)LOG_MODE_BIT.LOG_BAT_60:
                            strDispLine4 = "3";
                            break;
                        case (byte)LOG_MODE_BIT.LOG_BAT_90:
                            strDispLine4 = "4";
                            break;
                        case (byte)LOG_MODE_BIT.LOG_BAT_HI:
                            strDispLine4 = "Hi";
                            break;
                        default:
                            break;
                    }

                    // 時刻取り出し
                    strTime = m_LogData[i].strTime;

                    // The masked mode picks the label resource and the value text. Volumes arrive
                    // in tenths: a wLogValue of 125 becomes 12.5, which is under 20 and is shown
                    // with one decimal as 12.5. A value of 500 becomes 50.0 and is shown as 50
                    // through the ###0 format.
                    switch (byLogMode)
                    {
                        case (byte)LOG_MODE_BIT.LOG_SET_VALUE:
                            // 分注値
                            strLogMode = SuperMultiMode.Properties.Resources.ids_LogSetValue;
                            fVolume = m_LogData[i].wLogValue;
                            fVolume = fVolume / 10;
                            if (fVolume < 20.0)
                            {
                                strDispLine1 = fVolume.ToString("#0.0");
                            }
                            else
                            {
                                strDispLine1 = fVolume.ToString("###0");
                            }
                            strDispLine4 = "--";
                            break;
                        // Formatted exactly like LOG_SET_VALUE, with the same label resource,
                        // tenths scaling and -- in the third column.
                        case (byte)LOG_MODE_BIT.LOG_SET_SPEED:
                            // 吸排スピード
                            strLogMode = SuperMultiMode.Properties.Resources.ids_LogSetValue;
                            fVolume     = m_LogData[i].wLogValue;
                            fVolume     = fVolume / 10;
                            if (fVolume < 20.0)
                            {
                                strDispLine1 = fVolume.ToString("#0.0");
                            }
                            else
                            {
                                strDispLine1 = fVolume.ToString("###0");
                            }
                            strDispLine4 = "--";
                            break;
                        // Count settings are shown as the raw integer, with no scaling.
                        case (byte)LOG_MODE_BIT.LOG_SET_NUMBER:
                            // 設定回数
                            strLogMode = SuperMultiMode.Properties.Resources.ids_LogSetNumber;
                            strDispLine1 = m_LogData[i].wLogValue.ToString();
                            strDispLine4 = "--";
                            break;
                        // Dispense and absorb entries keep the battery text in the third column,
                        // unlike the setting entries.
                        case (byte)LOG_MODE_BIT.LOG_DISPENSE:
                            // 分注回数
                            strLogMode = SuperMultiMode.Properties.Resources.ids_LogDispense;
                            fVolume     = m_LogData[i].wLogValue;
                            fVolume     = fVolume / 10;
                            if (fVolume < 20.0)
                            {
                                strDispLine1 = fVolume.ToString("#0.0");
                            }
                            else
                            {
                                strDispLine1 = fVolume.ToString("###0");
                            }
                            break;
                        case (byte)LOG_MODE_BIT.LOG_ABSORB:
                            // 吸引のlog
                            strLogMode = SuperMultiMode.Properties.Resources.ids_LogAbsorb;
                            fVolume     = m_LogData[i].wLogValue;
                            fVolume     = fVolume / 10;
                            if (fVolume < 20.0)
                            {
                                strDispLine1 = fVolume.ToString("#0.0");
                            }
                            else
                            {
                                strDispLine1 = fVolume.ToString("###0");
                            }
                            break;
                        // These three action entries carry no value, so the value column shows
                        // ----.
                        case (byte)LOG_MODE_BIT.LOG_DISPENSE_REST:
                            // 残量排出Log
                            strLogMode = SuperMultiMode.Properties.Resources.ids_LogDispenseRest;
                            strDispLine1 = "----";
                            break;
                        case (byte)LOG_MODE_BIT.LOG_HOMING_ABORT:
                            // ホーミングLog
                            strLogMode = SuperMultiMode.Properties.Resources.ids_LogHoming;
                            strDispLine1 = "----";
                            break;
                        case (byte)LOG_MODE_BIT.LOG_DISPENSE_ALL:
                            // すべて排出Log
                            strLogMode = SuperMultiMode.Properties.Resources.ids_LogDispenseAll;
                            strDispLine1 = "----";
                            break;
                        case (byte)LOG_MODE_BIT.LOG_MIXING_VALUE:
                            // 分注値
                            strLogMode = SuperMultiMode.Properties.Resources.ids_LogMixingValue;
                            fVolume     = m_LogData[i].wLogValue;
                            fVolume = fVolume / 10;
                            if (fVolume < 20.0)
                            {
                                strDispLine1 = fVolume.ToString("#0.0");
                            }
                            else
                            {
                                strDispLine1 = fVolume.ToString("###0");
                            }
                            strDispLine4 = "--";
                            break;
                        // Mixing end shows wLogValue unscaled, so a value of 7 is shown as 7.
                        case (byte)LOG_MODE_BIT.LOG_MIXING_END:
                            // ミキシング終了
                            strLogMode = SuperMultiMode.Properties.Resources.ids_LogMixingEnd;
                            fVolume     = m_LogData[i].wLogValue;
                            strDispLine1 = fVolume.ToString("###0");
                            break;
                        // LOG_NONE and any unknown mode leave strLogMode empty. The row added
                        // above then stays blank and no file write happens for it.
                        case (byte)LOG_MODE_BIT.LOG_NONE:
                            // ログなし
                            break;
                        default:
                            break;
                    }

                    if (strLogMode != "")
                    {
                        // 表示追加
                        this.dataGridViewLogging.Rows[i].Cells[0].Value = strLogMode + strDispLine2;
                        // The cells fill the Function, Value, Speed and Time columns in that
                        // order; strDispLine2 is always empty at this point.
                        this.dataGridViewLogging.Rows[i].Cells[1].Value = strDispLine1;
                        this.dataGridViewLogging.Rows[i].Cells[2].Value = strDispLine4;
                        this.dataGridViewLogging.Rows[i].Cells[3].Value = strTime;

                        // Keeps the newest rows in view by scrolling one row whenever more than 17
                        // entries lie below the first visible row.
                        if ((m_nLoggingNo - this.dataGridViewLogging.FirstDisplayedScrollingRowIndex) > 17)
                        {
                            this.dataGridViewLogging.FirstDisplayedScrollingRowIndex++;
                        }

                        // The PDF is rebuilt from the whole grid for each new labelled row, so n
                        // new records in one paint mean n complete writes of the file.
                        MakeLoggingFile(this.m_strLogFileName);
                    }
                }
                // Marks every record up to m_nLoggingNo as drawn, including the ones that produced
                // blank rows.
                m_nLoggingDispNo = m_nLoggingNo;
            }

            // The three bars show levels 1 to 3 cumulatively: level 3 fills all of them, level 2
            // empties prgrsBat1, and level 1 leaves only prgrsBat3 full. Level 0 matches no
            // branch, so the bars keep their last state while the level is still recorded as
            // drawn. Each value is compared first, so unchanged bars are not reassigned.
            if (m_nBatLevel != m_nBatLevelDisp)
            {
                if (m_nBatLevel == 3)
                {
                    if (prgrsBat3.Value != 100)
                    {
                        prgrsBat3.Value = 100;
                    }

                    if (prgrsBat2.Value != 100)
                    {
                        prgrsBat2.Value = 100;
                    }

                    if (prgrsBat1.Value != 100)
                    {
                        prgrsBat1.Value = 100;
                    }
                }
                else if (m_nBatLevel == 2)
                {
                    if (prgrsBat3.Value != 100)
                    {
                        prgrsBat3.Value = 100;
                    }

                    if (prgrsBat2.Value != 100)
                    {
                        prgrsBat2.Value = 100;
                    }

                    if (prgrsBat1.Value != 0)
                    {
                        prgrsBat1.Value = 0;
                    }
                }
                else if (m_nBatLevel == 1)
                {
                    if (prgrsBat3.Value != 100)
                    {
                        prgrsBat3.Value = 100;
                    }

                    if (prgrsBat2.Value != 0)
                    {
                        prgrsBat2.Value = 0;
                    }

                    if (prgrsBat1.Value != 0)
                    {
                        prgrsBat1.Value = 0;
                    }
                }
                m_nBatLevelDisp = m_nBatLevel;
            }
        }

        /// <summary>
        /// ロギング見出しデータの取得
        /// </summary>
        private void GetBTLoggingHeaderData()
        {
            // Fills m_HeaderNow from the controls. A combo with nothing selected gives null, and
            // the number and model fields are left to their setters.
            m_HeaderNow.strDate       = textDate.Text;
            m_HeaderNow.strReagent    = (string)cmbReagent.SelectedItem;
            m_HeaderNow.strWorker     = (string)cmbWorker.SelectedItem;
            m_HeaderNow.strChip       = (string)cmbChip.SelectedItem;
            m_HeaderNow.strTemperature = textTemperature.Text;
            m_HeaderNow.strHumidity   = textHumidity.Text;
            m_HeaderNow.strBikou      = textBikou.Text;
        }

        /// <summary>
        /// BWの処理
        /// </summary>
        private void bkgWorkerLogger_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // The acknowledgement buffer is allocated once and refilled from index 0 for each
            // record.
            byte[]  SendPacketData = new byte[32];

            byte[] pbPacketData = new byte[32];
            // Every logging packet is read as 11 bytes: STX at 0, the command at 3, ID and battery
            // at 4-5, mode at 6, value at 7-8 and ETX at 10.
            ushort wPacketSize = 11;

            int nLength;
            bool    bRtn;
            // A full-packet read may wait up to 3000 ms.
            uint dwWaitMill = 3000;

            nLength = 0;
            int nCnt = 0;

            bool bReceiveMoji = false;

            // Runs until m_bLoggingLoop is cleared. Each pass polls once and then pauses, so a
            // stop takes effect only after the current pass, which can include a 3-second read
            // wait.
            while (m_bLoggingLoop)
            {
                short wReceiveDataNumber = 0;

                wReceiveDataNumber = m_SharedMemoryCtrl.GetReceiveBuffDataNumber(m_nDeviceNo);
                bReceiveMoji = false;

                // With 11 or more bytes buffered, a whole packet is read and the short-buffer
                // counter is reset.
                if (wReceiveDataNumber >= 11)
                {
                    bReceiveMoji = LormeNix.UserClass.BleUtyCls.fnGetBleSTXPacket2(ref m_SharedMemoryCtrl, ref pbPacketData, wPacketSize, (int)dwWaitMill, m_nDeviceNo);
                    nCnt = 0;
                }
                else if (wReceiveDataNumber == 10)                // 受信データが残り10バイトになったら
                {
                    // Seeing exactly 10 buffered bytes on three polls since the last reset hands
                    // the data to fnGetBleSTXPacketReMake instead of waiting for an 11th byte.
                    // Other counts below 11 leave the counter unchanged.
                    nCnt++;

                    if (nCnt >= 3)
                    {
                        bReceiveMoji = LormeNix.UserClass.BleUtyCls.fnGetBleSTXPacketReMake(ref m_SharedMemoryCtrl, ref pbPacketData, wPacketSize, m_nDeviceNo);
                        nCnt = 0;
                    }
                }

                if (bReceiveMoji)
                {
                    // Anything that is not a framed logging packet is dropped without an
                    // acknowledgement.
                    if ((pbPacketData[0] == (int)COMMON.CODE_STX)
                     && (pbPacketData[3] == (int)BT_COMMAND_LIST.CMD_USML_LOGGING)
                     && (pbPacketData[10] == (int)COMMON.CODE_ETX))
                    {
                        ushort wCmdWork = 0;
                        // Builds a little-endian 16-bit word from bytes 4 and 5. For example, 0x05
                        // and 0xC0 give 0xC005, so wLogID is 0x0005 and wLogBat is 0xC000 >> 14 =
                        // 3.
                        wCmdWork = (ushort)(pbPacketData[4] + (ushort)(pbPacketData[5] << 8));
                        m_LogData[m_nLoggingNo].wLogID = (ushort)(wCmdWork & 0x3FFF);

                        m_LogData[m_nLoggingNo].wLogBat = (ushort)(wCmdWork & 0xC000);
                        m_LogData[m_nLoggingNo].wLogBat = (ushort)(m_LogData[m_nLoggingNo].wLogBat >> 14);
                        // The battery level is taken from every framed packet, even one whose mode
                        // later turns out to be zero.
                        m_nBatLevel = m_LogData[m_nLoggingNo].wLogBat;

                        // From here on wCmdWork holds only the ID; it is echoed back in the
                        // acknowledgement.
                        wCmdWork = (ushort)(wCmdWork & 0x3FFF);

                        // ログモードと値を取り出し
                        m_LogData[m_nLoggingNo].byLogMode = pbPacketData[6];

                        ushort wLogValue = 0;
                        // Builds the value word from bytes 7 and 8 and drops bit 15. For example,
                        // 0xF4 and 0x81 give 0x81F4, stored as 0x01F4 = 500.
                        wLogValue = (ushort)(pbPacketData[7] + (ushort)(pbPacketData[8] << 8));
                        m_LogData[m_nLoggingNo].wLogValue = (ushort)(wLogValue & 0x7fff);

                        // Only a non-zero mode stores the record by advancing m_nLoggingNo. With
                        // mode zero, the slot is reused by the next packet and no acknowledgement
                        // is sent.
                        if ((m_LogData[m_nLoggingNo].byLogMode & (byte)LOG_MODE_BIT.LOG_MODE_MASK) != 0)
                        {
                            m_LogData[m_nLoggingNo].strDate = UtyCls.fnGetCurrentDate();

                            m_LogData[m_nLoggingNo].strTime = UtyCls.fnGetCurrentTime();

                            // The slot index is advanced by LOG_NO.NEXT_NO and then masked with
                            // LOG_NO.LOG_NO_MASK.
                            m_nLoggingNo = (m_nLoggingNo + (int)LOG_NO.NEXT_NO) & (int)LOG_NO.LOG_NO_MASK;
                            bRtn = true;
                        }
                        else
                        {
                            bRtn = false;
                        }
                        // Requests a repaint so Paint turns the new record into a grid row and
                        // rewrites the file.
                        this.Invalidate();
                        System.Windows.Forms.Application.DoEvents();


                        if (bRtn)
                        {
                            nLength = 0;

                            // The acknowledgement is four bytes: logging command, ID low byte, ID
                            // high byte, success status. Like every send in this class, it passes
                            // nLength + 2 as the length.
                            SendPacketData[nLength++] = (int)BT_COMMAND_LIST.CMD_USML_LOGGING;     // ロギング
                            SendPacketData[nLength++] = (byte)(wCmdWork & 0xFF);
                            SendPacketData[nLength++] = (byte)((wCmdWork >> 8) & 0xFF);
                            SendPacketData[nLength++] = (byte)STATUS_CODE.USM_STATUS_SUCCESS;

                            LormeNix.UserClass.BleUtyCls.fnSendSTXPacketData(ref m_SharedMemoryCtrl, SendPacketData, (short)(nLength + 2), m_nDeviceNo);
                        }
                    }
                }

                // 再接続処理
                if (this.m_bReconnectReq)
                {
                    // While ReConnectionBT holds m_bReconnectReq, the worker stops polling and
                    // checks every 100 ms. It leaves the wait when the request is cleared, or when
                    // btnDisconnect_Click clears m_bReconnectResLoop.
                    m_bReconnectResLoop = true;
                    while (m_bReconnectResLoop)
                    {
                        System.Windows.Forms.Application.DoEvents();
                        System.Threading.Thread.Sleep(100);
                        if (!m_bReconnectReq)
                        {
                            m_bReconnectResLoop = false;
                        }
                    }
                }

                // Paces the loop at one poll per LOGGER_THREAD_INTERVAL milliseconds, plus any
                // time spent reading.
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(LOGGER_THREAD_INTERVAL);
            }
        }

        /// <summary>
        /// BWレポートの処理
        /// </summary>
        private void bkgWorkerLogger_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {

        }

        /// <summary>
        /// BW終了時の処理
        /// </summary>
        private void bkgWorkerLogger_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {

        }

        /// <summary>
        /// ロギング-開始
        /// </summary>
        public bool LogSingleModeStart()
        {
            bool bRtn = false;
            int  nLength;
            byte[] SendPacketData = new byte[32];

            // Does nothing and returns false while the worker is running. This keeps
            // btnStart_Click from calling RunWorkerAsync on a busy worker.
            if( !bkgWorkerLogger.IsBusy )
            {
                nLength = 0;

                // The single-mode start command is CODE_X followed by CODE_S; LogMultiModeStart
                // sends CODE_X then CODE_M.
                SendPacketData[nLength++] = (byte)COMMON.CODE_X;
                SendPacketData[nLength++] = (byte)COMMON.CODE_S;

                // Clears buffered receive data before sending, so the reply check below sees the
                // answer to this command.
                LormeNix.UserClass.BleUtyCls.fnClearBleBuffermsec(ref m_SharedMemoryCtrl, 200, m_nDeviceNo);

                // 接続要求を送信
                if ( LormeNix.UserClass.BleUtyCls.fnSendSTXPacketData( ref m_SharedMemoryCtrl, SendPacketData, (short)(nLength + 2), m_nDeviceNo ) )
                {
                    bRtn = true;
                }

                // If the send fails, the status text is queued for the next paint and the user
                // chooses. Retry reconnects and sends again, then falls through to wait for the
                // reply. Cancel returns false at once.
                if( !bRtn ){
                    m_strToolStrip1Text = SuperMultiMode.Properties.Resources.ids_PipettyBusy;
                    toolStripStatusLabel1.Invalidate();

                    DialogResult ret =  System.Windows.Forms.MessageBox.Show( SuperMultiMode.Properties.Resources.ids_CutOff_r,SuperMultiMode.Properties.Resources.ids_AplTitle,  System.Windows.Forms.MessageBoxButtons.RetryCancel, System.Windows.Forms.MessageBoxIcon.Error );
                    if (DialogResult.Retry == ret)
                    {
                        // 再接続処理（開始要求を送り直す）
                        ReConnectionBT();
                        // The result of ReConnectionBT is not checked. The command is sent again
                        // either way, and the reply read below decides the outcome.
                        LormeNix.UserClass.BleUtyCls.fnSendSTXPacketData(ref m_SharedMemoryCtrl, SendPacketData, (short)(nLength + 2), m_nDeviceNo);
                    }
                    else
                    {
                        bRtn = false;
                        return false;
                    }
                }

                byte [] pbPacketData = new byte[32];
                ushort wPacketSize = 7;
                uint dwWaitMill = 3000;

                // Success needs a 7-byte reply within 3000 ms with STX at 0,
                // CMD_USML_LOG_MODE_START at 3, success status at 4 and ETX at 6. A timeout or any
                // other reply returns false.
                if ( LormeNix.UserClass.BleUtyCls.fnGetBleSTXPacket( ref m_SharedMemoryCtrl, ref pbPacketData, wPacketSize, (int)dwWaitMill, m_nDeviceNo ) )
                {
                    if ((pbPacketData[0] == (int)COMMON.CODE_STX)
                     && (pbPacketData[3] == (int)BT_COMMAND_LIST.CMD_USML_LOG_MODE_START)
                     && (pbPacketData[4] == (int)STATUS_CODE.USM_STATUS_SUCCESS && pbPacketData[6] == (int)COMMON.CODE_ETX))
                    {
                        bRtn = true;
                    }
                    else
                    {
                        bRtn = false;
                    }
                }
                else
                {
                    bRtn = false;
                }
            }
            return bRtn;
        }

        /// <summary>
        /// ロギング-開始
        /// </summary>
        public bool LogMultiModeStart()
        {
            bool bRtn = false;
            int nLength;
            byte[] SendPacketData = new byte[32];

            // Same sequence as LogSingleModeStart, including the busy check, retry dialog and
            // 7-byte reply check; only the second command byte differs.
            if (!bkgWorkerLogger.IsBusy)
            {
                nLength = 0;

                SendPacketData[nLength++] = (byte)COMMON.CODE_X;
                SendPacketData[nLength++] = (byte)COMMON.CODE_M;

                LormeNix.UserClass.BleUtyCls.fnClearBleBuffermsec(ref m_SharedMemoryCtrl, 200, m_nDeviceNo);

                // 接続要求を送信
                if (LormeNix.UserClass.BleUtyCls.fnSendSTXPacketData(ref m_SharedMemoryCtrl, SendPacketData, (short)(nLength + 2), m_nDeviceNo))
                {
                    bRtn = true;
                }

                if (!bRtn)
                {
                    m_strToolStrip1Text = SuperMultiMode.Properties.Resources.ids_PipettyBusy;
                    toolStripStatusLabel1.Invalidate();

                    DialogResult ret = System.Windows.Forms.MessageBox.Show(SuperMultiMode.Properties.Resources.ids_CutOff_r, SuperMultiMode.Properties.Resources.ids_AplTitle, System.Windows.Forms.MessageBoxButtons.RetryCancel, System.Windows.Forms.MessageBoxIcon.Error);
                    if (DialogResult.Retry == ret)
                    {
                        // 再接続処理（開始要求を送り直す）
                        ReConnectionBT();
                        LormeNix.UserClass.BleUtyCls.fnSendSTXPacketData(ref m_SharedMemoryCtrl, SendPacketData, (short)(nLength + 2), m_nDeviceNo);
                    }
                    else
                    {
                        bRtn = false;
                        return false;
                    }
                }

                byte[] pbPacketData = new byte[32];
                ushort wPacketSize = 7;
                uint dwWaitMill = 3000;

                if (LormeNix.UserClass.BleUtyCls.fnGetBleSTXPacket(ref m_SharedMemoryCtrl, ref pbPacketData, wPacketSize, (int)dwWaitMill, m_nDeviceNo))
                {
                    if ((pbPacketData[0] == (int)COMMON.CODE_STX)
                        && (pbPacketData[3] == (int)BT_COMMAND_LIST.CMD_USML_LOG_MODE_START)
                        && (pbPacketData[4] == (int)STATUS_CODE.USM_STATUS_SUCCESS && pbPacketData[6] == (int)COMMON.CODE_ETX))
                    {
                        bRtn = true;
                    }
                    else
                    {
                        bRtn = false;
                    }
                }
                else
                {
                    bRtn = false;
                }
            }
            return bRtn;
        }

        /// <summary>
        /// ロギング-終了
        /// </summary>
        public bool LogModeEnd()
        {
            // Sends CODE_Y to end logging mode and waits for the stop reply. Unlike the start
            // methods, it does not check whether the worker is busy and offers no retry.
            bool bRtn = false;
            byte[] SendPacketData = new byte[32];

            int  nLength;

            nLength = 0;

            SendPacketData[nLength++] = (byte)COMMON.CODE_Y;

            LormeNix.UserClass.BleUtyCls.fnClearBleBuffermsec(ref m_SharedMemoryCtrl, 200, m_nDeviceNo);

            // 接続要求を送信
            if( LormeNix.UserClass.BleUtyCls.fnSendSTXPacketData( ref m_SharedMemoryCtrl, SendPacketData, (short)(nLength + 2), m_nDeviceNo ) )
            {
                bRtn = true;
            }

            // A failed send shows an error and returns false without touching the buttons.
            if( !bRtn ){
                m_strToolStrip1Text = SuperMultiMode.Properties.Resources.ids_PipettyBusy;
                toolStripStatusLabel1.Invalidate();

                bRtn = false;
                System.Windows.Forms.MessageBox.Show( SuperMultiMode.Properties.Resources.ids_CutOff,SuperMultiMode.Properties.Resources.ids_AplTitle,  System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error );
                return false;
            }

            byte [] pbPacketData = new byte[32];
            ushort wPacketSize = 7;
            uint dwWaitMill = 3000;

            if ( LormeNix.UserClass.BleUtyCls.fnGetBleSTXPacket( ref m_SharedMemoryCtrl, ref pbPacketData, wPacketSize, (int)dwWaitMill, m_nDeviceNo ) )
            {
                // A matching CMD_USML_LOG_MODE_STOP reply re-enables both start buttons. Any other
                // reply disables them and enables btnStop. A timeout returns false and leaves the
                // buttons as they were.
                if ((pbPacketData[0] == (int)COMMON.CODE_STX)
                 && (pbPacketData[3] == (int)BT_COMMAND_LIST.CMD_USML_LOG_MODE_STOP)
                 && (pbPacketData[4] == (int)STATUS_CODE.USM_STATUS_SUCCESS && pbPacketData[6] == (int)COMMON.CODE_ETX))
                {
                    bRtn = true;

                    btnStart.Enabled = true;
                    btnMultiStart.Enabled = true;
                    btnStop.Enabled = false;

                }
                else
                {
                    bRtn = false;

                    btnStart.Enabled = false;
                    btnMultiStart.Enabled = false;
                    btnStop.Enabled = true;
                }
            }
            else
            {
                bRtn = false;
            }
            return bRtn;
        }

        /// <summary>
        /// 単独モード開始ボタンの処理
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            // The worker starts only after the device acknowledged the start. m_bLoggingLoop must
            // be set first, or DoWork would return immediately.
            if (LogSingleModeStart())
            {
                this.m_bLoggingLoop = true;
                bkgWorkerLogger.RunWorkerAsync();
            }
        }

        /// <summary>
        /// 連続モード開始ボタンの処理
        /// </summary>
        private void btnMultiStart_Click(object sender, EventArgs e)
        {
            // Same as btnStart_Click, but with the multi-mode start command.
            if (LogMultiModeStart())
            {
                this.m_bLoggingLoop = true;
                bkgWorkerLogger.RunWorkerAsync();
            }
        }

        /// <summary>
        /// 終了ボタンの処理
        /// </summary>
        private void btnEnd_Click(object sender, EventArgs e)
        {
            // With a port open, the worker loop is told to stop and the end command is sent. Close
            // then raises FormClosing, whose handler runs btnDisconnect_Click and closes the port.
            if (m_nDeviceNo >= 0)
            {
                m_bLoggingLoop = false;
                LogModeEnd();
            }
            Close();
        }

        /// <summary>
        /// 停止ボタンの処理
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// ログファイル名生成
        /// </summary>
        private string MakeLogFileName()
        {
            // Builds LOG_yyyyMMdd_NNNNNNNN.pdf in the FL_LOG folder, counting the eight-digit
            // number up from 1 until the path does not exist. For example, if numbers 1 and 2
            // already exist for today, 00000003 is returned. A name is only taken once a file is
            // written, so two calls before any write return the same path.
            string strFileName;

            System.DateTime DT1 = System.DateTime.Now;
            string strDate = DT1.ToString("yyyyMMdd");
            bool bErr = true;

            int nNo = 1;
            string strNo;
            // A backslash is always appended to the folder entry before the file name.
            string strDir = m_DataPathList.GetData((int)FOLDER_LIST.FL_LOG) + "\\";
            string str = "";
            while (bErr)
            {
                strFileName = "LOG_" + strDate + "_";
                strNo = nNo.ToString("00000000");
                strFileName += strNo;
                strFileName += ".pdf";
                str = strDir + strFileName;
                if (System.IO.File.Exists(str))
                {
                    nNo++;
                }
                else
                {
                    bErr = false;
                    break;
                }
            }
            return str;
        }


        
        /// <summary>
        /// ログを表示ファイルを作成する処理(CV)
        /// </summary>
        private void MakeLoggingFile(string strLogFile)
        {
            // pdfの基本設定
            iTextSharp.text.Document pdfDocument;
            // Recreates the whole PDF on each call. FileMode.Create replaces any existing file,
            // then a header table and a table of every grid row are written.
            pdfDocument = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4);
            System.IO.FileStream pdfStream = null;        // Document.Closeはこのストリームを閉じない

            try
            {
                // pdf書き出しファイルとStreamを接続
                iTextSharp.text.pdf.PdfWriter.GetInstance(pdfDocument, pdfStream = new System.IO.FileStream(strLogFile, System.IO.FileMode.Create));

                // Japanese CJK fonts from iTextSharp's Asian font resources, which Load registers.
                // The 12-point font is used for the header table and the 10-point font for the
                // data table.
                iTextSharp.text.Font fontHei10   = new iTextSharp.text.Font(iTextSharp.text.pdf.BaseFont.CreateFont("HeiseiMin-W3", "UniJIS-UCS2-HW-H", false), 10);
                iTextSharp.text.Font fontHei12   = new iTextSharp.text.Font(iTextSharp.text.pdf.BaseFont.CreateFont("HeiseiKakuGo-W5", "UniJIS-UCS2-HW-H", false), 12);

                // pdfドキュメントを開く
                pdfDocument.Open();
                // ログ情報書き込み

                // テーブル作成
                iTextSharp.text.Table tableData = new iTextSharp.text.Table(2);
                // Two equal columns. The title cell spans both, and the eight single cells after
                // it fill four rows of two.
                tableData.Width = 100.0f; 
                tableData.Widths = new float[] { 0.5f, 0.5f };
                tableData.DefaultHorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                tableData.DefaultVerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                tableData.Padding = 3;
                tableData.Spacing = 0;
                tableData.BorderColor = new iTextSharp.text.BaseColor(0, 0, 0);

                // 先頭行をテーブルに出力
                string strDispLine;
                if( m_bSFModeLogging )
                {
                    strDispLine = SuperMultiMode.Properties.Resources.ids_LogTitleSingle;
                }
                else
                {
                    strDispLine = SuperMultiMode.Properties.Resources.ids_LogTitleMulti;
                }
                iTextSharp.text.Cell cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(strDispLine, fontHei12));
                cell.Colspan = 2;                               // セル結合数  ヘッダ：２
                tableData.AddCell(cell);
                strDispLine = SuperMultiMode.Properties.Resources.ids_LogTitlePipettyNo + m_HeaderNow.strPipettyNo;      // ピペットNo
                cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(strDispLine, fontHei12));
                tableData.AddCell(cell);

                strDispLine  = SuperMultiMode.Properties.Resources.ids_LogTitleDate + m_HeaderNow.strDate;   // 日付所得
                cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(strDispLine, fontHei12));
                tableData.AddCell(cell);

                strDispLine  = SuperMultiMode.Properties.Resources.ids_LogTitleReagent + m_HeaderNow.strReagent;    // 試薬名
                cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(strDispLine, fontHei12));
                tableData.AddCell(cell);

                strDispLine  = SuperMultiMode.Properties.Resources.ids_LogTitleValue + m_HeaderNow.strPipetty;     // ピペット型式
                cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(strDispLine, fontHei12));
                tableData.AddCell(cell);

                strDispLine  = SuperMultiMode.Properties.Resources.ids_LogTitleWorker + m_HeaderNow.strWorker;        // ご担当者
                cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(strDispLine, fontHei12));
                tableData.AddCell(cell);

                strDispLine  = SuperMultiMode.Properties.Resources.ids_LogTitleTip + m_HeaderNow.strChip;         // チップ名
                cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(strDispLine, fontHei12));
                tableData.AddCell(cell);

                strDispLine  = SuperMultiMode.Properties.Resources.ids_LogTitleTemperature + m_HeaderNow.strTemperature + SuperMultiMode.Properties.Resources.ids_LogTitleTemperatureUnit;
                cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(strDispLine, fontHei12));
                tableData.AddCell(cell);

                strDispLine  = SuperMultiMode.Properties.Resources.ids_LogTitleHumidity + m_HeaderNow.strHumidity + " %";
                cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(strDispLine, fontHei12));
                tableData.AddCell(cell);

                // strBikou is normalised so CR LF and lone CR become LF, trailing newlines are
                // dropped, and the text is split into lines. For example, a, CR LF, b, CR LF gives
                // the lines a and b. The first line follows the remarks title; each further line
                // gets its own full-width row indented by twelve spaces. An empty text still
                // yields one empty line, so strOut[0] always exists.
                string[] strOut = m_HeaderNow.strBikou.Replace("\r\n", "\n").Replace('\r', '\n').TrimEnd('\n').Split('\n');
                strDispLine = SuperMultiMode.Properties.Resources.ids_LogTitleRemarks + strOut[0];
                cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(strDispLine, fontHei12));
                cell.Colspan = 2; 
                tableData.AddCell(cell);
                int nRows = strOut.Length;
                for (int i = 1; i < nRows; i++)
                {
                    strDispLine = "            " + strOut[i];
                    cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(strDispLine, fontHei12));
                    cell.Colspan = 2; 
                    tableData.AddCell(cell);
                }
                pdfDocument.Add(tableData);

                // 改行
                pdfDocument.Add(new iTextSharp.text.Paragraph(" ", fontHei10));
                pdfDocument.Add(new iTextSharp.text.Paragraph(" ", fontHei10));

                // テーブル作成
                iTextSharp.text.Table sampleTable = new iTextSharp.text.Table(4);
                sampleTable.Width = 100.0f; 
                // Relative widths: the mode column gets 34 percent and each of the other three
                // gets 22 percent.
                sampleTable.Widths = new float[] { 0.34f, 0.22f, 0.22f, 0.22f };
                sampleTable.DefaultHorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                sampleTable.DefaultVerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                sampleTable.Padding = 3;
                sampleTable.Spacing = 0;
                sampleTable.BorderColor = new iTextSharp.text.BaseColor(0,0,0);

                cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase("Mode", fontHei10));
                // Column header cells are shaded with a grey fill of 0.8.
                cell.GrayFill = (float)0.8;
                sampleTable.AddCell(cell);

                cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase("Volume", fontHei10));
                cell.GrayFill = (float)0.8;
                sampleTable.AddCell(cell);

                cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase("Speed", fontHei10));
                cell.GrayFill = (float)0.8;
                sampleTable.AddCell(cell);

                cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase("Time", fontHei10));
                cell.GrayFill = (float)0.8;
                sampleTable.AddCell(cell);

                // Rows come from the grid, not from m_LogData, so the file lists what is
                // displayed, in display order.
                for (int i = 0; i < this.dataGridViewLogging.RowCount; i++)
                {
                    strDispLine = (string)this.dataGridViewLogging.Rows[i].Cells[0].Value;
                    cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(strDispLine, fontHei10));
                    sampleTable.AddCell(cell);

                    strDispLine = (string)this.dataGridViewLogging.Rows[i].Cells[1].Value;
                    cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(strDispLine, fontHei10));
                    sampleTable.AddCell(cell);

                    strDispLine = (string)this.dataGridViewLogging.Rows[i].Cells[2].Value;
                    cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(strDispLine, fontHei10));
                    sampleTable.AddCell(cell);

                    strDispLine = (string)this.dataGridViewLogging.Rows[i].Cells[3].Value;
                    cell = new iTextSharp.text.Cell(new iTextSharp.text.Phrase(strDispLine, fontHei10));
                    sampleTable.AddCell(cell);
                }
                pdfDocument.Add(sampleTable);
            }
            catch (Exception ex)
            {
                // 例外エラー
                System.Diagnostics.Debug.WriteLine("---\r\n" + ex.Message + "\r\n" + ex.StackTrace);
                // Errors are written to debug output and shown to the user. Logging continues, and
                // the next new row writes the file again.
                System.Windows.Forms.MessageBox.Show(ex.Message, SuperMultiMode.Properties.Resources.ids_Error);
            }
            finally
            {
                // PDF閉じる
                pdfDocument.Close();
                // The stream is closed separately after the document.
                if (pdfStream != null) pdfStream.Close();
            }
        }

        /// <summary>
        /// ログをクリアする処理
        /// </summary>
        private void DataClear()
        {
            //CV形式
            dataGridViewLogging.Rows.Clear();

            // Emptying the grid and both counters together keeps grid row i matched to
            // m_LogData[i]. Old records stay in the array until new ones overwrite them. A new
            // file name is then chosen, so the next write does not replace the previous log.
            m_nLoggingNo = 0;
            m_nLoggingDispNo = 0;
            dataGridViewLogging.Invalidate();

            // ログファイル名更新
            this.m_strLogFileName = MakeLogFileName();
        }

        /// <summary>
        /// ここまでのログを消去ボタンの処理
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.MessageBox.Show(
            SuperMultiMode.Properties.Resources.ids_CleadLog,
            SuperMultiMode.Properties.Resources.ids_AplTitle,
            MessageBoxButtons.YesNo,
            MessageBoxIcon.Warning,
            MessageBoxDefaultButton.Button1,
            MessageBoxOptions.DefaultDesktopOnly) == DialogResult.Yes)
            {
                // After confirmation, the current file is deleted before DataClear, so the cleared
                // entries leave no file behind. Files started earlier by header changes are kept.
                if (System.IO.File.Exists(this.m_strLogFileName))
                {
                    System.IO.File.Delete(m_strLogFileName);
                }
                DataClear();
            }
        }

        /// <summary>
        /// 再接続ボタンの処理
        /// </summary>
        private void btnReconnection_Click(object sender, EventArgs e)
        {
            // The boolean result is not used here.
            ReConnectionBT();
        }        

        /// <summary>
        /// ログCSVを表示ファイルを作成する処理(CV)
        /// </summary>
        private void MakeLoggingFileCSV(string strLogFile)
        {
            System.IO.StreamWriter sw = null;
            try
            {
                // Writes the same header and rows as MakeLoggingFile, but as Shift_JIS text,
                // overwriting the file. Each data line lists the four grid cells with a comma
                // after every one, including the last.
                sw = new System.IO.StreamWriter(strLogFile, false, System.Text.Encoding.GetEncoding("Shift_Jis"));
                string strDispLine;

                // 先頭行をテーブルに出力
                if( m_bSFModeLogging )
                {
                    strDispLine = SuperMultiMode.Properties.Resources.ids_LogTitleSingle;
                }
                else
                {
                    strDispLine = SuperMultiMode.Properties.Resources.ids_LogTitleMulti;
                }
                sw.WriteLine(strDispLine);

                strDispLine = SuperMultiMode.Properties.Resources.ids_LogTitlePipettyNo + m_HeaderNow.strPipettyNo;      // ピペットNo
                sw.WriteLine(strDispLine);

                strDispLine  = SuperMultiMode.Properties.Resources.ids_LogTitleDate + m_HeaderNow.strDate;   // 測定日所得
                sw.WriteLine(strDispLine);

                strDispLine  = SuperMultiMode.Properties.Resources.ids_LogTitleReagent + m_HeaderNow.strReagent;    // 試薬名
                sw.WriteLine(strDispLine);

                strDispLine  = SuperMultiMode.Properties.Resources.ids_LogTitleValue + m_HeaderNow.strPipetty;     // ピペット型式
                sw.WriteLine(strDispLine);

                strDispLine  = SuperMultiMode.Properties.Resources.ids_LogTitleWorker + m_HeaderNow.strWorker;        // ご担当者
                sw.WriteLine(strDispLine);

                strDispLine  = SuperMultiMode.Properties.Resources.ids_LogTitleTip + m_HeaderNow.strChip;         // チップ名
                sw.WriteLine(strDispLine);

                strDispLine  = SuperMultiMode.Properties.Resources.ids_LogTitleTemperature + m_HeaderNow.strTemperature + SuperMultiMode.Properties.Resources.ids_LogTitleTemperatureUnit;
                sw.WriteLine(strDispLine);

                strDispLine  = SuperMultiMode.Properties.Resources.ids_LogTitleHumidity + m_HeaderNow.strHumidity + " %";
                sw.WriteLine(strDispLine);

                string[] strOut = m_HeaderNow.strBikou.Replace("\r\n", "\n").Replace('\r', '\n').TrimEnd('\n').Split('\n');
                strDispLine = SuperMultiMode.Properties.Resources.ids_LogTitleRemarks + strOut[0];
                sw.WriteLine(strDispLine);

                int nRows = strOut.Length;
                for (int i = 1; i < nRows; i++)
                {
                    strDispLine = "            " + strOut[i];
                    sw.WriteLine(strDispLine);
                }
                sw.WriteLine("");
                sw.WriteLine("");

                strDispLine = "Mode,Volume,Speed,Time";
                sw.WriteLine(strDispLine);

                // Only the first m_nLoggingNo grid rows are written.
                for (int i = 0; i < m_nLoggingNo; i++)
                {
                    strDispLine = (string)this.dataGridViewLogging.Rows[i].Cells[0].Value;
                    strDispLine += ",";
                    strDispLine += (string)this.dataGridViewLogging.Rows[i].Cells[1].Value;
                    strDispLine += ",";
                    strDispLine += (string)this.dataGridViewLogging.Rows[i].Cells[2].Value;
                    strDispLine += ",";
                    strDispLine += (string)this.dataGridViewLogging.Rows[i].Cells[3].Value;
                    strDispLine += ",";
                    sw.WriteLine(strDispLine);
                }
                sw.Close();

            }
            catch (Exception ex)
            {
                // 例外エラー
                System.Diagnostics.Debug.WriteLine("---\r\n" + ex.Message + "\r\n" + ex.StackTrace);
                System.Windows.Forms.MessageBox.Show(ex.Message, SuperMultiMode.Properties.Resources.ids_Error);
            }
            finally
            {
                if (sw != null) sw.Close();
            }
        }

        /// <summary>
        /// 接続するピペットを選択じた時の処理
        /// </summary>
        private void cmbPipettyProSel_SelectedIndexChanged(object sender, EventArgs e)
        {
            int SelectNo = -1;

            SelectNo = cmbPipettyProSel.SelectedIndex;
            // Selecting a device copies its registered id into the display and into both headers.
            // Because both headers get the id, changing the selection does not by itself make
            // Paint start a new file.
            if (SelectNo != -1)
            {
                textPipettyNo.Text = m_PipettyRegist.m_PipettyInfo[SelectNo].strId;
                m_strPipettyNo = textPipettyNo.Text;

                m_HeaderRegist.strPipettyNo = m_strPipettyNo;
                m_HeaderNow.strPipettyNo = m_strPipettyNo;
            }
        }

        /// <summary>
        /// 接続ボタン押し下げ時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnConnect_Click(object sender, EventArgs e)
        {
            int nSelectNo = cmbPipettyProSel.SelectedIndex;
            bool bCheck = false;

            short nRet = (short)BLE_ERROR.BLE_I_NO;

            // Disabled at once so a second connect cannot start while this one runs. Each exit
            // path below decides whether to enable it again.
            btnConnect.Enabled        = false;

            if (nSelectNo == -1)
            {
                System.Windows.Forms.MessageBox.Show("Select the pipetty Pro !!", SuperMultiMode.Properties.Resources.ids_AplTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                btnConnect.Enabled        = true;
                return;
            }

            // The selected entry must have a MAC address; if it is missing, the method stops
            // before any port is opened.
            string strMacNo = this.m_PipettyRegist.m_PipettyInfo[nSelectNo].strMacAddress;
            if ((strMacNo == null) || (strMacNo == ""))
            {
                System.Windows.Forms.MessageBox.Show("Invalid pipetty Pro.", SuperMultiMode.Properties.Resources.ids_AplTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                btnConnect.Enabled = true;
                return;
            }
            
            // fnOpenBlePort2 fills m_nDeviceNo. Only BLE_SUCCESS continues; BLE_E_ERROR closes the
            // port, and any other result just re-enables the button.
            nRet = LormeNix.UserClass.BleUtyCls.fnOpenBlePort2( ref m_SharedMemoryCtrl , ref m_nDeviceNo, strMacNo);
            switch (nRet)
            {
                // Both flash blocks, 0 and 1, are read into m_byFlashBuff. A failure of either
                // shows an error, closes the port and leaves the form ready to connect again.
                case(int)BLE_ERROR.BLE_SUCCESS:
                    {
                        // 前面Flashデータ読み込み実施
                        if (!LormeNix.UserClass.BleUtyCls.fnGetFlashDataA(ref m_SharedMemoryCtrl, ref m_byFlashBuff, 0, m_nDeviceNo))
                        {
                            System.Windows.Forms.MessageBox.Show(SuperMultiMode.Properties.Resources.ids_FailGetPipettyInfo, SuperMultiMode.Properties.Resources.ids_AplTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            LormeNix.UserClass.BleUtyCls.fnCloseBlePort(ref m_SharedMemoryCtrl, ref m_nDeviceNo);
                            btnConnect.Enabled = true;
                            return;
                        }

                        // 後面Flashデータ読み込み実施
                        if (!LormeNix.UserClass.BleUtyCls.fnGetFlashDataA(ref m_SharedMemoryCtrl, ref m_byFlashBuff, 1, m_nDeviceNo))
                        {
                            System.Windows.Forms.MessageBox.Show(SuperMultiMode.Properties.Resources.ids_FailGetPipettyInfo, SuperMultiMode.Properties.Resources.ids_AplTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            LormeNix.UserClass.BleUtyCls.fnCloseBlePort(ref m_SharedMemoryCtrl, ref m_nDeviceNo);
                            btnConnect.Enabled = true;
                            return;
                        }

                        // ピペットクラス
                        switch (m_byFlashBuff[6])
                        {
                            // Byte 6 of the flash data is the pipette class. SS, SM and SL set the
                            // model text through SetPipettyClass; other values leave
                            // m_dwPipettyClass as it was.
                            case (byte)PIPETTY_CLASS.USM_PIPETTY_CLASS_SS: /* シングル 20μL */
                                cmbPipetty.SelectedItem = 0;
                                SetPipettyClass((uint)PIPETTY_CLASS.USM_PIPETTY_CLASS_SS);
                                break;

                            case (byte)PIPETTY_CLASS.USM_PIPETTY_CLASS_SM: /* シングル 200μL */
                                cmbPipetty.SelectedItem = 1;
                                SetPipettyClass((uint)PIPETTY_CLASS.USM_PIPETTY_CLASS_SM);
                                break;

                            case (byte)PIPETTY_CLASS.USM_PIPETTY_CLASS_SL: /* シングル 1000μL */
                                cmbPipetty.SelectedItem = 2;
                                SetPipettyClass((uint)PIPETTY_CLASS.USM_PIPETTY_CLASS_SL);
                                break;
                        }

                        // The model combo index is set from the class value itself.
                        cmbPipetty.SelectedIndex = (int)m_dwPipettyClass;

                        textPipettyNo.Text = m_PipettyRegist.m_PipettyInfo[nSelectNo].strId;
                        // SetPipettyNo blanks the other registered header fields, so the first
                        // paint after connecting sees a changed header.
                        SetPipettyNo(textPipettyNo.Text);

                        // The start command follows the mode set through SetLogSingleMode. On
                        // success, the log is cleared, the selection locked and the worker
                        // started. Otherwise the port is closed and the form is left ready to
                        // connect again.
                        if( m_bSFModeLogging )
                        {
                            bCheck = LogSingleModeStart();
                        }
                        else
                        {
                            bCheck = LogMultiModeStart();
                        }
                        if (bCheck)
                        {
                            DataClear();
                            cmbPipettyProSel.Enabled = false;
                            btnConnect.Enabled = false;
                            btnDisconnect.Enabled = true;

                            this.m_bLoggingLoop = true;
                            bkgWorkerLogger.RunWorkerAsync();
                        }
                        else
                        {
                            LormeNix.UserClass.BleUtyCls.fnCloseBlePort(ref m_SharedMemoryCtrl, ref m_nDeviceNo);
                            cmbPipettyProSel.Enabled = true;
                            btnConnect.Enabled = true;
                            btnDisconnect.Enabled = false;
                        }

                        return;
                    }
                case(int)BLE_ERROR.BLE_E_ERROR:
                    LormeNix.UserClass.BleUtyCls.fnCloseBlePort( ref m_SharedMemoryCtrl , ref m_nDeviceNo );
                    break;
            }
            btnConnect.Enabled = true;
        }

        /// <summary>
        /// 切断ボタン押し下げ時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDisconnect_Click(object sender, EventArgs e)
        {
            // Clearing both flags first lets the worker leave its main loop and any reconnect
            // wait.
            m_bLoggingLoop = false;
            m_bReconnectResLoop = false;
            // The end command and port close happen only when a port is open. The controls return
            // to the connect state only if m_nDeviceNo is negative afterwards.
            if (m_nDeviceNo >= 0)
            {
                LogModeEnd();

                LormeNix.UserClass.BleUtyCls.fnCloseBlePort(ref m_SharedMemoryCtrl, ref m_nDeviceNo);
            }
            if (m_nDeviceNo < 0)
            {
                cmbPipettyProSel.Enabled  = true;
                btnConnect.Enabled        = true;
                btnDisconnect.Enabled     = false;
            }
        }

        /// <summary>
        /// 再接続
        /// </summary>
        /// <returns></returns>
        private bool ReConnectionBT()
        {
            bool bRtn = false;

            int SelectNo = cmbPipettyProSel.SelectedIndex;
            // With no device selected it returns false immediately, before m_bReconnectReq is set,
            // so the worker is never paused.
            if (SelectNo < 0) return bRtn;      // ピペット未選択
            string strMacNo = this.m_PipettyRegist.m_PipettyInfo[SelectNo].strMacAddress;
            short nRet = (short)BLE_ERROR.BLE_I_NO;
            // Setting m_bReconnectReq pauses the worker loop for the whole reconnect. It is
            // cleared again after the try on every path out.
            m_bReconnectReq = true;
            m_bReconnectResLoop = false;
            try
            {
                // An open port is closed first, then reopened with the same MAC address.
                if (m_nDeviceNo >= 0)
                {
                    // Close
                    LormeNix.UserClass.BleUtyCls.fnCloseBlePort(ref m_SharedMemoryCtrl, ref m_nDeviceNo);
                }

                // The loop ends as soon as m_bReconnectReq is cleared. That happens after a failed
                // open, or once m_nDeviceNo is not negative. A BLE_E_ERROR result also closes the
                // port.
                while (m_bReconnectReq)
                {
                    nRet = LormeNix.UserClass.BleUtyCls.fnOpenBlePort2(ref m_SharedMemoryCtrl, ref m_nDeviceNo, strMacNo);

                    switch (nRet)
                    {
                        case (int)BLE_ERROR.BLE_SUCCESS:
                            break;

                        case (int)BLE_ERROR.BLE_E_ERROR:

                            // Close
                            LormeNix.UserClass.BleUtyCls.fnCloseBlePort(ref m_SharedMemoryCtrl, ref m_nDeviceNo);
                            break;
                    }

                    if (nRet != (int)BLE_ERROR.BLE_SUCCESS)
                    {
                        this.m_bReconnectReq = false;
                        bRtn = false;
                    }

                    // 応答機能生存確認
                    if (m_nDeviceNo >= 0)
                    {
                        // A reopened port is checked with fnCheckResponse. If the device does not
                        // answer, a not-ready message is shown, the port is closed and false is
                        // returned.
                        if( !LormeNix.UserClass.BleUtyCls.fnCheckResponse( ref m_SharedMemoryCtrl, m_nDeviceNo ) ){
                            System.Windows.Forms.MessageBox.Show(SuperMultiMode.Properties.Resources.ids_PipettyNotReady, SuperMultiMode.Properties.Resources.ids_AplTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            LormeNix.UserClass.BleUtyCls.fnCloseBlePort(ref m_SharedMemoryCtrl, ref m_nDeviceNo);
                            bRtn = false;
                        }
                        else
                        {
                            bRtn = true;
                        }

                        this.m_bReconnectReq = false;
                    }
                }
            }
            catch(System.Threading.AbandonedMutexException)
            {
                // An abandoned mutex is reported as a busy system, followed by a 500 ms pause, and
                // the method returns false.
                System.Windows.Forms.MessageBox.Show(SuperMultiMode.Properties.Resources.ids_SystemBusy, SuperMultiMode.Properties.Resources.ids_AplTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(500);
                bRtn = false;
            }

            m_bReconnectReq = false;
            return bRtn;
        }
    }
}
