/*
 * Runs the pattern registration and execution screen for a BLE pipette. The caller sets it up with
 * SetFunctionMode, SetPipettyInfo, SetDataList, SetPathList, SetSharedMemory and SetPaletteSel,
 * and Load then resets the per-run state from those values. The registration grid (Y address, X
 * address, volume, mixing per row) is copied into m_DispData as cells are validated or wells are
 * clicked, and the palette grid draws each well from its state in m_nInspect. Pattern files are
 * comma-separated text: one header line of six numbers, then one six-number record per
 * registration. SaveInspectionPattern writes them, and ReadPatternFile checks every field before
 * m_SuperMultiData is replaced. Closing stops the timer, saves the log, and then either
 * disconnects the pipette or only releases it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using LormeNix.UserClass;
using MultiMode;
using SuperMultiMode.Properties;

namespace SuperMultiMode
{
    /// <summary>
    /// マルチ機能検査フォーム（コンストラクタ、公開メソッド、メンバー変数、定数、フォームとグリッドのイベント処理）
    /// </summary>
    public partial class SuperMultiInspectionForm : Form
    {
        #region 定数

        // 機能モード（SetFunctionModeで受け取る値）
        public const uint RUN_SUPERMULTI_MODE = POWER_EXE_MODE;                                              // SuperMulti実行
        public const uint RUN_SINGLEFORWARD_MODE = (uint)MULTI_FUNCTION_MODE.SINGLE_MODE;                    // SingleForward実行
        public const uint SM_REGISTRATION_MODE = (uint)MULTI_FUNCTION_MODE.REGIST_PATTERN_MODE;              // SuperMultiパターン登録
        /// <summary>
        /// Combines both bits: 0x00010000 | 0x00020000 = 0x00030000. Modes are compared with == and
        /// != in this form, so each of the four constants names a whole mode rather than a flag to
        /// test.
        /// </summary>
        public const uint SF_REGISTRATION_MODE = (uint)(MULTI_FUNCTION_MODE.SINGLE_MODE | MULTI_FUNCTION_MODE.REGIST_PATTERN_MODE);   // SingleForwardパターン登録

        // ピペティへのコマンド（STXパケットの先頭バイト、応答の[3]にエコーされる）
        public enum Command
        {
            SM_ABSORB = 0x18,           // SuperMulti 吸引（容量L,H,分注回数）
            SM_EXHAUST = 0x19,          // SuperMulti 分注（容量L,H,行番号）
            SF_ABSORB = 0x21,           // SingleForward 吸引（容量L,H,ID）
            SF_EXHAUST_REQ = 0x22,      // SingleForward 分注許可（ID）
            SF_MIXING = 0x23,           // SingleForward 混和（値L,H）
        }
        public const byte CMD_GET_VBAT_LEVEL = 0x1E;        // バッテリーレベル取得（応答[5]がレベル）
        public const byte CMD_SUPERMULTI_ABORT = 0x1C;      // SuperMulti 中断
        public const byte CMD_SINGLEFORWARD_ABORT = 0x2C;   // SingleForward 中断
        public const byte CMD_RESULT_ACK = BleUtyCls.ACK;   // 中断応答[4]：受理
        public const byte CMD_MOVING_ABORT = 0x16;          // 中断応答[4]：中断位置へ移動中

        // バッテリーレベル（CMD_GET_VBAT_LEVEL応答[5]）
        public const int BAT_LEVEL_FULL = 3;
        public const int BAT_LEVEL_NORMAL = 2;
        public const int BAT_LEVEL_SHORTAGE = 1;

        // 状態ポーリング間隔[ms]（バッテリー取得はtimerChecker(500ms)のこの回数毎）
        public const int CHECK_THREAD_INTERVAL = 100;

        // SuperMulti 実行状態（m_uPptSMStatus）
        public const uint P_SM_REST_EXHAUST_WAIT = 0x00040000;
        public const uint P_SM_RE_START = 0x00050000;
        public const uint P_SM_END_BUSY = 0x00060000;
        public const uint P_SM_ABORT = 0x00080000;
        public const uint P_SM_STATUS_DISP_ERR_MESSAGE = 0x00090000;
        public const uint P_SM_STATUS_MOVING_TO_ABORT_POSITION = 0x000A0000;
        public const uint P_SM_STATUS_MOVING_X_Y_FOR_Z_R_OPERATION = 0x000B0000;

        // SingleForward 実行状態（m_uPptSFStatus）
        public const uint P_SF_ABSORB_BUSY = 0x00020020;
        public const uint P_SF_ABSORB_SW_WAIT = 0x00020028;
        public const uint P_SF_EXHAUST_PERMIT = 0x00020030;
        public const uint P_SF_MIXING_CMD_WAIT = 0x00060000;
        public const uint P_SF_MIXING_WAIT = 0x00060010;
        public const uint P_SF_MIXING_BUSY = 0x00060020;
        public const uint P_SF_ABORT_REST = 0x00070010;
        /// <summary>
        /// SM and SF status values overlap (both aborts are 0x00080000, and P_SF_MIXING_CMD_WAIT
        /// equals P_SM_END_BUSY), which is harmless only because each set lives in its own field;
        /// compare a status only against constants of its own set.
        /// </summary>
        public const uint P_SF_ABORT = 0x00080000;
        public const uint P_SF_STATUS_ERR_LOOP = 0x00090000;
        public const uint P_SF_STATUS_MOVING_TO_ABORT_POSITION = 0x000A0000;
        public const uint P_SF_STATUS_ERR_ABORT_MOVING_TO_ABORT_POSITION = 0x000A0010;
        public const uint P_SF_STATUS_ERR_ABORT_RETURN_TO_INSPECTION = 0x000A0020;

        private const byte STX = BleUtyCls.STX;
        private const byte ETX = BleUtyCls.ETX;

        // アニメーション
        private const int ANIMATION_THREAD_INTERVAL = 800;
        private const int ANIME_TYPE_A1A2A3 = 1;
        private const int ANIME_TYPE_A3A2A1 = 2;
        private const int ANIME_TYPE_B3B2B1 = 3;
        private const int ANIME_PHASE_BLACK = 0;
        private const int ANIME_PHASE_YELLOW = 1;
        private const int ANIME_PHASE_RED = 2;
        private const int ANIME_PHASE_YELLOW_2 = 3;

        // パレットの穴の状態（m_nInspect）: -1 空き、0 選択中、4 登録済(EXE_REGISTERED)、256 実行中(EXE_RUN)
        private const int PALLETGRID_REGIST_COLOR = -1;
        /// <summary>
        /// The EXE_ values, PALLETGRID_REGIST_COLOR and 0 are the keys
        /// dGV96PatInspect_CellFormatting switches on, so a new well state needs both a value here
        /// and a case there.
        /// </summary>
        private const int EXE_PREPARED = 1;
        private const int EXE_ABSORBED = 2;
        private const int EXE_EXHAUST = 3;
        private const int EXE_END = 5;
        /// <summary>
        /// This value has no case in the formatting switch, so it falls to the default image, the
        /// one for a position outside the palette.
        /// </summary>
        private const int PALLETGRID_UNUSED_COLOR = 6;

        // ピペット種別（cmbPipettyのインデックス＝ピペットクラス）
        private const int PIPETTY_TYPE_20UL = INDEX_PE_CLS_P20;
        private const int PIPETTY_TYPE_200UL = INDEX_PE_CLS_P200;
        private const int PIPETTY_TYPE_1000UL = INDEX_PE_CLS_P1000;

        /// <summary>
        /// Equals the largest palette, 24 columns by 16 rows (24 × 16 = 384), and sizes m_DispData.
        /// </summary>
        private const int MAX_DISPENSE_NUMBER = 384;       // 最大穴数
        private const int MODE_SKIP = 240;                  // 実行データのスキップ
        private const int XOFF_TIMEOUT = 3000;              // XOFF待ち[ms]

        // パターンファイル（1行目: 種別,ピペット種別,検査モード,パレット,登録数,吸引数 / 以降1行1データ）
        private const int FILETYPE_INSPECTION = 0x534D;
        private const string PATTERN_FILE_FILTER = "Pattern (*.smp)|*.smp|All (*.*)|*.*";
        /// <summary>
        /// ReadPatternFile rejects any record whose volume lies outside 1 to this value.
        /// </summary>
        private const int PATTERN_MAX_VALUE = 10000;        // 最大容量 1000μL×10

        #endregion

        #region メンバー変数

        private SUPERMULTI_DATA m_SuperMultiData;
        private PATTERN_DATA[] m_DispData = new PATTERN_DATA[MAX_DISPENSE_NUMBER];
        /// <summary>
        /// Indexed [x, y]: 24 columns (X "1" to "24") by 16 rows (Y "A" to "P"); x is the palette
        /// grid column minus 1, y is its row.
        /// </summary>
        private int[,] m_nInspect = new int[24, 16];

        private uint m_dwFunctionMode;
        private int m_nPaletteSel;
        private int m_nPaletteX;
        private int m_nPaletteY;

        /// <summary>
        /// -1 while no device is open; FormClosing disconnects or releases only when this is 0 or
        /// more, and SetSharedMemory resets it.
        /// </summary>
        private short m_nDeviceNo = -1;
        private LormeNix.UserClass.SharedMemoryCtrl m_SharedMemoryCtrl;
        private PIPETTY_REGIST_INFO m_PipettyRegist;
        private REGIST_LIST m_DataPathList;
        private REGIST_LIST m_WorkerList;
        private REGIST_LIST m_ReagentList;
        private REGIST_LIST m_ChipList;
        private Mutex m_SMMutex = new Mutex();

        private MessageForm m_MessageFrm;
        private bool m_bMessageFlag;
        private string m_strToolStrip1Text = "";

        private uint m_uPptSMStatus;
        private uint m_uPptSFStatus;
        private ushort m_uPptFunction;
        private int m_nExeNum;
        private int m_nExeDispNum;
        private int m_nExeDispNumBk;
        private int m_nStartOffs;
        private int m_nAbsorbExeNum;
        private int m_nAbsorbStart = -1;
        private int m_nAbsorbEnd = -1;
        private int m_nSFIdCount;
        private int m_nBatLevel;
        private int m_nBatLevelDisp;
        private int m_nVBatCheckCount;
        private int m_nPipettySpeedSel = -1;
        private int m_nPipettySpeedPps = -1;
        /// <summary>
        /// Index 0 to 2 of the start-screen pipette chosen for this run, or -1 for none;
        /// LoadInspectionPattern2 refuses to load outside 0 to 2.
        /// </summary>
        private int m_nPipettySelected = -1;
        private int m_nAnimeType;
        private int m_nAnimePhase;
        private int m_nXoffStartTime;

        private double m_dPipettyMaxVal;
        private double m_dPipettyMinVal;
        private uint m_dwPipettyClass;
        private byte[] m_byFlashBuffA = new byte[128];
        private byte[] m_byFlashBuffB = new byte[128];

        private bool m_bAbortFlag;
        private bool m_bAbsorbWait;
        private bool m_bDisconnect;
        private bool m_bLogSave;
        private bool m_bPrepareMakeLogFile;
        private bool m_bEndMakeLogFile;
        private bool m_bAnimationEnd;
        private bool m_bAnimationLoop;
        private bool m_bAnimationRefresh;
        private bool m_bAnimationStart;
        private bool m_bReconnectReq;
        private bool m_bReconnectReqLoop;
        private bool m_bReconnectRes;
        private bool m_bReconnectResLoop;
        private bool m_bRent_cmbPipettyProSel;
        private bool m_bSMThreadLoop;
        private bool m_bSMExeThreadLoop;
        private bool m_bSFThreadLoop;
        private bool m_bSFExeThreadLoop;
        private bool m_bSelIndividually;        // true: ピペットを画面で個別に接続、false: スタート画面で接続済のピペットを選択
        private bool m_bXoffMode;

        private Image m_ImgAnime_A1;
        private Image m_ImgAnime_A2;
        private Image m_ImgAnime_A3;
        private Image m_ImgAnime_B1;
        private Image m_ImgAnime_B2;
        private Image m_ImgAnime_B3;
        private Image[] m_ImgWell;              // パレット表示の画像（Resourcesは取得毎に画像を作るので一度だけ読む）

        private DataGridViewCellStyle m_defaultCellStyle;
        private DataGridViewCellStyle m_absorbCellStyle;
        /// <summary>
        /// (-1, -1) means no well is highlighted; palette clicks and cell moves in the registration
        /// grid set it.
        /// </summary>
        private Point m_ptSelected = new Point(-1, -1);
        private string m_strCulture = "";
        private string m_strValidateCk = "";
        private string m_strValidateMixCk = "";

        #endregion

        #region コンストラクタ、公開メソッド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SuperMultiInspectionForm()
        {
            InitializeComponent();

            // Each data and list struct is initialised before any handler reads it; the Set
            // methods later replace the four lists and the pipette info.
            m_SuperMultiData.Init();
            m_PipettyRegist.Init();
            m_DataPathList.Init();
            m_WorkerList.Init();
            m_ReagentList.Init();
            m_ChipList.Init();

            m_ImgAnime_A1 = Resources.pipetteA_1;
            m_ImgAnime_A2 = Resources.pipetteA_2;
            m_ImgAnime_A3 = Resources.pipetteA_3;
            m_ImgAnime_B1 = Resources.pipetteB_1;
            m_ImgAnime_B2 = Resources.pipetteB_2;
            m_ImgAnime_B3 = Resources.pipetteB_3;

            // 空き、選択中、登録済、実行準備、吸引済、分注中、分注済、実行中、パレット外
            m_ImgWell = new Image[] { Resources.CBT_White, Resources.CBT_Yellow, Resources.CBT_Blue, Resources.CBT_Green, Resources.CBT_Green2,
                                      Resources.CBT_Red, Resources.CBT_Violet, Resources.CBT_Orange, Resources.CBT_Gray };
        }

        /// <summary>
        /// ピペット情報のセット処理
        /// </summary>
        public void SetPipettyInfo(ref PIPETTY_REGIST_INFO PipettyInfo)
        {
            m_PipettyRegist = PipettyInfo;
        }

        /// <summary>
        /// 機能モードのセット処理（MULTI_FUNCTION_MODEの組合せ）
        /// </summary>
        public void SetFunctionMode(int nFunctionMode)
        {
            // Load and ReadPatternFile compare this value for equality with the four mode
            // constants, so any other number falls to their else branches: for example
            // cmbExecuteMode index 0 and individual connection.
            m_dwFunctionMode = (uint)nFunctionMode;
        }

        /// <summary>
        /// 項目リストのセット処理
        /// </summary>
        public void SetDataList(ref REGIST_LIST WorkerList, ref REGIST_LIST ReagentList, ref REGIST_LIST ChipList)
        {
            m_WorkerList = WorkerList;
            m_ReagentList = ReagentList;
            m_ChipList = ChipList;
        }

        /// <summary>
        /// フォルダ名リストのセット処理（0:パターン、1:ログ）
        /// </summary>
        public void SetPathList(REGIST_LIST DataPathList)
        {
            m_DataPathList = DataPathList;
        }

        /// <summary>
        /// 共有メモリクラスのセット処理
        /// </summary>
        public void SetSharedMemory(ref LormeNix.UserClass.SharedMemoryCtrl BleSharedMemoryCtrl)
        {
            m_SharedMemoryCtrl = BleSharedMemoryCtrl;
            // Starts with no device open on the newly set shared memory, so FormClosing does
            // nothing with a device until one is opened.
            m_nDeviceNo = -1;
        }

        /// <summary>
        /// パレットのセット処理
        /// </summary>
        /// <param name="nPaletteSel">パレット（0～7）</param>
        /// <param name="nPaletteX">X数（パレット6の時）</param>
        /// <param name="nPaletteY">Y数（パレット6の時）</param>
        public void SetPaletteSel(int nPaletteSel, int nPaletteX, int nPaletteY)
        {
            // ReadPatternFile treats palette 7 as having no well addresses: its records must then
            // carry -1 for both X and Y.
            m_nPaletteSel = nPaletteSel;
            m_nPaletteX = nPaletteX;
            m_nPaletteY = nPaletteY;
        }

        #endregion

        #region フォームのイベント処理

        /// <summary>
        /// ロード時の処理（表示毎の初期化）
        /// </summary>
        private void SuperMultiInspectionForm_Load(object sender, EventArgs e)
        {
            int i, nCnt;

            // Clears the selection, battery, abort, highlight and absorb-range state before any
            // control or timer reads them.
            m_nPipettySelected = -1;
            m_nBatLevel = 0;
            m_nBatLevelDisp = -1;
            m_bAbortFlag = false;
            m_bDisconnect = false;
            m_ptSelected = new Point(-1, -1);
            m_nAbsorbStart = -1;
            m_nAbsorbEnd = -1;
            m_strToolStrip1Text = "";
            m_SuperMultiData.DataReset();

            // SF実行はスタート画面で接続したピペットを選択、その他と予備メモリー（スタート画面で接続なし）は画面で個別に接続
            m_bSelIndividually = (m_dwFunctionMode != RUN_SINGLEFORWARD_MODE) || m_PipettyRegist.m_PipettyInfo[GARMETRO_PIPETTY_RESERVE].bSelected;

            // Each combo is filled in list order, so a combo index equals the index in its
            // REGIST_LIST.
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

            // 実行モード（0:SingleForward、1:SuperMulti）
            if (m_dwFunctionMode == SM_REGISTRATION_MODE || m_dwFunctionMode == RUN_SUPERMULTI_MODE)
            {
                cmbExecuteMode.SelectedIndex = 1;
            }
            else
            {
                cmbExecuteMode.SelectedIndex = 0;
            }

            // -1 clears the pipette choice; Shown selects one for SF run, and other modes leave it
            // empty.
            cmbPipettyProSel.SelectedIndex = -1;
            DisplayPatternRegistFormInit();

            // 実行範囲（0:全て、1～：行番号）をパレットの行数で作り直す
            foreach (ComboBox cmb in new ComboBox[] { cmbExeStart, cmbExeEnd })
            {
                // Item 0 (the "all" entry) is kept and the rest are rebuilt from the grid's row
                // count after DisplayPatternRegistFormInit; for example, 8 rows give "all", "1" …
                // "8". Each combo must already hold at least one item.
                object objAll = cmb.Items[0];
                cmb.Items.Clear();
                cmb.Items.Add(objAll);
                for (i = 1; i <= dataGridViewRegist.RowCount; i++)
                {
                    cmb.Items.Add(i.ToString());
                }
                cmb.SelectedIndex = 0;
            }

            textDate.Text = UtyCls.fnGetCurrentDate();
            textAbsorbNum.Text = "";
            labelStatus.Text = "";
            btnPatternRegist.Enabled = true;
            btnPatternSelect.Enabled = true;
            btnDelete.Enabled = true;
            // 1行削除は行ヘッダーで選択した行を消す（実行終了後と同じ選択モード）
            dataGridViewRegist.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;

            SetDisplaybyPortOpenMode();

            // 登録モードはピペット種別を画面で選ぶ
            if (m_dwFunctionMode == SM_REGISTRATION_MODE || m_dwFunctionMode == SF_REGISTRATION_MODE)
            {
                // m_dwPipettyClass is used as the combo index, so the cmbPipetty items must be in
                // pipette class order; the handler is called directly because setting an unchanged
                // SelectedIndex raises no event.
                cmbPipetty.SelectedIndex = (int)m_dwPipettyClass;
                cmbPipetty_SelectedIndexChanged(cmbPipetty, EventArgs.Empty);
            }

            // Started only after every reset and setup step above; FormClosing stops it.
            timerChecker.Start();
        }

        /// <summary>
        /// 表示後の処理（SF実行：スタート画面で接続したピペットを選択）
        /// </summary>
        private void SuperMultiInspectionForm_Shown(object sender, EventArgs e)
        {
            if (m_dwFunctionMode == RUN_SINGLEFORWARD_MODE)
            {
                // Takes the first of the three start-screen pipettes that is both selected and has
                // a device number; if none qualifies, the selection stays at -1 from Load.
                for (int i = 0; i < 3; i++)
                {
                    if (m_PipettyRegist.m_PipettyInfo[i].bSelected && m_PipettyRegist.m_PipettyInfo[i].nDeviceNo >= 0)
                    {
                        cmbPipettyProSel.SelectedIndex = i;
                        break;
                    }
                }
                // The controls are refreshed again now that a pipette may have been selected.
                SetDisplaybyPortOpenMode();
                btnEnd.Enabled = true;
            }
        }

        /// <summary>
        /// 閉じる時の処理（スレッド停止、切断）
        /// </summary>
        private void SuperMultiInspectionForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The loop and reconnect flags are cleared first, before the timer stops and the
            // device is released, so code checking them sees the form closing.
            m_bSMThreadLoop = false;
            m_bSMExeThreadLoop = false;
            m_bSFThreadLoop = false;
            m_bSFExeThreadLoop = false;
            m_bAnimationLoop = false;
            m_bReconnectReq = false;
            m_bReconnectReqLoop = false;
            m_bReconnectResLoop = false;
            timerChecker.Stop();

            CheckandLogSave();

            if (m_nDeviceNo >= 0)
            {
                // A pipette connected on this screen is disconnected; one taken from the start
                // screen is only released.
                if (m_bSelIndividually)
                {
                    btnDisconnect_Click(sender, e);
                }
                else
                {
                    UnSelectPipetty(m_nPipettySelected);        // 点検モード終了のみ、ポートはスタート画面が閉じる
                }
            }

            // m_bMessageFlag records that m_MessageFrm exists, so it is closed and disposed once
            // and the flag is cleared.
            if (m_bMessageFlag)
            {
                m_MessageFrm.Close();
                m_MessageFrm.Dispose();
                m_bMessageFlag = false;
            }
        }

        /// <summary>
        /// 閉じた後の処理
        /// </summary>
        private void SuperMultiInspectionForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        #endregion

        #region グリッドのイベント処理

        /// <summary>
        /// パレット表示：穴の状態を画像で表示
        /// </summary>
        private void dGV96PatInspect_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Column 0 and the header row (-1) hold no well; column c maps to X index c - 1.
            if (e.ColumnIndex < 1 || e.RowIndex < 0)
            {
                return;
            }

            // Each state takes the image at its position in the constructor list; for example, -1
            // (empty) draws image 0 and 0 (selected) draws image 1.
            switch (m_nInspect[e.ColumnIndex - 1, e.RowIndex])
            {
                case PALLETGRID_REGIST_COLOR: e.Value = m_ImgWell[0]; break;
                case 0: e.Value = m_ImgWell[1]; break;
                case EXE_REGISTERED: e.Value = m_ImgWell[2]; break;
                case EXE_PREPARED: e.Value = m_ImgWell[3]; break;
                case EXE_ABSORBED: e.Value = m_ImgWell[4]; break;
                case EXE_EXHAUST: e.Value = m_ImgWell[5]; break;
                case EXE_END: e.Value = m_ImgWell[6]; break;
                case EXE_RUN: e.Value = m_ImgWell[7]; break;
                default: e.Value = m_ImgWell[8]; break;
            }
        }

        /// <summary>
        /// パレット表示のクリック：選択した穴を登録一覧の現在行のアドレスにする
        /// </summary>
        private void dGV96PatInspect_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 0 is not a well, so a click in column 1 means X 0.
            int x = e.ColumnIndex - 1;
            int y = e.RowIndex;

            // Ignored while a run is in progress, when the grid has no current row to assign, or
            // when the clicked position is outside the palette.
            if (backgroundSMWorker.IsBusy || dataGridViewRegist.CurrentCell == null || CheckPaletteAddress(x, y) == false)
            {
                return;
            }

            // Writes the Y letter to column 1 and the X number to column 2 (x 2, y 0 gives "A" and
            // "3") and stores the same numbers in m_DispData for that row.
            int nRow = dataGridViewRegist.CurrentCell.RowIndex;
            dataGridViewRegist.Rows[nRow].Cells[1].Value = GetAddressYString(y);
            dataGridViewRegist.Rows[nRow].Cells[2].Value = GetAddressXString(x);
            m_DispData[nRow].nAddressX = x;
            m_DispData[nRow].nAddressY = y;

            // Palette state is rebuilt before the highlight point is set and the grid repainted.
            Pattern96DataInit();
            ReSetGridData();
            m_ptSelected = new Point(x, y);
            dGV96PatInspect.Invalidate();
        }

        /// <summary>
        /// 登録一覧のセル移動：現在行の穴を選択表示
        /// </summary>
        private void dataGridViewRegist_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Does nothing while a run is in progress, without a current row, or while the grid
            // has fewer rows than the palette's well count.
            if (backgroundSMWorker.IsBusy || dataGridViewRegist.CurrentRow == null || dataGridViewRegist.RowCount < GetPaletteMaxNumber())
            {
                return;
            }

            Pattern96DataInit();
            ReSetGridData();

            // Column 2 holds X and column 1 holds Y; an empty or invalid cell gives -1, so no well
            // is highlighted.
            m_ptSelected.X = GetAddressXNumber((string)dataGridViewRegist.CurrentRow.Cells[2].Value);
            m_ptSelected.Y = GetAddressYNumber((string)dataGridViewRegist.CurrentRow.Cells[1].Value);
            dGV96PatInspect.Invalidate();
        }

        /// <summary>
        /// 登録一覧の入力チェック（アドレス、分注量、混和）
        /// 範囲外の値は受け付けず入力をやり直す（Escで元の値に戻る）
        /// </summary>
        private void dataGridViewRegist_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // A null formatted value counts as empty; empty input passes every check below and
            // stores -1 in the field.
            string strValue = (e.FormattedValue == null) ? "" : e.FormattedValue.ToString().Trim();
            int nRow = e.RowIndex;
            int nAddr;
            double dValue = -1;

            // Rows outside m_DispData's 384 entries are neither checked nor stored.
            if (nRow < 0 || nRow >= MAX_DISPENSE_NUMBER)
            {
                return;
            }

            switch (e.ColumnIndex)
            {
                case 1:     // アドレスY
                    nAddr = GetAddressYNumber(strValue);
                    // Example: "q" is upper-cased to "Q", which maps to -1 and is rejected; "C"
                    // gives 2 and is accepted if the palette has more than 2 rows.
                    if (strValue != "" && (nAddr < 0 || nAddr >= GetPaletteMaxYSize()))
                    {
                        MessageBox.Show(Resources.ids_InvalidAddressY, Resources.ids_AplTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        e.Cancel = true;
                        return;
                    }
                    m_DispData[nRow].nAddressY = nAddr;
                    break;

                case 2:     // アドレスX
                    nAddr = GetAddressXNumber(strValue);
                    if (strValue != "" && (nAddr < 0 || nAddr >= GetPaletteMaxXSize()))
                    {
                        MessageBox.Show(Resources.ids_InvalidAddressX, Resources.ids_AplTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        e.Cancel = true;
                        return;
                    }
                    m_DispData[nRow].nAddressX = nAddr;
                    break;

                case 3:     // 分注量
                    // The volume must lie between the pipette's minimum and maximum inclusive;
                    // text that does not parse is rejected like an out-of-range number.
                    if (strValue != "" && (!double.TryParse(strValue, out dValue) || dValue < m_dPipettyMinVal || dValue > m_dPipettyMaxVal))
                    {
                        MessageBox.Show(Resources.ids_InvalidVolume, Resources.ids_AplTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        e.Cancel = true;
                        return;
                    }
                    m_DispData[nRow].dValue = (strValue == "") ? -1 : dValue;
                    break;

                case 4:     // 混和
                    // Mixing allows 0, unlike volume, whose lower bound is m_dPipettyMinVal.
                    if (strValue != "" && (!double.TryParse(strValue, out dValue) || dValue < 0 || dValue > m_dPipettyMaxVal))
                    {
                        MessageBox.Show(Resources.ids_InvalidMixingValue, Resources.ids_AplTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        e.Cancel = true;
                        return;
                    }
                    m_DispData[nRow].dMixValue = (strValue == "") ? -1 : dValue;
                    break;

                default:
                    break;
            }
        }

        #endregion

        #region アドレス、ピペット関連処理

        /// <summary>
        /// アドレスX（"1"～"24"）を番号（0～23）にする、無効は-1
        /// </summary>
        private int GetAddressXNumber(string strAddress)
        {
            int nAddr;

            // Example: " 12 " gives 11; "0", "25" and null give -1.
            if (int.TryParse((strAddress ?? "").Trim(), out nAddr) && nAddr >= 1 && nAddr <= 24)
            {
                return nAddr - 1;
            }
            return -1;
        }

        /// <summary>
        /// アドレスY（"A"～"P"、小文字可）を番号（0～15）にする、無効は-1
        /// </summary>
        private int GetAddressYNumber(string strAddress)
        {
            // Example: "c" gives 2; "AA" (too long) and "Q" (past "P") give -1.
            string strAddr = (strAddress ?? "").Trim().ToUpper();

            if (strAddr.Length == 1 && strAddr[0] >= 'A' && strAddr[0] <= 'P')
            {
                return strAddr[0] - 'A';
            }
            return -1;
        }

        /// <summary>
        /// アドレスX番号（0～23）を表示文字列にする
        /// </summary>
        private string GetAddressXString(int nAddress)
        {
            // Inverse of GetAddressXNumber: 0 gives "1", 23 gives "24", and -1 gives an empty
            // cell.
            return (nAddress >= 0 && nAddress < 24) ? (nAddress + 1).ToString() : "";
        }

        /// <summary>
        /// アドレスY番号（0～15）を表示文字列にする
        /// </summary>
        private string GetAddressYString(int nAddress)
        {
            // Inverse of GetAddressYNumber: 0 gives "A", 15 gives "P", and -1 gives an empty cell.
            return (nAddress >= 0 && nAddress < 16) ? ((char)('A' + nAddress)).ToString() : "";
        }

        /// <summary>
        /// ピペットクラスのセット処理
        /// </summary>
        private void SetPipettyClass(uint dwPipettyClass)
        {
            m_dwPipettyClass = dwPipettyClass;
        }

        /// <summary>
        /// マルチ吸引できる容量か（0.1μL単位、ピペットの最大容量以内）
        /// </summary>
        private bool CheckMultiAbsorbValue(int nValue)
        {
            // Example: a maximum of 200 allows 1 to 2000; the product is truncated by the int
            // cast.
            return (nValue > 0) && (nValue <= (int)(m_dPipettyMaxVal * 10));
        }

        #endregion

        #region パターンファイル

        /// <summary>
        /// パターンの保存（GetInspectionDispDataで作成したm_SuperMultiDataを保存）
        /// </summary>
        private void SaveInspectionPattern()
        {
            // Opens in entry 0 of the path list, the pattern folder.
            saveFileDialog1.InitialDirectory = m_DataPathList.GetData(0);
            saveFileDialog1.Filter = PATTERN_FILE_FILTER;
            saveFileDialog1.FileName = "";
            if (saveFileDialog1.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            // The header count sets both the array size and how many records are written, so the
            // file has exactly nRegistNumber + 1 lines, the count ReadPatternFile requires.
            INSPECTION_HEADER header = m_SuperMultiData.InspectionHeader;
            string[] lines = new string[header.nRegistNumber + 1];
            // The six header numbers, in the order ReadPatternFile reads them as head[0] to
            // head[5]: file type, pipette type, mode, palette, registration count, absorb count.
            lines[0] = string.Join(",", FILETYPE_INSPECTION, header.nPipettyType, header.nInspectionMode, header.nPaletteSel, header.nRegistNumber, header.nAbsorbNumber);
            for (int i = 0; i < header.nRegistNumber; i++)
            {
                INSPECTION_DATA data = m_SuperMultiData.InspectionData[i];
                // Record fields, in the order ReadPatternFile reads them back as rec[0] to rec[5].
                lines[i + 1] = string.Join(",", data.nMode, data.nValue, data.nAddressX, data.nAddressY, data.nSpeed, data.nMixingVal);
            }

            try
            {
                // Any write exception ends in a message box; nothing is rethrown.
                File.WriteAllLines(saveFileDialog1.FileName, lines);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resources.ids_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// パターンの読込（ファイルを選んでm_SuperMultiDataに読込む）
        /// 登録モードはファイルのピペット種別にする、実行モードは接続ピペットの種別と一致すること
        /// </summary>
        private bool LoadInspectionPattern()
        {
            openFileDialog1.InitialDirectory = m_DataPathList.GetData(0);
            openFileDialog1.Filter = PATTERN_FILE_FILTER;
            openFileDialog1.FileName = "";
            if (openFileDialog1.ShowDialog(this) != DialogResult.OK)
            {
                return false;
            }

            // Reads into a new local so that m_SuperMultiData is replaced only after every check
            // passes; on error the current pattern stays.
            SUPERMULTI_DATA data = new SUPERMULTI_DATA();
            data.Init();
            string strError = ReadPatternFile(openFileDialog1.FileName, ref data);
            if (strError != "")
            {
                MessageBox.Show(strError, Resources.ids_AplTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            if (m_dwFunctionMode == SM_REGISTRATION_MODE || m_dwFunctionMode == SF_REGISTRATION_MODE)
            {
                // In registration modes the file's pipette type becomes the current one; the
                // handler is called directly because an unchanged index raises no event.
                cmbPipetty.SelectedIndex = data.InspectionHeader.nPipettyType;
                cmbPipetty_SelectedIndexChanged(cmbPipetty, EventArgs.Empty);
            }
            CheckandLogSave();      // 前の実行のログを保存してから入れ替える
            m_SuperMultiData = data;
            return true;
        }

        /// <summary>
        /// パターンの読込（スタート画面で接続したピペットを選択している時）
        /// </summary>
        private bool LoadInspectionPattern2()
        {
            // Only the three start-screen pipettes, indexes 0 to 2, count as connected here.
            if (m_nPipettySelected < 0 || m_nPipettySelected > 2)
            {
                MessageBox.Show(Resources.ids_NotConnect, Resources.ids_AplTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            return LoadInspectionPattern();
        }

        /// <summary>
        /// パターンファイルの読込とチェック
        /// </summary>
        /// <returns>""：正常、他：エラーメッセージ</returns>
        private string ReadPatternFile(string strPath, ref SUPERMULTI_DATA data)
        {
            string[] lines;
            int[] head;
            // Header mode 0 means SuperMulti and 1 means SingleForward; bSM selects which one this
            // screen expects.
            bool bSM = (m_dwFunctionMode == SM_REGISTRATION_MODE || m_dwFunctionMode == RUN_SUPERMULTI_MODE);
            int nDispNumber = 0;

            try
            {
                lines = File.ReadAllLines(strPath);
            }
            catch (Exception)
            {
                return Resources.ids_FailOpenFile;
            }

            // An empty file, or a first line without exactly six integers, is rejected.
            head = (lines.Length > 0) ? ToNumbers(lines[0], 6) : null;
            if (head == null)
            {
                return Resources.ids_InvalidFile;
            }
            if (head[0] != FILETYPE_INSPECTION)
            {
                return Resources.ids_InvalidFileMode;
            }
            // Example: an SF pattern (mode 1) opened on an SM screen fails here.
            if (head[2] != (bSM ? 0 : 1))
            {
                return Resources.ids_DifferentType;             // 実行モードが一致しない
            }
            if (head[1] < PIPETTY_TYPE_20UL || head[1] > PIPETTY_TYPE_1000UL)
            {
                return Resources.ids_InvalidFile;
            }
            // Run modes need the file's pipette type to match m_dwPipettyClass; registration modes
            // accept any of the three types, and LoadInspectionPattern adopts it.
            if (m_dwFunctionMode != SM_REGISTRATION_MODE && m_dwFunctionMode != SF_REGISTRATION_MODE && head[1] != (int)m_dwPipettyClass)
            {
                return Resources.ids_DifferentRunMode;          // ピペットタイプが一致しない
            }
            // The record count must fit InspectionData, and the file must have exactly that many
            // lines after the header: a count of 3 needs 4 lines.
            if (head[4] < 0 || head[4] > data.InspectionData.Length || lines.Length != head[4] + 1)
            {
                return Resources.ids_InvalidFileOrder;
            }

            // The header is filled before the records are checked; nRegistNumber is set only at
            // the end.
            data.InspectionHeader.nFileType = head[0];
            data.InspectionHeader.nPipettyType = head[1];
            data.InspectionHeader.nInspectionMode = head[2];
            data.InspectionHeader.nPaletteSel = head[3];
            data.InspectionHeader.nAbsorbNumber = head[5];

            for (int i = 0; i < head[4]; i++)
            {
                int[] rec = ToNumbers(lines[i + 1], 6);
                if (rec == null)
                {
                    return Resources.ids_InvalidFile;
                }
                // Only modes 0 and 1 are valid in a record.
                if (rec[0] != 0 && rec[0] != 1)
                {
                    return Resources.ids_InvalidFileOrder;
                }
                if (rec[1] <= 0 || rec[1] > PATTERN_MAX_VALUE)
                {
                    return Resources.ids_InvalidFileVolume;
                }
                if (rec[5] < -1 || rec[5] > ushort.MaxValue)
                {
                    return Resources.ids_InvalidFileMixing;
                }
                // Addresses are checked for mode 0 records, and for every record on an SF screen;
                // on palette 7 they must be -1, and on other palettes they must lie inside the
                // palette size.
                if (rec[0] == 0 || !bSM)
                {
                    if (m_nPaletteSel == 7 ? rec[2] != -1 : (rec[2] < 0 || rec[2] >= GetPaletteMaxXSize()))
                    {
                        return Resources.ids_InvalidFileAddressX;
                    }
                    if (m_nPaletteSel == 7 ? rec[3] != -1 : (rec[3] < 0 || rec[3] >= GetPaletteMaxYSize()))
                    {
                        return Resources.ids_InvalidFileAddressY;
                    }
                }

                // SFは吸引、分注の組で1行（SetInspectionDispDataが分注データを1行に表示する）
                data.InspectionData[i].nMode = rec[0];
                data.InspectionData[i].nValue = rec[1];
                data.InspectionData[i].nAddressX = rec[2];
                data.InspectionData[i].nAddressY = rec[3];
                data.InspectionData[i].nSpeed = rec[4];
                data.InspectionData[i].nMixingVal = rec[5];
                // Only mode 0 records count as display rows, and their total must fit the grid's
                // rows.
                if (rec[0] == 0)
                {
                    nDispNumber++;
                }
            }

            if (nDispNumber > dataGridViewRegist.RowCount)
            {
                return Resources.ids_InvalidFileOrder;
            }
            // Set last, once every record has passed its checks.
            data.InspectionHeader.nRegistNumber = head[4];
            return "";
        }

        /// <summary>
        /// カンマ区切りの整数を読む（数が違う、数値でない時はnull）
        /// </summary>
        private static int[] ToNumbers(string strLine, int nCount)
        {
            // Example: "1, 2,3,4,5,6" gives six numbers after trimming; an empty line splits into
            // one item and fails the count.
            string[] items = strLine.Split(',');
            int[] values = new int[nCount];

            if (items.Length != nCount)
            {
                return null;
            }
            for (int i = 0; i < nCount; i++)
            {
                // TryParse writes straight into the array; the first item that is not an integer
                // returns null.
                if (!int.TryParse(items[i].Trim(), out values[i]))
                {
                    return null;
                }
            }
            return values;
        }

        #endregion
    }
}
