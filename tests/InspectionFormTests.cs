/*
 * Opens the inspection form on its own, without the start form, and checks how its grids are built
 * and edited. Open gives it an empty registration list for all three data lists, a new
 * shared-memory controller and a palette choice, then shows it and pumps the message loop once.
 * Each test then reaches the form's private controls through FormDriver by field name. It checks
 * the size of the palette grid and the registration list, that deleting a row moves later rows up,
 * and that an address cell refuses a value outside the palette.
 */
using System.Linq;
using System.Windows.Forms;
using LormeNix.UserClass;
using MultiMode;
using Xunit;

namespace SuperMultiMode.Tests
{
    // 検査画面をスタート画面と同じ3つのモードで開く
    public class InspectionFormTests
    {
        /// <summary>
        /// The mode, lists and palette are all set before Show, so the form's show-time setup sees
        /// them. Application.DoEvents handles the queued messages from Show before the caller reads
        /// any control.
        /// </summary>
        private static SuperMultiInspectionForm Open(int nMode, int nPalette, int nX, int nY)
        {
            REGIST_LIST List = new REGIST_LIST();
            List.Init();
            SharedMemoryCtrl Shm = new SharedMemoryCtrl();
            SuperMultiInspectionForm Frm = new SuperMultiInspectionForm();
            Frm.SetFunctionMode(nMode);
            Frm.SetDataList(ref List, ref List, ref List);
            Frm.SetPathList(List);
            Frm.SetSharedMemory(ref Shm);
            Frm.SetPaletteSel(nPalette, nX, nY);
            Frm.Show();
            Application.DoEvents();
            return Frm;
        }

        /// <summary>
        /// Each data row gives mode, palette index, expected palette rows, expected visible well
        /// columns and expected registration rows. For example, the first row expects 8 rows by 12
        /// visible columns and 8 × 12 = 96 registration rows.
        /// </summary>
        [Theory]
        // パレット表示は12x8、6x4、3x2、24x16のいずれか、登録一覧はパレットの穴数
        [InlineData((int)MULTI_FUNCTION_MODE.SINGLE_MODE, 0, 8, 12, 96)]                                                            // SF実行 12well TimeTec
        [InlineData((int)MULTI_FUNCTION_MODE.SINGLE_MODE | (int)MULTI_FUNCTION_MODE.REGIST_PATTERN_MODE, 2, 8, 12, 8)]              // SF登録 8Well
        [InlineData((int)MULTI_FUNCTION_MODE.REGIST_PATTERN_MODE, 6, 4, 6, 15)]                                                     // SM登録 自由設定 5x3
        public void GridIsBuiltForThePalette(int nMode, int nPalette, int nRows, int nWells, int nRegistRows)
        {
            using (SuperMultiInspectionForm Frm = Open(nMode, nPalette, 5, 3))
            {
                DataGridView Palette = FormDriver.Get<DataGridView>(Frm, "dGV96PatInspect");
                Assert.Equal(nRows, Palette.RowCount);
                int nVisible = 0;
                // The count starts at column 1 because column 0 is not a well column, as
                // ClickWell's x + 1 also shows. Only visible columns are counted.
                for (int i = 1; i < Palette.ColumnCount; i++) if (Palette.Columns[i].Visible) nVisible++;
                Assert.Equal(nWells, nVisible);
                Assert.Equal(nRegistRows, FormDriver.Get<DataGridView>(Frm, "dataGridViewRegist").RowCount);
            }
        }

        // パレットの最後の穴まで登録した一覧で1行削除すると、最後の行まで詰める（8Well）
        [Fact]
        public void DeleteMovesUpTheRowsUpToTheLastOne()
        {
            // Uses the 8-well registration setup from the second data row, so the loop below fills
            // every registration row up to the last one.
            using (SuperMultiInspectionForm Frm = Open((int)MULTI_FUNCTION_MODE.SINGLE_MODE | (int)MULTI_FUNCTION_MODE.REGIST_PATTERN_MODE, 2, 5, 3))
            {
                DataGridView Regist = FormDriver.Get<DataGridView>(Frm, "dataGridViewRegist");
                FormDriver.Get<ComboBox>(Frm, "cmbPipetty").SelectedIndex = 1;
                // Row i is made current, well (0, i) is clicked, and (i + 1) × 10 goes into column
                // 3, so the rows hold 10, 20, … 80.
                for (int i = 0; i < 8; i++)
                {
                    Regist.CurrentCell = Regist.Rows[i].Cells[1];
                    InspectionRunTests.ClickWell(Frm, 0, i);
                    Assert.True(InspectionRunTests.Enter(Regist, i, 3, ((i + 1) * 10).ToString()));
                }
                // After row 0 is deleted, the expected column is this snapshot shifted up by one
                // with "" at the end (20, 30, … 80, ""), so the row count stays 8.
                string[] Before = Regist.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[3].Value).ToArray();
                InspectionRunTests.ClickRowHeader(Regist, 0);
                FormDriver.Click(Frm, "btnDelete");
                Assert.Equal(Before.Skip(1).Concat(new[] { "" }), Regist.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[3].Value));
            }
        }

        /// <summary>
        /// The driver is created before the form so it records the refusal message in m_Messages.
        /// Palette 0 in registration mode accepts 12 in column 2 but refuses 13.
        /// </summary>
        [Fact]
        public void AddressOutsideThePaletteIsRefused()
        {
            using (FormDriver Driver = new FormDriver())
            using (SuperMultiInspectionForm Frm = Open((int)MULTI_FUNCTION_MODE.REGIST_PATTERN_MODE, 0, 12, 8))
            {
                DataGridView Regist = FormDriver.Get<DataGridView>(Frm, "dataGridViewRegist");
                Regist.CurrentCell = Regist.Rows[0].Cells[2];
                Regist.BeginEdit(false);
                Regist.EditingControl.Text = "13";
                // EndEdit returns false when the cell's validation refuses the value, and the
                // editor stays open. That is why the next value can be typed without calling
                // BeginEdit again.
                Assert.False(Regist.EndEdit());
                Assert.Equal(new[] { SuperMultiMode.Properties.Resources.ids_InvalidAddressX }, Driver.m_Messages);

                Regist.EditingControl.Text = "12";
                Assert.True(Regist.EndEdit());
            }
        }
    }
}
