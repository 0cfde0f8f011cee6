/*
 * Part of the inspection form that prepares the pattern registration list and the well grid, and
 * moves the pipette in and out of inspection mode. It also resets the screen after a run or an
 * abort, and reads the pipette's flash data to set its class and volume range. Every device call
 * goes through BleUtyCls with the shared-memory control and m_nDeviceNo. So SelectPipetty, or a
 * successful connection, must set m_nDeviceNo before the mode checks and mode changes can reach
 * the right device. m_dwFunctionMode chooses both the list layout and the flag passed to the
 * inspection-mode calls. m_nInspect holds the state of each well, which the end-of-run reset
 * rewrites.
 */
using System.Windows.Forms;
using System.Drawing;

using LormeNix.UserClass;

namespace SuperMultiMode
{
    /// <summary>
    /// マルチ機能検査フォーム
    /// </summary>
    /// 
    public partial class SuperMultiInspectionForm : Form
    {
        #region パターン登録一覧処理

        /// <summary>
        /// パターン登録一覧の初期化
        /// </summary>
        private void DisplayPatternRegistFormInit()
        {
            // Row labels for the well grid. The well grid has at most 16 rows, so all 16 letters
            // can be used.
            string[] alphabets ={"A","B","C","D","E","F","G","H","I","J","K","L","M","N","O","P"};
            bool bSM = false;
            // A negative result is treated as unknown and replaced by MAX_DISPENSE_NUMBER before
            // the rows are built.
            int nTargetSize = GetPaletteMaxNumber();
            
            string strTitle;

            strTitle = Properties.Resources.ids_AplTitle;
            strTitle += "    ";

            if (m_dwFunctionMode == SM_REGISTRATION_MODE)
            {
                strTitle += Properties.Resources.ids_TitleSuperMultiForm_SMRegist;
            }
            else if (m_dwFunctionMode == SF_REGISTRATION_MODE)
            {
                strTitle += Properties.Resources.ids_TitleSuperMultiForm_SFRegist;
            }
            else if (m_dwFunctionMode == POWER_EXE_MODE)
            {
                strTitle += Properties.Resources.ids_TitleSuperMultiForm_SMExecute;
            }
            else if (m_dwFunctionMode == EXIT_EXE_MODE)
            {
                strTitle += Properties.Resources.ids_TitleSuperMultiForm_SFExecute;
            }
            else
            {
                // Any other mode leaves the window caption empty instead of showing the
                // application title alone.
                strTitle = "";
            }

            this.Text = strTitle;

            // Suction-side modes hide the mixing column and give the other four columns the width
            // it would have used. Other modes show all five columns at narrower widths.
            if (m_dwFunctionMode == SM_REGISTRATION_MODE || m_dwFunctionMode == POWER_EXE_MODE)
            {
                bSM = true;

                dataGridViewRegist.Columns[INDEX_NUMBER].MinimumWidth = 98;
                dataGridViewRegist.Columns[INDEX_NUMBER].Width = 98;
                dataGridViewRegist.Columns[INDEX_ADDRESS_Y].MinimumWidth = 113;
                dataGridViewRegist.Columns[INDEX_ADDRESS_Y].Width = 113;
                dataGridViewRegist.Columns[INDEX_ADDRESS_X].MinimumWidth = 113;
                dataGridViewRegist.Columns[INDEX_ADDRESS_X].Width = 113;
                dataGridViewRegist.Columns[INDEX_VALUE].MinimumWidth = 120;
                dataGridViewRegist.Columns[INDEX_VALUE].Width = 120;

                dataGridViewRegist.Columns[INDEX_MIXING].Visible = false;
            }
            else
            {
                bSM = false;

                dataGridViewRegist.Columns[INDEX_NUMBER].MinimumWidth = 90;
                dataGridViewRegist.Columns[INDEX_NUMBER].Width = 90;
                dataGridViewRegist.Columns[INDEX_ADDRESS_Y].MinimumWidth = 93;
                dataGridViewRegist.Columns[INDEX_ADDRESS_Y].Width = 93;
                dataGridViewRegist.Columns[INDEX_ADDRESS_X].MinimumWidth = 93;
                dataGridViewRegist.Columns[INDEX_ADDRESS_X].Width = 93;
                dataGridViewRegist.Columns[INDEX_VALUE].MinimumWidth = 90;
                dataGridViewRegist.Columns[INDEX_VALUE].Width = 90;
                dataGridViewRegist.Columns[INDEX_MIXING].MinimumWidth = 80;
                dataGridViewRegist.Columns[INDEX_MIXING].Width = 80;

                dataGridViewRegist.Columns[INDEX_MIXING].Visible = true;
            }

            dataGridViewRegist.Rows.Clear();

            if (nTargetSize < 0)
            {
                nTargetSize = MAX_DISPENSE_NUMBER;
            }


            // i is the zero-based row index and j is the one-based number shown in the row. For
            // example, nTargetSize 3 adds rows 0..2 labelled "1", "2" and "3".
            for (int i=0,j=1; j <= nTargetSize; j++,i++)
            {
                int nRow = i;
                
                dataGridViewRegist.Rows.Add();
                dataGridViewRegist.Rows[nRow].Cells[INDEX_NUMBER].Value = j.ToString();
                dataGridViewRegist.Rows[nRow].Cells[INDEX_NUMBER].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridViewRegist.Rows[nRow].Cells[INDEX_NUMBER].ReadOnly = true;
                dataGridViewRegist.Rows[nRow].Cells[INDEX_ADDRESS_Y].Value = "";
                dataGridViewRegist.Rows[nRow].Cells[INDEX_ADDRESS_X].Value = "";
                dataGridViewRegist.Rows[nRow].Cells[INDEX_VALUE].Value = "";
                
                // The mixing cell is only cleared when that column is visible.
                if (!bSM)
                {
                    dataGridViewRegist.Rows[nRow].Cells[INDEX_MIXING].Value = "";
                }
            }
            dataGridViewRegist.FirstDisplayedScrollingRowIndex = 0;
            DispDataInit();
            
            dataGridViewRegist.ClearSelection();

            m_defaultCellStyle = new DataGridViewCellStyle();
            // After this assignment, m_defaultCellStyle refers to the grid's default style.
            // PipetteEndProc takes its BackColor to undo the yellow highlight.
            m_defaultCellStyle = dataGridViewRegist.DefaultCellStyle;

            m_absorbCellStyle = new DataGridViewCellStyle();
            // Yellow style used to highlight the rows that belong to the current suction step.
            m_absorbCellStyle.BackColor = Color.Yellow;

            int nXsize = GetPaletteMaxXSize();
            int nYsize = GetPaletteMaxYSize();
            int nWidth = 40;
            int nHeight = 40;

            // Unknown palette sizes (negative values) fall back to 12 x 8 before the tier is
            // chosen.
            if (nXsize < 0)
            {
                nXsize = 12;
            }
            if (nYsize < 0)
            {
                nYsize = 8;
            }

            // The size is rounded up to one of four grid tiers. Each tier fills 480 x 320 pixels
            // (24x20, 12x40, 6x80, 3x160 wide; 16x20, 8x40, 4x80, 2x160 high). For example, X 8
            // and Y 6 fails the first test, and 8 > 6 picks the 12 x 8 tier with 40-pixel cells.
            if (nXsize > 12 || nYsize > 8)            //１５分割
            {
                nXsize = 24;
                nYsize = 16;
                nWidth = 20;
                nHeight = 20;
            }
            else if (nXsize > 6 || nYsize > 4)          //６分割
            {
                nXsize = 12;
                nYsize = 8;
                nWidth = 40;
                nHeight = 40;
            }
            else if (nXsize > 3 || nYsize > 2)          //２分割
            {
                nXsize = 6;
                nYsize = 4;
                nWidth = 80;
                nHeight = 80;
            }
            else                                        //１分割
            {
                nXsize = 3;
                nYsize = 2;
                nWidth = 160;
                nHeight = 160;
            }

            dGV96PatInspect.Rows.Clear();

            // Column 0 holds the row letter and keeps its designer width. Columns 1..24 get the
            // tier cell width, and only columns 1..nXsize stay visible.
            for (int i = 0; i <= 24; i++)
            {
                if (i != 0)
                {
                    dGV96PatInspect.Columns[i].MinimumWidth = nWidth;
                    dGV96PatInspect.Columns[i].Width = nWidth;
                }

                if (i <= nXsize)
                {
                    dGV96PatInspect.Columns[i].Visible = true;
                }
                else
                {
                    dGV96PatInspect.Columns[i].Visible = false;
                }
            }

            for (int i = 0; i < nYsize; i++)
            {
                dGV96PatInspect.Rows.Add();
                dGV96PatInspect.Rows[i].Height = nHeight;
                dGV96PatInspect.Rows[i].Cells[0].Value = alphabets[i];
            }

            // Rows must exist before this call, which fills the well cells for the new layout.
            Pattern96DataInit();

            dGV96PatInspect.Invalidate();
            dGV96PatInspect.CurrentCell = null;

            // Setting None and then Vertical refreshes the vertical scroll bar for the rebuilt row
            // set.
            dataGridViewRegist.ScrollBars = ScrollBars.None;
            dataGridViewRegist.ScrollBars = ScrollBars.Vertical;

            // For palette selection 7, the well grid is disabled and both address columns are
            // hidden and read-only. Rows then carry only number, value and, if shown, mixing.
            if (m_nPaletteSel != 7)
            {
                dGV96PatInspect.Enabled = true;
                dataGridViewRegist.Columns[INDEX_ADDRESS_Y].ReadOnly = false;
                dataGridViewRegist.Columns[INDEX_ADDRESS_Y].Visible = true;

                dataGridViewRegist.Columns[INDEX_ADDRESS_X].ReadOnly = false;
                dataGridViewRegist.Columns[INDEX_ADDRESS_X].Visible = true;

            }
            else
            {
                dGV96PatInspect.Enabled = false;

                dataGridViewRegist.Columns[INDEX_ADDRESS_Y].ReadOnly = true;
                dataGridViewRegist.Columns[INDEX_ADDRESS_Y].Visible = false;

                dataGridViewRegist.Columns[INDEX_ADDRESS_X].ReadOnly = true;
                dataGridViewRegist.Columns[INDEX_ADDRESS_X].Visible = false;
            }
        }

