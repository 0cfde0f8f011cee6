using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ComponentModel;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using iTextSharp.text.pdf;
using Xunit;
using Res = SuperMultiMode.Properties.Resources;

namespace SuperMultiMode.Tests
{
    // 検査画面の仕事をスタート画面から: パターン登録（保存と読込）、SF・SMの検査実行（ログ）、停止
    public class InspectionRunTests : IDisposable
    {
        /// <summary>
        /// Pattern files (.smp) are written to and read from this folder. Run logs are PDFs in the
        /// log folder below, found by their SF_ or SM_ prefix.
        /// </summary>
        private static readonly string m_strProgram = StartFormTests.m_strPersonal + @"\pipetty ProNavi\program";
        private static readonly string m_strLog = StartFormTests.m_strPersonal + @"\pipetty ProNavi\log";
        /// <summary>
        /// Holds one driver per test instance. Its m_Messages gathers the message-box texts shown
        /// during the test, which are compared with resource strings.
        /// </summary>
        private FormDriver m_Driver = new FormDriver();
        private SuperMultiStartForm m_StartForm;

        // Pro1にスタンドインのピペット（200μL）、Pro2に電源の入っていないピペット（スタンドインにないMAC）を登録してスタート画面を開く（パレット 12x8）
        public InspectionRunTests()
        {
            // Clearing both folders stops a log PDF left from an earlier test from breaking
            // Assert.Single in ReadLog.
            StartFormTests.DeleteFiles(StartFormTests.m_strDataDir);
            StartFormTests.DeleteFiles(m_strLog);
            PIPETTY_REGIST_INFO Info = new PIPETTY_REGIST_INFO();
            Info.Init();
            Info.m_PipettyInfo[0].nType = (short)PIPETTY_CLASS.USM_PIPETTY_CLASS_SM;
            Info.m_PipettyInfo[0].wMaxVolume = 200;
            Info.m_PipettyInfo[0].strId = "LA0002";
            Info.m_PipettyInfo[0].strMacAddress = "D0 11 22 33 44 02";
            Info.m_PipettyInfo[1].nType = (short)PIPETTY_CLASS.USM_PIPETTY_CLASS_SM;
            Info.m_PipettyInfo[1].wMaxVolume = 200;
            Info.m_PipettyInfo[1].strId = "LA0009";
            Info.m_PipettyInfo[1].strMacAddress = "D0 11 22 33 44 09";
            Info.SetFilePath(StartFormTests.m_strDataDir + "\\PipettyRegistInfo.dat");
            Info.SaveData();
            m_StartForm = StartFormTests.OpenStartForm();
            FormDriver.Get<ComboBox>(m_StartForm, "cmbPalette").SelectedIndex = 0;
        }

        /// <summary>
        /// Closes the start form before disposing the driver.
        /// </summary>
        public void Dispose()
        {
            StartFormTests.CloseStartForm(m_StartForm);
            m_Driver.Dispose();
        }

        // Pro1でSF検査画面を開き、Stepsの後に終了ボタンで閉じる
        private void Inspect(Action<SuperMultiInspectionForm> Steps)
        {
            // The second lambda is the condition for running the steps: a pipette number is shown
            // and btnEnd is enabled. The callback is registered before the click that opens the
            // form.
            m_Driver.OnShown<SuperMultiInspectionForm>(Frm =>
            {
                Steps(Frm);
                FormDriver.Click(Frm, "btnEnd");
            }, Frm => FormDriver.Get<TextBox>(Frm, "textPipettyNo").Text != "" && FormDriver.Get<Button>(Frm, "btnEnd").Enabled);
            FormDriver.Get<CheckBox>(m_StartForm, "chkPipettyPro1").Checked = true;
            FormDriver.Click(m_StartForm, "btnSFInspection");
        }

        // パターンファイルをパターンのフォルダに置き、パターン選択のダイアログで読込む
        private void LoadPattern(SuperMultiInspectionForm Frm, string strName, params string[] strLines)
        {
            // The file dialog's answer must be queued with OnFileDialog before the click that
            // opens the dialog.
            File.WriteAllLines(Path.Combine(m_strProgram, strName), strLines);
            m_Driver.OnFileDialog(strName);
            FormDriver.Click(Frm, "btnPatternSelect");
        }

