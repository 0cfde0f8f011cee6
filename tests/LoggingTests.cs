using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BleStandIn;
using Xunit;

namespace SuperMultiMode.Tests
{
    // スタート画面のロギングボタン（単独 SF、連続 SM）から開くロギング画面で、スタンドインのピペットのログを記録する
    public class LoggingTests : IDisposable
    {
        /// <summary>
        /// Holds one driver per test instance, whose m_Messages must stay empty in every test here.
        /// </summary>
        private FormDriver m_Driver = new FormDriver();
        private SuperMultiStartForm m_StartForm;

        public LoggingTests()
        {
            // The data folder is cleared so each registration list holds only what Log adds. That
            // makes index 0 in each combo box the entry just registered.
            StartFormTests.DeleteFiles(StartFormTests.m_strDataDir);
            m_StartForm = StartFormTests.OpenStartForm();
        }

        public void Dispose()
        {
            StartFormTests.CloseStartForm(m_StartForm);
            m_Driver.Dispose();
        }

        // 作業者・試薬・チップとピペット1（LA0002、250μL、最大200μL）を登録し、ロギング画面で接続し、ピペットが送り終えたら終了する
        // 戻り値: グリッドの行（各セル）とPDFのテキスト（空白なし）
        private string[][] Log(string strLogButton, string strStartButton, out string strPdfText)
        {
            // The callback closes the base-setting form itself, which lets the start-form click
            // below return.
            m_Driver.OnShown<BaseSettingForm>(Frm =>
            {
                FormDriver.Get<TextBox>(Frm, "textWorker").Text = "Tanaka";
                FormDriver.Click(Frm, "btnWorkerRegist");
                FormDriver.Get<TextBox>(Frm, "textReagent").Text = "PBS";
                FormDriver.Click(Frm, "btnReagentRegist");
                FormDriver.Get<TextBox>(Frm, "textChip").Text = "Tip200";
                FormDriver.Click(Frm, "btnChipRegist");
                Frm.Close();
            });
            FormDriver.Click(m_StartForm, "btnBaseSetting");
            StartFormTests.RegisterPipette(m_Driver, m_StartForm);

            PipetteStandIn Pipette = BleCentralStandIn.Start().m_Pipettes[1];
            BTLoggingForm LogForm = null;
            string strClass = null;
            bool bSent = false;
            m_Driver.OnShown<BTLoggingForm>(Frm =>
            {
                LogForm = Frm;
                FormDriver.Get<ComboBox>(Frm, "cmbWorker").SelectedIndex = 0;
                FormDriver.Get<ComboBox>(Frm, "cmbReagent").SelectedIndex = 0;
                FormDriver.Get<ComboBox>(Frm, "cmbChip").SelectedIndex = 0;
                FormDriver.Get<TextBox>(Frm, "textTemperature").Text = "23.5";
                FormDriver.Get<TextBox>(Frm, "textHumidity").Text = "45";
                FormDriver.Get<TextBox>(Frm, "textBikou").Text = "run 1";
                FormDriver.Get<ComboBox>(Frm, "cmbPipettyProSel").SelectedIndex = 0;
                FormDriver.Click(Frm, "btnConnect");
                FormDriver.Click(Frm, strStartButton);
                strClass = FormDriver.Get<ComboBox>(Frm, "cmbPipetty").Text;
                // ピペットが最後のログのACKを受けるまで待ち、表示を済ませてから終了
                bSent = FormDriver.WaitFor(() => FormDriver.Get<int>(Pipette, "m_nLogIndex") == FormDriver.Get<List<byte>>(Pipette, "m_LogModes").Count, 10000);
                // The condition is never true, so this is a fixed 500 ms pause. Its result is
                // ignored.
                FormDriver.WaitFor(() => false, 500);
                FormDriver.Click(Frm, "btnEnd");
            });
            FormDriver.Click(m_StartForm, strLogButton);

            Assert.Equal("250 μL", strClass);
            Assert.True(bSent);
            Assert.Empty(m_Driver.m_Messages);
            Assert.Equal(-1, FormDriver.Get<short>(LogForm, "m_nDeviceNo"));      // 切断
            Assert.Equal(-1, FormDriver.Get<int>(Pipette, "m_nLogIndex"));          // ロギング終了を受けた

            // The PDF path comes from the form's private m_strLogFileName. Page 1's strings are
            // joined, and spaces are removed to match Check.
            strPdfText = string.Concat(InspectionRunTests.ReadPdfStrings(FormDriver.Get<string>(LogForm, "m_strLogFileName"))).Replace(" ", "");
            // One string array per grid row, holding every cell's value in column order.
            return FormDriver.Get<DataGridView>(LogForm, "dataGridViewLogging").Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => (string)c.Value).ToArray()).ToArray();
        }

        // 行はモード、値、バッテリー（Hi、設定は--）、時刻。PDFは見出しとすべての行を持つ
        private static void Check(string[][] Rows, string strPdfText, string strTitle, params string[] strExpected)
        {
            // Only the first three cells (mode, value, battery) are compared exactly. The fourth
            // must be a time of the form hh:mm:ss.
            Assert.Equal(strExpected, Rows.Select(r => string.Join("|", r.Take(3))).ToArray());
            Assert.All(Rows, r => Assert.Matches(@"^\d\d:\d\d:\d\d$", r[3]));
            // The header strings are joined in the order the PDF writes them, ending with the
            // column headings. The date is today's date in yyyy/MM/dd form.
            string strHeader = strTitle + Properties.Resources.ids_LogTitlePipettyNo + "LA0002" + Properties.Resources.ids_LogTitleDate + DateTime.Now.ToString("yyyy/MM/dd")
                + Properties.Resources.ids_LogTitleReagent + "PBS" + Properties.Resources.ids_LogTitleValue + "250 μL" + Properties.Resources.ids_LogTitleWorker + "Tanaka"
                + Properties.Resources.ids_LogTitleTip + "Tip200" + Properties.Resources.ids_LogTitleTemperature + "23.5" + Properties.Resources.ids_LogTitleTemperatureUnit
                + Properties.Resources.ids_LogTitleHumidity + "45 %" + Properties.Resources.ids_LogTitleRemarks + "run 1" + "ModeVolumeSpeedTime";
            // The PDF text must be the header followed by every grid cell in row order, compared
            // with all spaces removed.
            Assert.Equal((strHeader + string.Concat(Rows.SelectMany(r => r))).Replace(" ", ""), strPdfText);
        }

        // 先頭のバッテリー通知のみのログ（LOG_NONE）は記録せず、続くログを記録する
        [Fact]
        public void SingleModeLogsEachRecordInTheGridAndThePdf()
        {
            string strPdfText;
            string[][] Rows = Log("btnLoggingSFMode", "btnStart", out strPdfText);
            Check(Rows, strPdfText, Properties.Resources.ids_LogTitleSingle,
                Properties.Resources.ids_LogSetValue + "|50|--", Properties.Resources.ids_LogAbsorb + "|50|Hi",
                Properties.Resources.ids_LogDispense + "|50|Hi", Properties.Resources.ids_LogDispenseRest + "|----|Hi");
        }

        // 未選択の再接続は何もしない。連続の開始にピペットが応答しない時はロギングせず、ポートを閉じて接続に戻る
        [Fact]
        public void NoLoggingWithoutASelectionOrAStartReply()
        {
            StartFormTests.RegisterPipette(m_Driver, m_StartForm);
            PipetteStandIn Pipette = BleCentralStandIn.Start().m_Pipettes[1];
            object[] State = null;
            m_Driver.OnShown<BTLoggingForm>(Frm =>
            {
                FormDriver.Click(Frm, "btnReconnection");
                Pipette.m_byNoReply = (byte)COMMON.CODE_X;
                FormDriver.Get<ComboBox>(Frm, "cmbPipettyProSel").SelectedIndex = 0;
                FormDriver.Click(Frm, "btnConnect");
                State = new object[] { FormDriver.Get<Button>(Frm, "btnConnect").Enabled, FormDriver.Get<System.ComponentModel.BackgroundWorker>(Frm, "bkgWorkerLogger").IsBusy, FormDriver.Get<short>(Frm, "m_nDeviceNo") };
                FormDriver.Click(Frm, "btnEnd");
            });
            FormDriver.Click(m_StartForm, "btnLoggingSMMode");

            Assert.Equal(new object[] { true, false, (short)-1 }, State);
            Assert.Equal(-1, FormDriver.Get<int>(Pipette, "m_nLogIndex"));
            Assert.Empty(m_Driver.m_Messages);
        }

        /// <summary>
        /// The multi run logs a set value of 50 and a set number of 3, one absorb of 150 (50 × 3),
        /// three dispenses of 50 each, and the rest dispense.
        /// </summary>
        [Fact]
        public void MultiModeLogsEachRecordInTheGridAndThePdf()
        {
            string strPdfText;
            string[][] Rows = Log("btnLoggingSMMode", "btnMultiStart", out strPdfText);
            string strDispense = Properties.Resources.ids_LogDispense + "|50|Hi";
            Check(Rows, strPdfText, Properties.Resources.ids_LogTitleMulti,
                Properties.Resources.ids_LogSetValue + "|50|--", Properties.Resources.ids_LogSetNumber + "|3|--", Properties.Resources.ids_LogAbsorb + "|150|Hi",
                strDispense, strDispense, strDispense, Properties.Resources.ids_LogDispenseRest + "|----|Hi");
        }
    }
}