        #endregion
                #region　ピペティ関連処理

        /// <summary>
        /// ピペティーが吸引動作、排出動作になっているかのチェックをおこなう
        /// </summary>
        /// <param name="dwPipettyMode">　運転モード</param>
        /// <param name="bOk">運転モードチェック結果</param>
        /// <returns>チェック結果</returns>
        private bool CheckPipettyMode(uint dwPipettyMode, ref bool bOk)
        {
            ushort nFunc = 0;

            // bOk starts false, so a failed read or a mode mismatch both leave it false. The
            // return value only reports whether the device read succeeded.
            bOk = false;

            bool res = BleUtyCls.fnGetPipettyFunction(ref m_SharedMemoryCtrl, ref nFunc, m_nDeviceNo);

            if (res)
            {
                // Only the high byte of the function word is compared. For example, a function
                // word of 0x0A05 masks to 0x0A00, which matches the suction constant, and bOk
                // becomes true only if the caller asked for POWER_EXE_MODE.
                if ((nFunc & 0xff00) == (PIPETTY_POWER_EXE_MODE & 0xff00))         // 吸引かどうかの判定

                {
                    if (dwPipettyMode == POWER_EXE_MODE)

                    {
                        bOk = true;

                        // This early return gives the same value as the final return. A match in
                        // the suction branch simply skips the discharge test.
                        return res;
                    }

                }

                else if ((nFunc & 0xff00) == (PIPETTY_EXIT_EXE_MODE & 0xff00))     // 排出かどうかの判定

                {
                    if (dwPipettyMode == EXIT_EXE_MODE)

                    {
                        bOk = true;

                    }

                }
            }

            return res;
        }