        // 実行し、終わるまで待つ（bStop: 1組目の分注許可の後で停止）
        private static void Execute(SuperMultiInspectionForm Frm, bool bStop)
        {
            // With bStop, the method waits until the form's m_nExeNum reads 2 and only then
            // presses Stop. Either way, the run counts as ended once Execute is enabled again and
            // backgroundSMWorker is idle.
            FormDriver.Click(Frm, "btnExecute");
            if (bStop)
            {
                Assert.True(FormDriver.WaitFor(() => FormDriver.Get<int>(Frm, "m_nExeNum") == 2));
                FormDriver.Click(Frm, "btnStop");
            }
            Assert.True(FormDriver.WaitFor(() => FormDriver.Get<Button>(Frm, "btnExecute").Enabled && !FormDriver.Get<BackgroundWorker>(Frm, "backgroundSMWorker").IsBusy));
        }

        // ログ（PDF）の操作の表: 1行が1操作（|区切り、操作は空白を除く、時刻の列は除く）
        private static List<string> ReadLog(string strPrefix, int nColumns)
        {
            // The search pattern includes the log folder's name. Exactly one PDF per prefix is
            // expected, which the folder cleanup in the constructor allows.
            string[] strFiles = Directory.GetFiles(Path.GetDirectoryName(m_strLog), Path.GetFileName(m_strLog) + "\\" + strPrefix + "*.pdf");
            Assert.Single(strFiles);
            List<string> Texts = ReadPdfStrings(strFiles[0]);
            List<string> Lines = new List<string>();
            // A row starts after the "Time" heading and ends at a string of the form hh:mm:ss,
            // which is dropped. The first string is the step number. The strings up to nTail are
            // joined into the operation name with spaces removed. The nColumns − 3 strings from
            // nTail to the time are the remaining columns. With nColumns 8, nTail = nEnd − 5, so
            // five values follow, giving "1|op|-|-|10.0|5.0|3".
            for (int nStart = Texts.IndexOf("Time") + 1, nEnd = nStart; nEnd < Texts.Count; nEnd++)
            {
                if (!Regex.IsMatch(Texts[nEnd], @"^\d\d:\d\d:\d\d$")) continue;
                int nTail = nEnd - nColumns + 3;
                Lines.Add(Texts[nStart] + "|" + Op(string.Concat(Texts.GetRange(nStart + 1, nTail - nStart - 1))) + "|" + string.Join("|", Texts.GetRange(nTail, nEnd - nTail)));
                nStart = nEnd + 1;
            }
            return Lines;
        }

        // PDFの1ページ目の文字列（書かれた順）
        public static List<string> ReadPdfStrings(string strFile)
        {
            // Each Parse call fills Operands with the operands of the next content-stream
            // operator, and the loop ends when none are left. Only string operands are kept, and
            // they are decoded as UTF-16 big-endian.
            PdfContentParser Parser = new PdfContentParser(new PrTokeniser(new PdfReader(strFile).GetPageContent(1)));
            List<PdfObject> Operands = new List<PdfObject>();
            List<string> Texts = new List<string>();
            while (Parser.Parse(Operands).Count > 0)
            {
                Texts.AddRange(Operands.OfType<PdfString>().Select(s => Encoding.BigEndianUnicode.GetString(s.GetBytes())));
            }
            return Texts;
        }

        /// <summary>
        /// Removes spaces so resource texts can be compared with the operation names that ReadLog
        /// has joined without spaces.
        /// </summary>
        private static string Op(string strText)
        {
            return strText.Replace(" ", "");
        }

        /// <summary>
        /// Two dispenses with their absorbs, as the save test below writes them: the entered
        /// volumes 10 and 20 and the mixing 5 appear as 100, 200 and 50.
        /// </summary>
        private static readonly string[] m_strSFPattern = { "21325,1,1,0,4,2", "1,100,0,0,-1,50", "0,100,0,0,-1,50", "1,200,1,1,-1,0", "0,200,1,1,-1,0" };

        // 登録一覧のセルに入力する（範囲外は拒まれる）
        internal static bool Enter(DataGridView Regist, int nRow, int nColumn, string strValue)
        {
            // Returns EndEdit's result, which is false when the form refuses the value. The editor
            // then stays open on that cell.
            Regist.CurrentCell = Regist.Rows[nRow].Cells[nColumn];
            Regist.BeginEdit(false);
            Regist.EditingControl.Text = strValue;
            return Regist.EndEdit();
        }

