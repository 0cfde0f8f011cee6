using System;
using System.IO;
using System.Windows.Forms;
using BleStandIn;
using Xunit;

namespace SuperMultiMode.Tests
{
    // スタート画面から開く設定の仕事（作業者登録と削除、保存先、ピペット登録、ピペット検索、パレット、終了）
    public class StartFormTests : IDisposable
    {
        public static readonly string m_strPersonal = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        /// <summary>
        /// Built with backslashes, so on Mono this is one long name rather than nested folders.
        /// </summary>
        public static readonly string m_strDataDir = m_strPersonal + @"\pipetty ProNavi\data";
        private static BleCentralStandIn m_StandIn;
        protected FormDriver m_Driver = new FormDriver();
        protected SuperMultiStartForm m_StartForm;

        // データを消してスタート画面を開く（Monoでは"\\"で連結したパスはHOMEの親フォルダの1つのファイル名になる）
        public StartFormTests()
        {
            DeleteFiles(m_strDataDir);
            m_StartForm = OpenStartForm();
        }

        public static void DeleteFiles(string strPrefix)
        {
            // Lists files in the parent of Personal whose names start with the last segment of the
            // prefix; on Mono, with Personal "/home/u", the pattern is "u\pipetty ProNavi\data*"
            // in "/home".
            foreach (string strFile in Directory.GetFiles(Path.GetDirectoryName(m_strPersonal), Path.GetFileName(strPrefix) + "*"))
            {
                File.Delete(strFile);
            }
        }

        public static SuperMultiStartForm OpenStartForm()
        {
            m_StandIn = BleCentralStandIn.Start();
            SuperMultiStartForm Frm = new SuperMultiStartForm();
            Frm.Show();
            // Processes pending window messages so the form has finished showing before a test
            // touches its controls.
            Application.DoEvents();
            return Frm;
        }

        // 終了ボタン：設定を保存し、BLEツールに終了を要求する
        public static void CloseStartForm(SuperMultiStartForm Frm)
        {
            System.Threading.Thread StandInThread = m_StandIn.m_Thread;
            FormDriver.Click(Frm, "btnEnd");
            Assert.True(FormDriver.WaitFor(() => !StandInThread.IsAlive));
        }

        public void Dispose()
        {
            // Skips the close when the form is already disposed, so Dispose never clicks a control
            // on a dead form.
            if (!m_StartForm.IsDisposed) CloseStartForm(m_StartForm);
            m_Driver.Dispose();
        }

        // ピペット登録画面でpipetty Pro 1にスタンドインのピペット LA0002 を登録する
        public static void RegisterPipette(FormDriver Driver, SuperMultiStartForm StartForm)
        {
            Driver.OnShown<pipettyRegistForm>(Frm =>
            {
                FormDriver.Get<ComboBox>(Frm, "cmbPipettyProSel").SelectedIndex = 0;
                FormDriver.Get<ComboBox>(Frm, "cmbMacAddress").Text = "D0 11 22 33 44 02";
                FormDriver.Click(Frm, "btnRegist");
                Frm.Close();
            });
            FormDriver.Click(StartForm, "btnPipettyRegist");
        }

        private static REGIST_LIST LoadList(string strFile)
        {
            REGIST_LIST List = new REGIST_LIST();
            // Init comes first, then the path is set before LoadData reads the file.
            List.Init();
            List.SetFilePath(strFile);
            List.LoadData();
            return List;
        }

        [Fact]
        public void WorkerIsRegisteredOnceAndNotEmpty()
        {
            m_Driver.OnShown<BaseSettingForm>(Frm =>
            {
                // An empty name gives ids_Invalidate, "Tanaka" is then stored, and repeating it
                // gives ids_RegistError, so the file holds exactly one entry.
                FormDriver.Click(Frm, "btnWorkerRegist");
                FormDriver.Get<TextBox>(Frm, "textWorker").Text = "Tanaka";
                FormDriver.Click(Frm, "btnWorkerRegist");
                FormDriver.Click(Frm, "btnWorkerRegist");
                Frm.Close();
            });
            FormDriver.Click(m_StartForm, "btnBaseSetting");

            Assert.Equal(new[] { Properties.Resources.ids_Invalidate, Properties.Resources.ids_RegistError }, m_Driver.m_Messages);
            Assert.Equal(new object[] { "Tanaka" }, LoadList(m_strDataDir + "\\pptWorkerList.dat").m_RegistArray.ToArray());
        }

        [Fact]
        public void WorkerIsDeletedInTheList()
        {
            m_Driver.OnShown<BaseSettingForm>(Frm =>
            {
                FormDriver.Get<TextBox>(Frm, "textWorker").Text = "Tanaka";
                FormDriver.Click(Frm, "btnWorkerRegist");
                FormDriver.Get<TextBox>(Frm, "textWorker").Text = "Suzuki";
                FormDriver.Click(Frm, "btnWorkerRegist");
                // Registered before btnWorkerList is clicked; deleting index 0 removes "Tanaka"
                // and leaves "Suzuki".
                m_Driver.OnShown<RegistListForm>(List =>
                {
                    Assert.Equal(Properties.Resources.ids_TitleRegistForm_Operator, List.Text);
                    FormDriver.Get<ListBox>(List, "listBoxRegist").SelectedIndex = 0;
                    FormDriver.Click(List, "btnDelete");
                    List.Close();
                });
                FormDriver.Click(Frm, "btnWorkerList");
                Frm.Close();
            });
            FormDriver.Click(m_StartForm, "btnBaseSetting");

            Assert.Equal(new object[] { "Suzuki" }, LoadList(m_strDataDir + "\\pptWorkerList.dat").m_RegistArray.ToArray());
        }