        /// <summary>
        /// ピペティを登録モードに移行させる
        /// </summary>
        /// <param name="dwPipettyMode">運転モード</param>
        /// <returns>結果</returns>
        private bool SetPipettyMode(uint dwPipettyMode)
        {
            bool res = false;

            // Nothing is sent unless one of the three pipette slots (0..2) is selected; otherwise
            // the result is false. POWER_EXE_MODE passes true, and every other mode passes false.
            if (m_nPipettySelected >= 0 && m_nPipettySelected <= 2)
            {
                if (dwPipettyMode == POWER_EXE_MODE)
                {
                    res = BleUtyCls.fnSetInspectionMode(ref m_SharedMemoryCtrl, true, m_nDeviceNo);
                }
                else
                {
                    res = BleUtyCls.fnSetInspectionMode(ref m_SharedMemoryCtrl, false, m_nDeviceNo);
                }
            }

            return res;
        }

        /// <summary>
        /// ピペティの登録モード開放
        /// </summary>
        /// <param name="dwPipettyMode">運転モード</param>
        /// <returns>結果</returns>
        private bool ExitPipettyMode(uint dwPipettyMode)
        {
            bool res = false;

            // Mirrors SetPipettyMode: it needs a selected slot 0..2, and the first flag is true
            // only for POWER_EXE_MODE. The second flag is false here, while UnSelectPipetty passes
            // true.
            if (m_nPipettySelected >= 0 && m_nPipettySelected <= 2)
            {
                if (dwPipettyMode == POWER_EXE_MODE)
                {
                    res = BleUtyCls.fnExitInspectionMode(ref m_SharedMemoryCtrl, true, false, m_nDeviceNo);
                }
                else
                {
                    res = BleUtyCls.fnExitInspectionMode(ref m_SharedMemoryCtrl, false, false, m_nDeviceNo);
                }
            }
            return res;
        }

