/*
 * Event handlers for the inspection form. They cover editing and deleting rows in the registration
 * grid, which mirrors m_DispData, and starting and stopping a run on backgroundSMWorker. They also
 * hold the Paint handler and the timer that move shared state into the controls. Every device
 * exchange here follows one sequence: take m_SMMutex, clear the receive buffer, send a short STX
 * packet, wait up to 3000 ms for a reply of fixed length, and accept it only if the STX,
 * echoed-command and ETX bytes match. Paint reads and then resets m_strToolStrip1Text,
 * m_nExeDispNum and the animation flags. timerChecker re-enables the buttons that Execute disabled
 * once the run-mode exe loop flag goes false.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using SuperMultiMode.Properties;
using LormeNix.UserClass;
using System.Drawing.Drawing2D;

namespace SuperMultiMode
{
    /// <summary>
    /// マルチ機能検査フォーム
    /// </summary>
    public partial class SuperMultiInspectionForm : Form
    {
        /// <summary>
        /// パターン登録のDataGridView

        /// validated時に最大最小のチェック処理を追加

        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewRegist_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            // Clears any row error first. When the m_strValidateCk field is non-empty, that stored
            // string replaces whatever column 3 now shows, so the cell ends up with that value and
            // not the raw edit.
            DataGridView dataGridView = (DataGridView)sender;
            dataGridView.Rows[e.RowIndex].ErrorText = null;
            if (m_strValidateCk != "")
            {
                dataGridView.Rows[e.RowIndex].Cells[3].Value = m_strValidateCk;
            }

            if (m_strValidateMixCk != "")
            {
                // 分注量チェック失敗の時、分注量のH読みをおこなったり、

                // 分注量を書き換えられないようにするため、この処理を追加 2019-10-31

                dataGridView.Rows[e.RowIndex].Cells[4].Value = m_strValidateMixCk;
            }

            // Only column 1 (the Y address) is normalised. The text is turned into a number and
            // back, so any spelling GetAddressYNumber accepts is rewritten in the form
            // GetAddressYString produces.
            if (e.ColumnIndex == 1)
            {
                string cellData;
                int nAddrY;
                int nRowIndex = e.RowIndex;

                cellData = (string)dataGridViewRegist.Rows[nRowIndex].Cells[1].Value;
                // EditedFormattedValue is the text the cell holds right now, including an edit not
                // yet committed, so this value is the one that gets parsed.
                cellData = (string)dataGridViewRegist.Rows[nRowIndex].Cells[1].EditedFormattedValue;

                nAddrY = GetAddressYNumber(cellData);
                // A negative result from GetAddressYNumber leaves the cell exactly as typed. The
                // row check keeps the header row (index -1) from being written.
                if (nAddrY >= 0 && nRowIndex >= 0)
                {
                    dataGridViewRegist.Rows[nRowIndex].Cells[1].Value = GetAddressYString(nAddrY);
                }
            }
        }

        /// <summary>
        /// 1行削除ボタン

        /// </summary>
        /// <param name="sender"></param>

        /// <param name="e"></param>

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Deletes one contiguous block of selected rows. Every later row moves up by the block
            // size, in both the grid and m_DispData, and the freed rows at the end are blanked.
            // Then the palette map is rebuilt and both grids are repainted.
            int i;
            int nDelIndex = dataGridViewRegist.CurrentCell.RowIndex;

            Point pt = new Point(0, 0);

            int nLastNo;

            int nDelRowCount;
            int nSelCount;

            // nLastNo is the index of the last row the current palette uses.
            nLastNo = GetPaletteMaxNumber() - 1;

            nSelCount = 0;
            // Counts the selected rows in the whole grid. This count only bounds the two scans
            // below. It does not decide how many rows are removed.
            nDelRowCount = dataGridViewRegist.Rows.GetRowCount(DataGridViewElementStates.Selected);


            // Counts consecutive selected rows from the current row downward and stops at the
            // first unselected one. Example: rows 5 to 7 selected with the current cell on row 5
            // gives nSelCount = 3.
            for (i = nDelIndex; i < nDelIndex + nDelRowCount; i++)
            {
                if (dataGridViewRegist.Rows[i].Selected == false)
                {
                    break;
                }
                nSelCount++;
            }

            // If the current cell is at the bottom of the block, the downward scan finds only one
            // row. The scan is then repeated upward, and nDelIndex moves to the top of the block.
            // Example: rows 5 to 7 selected, current row 7, gives a downward count of 1, an upward
            // count of 3, and nDelIndex = 7 - 3 + 1 = 5.
            if (nSelCount <= 1)
            {
                // If the current row itself is not selected, both scans count 0. The shift below
                // then copies each row onto itself and the blanking loop has an empty range, so no
                // row is removed.
                nSelCount = 0;

                for (i = nDelIndex; i >= nDelIndex - nDelRowCount + 1; i--)
                {
                    if (dataGridViewRegist.Rows[i].Selected == false)
                    {
                        break;
                    }
                    nSelCount++;
                }

                if (nSelCount > 1)
                {
                    nDelIndex = nDelIndex - nSelCount + 1;
                }
            }

            // The address of the first deleted row is read before the shift overwrites it, so it
            // can be compared with m_ptSelected afterwards.
            pt.X = GetAddressXNumber((string)dataGridViewRegist.Rows[nDelIndex].Cells[2].Value);
            pt.Y = GetAddressYNumber((string)dataGridViewRegist.Rows[nDelIndex].Cells[1].Value);

            // When GetPaletteMaxNumber gives 0 or less, the grid's own row count is used as the
            // limit, capped at 383.
            if (nLastNo < 0)
            {
                nLastNo = dataGridViewRegist.RowCount;
                if (nLastNo > 383)
                {
                    nLastNo = 383;
                }

            }

            // Moves every row after the block up by nSelCount, copying the four grid columns and
            // the four m_DispData fields together. Example: nLastNo = 95 and rows 5 to 7 deleted
            // means rows 8 to 95 move to 5 to 92.
            for (i = nDelIndex; i <= nLastNo - nSelCount; i++)
            {
                dataGridViewRegist.Rows[i].Cells[1].Value = dataGridViewRegist.Rows[i + nSelCount].Cells[1].Value;
                dataGridViewRegist.Rows[i].Cells[2].Value = dataGridViewRegist.Rows[i + nSelCount].Cells[2].Value;
                dataGridViewRegist.Rows[i].Cells[3].Value = dataGridViewRegist.Rows[i + nSelCount].Cells[3].Value;
                dataGridViewRegist.Rows[i].Cells[4].Value = dataGridViewRegist.Rows[i + nSelCount].Cells[4].Value;

                m_DispData[i].dValue = m_DispData[i + nSelCount].dValue;
                m_DispData[i].dMixValue = m_DispData[i + nSelCount].dMixValue;
                m_DispData[i].nAddressX = m_DispData[i + nSelCount].nAddressX;
                m_DispData[i].nAddressY = m_DispData[i + nSelCount].nAddressY;
            }

            // Blanks the last nSelCount rows freed by the shift (93 to 95 in the example above).
            // It uses the same -1 markers as DispDataInit, which Paint treats as empty.
            for (i = nLastNo - nSelCount + 1; i <= nLastNo; i++)
            {
                dataGridViewRegist.Rows[i].Cells[1].Value = "";
                dataGridViewRegist.Rows[i].Cells[2].Value = "";
                dataGridViewRegist.Rows[i].Cells[3].Value = "";
                dataGridViewRegist.Rows[i].Cells[4].Value = "";

                m_DispData[i].dValue = -1;
                m_DispData[i].dMixValue = -1;
                m_DispData[i].nAddressX = -1;
                m_DispData[i].nAddressY = -1;
            }

            dataGridViewRegist.ClearSelection();

            // Only the first deleted row's address is compared. If it is the well currently held
            // in m_ptSelected, that selection is cleared to (-1, -1).
            if (pt == m_ptSelected)
            {
                m_ptSelected.X = -1;
                m_ptSelected.Y = -1;
            }

            // Rebuilds m_nInspect from the palette size before CheckGridDataDel runs on the
            // shifted data.
            Pattern96DataInit();
            CheckGridDataDel();

            dataGridViewRegist.Invalidate();
            dGV96PatInspect.Invalidate();
            // DoEvents processes the repaints just requested, so the grids update before the
            // handler returns.
            Application.DoEvents();
        }

        /// <summary>
        /// 実行ボタン

        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExecute_Click(object sender, EventArgs e)
        {
            int nExeStartSel;

            // A negative device number stops the run with an error box before any data is touched.
            if (m_nDeviceNo < 0)
            {
                MessageBox.Show(Resources.ids_Running,
                                Resources.ids_AplTitle, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                return;
            }

            // A run that is already active is refused here. Calling RunWorkerAsync on a busy
            // BackgroundWorker throws InvalidOperationException.
            if (backgroundSMWorker.IsBusy == true)
            {
                MessageBox.Show(Resources.ids_Running,
                                Resources.ids_AplTitle, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                return;
            }

            // Saves any pending log before the run data is reset.
            CheckandLogSave();


            m_bAbortFlag = false;


            // The run data is cleared, then filled again by GetInspectionDispData. The
            // registration button calls it with true, this path with false. If it returns false,
            // nothing below runs and the controls stay enabled.
            m_SuperMultiData.DataReset();
            if (GetInspectionDispData(false) == true)
            {
                // Resets the status of the active mode only. Any mode other than the two run modes
                // returns without starting the worker.
                if (m_dwFunctionMode == RUN_SUPERMULTI_MODE)
                {
                    m_uPptSMStatus = 0;
                }
                else if (m_dwFunctionMode == RUN_SINGLEFORWARD_MODE)
                {
                    m_uPptSFStatus = 0;
                }
                else
                {
                    //こっちにくるとまずい
                    return;
                }


                dataGridViewRegist.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                // Combo index 0 and index 1 both give offset 0; index n above 0 gives n - 1.
                // Example: index 3 gives m_nStartOffs = 2, and the grid scrolls so row 2 is the
                // first one shown.
                nExeStartSel = cmbExeStart.SelectedIndex;
                m_nStartOffs = 0;
                if (nExeStartSel != 0)
                {
                    m_nStartOffs = nExeStartSel - 1;
                }
                dataGridViewRegist.FirstDisplayedScrollingRowIndex = m_nStartOffs;
                // Both are set to -1. Paint changes the highlighted row only when the two differ,
                // so no row is highlighted until m_nExeDispNum changes.
                m_nExeDispNum = -1;
                m_nExeDispNumBk = -1;
                dataGridViewRegist.Invalidate();

                Pattern96DataInit();
                // Palette 7 has no well map, because Pattern96DataInit marks no cell as registered
                // for it. For any other palette, each registered entry with nMode 0 is marked
                // EXE_PREPARED at its X/Y address.
                if (m_nPaletteSel != 7)
                {
                    for (int i = 0; i < m_SuperMultiData.InspectionHeader.nRegistNumber; i++)
                    {
                        if (m_SuperMultiData.InspectionData[i].nMode == 0)
                        {
                            int x = m_SuperMultiData.InspectionData[i].nAddressX;
                            int y = m_SuperMultiData.InspectionData[i].nAddressY;
                            m_nInspect[x, y] = EXE_PREPARED;
                        }
                    }
                    dGV96PatInspect.Invalidate();
                }

                // Editing and start controls are locked for the run. timerChecker or btnStop turns
                // them back on.
                btnPatternRegist.Enabled = false;
                btnPatternSelect.Enabled = false;
                btnDelete.Enabled = false;
                btnExecute.Enabled = false;
                btnEnd.Enabled = false;
                btnStop.Enabled = true;

                if (m_bSelIndividually == false)
                {
                    cmbPipettyProSel.Enabled = false;
                }


                textDate.Text = UtyCls.fnGetCurrentDate();
                m_SuperMultiData.InspectionHeader.strDate = textDate.Text;
                m_SuperMultiData.InspectionHeader.strTime = UtyCls.fnGetCurrentTime();
                m_SuperMultiData.InspectionHeader.nFileType = FILETYPE_INSPECTION;
                m_strCulture = System.Threading.Thread.CurrentThread.CurrentUICulture.Name;
                if (m_dwFunctionMode == RUN_SUPERMULTI_MODE)
                {
                    // Both loop flags are set before the worker starts. timerChecker waits for the
                    // matching exe loop flag to go false before it restores the controls.
                    m_bSMThreadLoop = true;
                    m_bSMExeThreadLoop = true;
                    backgroundSMWorker.RunWorkerAsync();
                }
                else if (m_dwFunctionMode == RUN_SINGLEFORWARD_MODE)
                {
                    m_bSFThreadLoop = true;
                    m_bSFExeThreadLoop = true;
                    backgroundSMWorker.RunWorkerAsync();
                }

                m_bLogSave = false;

                // ピペット速度の取得
                byte[] txBuff = new byte[32];
                byte[] rxBuff = new byte[32];
                int nLength;

                nLength = 0;
                // The request holds only the command byte 26 in position 0, sent with length 3.
                // The 9-byte reply must echo 26 at [3], with STX at [0] and ETX at [8]. The speed
                // selection is at [6], and the pulse rate is a little-endian 16-bit value at [4]
                // and [5]. Example: [4] = 0x2C and [5] = 0x01 give 44 + 256 = 300.
                txBuff[nLength++] = 26;

                try
                {
                    // The mutex keeps this exchange from mixing with other users of
                    // m_SharedMemoryCtrl. The buffer is cleared first so an old reply is not read
                    // as this one.
                    m_SMMutex.WaitOne();
                    BleUtyCls.fnClearBleBuffermsec(ref m_SharedMemoryCtrl, 200, m_nDeviceNo);
                    BleUtyCls.fnSendSTXPacketData(ref m_SharedMemoryCtrl, txBuff, 3, m_nDeviceNo);
                    if (BleUtyCls.fnGetBleSTXPacket(ref m_SharedMemoryCtrl, ref rxBuff, 9, 3000, m_nDeviceNo) == true)//３秒
                    {
                        if ((rxBuff[0] == STX) && (rxBuff[3] == 26) && (rxBuff[8] == ETX))
                        {
                            m_nPipettySpeedSel = rxBuff[6];
                            m_nPipettySpeedPps = rxBuff[4] + (rxBuff[5] << 8);
                        }
                    }
                    else
                    {
                        // Only a timeout sets both speed fields to -1. A reply that arrives but
                        // fails the frame check leaves the previous values in place.
                        m_nPipettySpeedSel = -1;
                        m_nPipettySpeedPps = -1;
                    }
                    m_SMMutex.ReleaseMutex();
                }
                catch (System.Threading.AbandonedMutexException)
                {
                    // WaitOne throws AbandonedMutexException while still giving ownership to the
                    // caller, so the mutex is released here before the speeds are marked unknown.
                    m_SMMutex.ReleaseMutex();
                    m_nPipettySpeedSel = -1;
                    m_nPipettySpeedPps = -1;
                }
            }
        }

        /// <summary>

        /// 終了ボタン

        /// </summary>
        /// <param name="sender"></param>

        /// <param name="e"></param>
        private void btnEnd_Click(object sender, EventArgs e)
        {
            // Stops both reconnect loops first. The log is then saved, the device is disconnected
            // if that button is active, and the log file is closed before the form closes.
            m_bReconnectResLoop = false;
            m_bReconnectReqLoop = false;

            CheckandLogSave();

            if (btnDisconnect.Enabled)
            {
                btnDisconnect_Click(sender, e);
            }

            EndMakeLogFile();

            btnPatternRegist.Enabled = true;

            textAbsorbNum.Text = "";

            Close();
        }

        /// <summary>
        /// 停止ボタン

        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStop_Click(object sender, EventArgs e)
        {
            // Aborts the active run mode. Each mode follows the same steps: a local shortcut when
            // the worker is idle, an abort command to the device, then an error box or
            // AbortEndProc depending on the reply and the resulting status.
            byte[] txBuff = new byte[32];
            byte[] rxBuff = new byte[32];

            int nLength;
            bool bRetVal = false;

            m_bReconnectResLoop = false;
            m_bReconnectReqLoop = false;

            if (m_dwFunctionMode == RUN_SUPERMULTI_MODE)
            {
                // With the worker idle, the error-message status makes the button do nothing. A
                // disconnected device is reset on screen only, with no command sent.
                if (backgroundSMWorker.IsBusy == false)
                {
                    if (m_uPptSMStatus == P_SM_STATUS_DISP_ERR_MESSAGE)
                    {
                        return;
                    }

                    if (m_bDisconnect == true)
                    {
                        bRetVal = true;
                        m_uPptSMStatus = 0;
                        m_bAbortFlag = true;
                        SetDisplaybyPortOpenMode();
                        btnPatternRegist.Enabled = true;
                        btnPatternSelect.Enabled = true;
                        btnDelete.Enabled = true;
                        return;
                    }

                }

                // Sends CMD_SUPERMULTI_ABORT. A 7-byte reply with CMD_RESULT_ACK at [4] and ETX at
                // [6] is a success: it clears the status and sets m_bAbortFlag.
                nLength = 0;
                txBuff[nLength++] = CMD_SUPERMULTI_ABORT;

                try
                {
                    m_SMMutex.WaitOne();
                    BleUtyCls.fnClearBleBuffermsec(ref m_SharedMemoryCtrl, 200, m_nDeviceNo);
                    BleUtyCls.fnSendSTXPacketData(ref m_SharedMemoryCtrl, txBuff, 3, m_nDeviceNo);
                    if (BleUtyCls.fnGetBleSTXPacket(ref m_SharedMemoryCtrl, ref rxBuff, 7, 3000, m_nDeviceNo) == true)//３秒
                    {
                        if ((rxBuff[0] == STX) && (rxBuff[3] == CMD_SUPERMULTI_ABORT) && (rxBuff[4] == CMD_RESULT_ACK) && (rxBuff[6] == ETX))
                        {
                            bRetVal = true;
                            m_uPptSMStatus = 0;
                            m_bAbortFlag = true;
                        }
                        else if ((rxBuff[0] == STX) && (rxBuff[3] == CMD_SUPERMULTI_ABORT) && (rxBuff[4] == CMD_MOVING_ABORT) && (rxBuff[5] == ETX))
                        {
                            // A CMD_MOVING_ABORT reply counts as success only when m_bAbortFlag is
                            // already set. That flag is set by an earlier accepted abort and
                            // cleared by btnExecute.
                            if (m_bAbortFlag == true)
                            {
                                bRetVal = true;
                                m_uPptSMStatus = 0;
                            }
                            else
                            {
                                bRetVal = false;
                            }
                        }
                    }
                    else
                    {
                        bRetVal = false;
                    }
                    m_SMMutex.ReleaseMutex();
                }
                catch (System.Threading.AbandonedMutexException)
                {
                    m_SMMutex.ReleaseMutex();
                    bRetVal = false;
                }

                // On timeout, a rejected reply, or an abandoned mutex, the user sees the failure
                // message and AbortEndProc is skipped.
                if (bRetVal == false)
                {
                    MessageBox.Show(Resources.ids_FailOffSuperMulti,
                                    Resources.ids_AplTitle, MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    return;
                }

                // m_uPptSMStatus is read again after the exchange. AbortEndProc runs only when it
                // holds one of these three states.
                if ((m_uPptSMStatus == P_SM_STATUS_MOVING_TO_ABORT_POSITION)
                    || (m_uPptSMStatus == P_SM_RE_START)
                    || (m_uPptSMStatus == P_SM_STATUS_MOVING_X_Y_FOR_Z_R_OPERATION))
                {
                    AbortEndProc();
                }
            }
            else if (m_dwFunctionMode == RUN_SINGLEFORWARD_MODE)
            {
                // Same sequence as the SuperMulti branch, using the single-forward status, its
                // error-loop status and CMD_SINGLEFORWARD_ABORT.
                if (backgroundSMWorker.IsBusy == false)
                {
                    if (m_uPptSFStatus == P_SF_STATUS_ERR_LOOP)
                    {
                        return;
                    }

                    if (m_bDisconnect == true)
                    {
                        bRetVal = true;
                        m_uPptSFStatus = 0;
                        m_bAbortFlag = true;
                        SetDisplaybyPortOpenMode();
                        btnPatternRegist.Enabled = true;
                        btnPatternSelect.Enabled = true;
                        btnDelete.Enabled = true;
                        return;
                    }

                }

                nLength = 0;
                txBuff[nLength++] = CMD_SINGLEFORWARD_ABORT;

                try
                {
                    m_SMMutex.WaitOne();
                    BleUtyCls.fnClearBleBuffermsec(ref m_SharedMemoryCtrl, 200, m_nDeviceNo);
                    BleUtyCls.fnSendSTXPacketData(ref m_SharedMemoryCtrl, txBuff, 3, m_nDeviceNo);
                    if (BleUtyCls.fnGetBleSTXPacket(ref m_SharedMemoryCtrl, ref rxBuff, 7, 3000, m_nDeviceNo) == true)//３秒
                    {
                        // The reply checks match the SuperMulti branch: ACK with ETX at [6], or
                        // CMD_MOVING_ABORT with ETX at [5], which is accepted only when
                        // m_bAbortFlag is set.
                        if ((rxBuff[0] == STX) && (rxBuff[3] == CMD_SINGLEFORWARD_ABORT) && (rxBuff[4] == CMD_RESULT_ACK) && (rxBuff[6] == ETX))
                        {
                            bRetVal = true;
                            m_uPptSFStatus = 0;
                            m_bAbortFlag = true;
                        }
                        else if ((rxBuff[0] == STX) && (rxBuff[3] == CMD_SINGLEFORWARD_ABORT) && (rxBuff[4] == CMD_MOVING_ABORT) && (rxBuff[5] == ETX))
                        {
                            if (m_bAbortFlag == true)
                            {
                                bRetVal = true;
                                m_uPptSFStatus = 0;
                            }
                            else
                            {
                                bRetVal = false;
                            }
                        }

                    }
                    else
                    {
                        bRetVal = false;
                    }
                    m_SMMutex.ReleaseMutex();
                }
                catch (System.Threading.AbandonedMutexException)
                {
                    m_SMMutex.ReleaseMutex();
                    bRetVal = false;
                }

                if (bRetVal == false)
                {
                    MessageBox.Show(Resources.ids_FailOffSuperSingle,
                                    Resources.ids_AplTitle, MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    return;
                }
                // The single-forward end processing runs for its own three abort or move-back
                // states.
                if ((m_uPptSFStatus == P_SF_STATUS_MOVING_TO_ABORT_POSITION)
                     || (m_uPptSFStatus == P_SF_STATUS_ERR_ABORT_MOVING_TO_ABORT_POSITION)
                     || (m_uPptSFStatus == P_SF_STATUS_ERR_ABORT_RETURN_TO_INSPECTION))
                {
                    AbortEndProc();
                }
            }
        }

        private void statusStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        private void cmbPipetty_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the pipette only takes effect in the two registration modes. It sets the
            // pipette class and the volume range kept in m_dPipettyMinVal and m_dPipettyMaxVal.
            // Example: PIPETTY_TYPE_200UL gives class 1 and a range of 1.0 to 250.0. Any other
            // index keeps the previous values.
            if ((m_dwFunctionMode == SF_REGISTRATION_MODE) || (m_dwFunctionMode == SM_REGISTRATION_MODE))
            {
                switch (cmbPipetty.SelectedIndex)
                {
                    case PIPETTY_TYPE_20UL:
                        m_dwPipettyClass = 0;
                        m_dPipettyMaxVal = 20.0;
                        m_dPipettyMinVal = 0.1;
                        break;
                    case PIPETTY_TYPE_200UL:
                        m_dwPipettyClass = 1;
                        m_dPipettyMaxVal = 250.0;
                        m_dPipettyMinVal = 1.0;
                        break;
                    case PIPETTY_TYPE_1000UL:
                        m_dwPipettyClass = 2;
                        m_dPipettyMaxVal = 1000.0;
                        m_dPipettyMinVal = 5.0;
                        break;
                    default:
                        break;
                }

            }
        }

        private void btnPatternSelect_Click(object sender, EventArgs e)
        {
            // m_bSelIndividually chooses which loader is used. Only a successful load refills the
            // grid and clears the absorb count. The status label is set only in SuperMulti run
            // mode.
            bool bRetVal = false;
            if (m_bSelIndividually == true)
            {
                bRetVal = LoadInspectionPattern();
            }
            else
            {
                bRetVal = LoadInspectionPattern2();
            }
            if (bRetVal == true)
            {
                SetInspectionDispData();
                textAbsorbNum.Text = "";
                if (m_dwFunctionMode == RUN_SUPERMULTI_MODE)
                {
                    labelStatus.Text = Resources.ids_Run;
                }
            }
        }

        private void btnPatternRegist_Click(object sender, EventArgs e)
        {
            textAbsorbNum.Text = "";

            // The grid is written to a pattern file only if GetInspectionDispData(true) succeeds.
            if (GetInspectionDispData(true) == true)
            {
                SaveInspectionPattern();
            }
        }

        /// <summary>
        /// Works in one of three ways on each call. If m_bAnimationStart is set, it shows the first
        /// frame for m_nAnimeType and swaps lblBikou for the picture. If m_bAnimationEnd is set, it
        /// swaps them back. Otherwise it picks the frame from m_nAnimePhase. Each flag is cleared
        /// when used, so it acts once per setting.
        /// </summary>
        private void DispAnimation()
        {
            if (m_bAnimationStart == true)
            {
                m_bAnimationStart = false;
                switch (m_nAnimeType)
                {
                    // A1A2A3 and type 5 both begin on A1, A3A2A1 begins on A3, and B3B2B1 begins
                    // on B3. Any other type keeps the current image.
                    case ANIME_TYPE_A1A2A3:
                        pictureBox1.Image = m_ImgAnime_A1;
                        break;
                    case ANIME_TYPE_A3A2A1:
                        pictureBox1.Image = m_ImgAnime_A3;
                        break;
                    case ANIME_TYPE_B3B2B1:
                        pictureBox1.Image = m_ImgAnime_B3;
                        break;
                    case 5:
                        pictureBox1.Image = m_ImgAnime_A1;
                        break;
                    default:
                        break;
                }
                lblBikou.Enabled = false;
                lblBikou.Visible = false;

                pictureBox1.Enabled = true;
                pictureBox1.Visible = true;
            }
            else if (m_bAnimationEnd == true)
            {
                m_bAnimationEnd = false;



                pictureBox1.Enabled = false;
                pictureBox1.Visible = false;



                lblBikou.Enabled = true;
                lblBikou.Visible = true;
            }
            else
            {
                // Each type maps the BLACK, YELLOW and RED phases to its three images in its own
                // order. Type 5 adds ANIME_PHASE_YELLOW_2, which shows A2 again, so its frames run
                // A1, A2, A3, A2.
                switch (m_nAnimeType)
                {
                    case ANIME_TYPE_A1A2A3:
                        switch (m_nAnimePhase)
                        {
                            case ANIME_PHASE_BLACK:
                                pictureBox1.Image = m_ImgAnime_A1;
                                break;
                            case ANIME_PHASE_YELLOW:
                                pictureBox1.Image = m_ImgAnime_A2;
                                break;
                            case ANIME_PHASE_RED:
                                pictureBox1.Image = m_ImgAnime_A3;
                                break;
                            default:
                                break;
                        }
                        break;
                    case ANIME_TYPE_A3A2A1:
                        switch (m_nAnimePhase)
                        {
                            case ANIME_PHASE_BLACK:
                                pictureBox1.Image = m_ImgAnime_A3;
                                break;
                            case ANIME_PHASE_YELLOW:
                                pictureBox1.Image = m_ImgAnime_A2;
                                break;
                            case ANIME_PHASE_RED:
                                pictureBox1.Image = m_ImgAnime_A1;
                                break;
                            default:
                                break;
                        }
                        break;
                    case ANIME_TYPE_B3B2B1:
                        switch (m_nAnimePhase)
                        {
                            case ANIME_PHASE_BLACK:
                                pictureBox1.Image = m_ImgAnime_B3;
                                break;
                            case ANIME_PHASE_YELLOW:
                                pictureBox1.Image = m_ImgAnime_B2;
                                break;
                            case ANIME_PHASE_RED:
                                pictureBox1.Image = m_ImgAnime_B1;
                                break;
                            default:
                                break;
                        }
                        break;
                    case 5:
                        switch (m_nAnimePhase)
                        {
                            case ANIME_PHASE_BLACK:
                                pictureBox1.Image = m_ImgAnime_A1;
                                break;
                            case ANIME_PHASE_YELLOW:
                                pictureBox1.Image = m_ImgAnime_A2;
                                break;
                            case ANIME_PHASE_RED:
                                pictureBox1.Image = m_ImgAnime_A3;
                                break;
                            case ANIME_PHASE_YELLOW_2:
                                pictureBox1.Image = m_ImgAnime_A2;
                                break;
                            default:
                                break;
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        private void SuperMultiInspectionForm_Paint(object sender, PaintEventArgs e)
        {
            // アニメーション中

            if (m_bAnimationRefresh == true)
            {

                // While m_bAnimationRefresh is set, the only thing updated is the animation frame.
                // The flag is then cleared and the method returns, which also skips the battery
                // indicator.
                DispAnimation();

                m_bAnimationRefresh = false;
                return;
            }
            else if (m_dwFunctionMode == SM_REGISTRATION_MODE || m_dwFunctionMode == RUN_SUPERMULTI_MODE)
            {
                // While the SuperMulti loop runs, a pending status text is shown once and then
                // cleared.
                if (m_bSMThreadLoop == true)
                {
                    if (m_strToolStrip1Text != "")
                    {
                        labelStatus.Text = m_strToolStrip1Text;
                        m_strToolStrip1Text = "";
                    }

                    if (m_nExeDispNum != m_nExeDispNumBk)
                    {
                        dataGridViewRegist.ClearSelection();

                        if (m_nExeDispNum > 0)
                        {
                            // m_nExeDispNum counts from 1, relative to the starting offset.
                            // Example: m_nStartOffs 2 and m_nExeDispNum 1 select grid row 2. A
                            // value of 0 or less leaves no row selected.
                            dataGridViewRegist.Rows[m_nStartOffs + m_nExeDispNum - 1].Selected = true;
                            // If the highlighted row is off screen, the grid scrolls to it. If
                            // that assignment throws, the grid scrolls down one row instead.
                            if (dataGridViewRegist.SelectedCells[0].Displayed == false)
                            {
                                try
                                {
                                    if (dataGridViewRegist.SelectedCells.Count > 0)
                                    {
                                        dataGridViewRegist.FirstDisplayedScrollingRowIndex = dataGridViewRegist.SelectedCells[0].RowIndex;
                                    }
                                }
                                catch (Exception)
                                {
                                    dataGridViewRegist.FirstDisplayedScrollingRowIndex += 1;
                                }
                            }
                        }
                    }
                    DispAnimation();
                }
                else
                {
                    // When no run is active, the grid is rebuilt from m_DispData. Entries with a
                    // negative volume or address are skipped. Volumes below 20 show one decimal
                    // (12.34 gives "12.3"); larger ones are rounded to whole numbers (150.6 gives
                    // "151").
                    if (m_strToolStrip1Text != "")
                    {
                        labelStatus.Text = m_strToolStrip1Text;
                        m_strToolStrip1Text = "";
                    }

                    int nPaletteMax;
                    double dValue;

                    nPaletteMax = GetPaletteMaxNumber();
                    for (int i = 0; i < nPaletteMax; i++)
                    {
                        if ((m_DispData[i].dValue >= 0) && (m_DispData[i].nAddressX >= 0) && (m_DispData[i].nAddressY >= 0))
                        {
                            dataGridViewRegist.Rows[i].Cells[2].Value = GetAddressXString(m_DispData[i].nAddressX);
                            dataGridViewRegist.Rows[i].Cells[1].Value = GetAddressYString(m_DispData[i].nAddressY);
                            dValue = m_DispData[i].dValue;
                            if (dValue < 20.0)
                            {
                                dataGridViewRegist.Rows[i].Cells[3].Value = dValue.ToString("#0.0");
                            }
                            else
                            {
                                dataGridViewRegist.Rows[i].Cells[3].Value = dValue.ToString("###");
                            }
                        }
                    }

                    // The end-of-animation flag is used here as well, so the picture is hidden
                    // even when no animation refresh was requested.
                    if (m_bAnimationEnd == true)
                    {
                        //アニメーション終了

                        m_bAnimationEnd = false;



                        pictureBox1.Enabled = false;

                        pictureBox1.Visible = false;



                        lblBikou.Enabled = true;

                        lblBikou.Visible = true;
                    }
                }
            }
            else if (m_dwFunctionMode == SF_REGISTRATION_MODE || m_dwFunctionMode == RUN_SINGLEFORWARD_MODE)
            {
                // Same as the SuperMulti branch, but it uses the single-forward loop flag and has
                // no exception handling around the scroll.
                if (m_bSFThreadLoop == true)
                {
                    if (m_strToolStrip1Text != "")
                    {
                        labelStatus.Text = m_strToolStrip1Text;
                        m_strToolStrip1Text = "";
                    }

                    if (m_nExeDispNum != m_nExeDispNumBk)
                    {
                        dataGridViewRegist.ClearSelection();

                        if (m_nExeDispNum > 0)
                        {
                            dataGridViewRegist.Rows[m_nStartOffs + m_nExeDispNum - 1].Selected = true;
                            if (dataGridViewRegist.SelectedCells[0].Displayed == false)
                            {
                                dataGridViewRegist.FirstDisplayedScrollingRowIndex = dataGridViewRegist.SelectedCells[0].RowIndex;
                            }
                        }
                    }
                    DispAnimation();
                }
                else
                {
                    if (m_strToolStrip1Text != "")
                    {
                        labelStatus.Text = m_strToolStrip1Text;
                        m_strToolStrip1Text = "";
                    }

                    int nPaletteMax;
                    double dValue;
                    nPaletteMax = GetPaletteMaxNumber();
                    for (int i = 0; i < nPaletteMax; i++)
                    {
                        if ((m_DispData[i].dValue >= 0) && (m_DispData[i].nAddressX >= 0) && (m_DispData[i].nAddressY >= 0))
                        {
                            dataGridViewRegist.Rows[i].Cells[2].Value = GetAddressXString(m_DispData[i].nAddressX);
                            dataGridViewRegist.Rows[i].Cells[1].Value = GetAddressYString(m_DispData[i].nAddressY);
                            dValue = m_DispData[i].dValue;

                            // Same volume formatting as SuperMulti, with "####" for whole numbers.
                            if (dValue >= 20.0)
                            {
                                dataGridViewRegist.Rows[i].Cells[3].Value = dValue.ToString("####");
                            }
                            else
                            {
                                dataGridViewRegist.Rows[i].Cells[3].Value = dValue.ToString("#0.0");
                            }
                            // The mix volume goes in column 4. A value of 0 or -1 leaves the cell
                            // blank; values above 0 and below 20 get one decimal; larger values
                            // are rounded whole numbers.
                            dValue = m_DispData[i].dMixValue;
                            if (dValue >= 20.0)
                            {
                                dataGridViewRegist.Rows[i].Cells[4].Value = dValue.ToString("####");
                            }
                            else if (dValue > 0)
                            {
                                dataGridViewRegist.Rows[i].Cells[4].Value = dValue.ToString("#0.0");
                            }
                            else
                            {
                                dataGridViewRegist.Rows[i].Cells[4].Value = "";
                            }
                        }
                    }

                    if (m_bAnimationEnd == true)
                    {

                        //アニメーション終了

                        m_bAnimationEnd = false;



                        pictureBox1.Enabled = false;

                        pictureBox1.Visible = false;



                        lblBikou.Enabled = true;

                        lblBikou.Visible = true;
                    }
                }
            }

            // The battery bars are updated only when the level differs from the one already shown.
            // FULL fills all three bars, NORMAL fills bars 3 and 2, SHORTAGE fills bar 3 only, and
            // any other level empties all three. m_nBatLevelDisp then records the level that is
            // shown.
            if (m_nBatLevel != m_nBatLevelDisp)
            {
                if (m_nBatLevel == BAT_LEVEL_FULL)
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
                else if (m_nBatLevel == BAT_LEVEL_NORMAL)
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
                else if (m_nBatLevel == BAT_LEVEL_SHORTAGE)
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
                else
                {
                    prgrsBat3.Value = 0;
                    prgrsBat2.Value = 0;
                    prgrsBat1.Value = 0;
                }
                m_nBatLevelDisp = m_nBatLevel;
            }
        }


        /// <summary>
        /// Checks a start/end selection and turns it into row numbers. Either value negative, or
        /// start after end, returns false with both ref values unchanged. Either value being 0
        /// means the full range from 0 to GetPaletteMaxNumber() - 1. Otherwise the selections are
        /// copied. Example: (0, 5) gives the full range, (3, 5) gives 3 and 5, and (5, 3) fails.
        /// </summary>
        private bool CheckExeNumber(ref int nStartNo, ref int nEndNo, int nStartSel, int nEndSel)
        {
            bool bRetVal = true;

            if ((nStartSel < 0) || (nEndSel < 0))
            {
                bRetVal = false;
            }
            else if ((nStartSel == 0) || (nEndSel == 0))
            {
                nStartNo = 0;
                nEndNo = GetPaletteMaxNumber() - 1;
            }
            else if (nStartSel > nEndSel)
            {
                bRetVal = false;
            }
            else
            {
                nStartNo = nStartSel;
                nEndNo = nEndSel;
            }

            return bRetVal;
        }

        private void cmbExeStart_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void cmbExeEnd_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Forwards to the start-selection handler, so both combos react the same way.
            cmbExeStart_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// 実行状態チェッカー

        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timerChecker_Tick(object sender, EventArgs e)
        {
            // In SuperMulti mode, nothing is restored until the exe loop flag has dropped, Execute
            // is still disabled, and a pipette is selected. The buttons are restored only while a
            // device is connected.
            if (m_dwFunctionMode == RUN_SUPERMULTI_MODE)
            {
                if (  (m_bSMExeThreadLoop == false)
                    && (btnExecute.Enabled != true) 
                    && (m_nPipettySelected != -1))
                {
                    if (m_nDeviceNo >= 0)
                    {
                        btnPatternRegist.Enabled = true;
                        btnPatternSelect.Enabled = true;
                        btnDelete.Enabled = true;
                        btnExecute.Enabled = true;
                        btnEnd.Enabled = true;
                        btnStop.Enabled = false;

                        if (m_bSelIndividually == false)
                        {
                            cmbPipettyProSel.Enabled = true;
                        }


                        // The palette sizes here match Pattern96DataInit: 12x8 by default, 12x1,
                        // 8x1, 24x16, 6x4, 3x2, or m_nPaletteX by m_nPaletteY for palette 6.
                        // Palette 7 has no map to reset.
                        if (m_nPaletteSel != 7)
                        {
                            int nx = 12;
                            int ny = 8;
                            if (m_nPaletteSel == 1)
                            {
                                nx = 12;
                                ny = 1;
                            }
                            else if (m_nPaletteSel == 2)
                            {
                                nx = 8;
                                ny = 1;
                            }
                            else if (m_nPaletteSel == 3)
                            {
                                nx = 24;
                                ny = 16;
                            }
                            else if (m_nPaletteSel == 4)
                            {
                                nx = 6;
                                ny = 4;
                            }
                            else if (m_nPaletteSel == 5)
                            {
                                nx = 3;
                                ny = 2;
                            }
                            else if (m_nPaletteSel == 6)
                            {
                                nx = m_nPaletteX;
                                ny = m_nPaletteY;
                            }
                            for (int x = 0; x < nx; x++)
                            {
                                for (int y = 0; y < ny; y++)
                                {
                                    // Only the run states (prepared, running, absorbed, exhausted,
                                    // ended) go back to EXE_REGISTERED. Cells holding -1 and any
                                    // other state are left alone.
                                    if (m_nInspect[x, y] != -1)
                                    {
                                        if ((m_nInspect[x, y] == EXE_END)
                                            || (m_nInspect[x, y] == EXE_EXHAUST)
                                            || (m_nInspect[x, y] == EXE_ABSORBED)
                                            || (m_nInspect[x, y] == EXE_PREPARED)
                                            || (m_nInspect[x, y] == EXE_RUN))
                                        {
                                            m_nInspect[x, y] = EXE_REGISTERED;
                                        }


                                    }
                                }
                            }
                            dGV96PatInspect.Invalidate();
                        }
                    }
                    // The rows from m_nAbsorbStart up to, but not including, m_nAbsorbEnd get the
                    // default back colour again. Both values are then set to -1 so this happens
                    // once. This runs even when the device number is negative.
                    if ((m_nAbsorbStart >= 0) && (m_nAbsorbEnd >= 0))
                    {
                        for (int i = m_nAbsorbStart; i < m_nAbsorbEnd; i++)
                        {
                            dataGridViewRegist.Rows[i].DefaultCellStyle.BackColor = m_defaultCellStyle.BackColor;
                        }
                        dataGridViewRegist.Invalidate();
                        m_nAbsorbStart = -1;
                        m_nAbsorbEnd = -1;
                    }
                    // Returns the grid to the selection mode it had before btnExecute switched it
                    // to full-row selection.
                    dataGridViewRegist.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
                }
            }
            else if (m_dwFunctionMode == RUN_SINGLEFORWARD_MODE)
            {
                // In single-forward mode, the device check is part of the condition, and the rest
                // of the restoring is done by PipetteEndProc.
                if (  (m_bSFExeThreadLoop == false) 
                    && (btnExecute.Enabled != true) 
                    && (m_nPipettySelected != -1) 
                    && (m_nDeviceNo >= 0))
                {
                    PipetteEndProc();
                }
            }
            
            // The battery is polled only while connected and while the worker is idle. The counter
            // must go past CHECK_THREAD_INTERVAL, so if that value were 10, the poll would run on
            // every 11th tick.
            if (m_nDeviceNo >= 0 && backgroundSMWorker.IsBusy == false)
            {
                m_nVBatCheckCount++;
                if (m_nVBatCheckCount > CHECK_THREAD_INTERVAL)
                {
                    GetVBatLevel();
                    prgrsBat1.Invalidate();
                    prgrsBat2.Invalidate();
                    prgrsBat3.Invalidate();
                    m_nVBatCheckCount = 0;
                }
            }

            // Log-file requests raised by flags are carried out here on the timer. Each flag is
            // cleared after its call.
            if (m_bPrepareMakeLogFile == true)
            {
                PrepareMakeLogFile();
                m_bPrepareMakeLogFile = false;
            }
            if (m_bEndMakeLogFile == true)
            {
                EndMakeLogFile();
                m_bEndMakeLogFile = false;
            }
        }

        private void DispDataInit()
        {
            // Sets every m_DispData entry, up to MAX_DISPENSE_NUMBER, to -1. Paint and the delete
            // shift treat -1 as an empty entry.
            for (int i = 0; i < MAX_DISPENSE_NUMBER; i++)
            {
                m_DispData[i].dValue = -1;
                m_DispData[i].dMixValue = -1;
                m_DispData[i].nAddressX = -1;
                m_DispData[i].nAddressY = -1;
            }
        }

        private void dgvRegistDispInit()
        {
            int nPaletteMax;

            // Blanks columns 1 to 4 for each row the current palette uses. Column 0 and any rows
            // beyond the palette are untouched.
            nPaletteMax = GetPaletteMaxNumber();
            for (int i = 0; i < nPaletteMax; i++)
            {
                dataGridViewRegist.Rows[i].Cells[1].Value = "";
                dataGridViewRegist.Rows[i].Cells[2].Value = "";
                dataGridViewRegist.Rows[i].Cells[3].Value = "";
                dataGridViewRegist.Rows[i].Cells[4].Value = "";
            }
        }

        private void Pattern96DataInit()
        {
            // cx and cy are the last X and Y indices of the palette, both inclusive, and default
            // to a 12x8 layout. Example: palette 4 gives cx 5 and cy 3, so 6 x 4 = 24 cells are
            // registered. Palette 7, or palette 6 with a zero size, gives -1, so no cell is
            // registered.
            int cx = 11;
            int cy = 7;
            int imax = 24;
            int jmax = 16;

            if (m_nPaletteSel == 1)
            {
                cx = 11;
                cy = 0;
            }
            else if (m_nPaletteSel == 2)
            {
                cx = 7;
                cy = 0;
            }
            else if (m_nPaletteSel == 3)
            {
                cx = 23;
                cy = 15;
            }
            else if (m_nPaletteSel == 4)
            {
                cx = 5;
                cy = 3;
            }
            else if (m_nPaletteSel == 5)
            {
                cx = 2;
                cy = 1;
            }
            else if (m_nPaletteSel == 7)
            {
                cx = -1;
                cy = -1;
            }
            else if (m_nPaletteSel == 6)
            {
                cx = m_nPaletteX - 1;
                cy = m_nPaletteY - 1;
            }

            // The whole 24x16 map is first marked unused, so cells left over from a larger palette
            // do not stay registered.
            for (int i = 0; i < imax; i++)
            {
                for (int j = 0; j < jmax; j++)
                {
                    m_nInspect[i, j] = PALLETGRID_UNUSED_COLOR;
                }
            }

            for (int i = 0; i <= cx; i++)
            {
                for (int j = 0; j <= cy; j++)
                {
                    m_nInspect[i, j] = PALLETGRID_REGIST_COLOR;
                }
            }

        }

        private void GetVBatLevel()
        {

            byte[] txBuff = new byte[32];
            byte[] rxBuff = new byte[32];

            // Skips the poll while disconnected, in XOFF mode, or while the send buffer still
            // holds data. This keeps the query from interleaving with traffic already queued.
            if (m_bDisconnect == true)
            {
                return;
            }
            if (m_bXoffMode == true)
            {
                return;
            }

            if (m_SharedMemoryCtrl.GetSendBuffDataNumber(m_nDeviceNo) != 0)
            {
                return;
            }

            int nLength;

            nLength = 0;
            txBuff[nLength++] = CMD_GET_VBAT_LEVEL;

            // This exchange has no handler for AbandonedMutexException. The buffer is cleared with
            // a 0 ms wait. The 8-byte reply must echo CMD_GET_VBAT_LEVEL at [3] with ETX at [7],
            // and the level is read from [5]. A timeout or a bad frame keeps the previous level.
            m_SMMutex.WaitOne();
            BleUtyCls.fnClearBleBuffermsec(ref m_SharedMemoryCtrl, 0, m_nDeviceNo);
            BleUtyCls.fnSendSTXPacketData(ref m_SharedMemoryCtrl, txBuff, 3, m_nDeviceNo);
            if(BleUtyCls.fnGetBleSTXPacket(ref m_SharedMemoryCtrl, ref rxBuff, 8, 3000, m_nDeviceNo) == true)//３秒
            {
                if ((rxBuff[0] == STX) && (rxBuff[3] == CMD_GET_VBAT_LEVEL)
                    && (rxBuff[7] == ETX))
                {
                    m_nBatLevel = rxBuff[5];
                }
            }
            m_SMMutex.ReleaseMutex();

            // When the level has changed, the whole form is invalidated and the paint is processed
            // at once, so the Paint handler redraws the battery bars straight away.
            if (m_nBatLevel != m_nBatLevelDisp)
            {
                this.Invalidate(true);
                Application.DoEvents();
            }
        }

        private void dataGridViewRegist_CellClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void groupTestInput_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// パターンリストのselectセルをクリップボードにコピー
        /// </summary>
        private void coToolStripMenuItem_Copy_Click(object sender, EventArgs e)
        {
            // GetClipboardContent returns null when no cells are selected, so the clipboard is
            // only replaced when there is something to copy.
            DataObject clipboardContent = dataGridViewRegist.GetClipboardContent();
            if (clipboardContent != null)
            {
                Clipboard.SetDataObject(clipboardContent);
            }
        }
    }
}