        [Fact]
        public void SearchListsTheStandInPipettes()
        {
            ListBox Found = null;
            m_Driver.OnShown<BaseSettingForm>(Frm =>
            {
                FormDriver.Click(Frm, "btnSerachPipetty");
                // The list box is kept past Close so its items can be read after the settings form
                // is gone.
                Found = FormDriver.Get<ListBox>(Frm, "listBoxPipetty");
                Frm.Close();
            });
            FormDriver.Click(m_StartForm, "btnBaseSetting");

            // Each item is the last three MAC bytes, " : ", then the full MAC with a trailing
            // space, e.g. "334401 : D0 11 22 33 44 01 ".
            Assert.Equal(new object[] { "334401 : D0 11 22 33 44 01 ", "334402 : D0 11 22 33 44 02 ", "334403 : D0 11 22 33 44 03 " }, new System.Collections.ArrayList(Found.Items).ToArray());
        }

        // ポップアップ表示の設定（0: 表示する、1: 表示しない）は保存される
        [Fact]
        public void PopupSettingIsSaved()
        {
            foreach (int nSel in new[] { 0, 1 })
            {
                m_Driver.OnShown<BaseSettingForm>(Frm =>
                {
                    FormDriver.Get<ComboBox>(Frm, "cmbPopupMessageSet").SelectedIndex = nSel;
                    Frm.Close();
                });
                FormDriver.Click(m_StartForm, "btnBaseSetting");
                // Reload rereads stored settings, so the assertion checks the saved value; index 0
                // maps to true and 1 to false.
                Properties.Settings.Default.Reload();
                Assert.Equal(nSel == 0, Properties.Settings.Default.m_bPopupMessage);
            }
        }

        [Fact]
        public void LogFolderIsChanged()
        {
            string strLog = m_strPersonal + @"\pipetty ProNavi\log2";
            m_Driver.OnShown<PathSettingForm>(Frm =>
            {
                FormDriver.Get<TextBox>(Frm, "textLog").Text = strLog;
                // OK saves the path under the FL_LOG slot of pptPathList.dat and creates the
                // folder, which is removed at the end of the test.
                FormDriver.Click(Frm, "btnOK");
            });
            FormDriver.Click(m_StartForm, "btnPathSetting");

            Assert.Equal(strLog, LoadList(m_strDataDir + "\\pptPathList.dat").GetData((int)FOLDER_LIST.FL_LOG));
            Assert.True(Directory.Exists(strLog));
            Directory.Delete(strLog);
        }

        [Fact]
        public void PipetteIsRegisteredInSlot1()
        {
            RegisterPipette(m_Driver, m_StartForm);

            PIPETTY_REGIST_INFO Info = new PIPETTY_REGIST_INFO();
            Info.Init();
            Info.SetFilePath(m_strDataDir + "\\PipettyRegistInfo.dat");
            Assert.True(Info.LoadData());
            Assert.Equal("D0 11 22 33 44 02", Info.m_PipettyInfo[0].strMacAddress);
            Assert.Equal("LA0002", Info.m_PipettyInfo[0].strId);
            Assert.Equal((short)PIPETTY_CLASS.USM_PIPETTY_CLASS_SM, Info.m_PipettyInfo[0].nType);
            Assert.Equal(200, Info.m_PipettyInfo[0].wMaxVolume);
            Assert.Empty(m_Driver.m_Messages);
        }

        [Fact]
        public void PaletteChoiceSurvivesARestart()
        {
            // Index 6 is the "Free setting" palette, checked by text after the restart.
            FormDriver.Get<ComboBox>(m_StartForm, "cmbPalette").SelectedIndex = 6;
            FormDriver.Get<ComboBox>(m_StartForm, "cmbPalXNum").SelectedIndex = 4;
            FormDriver.Get<ComboBox>(m_StartForm, "cmbPalYNum").SelectedIndex = 2;
            CloseStartForm(m_StartForm);

            // Reloads the settings before reopening, so the new form reads the values the end
            // button saved.
            Properties.Settings.Default.Reload();
            m_StartForm = OpenStartForm();
            Assert.Equal("Free setting", FormDriver.Get<ComboBox>(m_StartForm, "cmbPalette").SelectedItem);
            Assert.Equal(4, FormDriver.Get<ComboBox>(m_StartForm, "cmbPalXNum").SelectedIndex);
            Assert.Equal(2, FormDriver.Get<ComboBox>(m_StartForm, "cmbPalYNum").SelectedIndex);
            // With the free-setting palette, the X count box is expected to stay editable.
            Assert.True(FormDriver.Get<ComboBox>(m_StartForm, "cmbPalXNum").Enabled);
        }
    }
}