        /// <summary>
        /// 接続されているピペティが指定されたピペティかをチェック
        /// </summary>
        /// <param name="dwPipettyClass">ピペティ種別</param>
        /// <param name="nSel">指定したタイプのピペティの選択位置</param>
        /// <returns></returns>
        private int CheckPipettyClass(uint dwPipettyClass, int nSel)
        {
            int nGetSel = -1;


            // The requested slot wins if its registered type matches. Otherwise the first of slots
            // 0..2 with that type is returned, or -1 if none has it. For example, nSel 1 with a
            // different type while slot 2 matches returns 2.
            if (nSel >= 0 && nSel <= 2)
            {
                if (dwPipettyClass == m_PipettyRegist.m_PipettyInfo[nSel].nType)
                {
                    nGetSel = nSel;
                }
            }

            if (nGetSel < 0)
            {
                for (int i = 0; i < 3; i++)
                {
                    if (dwPipettyClass == m_PipettyRegist.m_PipettyInfo[i].nType)
                    {
                        nGetSel = i;
                        break;
                    }
                }
            }

            return nGetSel;
        }

        /// <summary>
        /// ピペティ指定処理
        /// </summary>
        /// <param name="nSel">指定したピペティのポジション</param>
        /// <returns></returns>
        private bool SelectPipetty(int nSel)
        {
            bool bRet = false;

            // When the reserve-memory entry (index 3) is selected, the method returns true at
            // once. It does not change m_nPipettySelected or m_nDeviceNo and makes no device call.
            if (m_PipettyRegist.m_PipettyInfo[GARMETRO_PIPETTY_RESERVE].bSelected)        //　予備メモリーが選択された時は
            {
                bRet=true;
            }
            else if (nSel >= 0 && nSel <= 2)
            {
                // Only a slot that has a device number and is marked selected becomes current. Its
                // device number is stored in m_nDeviceNo, which all later BleUtyCls calls in this
                // form use.
                if (m_PipettyRegist.m_PipettyInfo[nSel].nDeviceNo >= 0 && m_PipettyRegist.m_PipettyInfo[nSel].bSelected)
                {
                    m_nPipettySelected = nSel;
                    m_nDeviceNo = m_PipettyRegist.m_PipettyInfo[nSel].nDeviceNo;

                    // Discharge execution enters inspection mode with false. Every other function
                    // mode uses true.
                    if (m_dwFunctionMode == EXIT_EXE_MODE)
                    {
                        bRet = BleUtyCls.fnSetInspectionMode(ref m_SharedMemoryCtrl, false, m_nDeviceNo);
                    }
                    else
                    {
                        bRet = BleUtyCls.fnSetInspectionMode(ref m_SharedMemoryCtrl, true, m_nDeviceNo);
                    }
                }
                // The battery level is read only after the device accepted inspection mode.
                if (bRet)
                {
                    GetVBatLevel();        // 新規ピペティの選択で、バッテリーレベルを求めることにした　2008/03/04
                }
            }

            return bRet;
        }

