/*
 * Builds the start window that loads stored lists and folders, makes sure the BLE shared-memory
 * link is up, and opens the other dialogs. The constructor reads the worker, reagent, chip, path,
 * MAC/ID and pipette registration files from a data folder under the user's Personal folder. It
 * then starts a helper program if the shared memory cannot be opened. Each button hands the same
 * list objects, the shared-memory controller and the palette choice to a reused dialog and shows
 * it modally. The inspection button first opens the BLE links for the checked pipettes with
 * OpenUsePipetty and closes them with CloseUsePipetty after the dialog returns.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Management;
using System.IO;
using MultiMode;
using LormeNix.UserClass;

namespace SuperMultiMode
{
    public partial class SuperMultiStartForm : Form
    {
        /// <summary>
        /// Each dialog is created once with the form and reused on every click, so whatever a
        /// dialog keeps in its fields carries over from one ShowDialog call to the next.
        /// </summary>
        SuperMultiInspectionForm m_SuperMultiInspectionFrm = new SuperMultiInspectionForm();
        BaseSettingForm m_BaseSettingFrm = new BaseSettingForm();
        PathSettingForm m_PathSettingFrm = new PathSettingForm();
        BTLoggingForm m_BTLoggingFrm = new BTLoggingForm();
        pipettyRegistForm m_PipettyRegistForm = new pipettyRegistForm();
        /// <summary>
        /// One shared-memory controller serves the whole program; every dialog receives it by ref
        /// instead of making its own.
        /// </summary>
        LormeNix.UserClass.SharedMemoryCtrl m_SharedMemoryCtrl = new LormeNix.UserClass.SharedMemoryCtrl();



        /// <summary>
        /// The order here matters: the data folder must exist before the lists load from it, and
        /// the path list must load before its program and log folders are checked.
        /// </summary>
        public SuperMultiStartForm()
        {
            InitializeComponent();

            //デフォルト
            m_WorkerList.Init();
            m_ReagentList.Init();
            m_ChipList.Init();

            string strFilePath;
            string strDataPrgPath = System.Environment.GetFolderPath(
                                    System.Environment.SpecialFolder.Personal);

            // The result is the Personal folder followed by m_strDataPath, and every list file
            // below is joined to it with a backslash.
            string strWorkPath = strDataPrgPath + m_strDataPath;     
            // The returned bool is not checked, so a failure only shows the message box from
            // CheckDataPath and loading still goes on.
            CheckDataPath(strWorkPath);

            //識別者情報読込
            strFilePath = strWorkPath;
            strFilePath += "\\" + m_strWorkerFile;
            m_WorkerList.SetFilePath(strFilePath);
            m_WorkerList.LoadData();

            //試薬情報読込
            strFilePath = strWorkPath;
            strFilePath += "\\" + m_strReagentFile;
            m_ReagentList.SetFilePath(strFilePath);
            m_ReagentList.LoadData();

            //チップ情報読込
            strFilePath = strWorkPath;
            strFilePath += "\\" + m_strChipFile;
            m_ChipList.SetFilePath(strFilePath);
            m_ChipList.LoadData();

            //データ管理パス読込
            m_DataPathList.Init();
            strFilePath = strWorkPath;
            strFilePath += "\\" + m_strDataPathFile;
            m_DataPathList.SetFilePath(strFilePath);
            m_DataPathList.LoadData();

            //データ管理パス判定(初期値)
            if (m_DataPathList.GetRegistNum() == 0)
            {
                // With an empty path list, entry 0 becomes the program folder and entry 1 the log
                // folder, both under the Personal folder. The rest of the form reads them back by
                // these two indexes.
                strFilePath = strDataPrgPath + m_strProgPath;
                m_DataPathList.AddRegist2(strFilePath);
                CheckDataPath(strFilePath);

                strFilePath = strDataPrgPath + m_strLogPath;
                m_DataPathList.AddRegist2(strFilePath);
                CheckDataPath(strFilePath);

                // Saving only on this branch means the defaults are written the first time and the
                // user's own paths are left alone after that.
                m_DataPathList.SaveData();
            }
            else
            {
                // This assumes the stored list holds at least two entries, since indexes 0 and 1
                // are read without checking GetRegistNum.
                strFilePath = m_DataPathList.GetData(0);
                CheckDataPath(strFilePath);

                strFilePath = m_DataPathList.GetData(1);
                CheckDataPath(strFilePath);
            }

            //ピペッティ　ＭＡＣアドレス情報読込
            m_PipettyBTList.Init();

            // MAC addresses and IDs are kept in two separate files, but one list object loads
            // both.
            string strPipettyMacPath = strWorkPath + "\\" + m_strPipettyMacFile;
            string strPipettyIdPath = strWorkPath + "\\" + m_strPipettyIdFile;
            m_PipettyBTList.SetFilePath(strPipettyMacPath, strPipettyIdPath);
            m_PipettyBTList.LoadData();


            //ピペッティ　Ｂｌｕｅｔｏｏｔｈ接続情報読込
            m_PipettyRegist.Init();
            strFilePath = strWorkPath;
            strFilePath += "\\" + m_strPipettyInfoFile;
            m_PipettyRegist.SetFilePath(strFilePath);
            m_PipettyRegist.LoadData();


            //有線ポートは選択Ｏｆｆ（有線ポートはＯｆｆ）
            m_strPipettyNo = "";



            // When the shared memory cannot be opened, the helper program in the startup folder is
            // launched so that it can create the memory, and then the open is tried again.
            if (m_SharedMemoryCtrl.InitializeMemory() == false)
            {
                bool bloop = true;
                int nCnt = 0;

                ProcessStartInfo psi = new ProcessStartInfo();
                psi.FileName = System.Windows.Forms.Application.StartupPath + @"\BleCentralTool.exe";

                Process p = Process.Start(psi);

                // The loop polls every 100 ms and calls DoEvents so the message queue keeps moving
                // while it waits. nCnt goes up once per failed retry, so it gives up on the 51st
                // failure, after roughly five seconds.
                while (bloop == true)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);

                    if (m_SharedMemoryCtrl.InitializeMemory() == false)
                    {
                        nCnt++;
                        if (nCnt > 50)
                        {
                            MessageBox.Show("not connect ble tools.", SuperMultiMode.Properties.Resources.ids_AplTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            this.Close();       // 表示前なので破棄される（Mainは表示しない）
                            return;
                        }
                    }
                    else
                    {
                        bloop = false;
                    }
                }
            }
            // This runs only once the memory is open. It drops any data left in the receive buffer
            // for the first BLE slot before any dialog reads from it.
            m_SharedMemoryCtrl.ClearReceiveBuffData((int)LormeNix.UserClass.BleCommon.BLE_INDEX_NO.FIRST_BLE_NO);
        }

        private const string m_strDataPath = @"\pipetty ProNavi\data";

        private const string m_strWorkerFile = "pptWorkerList.dat";
        public REGIST_LIST m_WorkerList;

        private const string m_strReagentFile = "pptReagentList.dat";
        public REGIST_LIST m_ReagentList;

        private const string m_strChipFile = "pptChipList.dat";
        public REGIST_LIST m_ChipList;

        private const string m_strDataPathFile = "pptPathList.dat";
        private const string m_strProgPath = @"\pipetty ProNavi\program";
        private const string m_strLogPath = @"\pipetty ProNavi\log";
        public REGIST_LIST m_DataPathList;

        //ピペッティ
        public string m_strPipettyNo;

        //ピペッティ Bluetoth　MACアドレス
        private const string m_strPipettyMacFile = "PipettyMacList.dat";

        //ピペッティ Bluetoth　UUID
        private const string m_strPipettyIdFile = "PipettyIdList.dat";

        /// <summary>
        /// This holds the MAC and ID lists from two files; the base-setting and registration
        /// dialogs receive it by ref.
        /// </summary>
        public REGIST_LIST_2 m_PipettyBTList;

        //ピペッティ　Bluetooth　接続情報
        private const string m_strPipettyInfoFile = "PipettyRegistInfo.dat";
        /// <summary>
        /// This holds per-pipette connection entries. Indexes 0 to 2 follow the check boxes
        /// chkPipettyPro1 to chkPipettyPro3, and index 3 is chosen when chkPipettyPro0 is checked.
        /// </summary>
        public PIPETTY_REGIST_INFO m_PipettyRegist;



        /// <summary>
        /// The saved palette and grid selections are restored here, and the window is shrunk to fit
        /// if it is larger than the screen.
        /// </summary>
        private void SuperMultiStartForm_Load(object sender, EventArgs e)
        {
            // アプリケーションのバージョンを取得
            System.Version ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            // The assembly version is added to the title text taken from the resources.
            this.Text = this.Text + "   【 Version " + ver + " 】";

            // The palette must be set first: setting it fires cmbPalette_SelectedIndexChanged,
            // which overwrites both grid combos. The next two lines then put back the saved grid
            // values. A saved index outside -1 to Count-1 makes SelectedIndex throw.
            cmbPalette.SelectedIndex = SuperMultiMode.Properties.Settings.Default.m_nLastPalette;
            cmbPalXNum.SelectedIndex = SuperMultiMode.Properties.Settings.Default.m_nLastXNum;
            cmbPalYNum.SelectedIndex = SuperMultiMode.Properties.Settings.Default.m_nLastYNum;

            // This test compares against the item's text, while cmbPalette_SelectedIndexChanged
            // goes by index. The two agree only while the resource text of item 6 reads exactly
            // "Free setting".
            if ((string)(cmbPalette.SelectedItem) == "Free setting")
            {
                cmbPalXNum.Enabled = true;
                cmbPalYNum.Enabled = true;
            }
            else
            {
                cmbPalXNum.Enabled = false;
                cmbPalYNum.Enabled = false;
            }

            //次回起動時に、必ずデスクトップに収まるようにウィンドウ位置・サイズを変更する。
            //ディスプレイ解像度の高さ取得
            int nDispHight = Screen.GetBounds(this).Height;
            //ディスプレイ解像度の幅取得
            int nDispWidth = Screen.GetBounds(this).Width;
            //クライエント領域取得
            Size sizeClient = this.ClientSize;
            //起動サイズ領域取得
            Size sizeForm = this.Size;

            //デスクトップ領域に収まらない場合
            if ((sizeForm.Width > nDispWidth) || (sizeForm.Height > nDispHight))
            {
                // nFormMargin is the width of the border and title area, which is the outer size
                // minus the client size. It is measured separately for each axis.
                int nFormMargin;
                nFormMargin = sizeForm.Width - sizeClient.Width;

                if (sizeForm.Width > nDispWidth)
                {
                    // Worked example: on a 1280-wide screen, a form 1400 wide with a client 1384
                    // wide has a margin of 16, so the new width is 1280 - 16 = 1264.
                    sizeClient.Width = nDispWidth - nFormMargin;
                }
                else
                {
                    sizeClient.Width = sizeForm.Width;
                }

                nFormMargin = sizeForm.Height - sizeClient.Height;
                if (sizeForm.Height > nDispHight)
                {
                    sizeClient.Height = nDispHight - nFormMargin;
                }
                else
                {
                    sizeClient.Height = sizeForm.Height;
                }

                // The adjusted sizes are passed as the outer bounds, and the window is moved to
                // the desktop's top-left corner.
                this.SetDesktopBounds(0, 0, sizeClient.Width, sizeClient.Height);

            }

        }

        /// <summary>
        /// Runs after FormClosing, so RequestShutDown has already been sent by the time Terminate
        /// releases the shared memory.
        /// </summary>
        private void SuperMultiStartForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Raw combo indexes are stored, not grid counts, so they match what
            // SuperMultiStartForm_Load assigns back to SelectedIndex.
            SuperMultiMode.Properties.Settings.Default.m_nLastPalette = cmbPalette.SelectedIndex;
            SuperMultiMode.Properties.Settings.Default.m_nLastXNum = cmbPalXNum.SelectedIndex;
            SuperMultiMode.Properties.Settings.Default.m_nLastYNum = cmbPalYNum.SelectedIndex;
            SuperMultiMode.Properties.Settings.Default.Save();

            m_SharedMemoryCtrl.Terminate();

        }

        /// <summary>
        /// WinForms raises this before FormClosed, so the shutdown request always goes out before
        /// Terminate is called.
        /// </summary>
        private void SuperMultiStartForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_SharedMemoryCtrl.RequestShutDown();
        }

        private void btnInspection_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs the single-function inspection: it connects the checked pipettes, passes the shared
        /// data to the inspection dialog, and closes the links after the dialog returns.
        /// </summary>
        private void btnSFInspection_Click(object sender, EventArgs e)
        {
            btnSFInspection.Enabled = false;

            // Both groups are disabled, and DoEvents repaints them before the BLE connection
            // starts, which can block for a while.
            groupInspection.Enabled = false;
            groupLogMode.Enabled = false;
            Application.DoEvents();

            //BT接続ピペッティを選択
            if (OpenUsePipetty() == true)
            {
                // The registration info is passed after OpenUsePipetty has set the bSelected flags
                // and device numbers, so the dialog sees which pipettes are connected.
                m_SuperMultiInspectionFrm.SetPipettyInfo(ref m_PipettyRegist);
                m_SuperMultiInspectionFrm.SetFunctionMode((int)MULTI_FUNCTION_MODE.SINGLE_MODE);
                m_SuperMultiInspectionFrm.SetDataList(ref m_WorkerList, ref m_ReagentList, ref m_ChipList);
                m_SuperMultiInspectionFrm.SetPathList(m_DataPathList);
                m_SuperMultiInspectionFrm.SetSharedMemory(ref m_SharedMemoryCtrl);

                int nPaletteSel = cmbPalette.SelectedIndex;
                // The combos are 0-based and the counts are 1-based. For example, a grid index of
                // 11 is passed as 12.
                int nPalXNum = cmbPalXNum.SelectedIndex+1;
                int nPalYNum = cmbPalYNum.SelectedIndex + 1;
                // Without a palette choice, SelectedIndex is -1 and the dialog is not shown.
                if (nPaletteSel >= 0)
                {
                    m_SuperMultiInspectionFrm.SetPaletteSel(nPaletteSel, nPalXNum, nPalYNum);
                    m_SuperMultiInspectionFrm.ShowDialog();
                    CloseUsePipetty();
                }
            }
            else
            {
                // OpenUsePipetty also returns false after a connection failure that it has already
                // reported, so this message can follow its own error box.
                MessageBox.Show("Select the pipetty Pro !!" , 
                    SuperMultiMode.Properties.Resources.ids_AplTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
 
            }

            // The controls are enabled again on every path, whether the dialog was shown or not.
            btnSFInspection.Enabled = true;
            groupInspection.Enabled = true;
            groupLogMode.Enabled = true;
            Application.DoEvents();
   
        }
        private void btnEnd_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Opens the base settings only while every pipette device is closed.
        /// </summary>
        private void btnBaseSetting_Click(object sender, EventArgs e)
        {
            btnBaseSetting.Enabled = false;
            m_BaseSettingFrm.SetDataList(ref m_WorkerList, ref m_ReagentList, ref m_ChipList);

            m_BaseSettingFrm.SetPipettyBTList(ref m_PipettyBTList);

            m_BaseSettingFrm.SetSharedMemory(ref m_SharedMemoryCtrl);

            //識別コード、試料番号の内容を更新

            if (m_PipettyRegist.IsAllDeviceClose() == false)
            {
                // This message is shown while any pipette device is still open, and the dialog is
                // not opened.
                MessageBox.Show(SuperMultiMode.Properties.Resources.ids_SerialOpenMessage,
                SuperMultiMode.Properties.Resources.ids_AplTitle,
                MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            else
            {
                m_BaseSettingFrm.SetDataList(ref m_WorkerList, ref m_ReagentList, ref m_ChipList);
                m_BaseSettingFrm.SetPipettyBTList(ref m_PipettyBTList);
                m_BaseSettingFrm.ShowDialog();
            }

            btnBaseSetting.Enabled = true;
        
        }

        /// <summary>
        /// Shows the path editor. If it reports a change, the folders at entries 0 and 1 are
        /// created if they are missing.
        /// </summary>
        private void btnPathSetting_Click(object sender, EventArgs e)
        {
            btnPathSetting.Enabled = false;
            m_PathSettingFrm.SetPathList(ref m_DataPathList);

            m_PathSettingFrm.ShowDialog();

            // m_bChanged is read from the dialog after it closes, so the folders are checked only
            // when something was edited.
            if (m_PathSettingFrm.m_bChanged == true)
            {
                string strPath;
                strPath = m_DataPathList.GetData(0);
                CheckDataPath(strPath);

                strPath = m_DataPathList.GetData(1);
                CheckDataPath(strPath);
            }

            btnPathSetting.Enabled = true;
        }
        /// <summary>
        /// Returns true if the folder already exists or was created. Any exception from the check
        /// or the create is shown together with its full text, and the method returns false.
        /// </summary>
        private bool CheckDataPath(string strDataPath)
        {
            try
            {
                if (Directory.Exists(strDataPath) == false)
                {
                    Directory.CreateDirectory(strDataPath);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(SuperMultiMode.Properties.Resources.ids_FailMakeForder + " （" + e.ToString() + "）");
                return false;
            }
            return true;

        }

        /// <summary>
        /// Pattern registration with the SINGLE_MODE and REGIST_PATTERN_MODE flags combined by
        /// bitwise OR. No pipette is connected before the dialog opens.
        /// </summary>
        private void btnPatRegiSFMode_Click(object sender, EventArgs e)
        {
            btnPatRegiSFMode.Enabled = false;

            // The flags are OR-ed into one int, so the inspection dialog has to test for each bit.
            m_SuperMultiInspectionFrm.SetFunctionMode((int)MULTI_FUNCTION_MODE.SINGLE_MODE | (int)MULTI_FUNCTION_MODE.REGIST_PATTERN_MODE);
            m_SuperMultiInspectionFrm.SetDataList(ref m_WorkerList, ref m_ReagentList, ref m_ChipList);
            m_SuperMultiInspectionFrm.SetPathList(m_DataPathList);
            m_SuperMultiInspectionFrm.SetSharedMemory(ref m_SharedMemoryCtrl);

            int nPaletteSel = cmbPalette.SelectedIndex;
            int nPalXNum = cmbPalXNum.SelectedIndex + 1;
            int nPalYNum = cmbPalYNum.SelectedIndex + 1;

            if (nPaletteSel >= 0)
            {
                m_SuperMultiInspectionFrm.SetPaletteSel(nPaletteSel, nPalXNum, nPalYNum);
                m_SuperMultiInspectionFrm.ShowDialog();
            }

            btnPatRegiSFMode.Enabled = true;
        }

        /// <summary>
        /// The same as btnPatRegiSFMode_Click, but only REGIST_PATTERN_MODE is set, which leaves
        /// the single bit cleared.
        /// </summary>
        private void btnPatRegiSMMode_Click(object sender, EventArgs e)
        {
            btnPatRegiSMMode.Enabled = false;

            m_SuperMultiInspectionFrm.SetFunctionMode((int)MULTI_FUNCTION_MODE.REGIST_PATTERN_MODE);
            m_SuperMultiInspectionFrm.SetDataList(ref m_WorkerList, ref m_ReagentList, ref m_ChipList);
            m_SuperMultiInspectionFrm.SetPathList(m_DataPathList);
            m_SuperMultiInspectionFrm.SetSharedMemory(ref m_SharedMemoryCtrl);

            int nPaletteSel = cmbPalette.SelectedIndex;
            int nPalXNum = cmbPalXNum.SelectedIndex + 1;
            int nPalYNum = cmbPalYNum.SelectedIndex + 1;


            if (nPaletteSel >= 0)
            {
                m_SuperMultiInspectionFrm.SetPaletteSel(nPaletteSel, nPalXNum, nPalYNum);
                m_SuperMultiInspectionFrm.ShowDialog();
            }

            btnPatRegiSMMode.Enabled = true;
        }

        /// <summary>
        /// Opens the BLE logging dialog in single mode. The logging and single-mode flows share the
        /// same registration info and shared memory.
        /// </summary>
        private void btnLoggingSFMode_Click(object sender, EventArgs e)
        {
            btnLoggingSFMode.Enabled = false;

            groupInspection.Enabled = false;
            groupLogMode.Enabled = false;
            Application.DoEvents();

            m_BTLoggingFrm.SetPipettyInfo(ref m_PipettyRegist);
            m_BTLoggingFrm.SetSharedMemory(ref m_SharedMemoryCtrl);

            m_BTLoggingFrm.SetDataList(ref m_WorkerList, ref m_ReagentList, ref m_ChipList); 
            m_BTLoggingFrm.SetPathList(m_DataPathList);

            // true selects single logging; btnLoggingSMMode_Click passes false to the same reused
            // dialog.
            m_BTLoggingFrm.SetLogSingleMode(true);

            m_BTLoggingFrm.ShowDialog();

            btnLoggingSFMode.Enabled = true;
            groupInspection.Enabled = true;
            groupLogMode.Enabled = true;
            Application.DoEvents();

        }

        /// <summary>
        /// The same as btnLoggingSFMode_Click, except SetLogSingleMode(false) is used.
        /// </summary>
        private void btnLoggingSMMode_Click(object sender, EventArgs e)
        {
            btnLoggingSMMode.Enabled = false;
            groupInspection.Enabled = false;
            groupLogMode.Enabled = false;
            Application.DoEvents();
            
            m_BTLoggingFrm.SetPipettyInfo(ref m_PipettyRegist);
            m_BTLoggingFrm.SetSharedMemory(ref m_SharedMemoryCtrl);

            m_BTLoggingFrm.SetDataList(ref m_WorkerList, ref m_ReagentList, ref m_ChipList); 
            m_BTLoggingFrm.SetPathList(m_DataPathList);

            m_BTLoggingFrm.SetLogSingleMode(false);

            m_BTLoggingFrm.ShowDialog();

            btnLoggingSMMode.Enabled = true;
            groupInspection.Enabled = true;
            groupLogMode.Enabled = true;
            Application.DoEvents();
  
        }

        /// <summary>
        /// Hands a fixed web address to the shell through Process.Start.
        /// </summary>
        private void btnWebGARMETRO_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://www.pipette-maker.example/");
        }

        /// <summary>
        /// Fills in the grid combos for a palette. The values are combo indexes, which the callers
        /// later turn into counts by adding 1.
        /// </summary>
        private void cmbPalette_SelectedIndexChanged(object sender, EventArgs e)
        {
            int nSel = cmbPalette.SelectedIndex;
            int nPalNumX;
            int nPalNumY;

            // Cases 0 to 5 set fixed grids and lock both combos. Case 6 unlocks them, and cases 7
            // and default clear the selection with -1.
            switch (nSel)
            {
                // Index 11 on X and 7 on Y reach SetPaletteSel as a 12 by 8 grid.
                case 0:     //12well TimeTec
                    nPalNumX = 11;//set 11.
                    nPalNumY = 7;//set 7.
                    cmbPalXNum.Enabled = false;
                    cmbPalYNum.Enabled = false;
                    break;

                case 1:     //12well Amplisens
                    nPalNumX = 11;//set 11.
                    // A Y index of 0 means a single row: the grid becomes 12 by 1.
                    nPalNumY = 0;//set 0.
                    cmbPalXNum.Enabled = false;
                    cmbPalYNum.Enabled = false;
                    break;

                case 2:     //8Well Steroid
                    nPalNumX = 7;
                    nPalNumY = 0;
                    cmbPalXNum.Enabled = false;
                    cmbPalYNum.Enabled = false;
                    break;

                case 3:     //24well(free)
                    // 23 and 15 are the last indexes of cmbPalXNum (24 items) and cmbPalYNum (16
                    // items), so this selects the largest grid, 24 by 16.
                    nPalNumX = 23;
                    nPalNumY = 15;
                    cmbPalXNum.Enabled = false;
                    cmbPalYNum.Enabled = false;
                    break;

                case 4:     //6wellepf(free)
                    nPalNumX = 5;
                    nPalNumY = 3;
                    cmbPalXNum.Enabled = false;
                    cmbPalYNum.Enabled = false;
                    break;

                case 5:     //2well (free)
                    nPalNumX = 2;
                    nPalNumY = 1;
                    cmbPalXNum.Enabled = false;
                    cmbPalYNum.Enabled = false;
                    break;

                // Starts from index 11 and 7 (12 by 8) and leaves both combos enabled, so the user
                // can change the grid.
                case 6:
                    nPalNumX = 11;
                    nPalNumY = 7;
                    cmbPalXNum.Enabled = true;
                    cmbPalYNum.Enabled = true;
                    break;

                // -1 clears both combos. A caller that reads them later gets -1 + 1 = 0 as the
                // count.
                case 7:     //Other(No Visible)
                    nPalNumX = -1;
                    nPalNumY = -1;
                    cmbPalXNum.Enabled = false;
                    cmbPalYNum.Enabled = false;
                    break;

                // Here the enabled state of the grid combos is left as it was.
                default:
                    nPalNumX = -1;
                    nPalNumY = -1;
                    break;
            }

            cmbPalXNum.SelectedIndex = nPalNumX;
            cmbPalYNum.SelectedIndex = nPalNumY;
        }

        /// <summary>
        /// Passes the registration info, shared memory and MAC/ID list to the registration dialog
        /// by ref, so edits made there change this form's copies.
        /// </summary>
        private void btnPipettyRegist_Click(object sender, EventArgs e)
        {
            btnPipettyRegist.Enabled = false;

            m_PipettyRegistForm.SetPipettyInfo(ref m_PipettyRegist);
            m_PipettyRegistForm.SetSharedMemory(ref m_SharedMemoryCtrl);

            m_PipettyRegistForm.SetPipettyBTList(ref m_PipettyBTList);
            m_PipettyRegistForm.ShowDialog();

            btnPipettyRegist.Enabled = true;

        }

        /// <summary>
        /// Checking box 0 locks boxes 1 to 3 so the choices exclude each other. Their checked state
        /// is left as is, but OpenUsePipetty ignores them while box 0 is checked.
        /// </summary>
        private void chkPipettyPro0_CheckedChanged(object sender, EventArgs e)
        {
            if (chkPipettyPro0.Checked == false)
            {
                chkPipettyPro1.Enabled = true;
                chkPipettyPro2.Enabled = true;
                chkPipettyPro3.Enabled = true;
            }
            else
            {
                chkPipettyPro1.Enabled = false;
                chkPipettyPro2.Enabled = false;
                chkPipettyPro3.Enabled = false;
            }
        }

        private void chkPipettyPro1_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void chkPipettyPro2_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void chkPipettyPro3_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void groupInspection_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Returns true only if the box 0 path was taken or at least one of boxes 1 to 3 connected.
        /// If nothing is checked it returns false without opening anything. Any failure closes
        /// every link and returns false.
        /// </summary>
        private bool OpenUsePipetty()
        {
            bool bRtn;
            bRtn = false;
            short nRet = -2;

            //有線選択をＯｆｆ
            if (chkPipettyPro0.Checked == true)
            {
                // No port is opened on this path: entries 0 to 2 are deselected and only entry 3
                // is marked.
                m_PipettyRegist.m_PipettyInfo[0].bSelected = false;

                m_PipettyRegist.m_PipettyInfo[1].bSelected = false;

                m_PipettyRegist.m_PipettyInfo[2].bSelected = false;

                m_PipettyRegist.m_PipettyInfo[3].bSelected = true;

                bRtn = true;
            }
            else
            {

                //BTPro1利用
                if (chkPipettyPro1.Checked == true)
                {
                    // The device number is passed by ref so the open call can fill it in;
                    // CloseUsePipetty later uses it to decide what is open.
                    nRet = BleUtyCls.fnOpenBlePort2(ref m_SharedMemoryCtrl, ref m_PipettyRegist.m_PipettyInfo[0].nDeviceNo, m_PipettyRegist.m_PipettyInfo[0].strMacAddress);
                    if (nRet == (int)BleCommon.BLE_CONNECT_RESULT.SUCCESS)
                    {
                        // Before the response check, the buffer is cleared for CLEAR_BUFF_TIME3 so
                        // that data left from earlier cannot be taken as the reply.
                        BleUtyCls.fnClearBleBuffermsec(ref m_SharedMemoryCtrl, BleUtyCls.CLEAR_BUFF_TIME3, m_PipettyRegist.m_PipettyInfo[0].nDeviceNo);
                        if (BleUtyCls.fnCheckRemoteResponse2(ref m_SharedMemoryCtrl, m_PipettyRegist.m_PipettyInfo[0].nDeviceNo) == false)
                        {
                            MessageBox.Show(SuperMultiMode.Properties.Resources.ids_PipettyNotReady, SuperMultiMode.Properties.Resources.ids_AplTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // CloseUsePipetty closes every entry with a device number of 0 or
                            // more, including this one, before returning.
                            CloseUsePipetty();
                            return (false);
                        }

                        m_PipettyRegist.m_PipettyInfo[0].bSelected = true;
                        bRtn = true;
                    }
                    else if (nRet == (int)BleCommon.BLE_CONNECT_RESULT.ABORTED)
                    {
                        // After an aborted open, this port is closed first, and then the other
                        // entries are closed as well.
                        BleUtyCls.fnCloseBlePort(ref m_SharedMemoryCtrl, ref m_PipettyRegist.m_PipettyInfo[0].nDeviceNo);
                        CloseUsePipetty();
                        return (false);
                    }
                    else if (nRet != (int)BleCommon.BLE_CONNECT_RESULT.ABORTED)
                    {
                        CloseUsePipetty();
                        return (false);
                    }
                }
                else
                {
                    m_PipettyRegist.m_PipettyInfo[0].bSelected = false;
                }

                //BTPro2利用
                if (chkPipettyPro2.Checked == true)
                {
                    // The entries are handled in order. For example, if entry 0 connects and this
                    // one fails, CloseUsePipetty also closes entry 0 before returning false.
                    nRet = BleUtyCls.fnOpenBlePort2(ref m_SharedMemoryCtrl, ref m_PipettyRegist.m_PipettyInfo[1].nDeviceNo, m_PipettyRegist.m_PipettyInfo[1].strMacAddress);
                    if (nRet == (int)BleCommon.BLE_CONNECT_RESULT.SUCCESS)
                    {
                        BleUtyCls.fnClearBleBuffermsec(ref m_SharedMemoryCtrl, BleUtyCls.CLEAR_BUFF_TIME3, m_PipettyRegist.m_PipettyInfo[1].nDeviceNo);
                        if (BleUtyCls.fnCheckRemoteResponse2(ref m_SharedMemoryCtrl, m_PipettyRegist.m_PipettyInfo[1].nDeviceNo) == false)
                        {
                            MessageBox.Show(SuperMultiMode.Properties.Resources.ids_PipettyNotReady, SuperMultiMode.Properties.Resources.ids_AplTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            CloseUsePipetty();
                            return (false);
                        }

                        m_PipettyRegist.m_PipettyInfo[1].bSelected = true;
                        bRtn = true;
                    }
                    else if (nRet == (int)BleCommon.BLE_CONNECT_RESULT.ABORTED)
                    {
                        BleUtyCls.fnCloseBlePort(ref m_SharedMemoryCtrl, ref m_PipettyRegist.m_PipettyInfo[1].nDeviceNo);
                        CloseUsePipetty();
                        return (false);
                    }
                    else
                    {
                        CloseUsePipetty();
                        return (false);
                    }
                }
                else
                {
                    m_PipettyRegist.m_PipettyInfo[1].bSelected = false;
                }

                //BTPro3利用
                if (chkPipettyPro3.Checked == true)
                {
                    // Box 3 maps to entry 2 and follows the same open, clear and check steps as
                    // the two entries above.
                    nRet = BleUtyCls.fnOpenBlePort2(ref m_SharedMemoryCtrl, ref m_PipettyRegist.m_PipettyInfo[2].nDeviceNo, m_PipettyRegist.m_PipettyInfo[2].strMacAddress);
                    if (nRet == (int)BleCommon.BLE_CONNECT_RESULT.SUCCESS)
                    {
                        BleUtyCls.fnClearBleBuffermsec(ref m_SharedMemoryCtrl, BleUtyCls.CLEAR_BUFF_TIME3, m_PipettyRegist.m_PipettyInfo[2].nDeviceNo);
                        if (BleUtyCls.fnCheckRemoteResponse2(ref m_SharedMemoryCtrl, m_PipettyRegist.m_PipettyInfo[2].nDeviceNo) == false)
                        {
                            MessageBox.Show(SuperMultiMode.Properties.Resources.ids_PipettyNotReady, SuperMultiMode.Properties.Resources.ids_AplTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            CloseUsePipetty();
                            return (false);
                        }

                        m_PipettyRegist.m_PipettyInfo[2].bSelected = true;
                        bRtn = true;
                    }
                    else if (nRet == (int)BleCommon.BLE_CONNECT_RESULT.ABORTED)
                    {

                        BleUtyCls.fnCloseBlePort(ref m_SharedMemoryCtrl, ref m_PipettyRegist.m_PipettyInfo[2].nDeviceNo);
                        CloseUsePipetty();
                        return (false);
                    }
                    else
                    {

                        CloseUsePipetty();
                        return (false);
                    }
                }
                else
                {
                    m_PipettyRegist.m_PipettyInfo[2].bSelected = false;
                }

                // Once a BLE pipette is connected, entry 3 is deselected so that the two kinds of
                // connection are never selected together.
                if (bRtn == true)
                {
                    m_PipettyRegist.m_PipettyInfo[3].bSelected = false;
                }
            }

            return (bRtn);
        }

        /// <summary>
        /// Goes through entries 0 to 2 and treats a device number of 0 or more as open. It sends
        /// the end check and closes the port. bSelected is cleared either way, and true is returned
        /// if any port was closed. Entry 3 is left unchanged.
        /// </summary>
        private bool CloseUsePipetty()
        {
            bool bRtn = false;

            if (m_PipettyRegist.m_PipettyInfo[0].nDeviceNo >= 0)
            {
                // The end check runs before the close while the device number is still valid,
                // because the close takes the number by ref.
                BleUtyCls.fnCheckRemoteEndResponse(ref m_SharedMemoryCtrl, m_PipettyRegist.m_PipettyInfo[0].nDeviceNo);
                BleUtyCls.fnCloseBlePort(ref m_SharedMemoryCtrl, ref m_PipettyRegist.m_PipettyInfo[0].nDeviceNo);
                m_PipettyRegist.m_PipettyInfo[0].bSelected = false;
                bRtn = true;
            }
            else
            {
                m_PipettyRegist.m_PipettyInfo[0].bSelected = false;
            }

            if (m_PipettyRegist.m_PipettyInfo[1].nDeviceNo >= 0)
            {
                BleUtyCls.fnCheckRemoteEndResponse(ref m_SharedMemoryCtrl, m_PipettyRegist.m_PipettyInfo[1].nDeviceNo);
                BleUtyCls.fnCloseBlePort(ref m_SharedMemoryCtrl, ref m_PipettyRegist.m_PipettyInfo[1].nDeviceNo);
                m_PipettyRegist.m_PipettyInfo[1].bSelected = false;
                bRtn = true;

            }
            else
            {
                m_PipettyRegist.m_PipettyInfo[1].bSelected = false;
            }

            if (m_PipettyRegist.m_PipettyInfo[2].nDeviceNo >= 0)
            {
                BleUtyCls.fnCheckRemoteEndResponse(ref m_SharedMemoryCtrl, m_PipettyRegist.m_PipettyInfo[2].nDeviceNo);
                BleUtyCls.fnCloseBlePort(ref m_SharedMemoryCtrl, ref m_PipettyRegist.m_PipettyInfo[2].nDeviceNo);
                m_PipettyRegist.m_PipettyInfo[2].bSelected = false;
                bRtn = true;

            }
            else
            {
                m_PipettyRegist.m_PipettyInfo[2].bSelected = false;
            }

            return (bRtn);
        }
    }
}