        // パレットの穴（x, y）をクリックする
        internal static void ClickWell(SuperMultiInspectionForm Frm, int x, int y)
        {
            // Calls the protected OnCellContentClick through reflection with column x + 1, past
            // column 0, and row y. This raises the same event a click on that well would.
            typeof(DataGridView).GetMethod("OnCellContentClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(FormDriver.Get<DataGridView>(Frm, "dGV96PatInspect"), new object[] { new DataGridViewCellEventArgs(x + 1, y) });
        }

        // 登録一覧の行ヘッダーをクリックして行を選ぶ（現在のセルもその行にする）
        internal static void ClickRowHeader(DataGridView Regist, int nRow)
        {
            // The current cell is set first. Then a left mouse-down 5 px inside the row header
            // rectangle (column −1) makes the grid select the whole row.
            Regist.CurrentCell = Regist.Rows[nRow].Cells[1];
            System.Drawing.Rectangle Header = Regist.GetCellDisplayRectangle(-1, nRow, false);
            typeof(DataGridView).GetMethod("OnMouseDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(Regist, new object[] { new MouseEventArgs(MouseButtons.Left, 1, Header.X + 5, Header.Y + 5, 0) });
        }

        /// <summary>
        /// On the first open, 300 is refused as both volume and mixing, each with one message, and
        /// then 10, 5 and 20 are accepted and saved. The second open loads the file back. The
        /// clicked wells fill columns 1 and 2, and row 2 stays empty.
        /// </summary>
        [Fact]
        public void SFPatternIsSavedAndLoadedBack()
        {
            m_Driver.OnShown<SuperMultiInspectionForm>(Frm =>
            {
                DataGridView Regist = FormDriver.Get<DataGridView>(Frm, "dataGridViewRegist");
                FormDriver.Get<ComboBox>(Frm, "cmbPipetty").SelectedIndex = 1;
                Regist.CurrentCell = Regist.Rows[0].Cells[1];
                ClickWell(Frm, 0, 0);
                Assert.False(Enter(Regist, 0, 3, "300"));
                Assert.True(Enter(Regist, 0, 3, "10"));
                Assert.False(Enter(Regist, 0, 4, "300"));
                Assert.True(Enter(Regist, 0, 4, "5"));
                Regist.CurrentCell = Regist.Rows[1].Cells[1];
                ClickWell(Frm, 1, 1);
                Assert.True(Enter(Regist, 1, 3, "20"));
                m_Driver.OnFileDialog("reg.smp");
                FormDriver.Click(Frm, "btnPatternRegist");
                FormDriver.Click(Frm, "btnEnd");
            });
            FormDriver.Click(m_StartForm, "btnPatRegiSFMode");
            // The two messages come in the order of the refusals.
            Assert.Equal(new[] { Res.ids_InvalidVolume, Res.ids_InvalidMixingValue }, m_Driver.m_Messages);
            Assert.Equal(new[] { "21325,1,1,0,4,2", "1,100,0,0,-1,50", "0,100,0,0,-1,50", "1,200,1,1,-1,0", "0,200,1,1,-1,0" }, File.ReadAllLines(Path.Combine(m_strProgram, "reg.smp")));

            object[] Loaded = null;
            m_Driver.OnShown<SuperMultiInspectionForm>(Frm =>
            {
                m_Driver.OnFileDialog("reg.smp");
                FormDriver.Click(Frm, "btnPatternSelect");
                DataGridView Regist = FormDriver.Get<DataGridView>(Frm, "dataGridViewRegist");
                Loaded = new object[] { Regist.Rows[0].Cells[1].Value, Regist.Rows[0].Cells[2].Value, Regist.Rows[0].Cells[3].Value, Regist.Rows[0].Cells[4].Value,
                                        Regist.Rows[1].Cells[1].Value, Regist.Rows[1].Cells[2].Value, Regist.Rows[1].Cells[3].Value, Regist.Rows[1].Cells[4].Value, Regist.Rows[2].Cells[3].Value };
                FormDriver.Click(Frm, "btnEnd");
            });
            FormDriver.Click(m_StartForm, "btnPatRegiSFMode");
            Assert.Equal(new object[] { "A", "1", "10.0", "5.0", "B", "2", "20", "", "" }, Loaded);
        }

        // 混和量も選んだピペットの最大量まで（250μLで入れた50μLの混和は、20μLに変えると登録しない）
        [Fact]
        public void SFMixingAboveThePipetteMaximumIsNotRegistered()
        {
            // OnFileDialog returns a Timer. It is kept so it can be disposed after the form
            // closes, since the refused registration never uses the queued dialog answer.
            Timer Dialog = null;
            m_Driver.OnShown<SuperMultiInspectionForm>(Frm =>
            {
                DataGridView Regist = FormDriver.Get<DataGridView>(Frm, "dataGridViewRegist");
                FormDriver.Get<ComboBox>(Frm, "cmbPipetty").SelectedIndex = 1;
                Regist.CurrentCell = Regist.Rows[0].Cells[1];
                ClickWell(Frm, 0, 0);
                Assert.True(Enter(Regist, 0, 3, "10"));
                Assert.True(Enter(Regist, 0, 4, "50"));
                // The pipette is switched after 50 was accepted, so the mixing limit is checked
                // again at registration, and nothing is saved.
                FormDriver.Get<ComboBox>(Frm, "cmbPipetty").SelectedIndex = 0;
                Dialog = m_Driver.OnFileDialog("mix.smp");
                FormDriver.Click(Frm, "btnPatternRegist");
                FormDriver.Click(Frm, "btnEnd");
            });
            FormDriver.Click(m_StartForm, "btnPatRegiSFMode");
            Dialog.Dispose();
            Assert.Equal(new[] { Res.ids_OverMixingValue }, m_Driver.m_Messages);
            Assert.False(File.Exists(Path.Combine(m_strProgram, "mix.smp")));
        }

        // SMの登録は分注の合計を1回で吸引する（行ヘッダーで選んだ3行目は1行削除で消す）
        [Fact]
        public void SMPatternIsSavedWithOneAbsorbForItsDispenses()
        {
            // Rows 0 to 2 get wells (0..2, 0) and volumes 10, 20 and 30, then row 2 is deleted.
            // The saved absorb line holds 300, the stored form of 10 + 20, followed by one
            // dispense line per row.
            m_Driver.OnShown<SuperMultiInspectionForm>(Frm =>
            {
                DataGridView Regist = FormDriver.Get<DataGridView>(Frm, "dataGridViewRegist");
                FormDriver.Get<ComboBox>(Frm, "cmbPipetty").SelectedIndex = 1;
                for (int i = 0; i < 3; i++)
                {
                    Regist.CurrentCell = Regist.Rows[i].Cells[1];
                    ClickWell(Frm, i, 0);
                    Assert.True(Enter(Regist, i, 3, ((i + 1) * 10).ToString()));
                }
                ClickRowHeader(Regist, 2);
                FormDriver.Click(Frm, "btnDelete");
                m_Driver.OnFileDialog("regsm.smp");
                FormDriver.Click(Frm, "btnPatternRegist");
                FormDriver.Click(Frm, "btnEnd");
            });
            FormDriver.Click(m_StartForm, "btnPatRegiSMMode");
            Assert.Empty(m_Driver.m_Messages);
            Assert.Equal(new[] { "21325,1,0,0,3,1", "1,300,2,-1,-1,-1", "0,100,0,0,-1,-1", "0,200,1,0,-1,-1" }, File.ReadAllLines(Path.Combine(m_strProgram, "regsm.smp")));
        }

        // SFで実行し、同じ画面で実行モードをSuperMultiにして実行、終了する
        [Fact]
        public void SFThenSMRunOnTheSameScreen()
        {
            Inspect(Frm =>
            {
                LoadPattern(Frm, "sf.smp", m_strSFPattern);
                Execute(Frm, false);
                Application.DoEvents();
                Assert.Equal(100, FormDriver.Get<ProgressBar>(Frm, "prgrsBat1").Value);     // 'F'の応答[6]のバッテリー残量（3: 満）
                FormDriver.Get<ComboBox>(Frm, "cmbExecuteMode").SelectedIndex = 1;
                Assert.Equal(0x10, BleStandIn.BleCentralStandIn.Start().m_Pipettes[1].m_byMode);
                LoadPattern(Frm, "sm.smp", "21325,1,0,0,3,1", "1,300,2,-1,-1,-1", "0,100,0,0,-1,-1", "0,200,1,0,-1,-1");
                Execute(Frm, false);
            });
            Assert.Empty(m_Driver.m_Messages);
            Assert.Equal(0, BleStandIn.BleCentralStandIn.Start().m_Pipettes[1].m_byMode);                     // 終了: 検査モード終了、リモート終了、切断
            Assert.False(BleStandIn.BleCentralStandIn.Start().m_Pipettes[1].m_bRemote);
            Assert.Equal(-1, FormDriver.Get<PIPETTY_REGIST_INFO>(m_StartForm, "m_PipettyRegist").m_PipettyInfo[0].nDeviceNo);
            // The SF log has 8 columns: each dispense follows its own absorb, with mixing 5.0 and
            // 0.0. The SM log has 7 columns: one absorb of 30.0 and then two dispenses of 10.0 and
            // 20.0.
            Assert.Equal(new[] { "1|" + Op(Res.ids_LogAbsorb) + "|-|-|10.0|5.0|3", "2|" + Op(Res.ids_LogDispense) + "|A|1|10.0|5.0|3",
                                 "3|" + Op(Res.ids_LogAbsorb) + "|-|-|20.0|0.0|3", "4|" + Op(Res.ids_LogDispense) + "|B|2|20.0|0.0|3" }, ReadLog("SF_", 8));
            Assert.Equal(new[] { "1|" + Op(Res.ids_LogAbsorb) + "|-|-|30.0|3", "2|" + Op(Res.ids_LogDispense) + "|A|1|10.0|3",
                                 "3|" + Op(Res.ids_LogDispense) + "|A|2|20.0|3" }, ReadLog("SM_", 7));
        }

        // 予備メモリー: スタート画面では接続せず、検査画面でPro1を選んで接続し、実行して終了する
        [Fact]
        public void SpareMemoryRunConnectsThePipetteOnTheInspectionScreen()
        {
            // With Pro0 checked, the start form opens the form without a connection. The callback
            // connects Pro1 (selector index 0), loads the pattern and runs it.
            m_Driver.OnShown<SuperMultiInspectionForm>(Frm =>
            {
                FormDriver.Get<ComboBox>(Frm, "cmbPipettyProSel").SelectedIndex = 0;
                FormDriver.Click(Frm, "btnConnect");
                LoadPattern(Frm, "sf.smp", m_strSFPattern);
                Execute(Frm, false);
                FormDriver.Click(Frm, "btnEnd");
            });
            FormDriver.Get<CheckBox>(m_StartForm, "chkPipettyPro0").Checked = true;
            FormDriver.Click(m_StartForm, "btnSFInspection");
            Assert.Empty(m_Driver.m_Messages);
            Assert.False(BleStandIn.BleCentralStandIn.Start().m_Pipettes[1].m_bRemote);         // 切断: リモート終了
            // Four rows, one absorb and one dispense for each of the pattern's two dispenses.
            Assert.Equal(4, ReadLog("SF_", 8).Count);
        }

        // 予備メモリー: Pro1に接続後、電源の入っていないPro2を選んで再接続すると、つながらずに戻る。切れたままの実行は断る
        [Fact]
        public void ReconnectToAnUnreachablePipetteReturnsAndExecuteIsRefused()
        {
            object[] State = null;
            m_Driver.OnShown<SuperMultiInspectionForm>(Frm =>
            {
                FormDriver.Get<ComboBox>(Frm, "cmbPipettyProSel").SelectedIndex = 0;
                FormDriver.Click(Frm, "btnConnect");
                FormDriver.Get<ComboBox>(Frm, "cmbPipettyProSel").SelectedIndex = 1;
                LoadPattern(Frm, "sf.smp", m_strSFPattern);
                FormDriver.Click(Frm, "btnReConnection");
                FormDriver.Click(Frm, "btnExecute");
                State = new object[] { FormDriver.Get<short>(Frm, "m_nDeviceNo"), FormDriver.Get<BackgroundWorker>(Frm, "backgroundSMWorker").IsBusy };
                FormDriver.Click(Frm, "btnDisconnect");
                FormDriver.Click(Frm, "btnEnd");
            });
            FormDriver.Get<CheckBox>(m_StartForm, "chkPipettyPro0").Checked = true;
            FormDriver.Click(m_StartForm, "btnSFInspection");
            Assert.Equal(new object[] { (short)-1, false }, State);
            Assert.Equal(new[] { Res.ids_Running }, m_Driver.m_Messages);
        }

        /// <summary>
        /// Stopping after m_nExeNum reaches 2 leaves only the first absorb in the SF log.
        /// </summary>
        [Fact]
        public void StopEndsTheRunAfterTheFirstAbsorb()
        {
            Inspect(Frm =>
            {
                LoadPattern(Frm, "sf.smp", m_strSFPattern);
                Execute(Frm, true);
            });
            Assert.Empty(m_Driver.m_Messages);
            Assert.Equal(new[] { "1|" + Op(Res.ids_LogAbsorb) + "|-|-|10.0|5.0|3" }, ReadLog("SF_", 8));
        }
    }
}