        /// <summary>
        /// ピペティセレクトキャンセル
        /// </summary>
        /// <param name="nSel">　ピペティインデックス</param>
        /// <returns></returns>
        private bool UnSelectPipetty(int nSel)
        {
            bool bRet = false;

            if (nSel >= 0 && nSel <= 2)
            {
                if (m_PipettyRegist.m_PipettyInfo[nSel].nDeviceNo >= 0 && m_PipettyRegist.m_PipettyInfo[nSel].bSelected)
                {
                    // Only the two execution modes send an exit command. In any other mode the
                    // result stays false, and the battery level and display are left as they are.
                    if (m_dwFunctionMode == EXIT_EXE_MODE)
                    {
                        bRet = BleUtyCls.fnExitInspectionMode(ref m_SharedMemoryCtrl, false, true, m_PipettyRegist.m_PipettyInfo[nSel].nDeviceNo);
                    }
                    else if (m_dwFunctionMode == POWER_EXE_MODE)
                    {
                        bRet = BleUtyCls.fnExitInspectionMode(ref m_SharedMemoryCtrl, true, true, m_PipettyRegist.m_PipettyInfo[nSel].nDeviceNo);
                    }
                }
                if (bRet)
                {
                    // After a successful exit, the battery level is cleared. The form and its
                    // child controls are repainted, and DoEvents processes that paint before the
                    // method returns.
                    m_nBatLevel = 0;
                    this.Invalidate(true);
                    Application.DoEvents();
                }
            }

            return bRet;
        }

        #endregion
        #region　点検終了時の処理

        /// <summary>
        /// ピペティを使った点検終了後の場所データ等クリアと各ボタンの初期化処理
        /// </summary>
        private void PipetteEndProc()
        {
            // Restores the idle button state: every action button is enabled again except Stop.
            btnPatternRegist.Enabled = true;
            btnPatternSelect.Enabled = true;
            btnDelete.Enabled = true;
            btnExecute.Enabled = true;
            btnEnd.Enabled = true;
            btnStop.Enabled = false;

            // The program-selection combo is only re-enabled when pipettes are not chosen one by
            // one.
            if (!m_bSelIndividually)
            {
                cmbPipettyProSel.Enabled = true;
            }

            if (m_nPaletteSel != 7)
            {
                // Default grid size is 12 x 8. It applies to palette selection 0 and to any value
                // not listed below. Selection 6 uses the custom sizes m_nPaletteX and m_nPaletteY.
                int nXsize = 12;
                int nYsize = 8;


                if (m_nPaletteSel == 1)
                {
                    nXsize = 12;
                    nYsize = 1;
                }
                else if (m_nPaletteSel == 2)
                {
                    nXsize = 8;
                    nYsize = 1;
                }
                else if (m_nPaletteSel == 3)
                {
                    nXsize = 24;
                    nYsize = 16;
                }
                else if (m_nPaletteSel == 4)
                {
                    nXsize = 6;
                    nYsize = 4;
                }
                else if (m_nPaletteSel == 5)
                {
                    nXsize = 3;
                    nYsize = 2;
                }
                else if (m_nPaletteSel == 6)
                {
                    nXsize = m_nPaletteX;
                    nYsize = m_nPaletteY;
                }

                // m_nInspect is indexed [x, y]. Wells marked -1 and wells in any other state keep
                // their values.
                for (int i = 0; i < nXsize; i++)
                {
                    for (int j = 0; j < nYsize; j++)
                    {
                        if (m_nInspect[i, j] != -1)
                        {
                            // Any well left in one of the five in-run states returns to
                            // EXE_REGISTERED, so the pattern can be run again.
                            if (m_nInspect[i, j] == EXE_END || m_nInspect[i, j] == EXE_EXHAUST ||
                                    m_nInspect[i, j] == EXE_ABSORBED || m_nInspect[i, j] == EXE_PREPARED ||
                                    m_nInspect[i, j] == EXE_RUN)
                            {
                                m_nInspect[i, j] = EXE_REGISTERED;
                            }
                        }
                    }
                }

                dGV96PatInspect.Invalidate();
            }

            // Highlights are removed only if a run took place and both bounds are set.
            // m_nAbsorbEnd is exclusive; for example, start 2 and end 5 reset rows 2, 3 and 4.
            if (m_nExeNum > 0)
            {
                if (m_nAbsorbStart >= 0 && m_nAbsorbEnd >= 0)
                {
                    for (int i = m_nAbsorbStart; i < m_nAbsorbEnd; i++)
                    {
                        dataGridViewRegist.Rows[i].DefaultCellStyle.BackColor = m_defaultCellStyle.BackColor;
                    }
                }
            }

            // Restores row-header selection after a run.
            dataGridViewRegist.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
            dataGridViewRegist.ClearSelection();
            dataGridViewRegist.Invalidate();
        }

        /// <summary>
        /// 異常時の処理
        /// </summary>
        private void AbortEndProc()
        {
            // The display is reset for the port state first. Pending log data is then saved before
            // PipetteEndProc clears the well states and highlights.
            SetDisplaybyPortOpenMode();

            CheckandLogSave();

            PipetteEndProc();

            textAbsorbNum.Text = "";
            labelStatus.Text = Properties.Resources.ids_Run;
        }

        /// <summary>
        /// ログセーブチェック
        /// </summary>
        private void CheckandLogSave()
        {
            // A log is written only if none has been saved yet and the first inspection record has
            // a time. After the PDF is made and the log file is closed, the prepare flag is
            // cleared.
            if (!m_bLogSave && !string.IsNullOrEmpty(m_SuperMultiData.InspectionData[0].strTime))
            {
                MakeLogFilePdf();
                this.EndMakeLogFile();
                m_bPrepareMakeLogFile = false;
            }
        }

        #endregion

        /// <summary>
        /// ピペティデータの決定
        /// </summary>
        /// <param name="nIndex">選択したピペティのインデックス</param>
        /// <returns>結果</returns>
        private bool CheckSelectedPipettyData(int nIndex, bool bConnectBtn)
        {
            bool bSuperMulti;

            // Flash block A is read with argument 0 and block B with argument 6. If either read
            // fails, an error is shown, the port is closed and Connect is enabled again, so the
            // user can retry.
            if (!BleUtyCls.fnGetFlashDataA(ref m_SharedMemoryCtrl, ref m_byFlashBuffA, 0, m_nDeviceNo))
            {
                MessageBox.Show(Properties.Resources.ids_FailGetPipettyInfo, Properties.Resources.ids_AplTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                BleUtyCls.fnCloseBlePort(ref m_SharedMemoryCtrl, ref m_nDeviceNo);
                btnConnect.Enabled = true;
                return (false);
            }
            if (!BleUtyCls.fnGetFlashDataB(ref m_SharedMemoryCtrl, ref m_byFlashBuffB, 6, m_nDeviceNo))
            {
                MessageBox.Show(Properties.Resources.ids_FailGetPipettyInfo, Properties.Resources.ids_AplTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                BleUtyCls.fnCloseBlePort(ref m_SharedMemoryCtrl, ref m_nDeviceNo);
                btnConnect.Enabled = true;
                return (false);
            }

            // Only suction execution enters inspection mode with true. Discharge execution and any
            // other mode use false.
            if (m_dwFunctionMode == POWER_EXE_MODE)             //　吸引登録モード
            {
                bSuperMulti = true;                 // 点検モードに入る情報なので吸引モードにして入る
            }
            else if (m_dwFunctionMode == EXIT_EXE_MODE)             //　排出登録モード
            {
                bSuperMulti = false;                 // 排出動作モードにして点検モードに入る
            }
            else                                  //　本体装着モード
            {
                bSuperMulti = false;                 // 排出動作モードにして点検モードに入る
            }

            // Inspection mode is only entered here when called from the Connect button. If that
            // fails, the port is closed and the method returns false, with no message and without
            // re-enabling Connect.
            if (bConnectBtn)
            {
                if (!(BleUtyCls.fnSetInspectionMode(ref m_SharedMemoryCtrl, bSuperMulti, m_nDeviceNo)))
                {
                    BleUtyCls.fnCloseBlePort(ref m_SharedMemoryCtrl, ref m_nDeviceNo);
                    return (false);
                }
            }

            // The class byte at offset 6 of block A selects the volume range: P20 gives 0.1 to 20,
            // P200 gives 1 to 250, and P1000 gives 5 to 1000. Any other byte matches no case, so
            // the range and class set earlier stay as they were.
            switch (m_byFlashBuffA[INDEX_PIPETTY_CLASS])
            {
                case INDEX_PREFE_TYPE_P20:
                    cmbPipetty.SelectedItem = INDEX_PE_CLS_P20;

                    m_dPipettyMaxVal = 20.0;
                    m_dPipettyMinVal = 0.1;
                    SetPipettyClass((uint)INDEX_PE_CLS_P20);
                    break;

                case INDEX_PREFE_TYPE_P200:
                    cmbPipetty.SelectedItem = INDEX_PE_CLS_P200;

                    m_dPipettyMaxVal = 250.0;
                    m_dPipettyMinVal = 1.0;
                    SetPipettyClass((uint)INDEX_PE_CLS_P200);
                    break;

                case INDEX_PREFE_TYPE_P1000:
                    cmbPipetty.SelectedItem = INDEX_PE_CLS_P1000;

                    m_dPipettyMaxVal = 1000.0;
                    m_dPipettyMinVal = 5.0;
                    SetPipettyClass((uint)INDEX_PE_CLS_P1000);
                    break;
            }

            // The maximum is passed by reference together with both flash blocks, so this call can
            // change the maximum set above.
            UtyCls.fnCheckPipettyMaxVal(ref m_dPipettyMaxVal, m_byFlashBuffA, m_byFlashBuffB);

            // The combo index comes from m_dwPipettyClass, which can differ from the SelectedItem
            // set in the switch.
            cmbPipetty.SelectedIndex = (int)m_dwPipettyClass;

            // nIndex only selects which registered pipette's ID is shown. The device itself is
            // still the one in m_nDeviceNo.
            this.textPipettyNo.Text = m_PipettyRegist.m_PipettyInfo[nIndex].strId;

            GetVBatLevel();

            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Designer components are disposed only on an explicit Dispose call, not during
                // finalization.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region 定数

        /// <summary>
        /// Function-mode values compared with m_dwFunctionMode. They also pick the true/false flag
        /// in the inspection-mode calls.
        /// </summary>
        public const uint POWER_EXE_MODE = 0x00000000;
        public const uint EXIT_EXE_MODE = 0x00010000;

        // 登録一覧の列インデックス
        private const int INDEX_NUMBER = 0;
        /// <summary>
        /// Column indexes in dataGridViewRegist. They must match the column order set up in the
        /// designer.
        /// </summary>
        private const int INDEX_ADDRESS_Y = 1;
        private const int INDEX_ADDRESS_X = 2;
        private const int INDEX_VALUE = 3;
        private const int INDEX_MIXING = 4;

        // ピペティの動作モード
        private const int PIPETTY_POWER_EXE_MODE = 0x0A00;
        /// <summary>
        /// Only the high byte of these values is compared with the device's function word.
        /// </summary>
        private const int PIPETTY_EXIT_EXE_MODE = 0x0B00;

        // 予備メモリーのインデックス
        private const int GARMETRO_PIPETTY_RESERVE = 3;

        // フラッシュデータ内のピペティ種別の位置
        private const int INDEX_PIPETTY_CLASS = 6;

        /// <summary>
        /// Values of the class byte at INDEX_PIPETTY_CLASS in flash block A.
        /// </summary>
        private const byte INDEX_PREFE_TYPE_P20 = 0;
        private const byte INDEX_PREFE_TYPE_P200 = 1;
        private const byte INDEX_PREFE_TYPE_P1000 = 2;

        /// <summary>
        /// Combo items and class values passed to SetPipettyClass for the three pipette types.
        /// </summary>
        private const int INDEX_PE_CLS_P20 = 0;
        private const int INDEX_PE_CLS_P200 = 1;
        private const int INDEX_PE_CLS_P1000 = 2;

        // 実行状態
        private const int EXE_RUN = 256;
        /// <summary>
        /// EXE_RUN and the other in-run states are reset to EXE_REGISTERED when a run ends.
        /// </summary>
        private const int EXE_REGISTERED = 4;

        #endregion
    }
}
