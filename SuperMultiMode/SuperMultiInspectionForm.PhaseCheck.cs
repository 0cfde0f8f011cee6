/*
 * Polls the connected device in a loop on a BackgroundWorker and turns each function code it
 * reports into form state: a status value, the status-bar text, an optional popup MessageForm and
 * an animation. backgroundSMWorker_DoWork picks one of two loops by m_dwFunctionMode: a SuperMulti
 * loop for the 0xA00 code group and a SingleForward loop for the 0xB00 and 0x600 groups. Each pass
 * checks the port with CheckBlePort, reads one code through BleUtyCls.fnGetPipettyFunction while
 * holding m_SMMutex, acts on the code, answers any reconnect request and then sleeps
 * CHECK_THREAD_INTERVAL. A loop ends when its loop flag is cleared, when the port reports a
 * disconnect, or when the user cancels after repeated read failures. Abort is handed to the UI
 * thread through ReportProgress(16), which the ProgressChanged handler turns into a call to
 * AbortEndProc.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using LormeNix.UserClass;

namespace SuperMultiMode
{
    public partial class SuperMultiInspectionForm : Form
    {
        #region (SuperMultiPhase)
        /// <summary>
        /// Runs the SuperMulti polling loop until m_bSMThreadLoop is false. Each status case
        /// changes m_uPptSMStatus and the UI only on the first poll that brings a new code, so the
        /// status field works as "already handled". On exit it clears m_bSMExeThreadLoop or
        /// m_bSMThreadLoop and sets m_bPrepareMakeLogFile, and the rest of the form reads those
        /// flags.
        /// </summary>
        private void SuperMultiPhaseCheckThread()
        {
            byte[] bySendBuff = new byte[32];
            // fnGetPipettyFunction fills this 32-byte buffer on each read, and byte 6 of it is
            // copied into m_nBatLevel.
            byte[] byReceiveBuff = new byte[32];
            bool bRet = false;
            ushort uwPptFunction = 0;
            // Starts at 0xffff so the first code read can never equal it. The 0x100-group end
            // check in the default case needs the same code on two polls in a row, so one stray
            // read cannot end the mode.
            ushort uwPrePptFunction = 0xffff;
            bool bDisconnect = false;

            // Counts consecutive failed reads. Any successful read resets it to zero, and only the
            // seventh failure in a row (count greater than 6) brings up the Retry/Cancel dialog.
            int nConnectRetryCnt = 0;
            // Each run starts its counters at zero. m_nAbsorbExeNum is later compared with
            // InspectionHeader.nAbsorbNumber in the 0xA14 case.
            m_nExeNum = 0;
            m_nExeDispNum = 0;
            m_nAbsorbExeNum = 0;
            m_bAbsorbWait = false;
            // The flag is read again on every pass. This method clears it when the user picks
            // Cancel and when a 0x100-group code repeats.
            while (m_bSMThreadLoop)
            {
                bRet = false;
                bDisconnect = false;
                // check port open
                bRet = CheckBlePort(ref bDisconnect);
                // CheckBlePort reported a disconnect, so the method flags a log file and the
                // disconnect, stops the execution loop and returns at once. That return skips the
                // EndAnimation after the loop, but backgroundSMWorker_DoWork calls EndAnimation
                // after this method returns.
                if (bDisconnect)
                {
                    m_bPrepareMakeLogFile = true;
                    m_bDisconnect = true;
                    m_bSMExeThreadLoop = false;
                    bRet = false;
                    return;
                }
                // The port is not ready but not disconnected. The loop repaints if there is status
                // text, pumps messages, waits one interval and tries again without reading from
                // the device.
                if (bRet == false)
                {
                    if (m_strToolStrip1Text != "")
                    {
                        this.Invalidate();
                    }
                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep(CHECK_THREAD_INTERVAL);
                    continue;
                }
                // get pipetty status message
                if (bRet == true)
                {
                    try
                    {
                        // Holds m_SMMutex so the read and the buffer clear on m_SharedMemoryCtrl
                        // do not interleave with other code that takes the same mutex. Every path
                        // out of this try releases it: the Cancel branch releases before
                        // returning, all other paths release after the if/else, and the catch
                        // releases too.
                        m_SMMutex.WaitOne();
                        // bRet now means "a code was read", and it gates the function switch
                        // below. uwPptFunction keeps its previous value when the read fails.
                        bRet = BleUtyCls.fnGetPipettyFunction(ref m_SharedMemoryCtrl, ref uwPptFunction, m_nDeviceNo, byReceiveBuff);
                        if (bRet == false)
                        {
                            nConnectRetryCnt++;
                            // After each failed read the device buffer is cleared before the next
                            // attempt, so stale bytes do not carry into the next poll.
                            BleUtyCls.fnClearBleBuffermsec(ref m_SharedMemoryCtrl, 500, m_nDeviceNo);
                            // Worked example: failures one through six only clear the buffer and
                            // try again on the next pass, and the seventh failure reaches this
                            // block.
                            if (nConnectRetryCnt > 6)
                            {
                                // 0x0003F000 is not one of the states listed for the battery
                                // update below, so m_nBatLevel stays unchanged until a status case
                                // moves the state on. Setting uwPrePptFunction to 0xAFF means a
                                // 0x100-group code read right after a reconnect cannot match the
                                // previous code, so two fresh reads are still needed to end the
                                // mode.
                                m_uPptSMStatus = 0x0003F000;
                                uwPrePptFunction = 0xAFF;
                                m_bPrepareMakeLogFile = true;
                                m_strToolStrip1Text = Properties.Resources.ids_PipettyBusy;
                                // Closes and disposes any popup and clears m_bMessageFlag, so a
                                // later 0xA20 or 0xA90 builds a new form and does not reuse a
                                // disposed one.
                                if (m_bMessageFlag)
                                {
                                    m_MessageFrm.m_strMessage = "";
                                    m_MessageFrm.Close();
                                    m_MessageFrm.Dispose();
                                    m_bMessageFlag = false;
                                }
                                // A pending absorb wait is counted as one completed absorb. The
                                // 0xA24–0xA2C, 0xA34, 0xA38 and 0xA90 cases do the same
                                // bookkeeping.
                                if (m_bAbsorbWait)
                                {
                                    m_nAbsorbExeNum++;
                                    m_bAbsorbWait = false;
                                }
                                this.Invalidate();
                                bRet = false;
                                // The dialog appears on the default desktop, and this thread
                                // blocks until the user answers. m_SMMutex is still held during
                                // that time, so any code waiting on the mutex waits for the answer
                                // as well.
                                if (MessageBox.Show((Properties.Resources.ids_DisconnectPort_r),
                                            Properties.Resources.ids_AplTitle,
                                            MessageBoxButtons.RetryCancel,
                                            MessageBoxIcon.Error,
                                            MessageBoxDefaultButton.Button1,
                                            MessageBoxOptions.DefaultDesktopOnly)
                                            == DialogResult.Retry)
                                {
                                    // Retry reconnects and resets the failure count. Control then
                                    // falls through to the mutex release, and because bRet is
                                    // false no code is handled on this pass.
                                    ReConnectionBT(true);
                                    nConnectRetryCnt = 0;
                                }
                                else
                                {
                                    // On Cancel the mutex is released here because return skips
                                    // the release after the if/else. The polling loop then stops.
                                    m_bDisconnect = true;
                                    m_bSMThreadLoop = false;
                                    m_SMMutex.ReleaseMutex();
                                    return;
                                }
                            }
                        }
                        else
                        {
                            // On a successful read, m_uPptFunction publishes the raw code to the
                            // rest of the form.
                            nConnectRetryCnt = 0;
                            m_uPptFunction = uwPptFunction;
                            // Battery level is refreshed from byte 6 only while the state is one
                            // of these values. In any other state the last level is kept.
                            switch (m_uPptSMStatus)
                            {
                                case 0x00000000:
                                case 0x00010000:
                                case 0x00020000:
                                case 0x00030000:
                                case P_SM_REST_EXHAUST_WAIT:
                                case P_SM_RE_START:
                                case 0x00100000:
                                    m_nBatLevel = byReceiveBuff[6];
                                    break;
                                default:
                                    break;
                            }
                        }
                        m_SMMutex.ReleaseMutex();
                    }
                    catch (AbandonedMutexException)
                    {
                        m_SMMutex.ReleaseMutex();
                        bRet = false;
                    }
                }
                // Do Function
                if (bRet == true)
                {
                    // Most cases compare m_uPptSMStatus with their target state, so their UI work
                    // runs once per entry. For example, 0xA20 read on three polls in a row shows
                    // the popup on the first poll and only pumps messages on the next two. Each
                    // case records the code in uwPrePptFunction.
                    switch (uwPptFunction)
                    {
                    // The state moves to 0x00010000 and the animation starts only when SMStartProc
                    // returns true. If it returns false, the next poll with the same code calls it
                    // again.
                    case 0xA00:       /* 0xA00 */
                    case 0xA10:       /* 0xA10 */
                        if (m_uPptSMStatus != 0x00010000)
                        {
                            if (SMStartProc())
                            {
                                m_uPptSMStatus = 0x00010000;
                                StartAnimation(ANIME_TYPE_A1A2A3);
                            }
                        }
                        uwPrePptFunction = uwPptFunction;
                        break;

                    case 0xA14:       /* 0xA14 */
                        // While fewer absorbs have been counted than the header's nAbsorbNumber
                        // and no abort is flagged, this code acts like a start. For example, with
                        // nAbsorbNumber 3 and m_nAbsorbExeNum 3, control goes to the else branch
                        // and then to abort or restart.
                        if ((m_nAbsorbExeNum < m_SuperMultiData.InspectionHeader.nAbsorbNumber) && !m_bAbortFlag)
                        {
                            if (m_uPptSMStatus != 0x00010000)
                            {
                                if (SMStartProc())
                                {
                                    m_uPptSMStatus = 0x00010000;
                                    StartAnimation(ANIME_TYPE_A1A2A3);
                                }
                            }
                        }
                        else
                        {
                            if (m_bAbortFlag)
                            {
                                // The state is set to P_SM_ABORT before reporting, so repeated
                                // 0xA14 reads do not abort again. ReportProgress(16) makes the
                                // ProgressChanged handler run AbortEndProc, and SMAbortProc then
                                // runs on this thread.
                                if (m_uPptSMStatus != P_SM_ABORT)
                                {
                                    m_uPptSMStatus = P_SM_ABORT;
                                    backgroundSMWorker.ReportProgress(16, "");
                                    SMAbortProc();
                                }
                            }
                            else
                            {
                                if (m_uPptSMStatus != P_SM_RE_START)
                                {
                                    // P_SM_RE_START is only recorded when SMReStartProc returns
                                    // true, so a failed restart is tried again on the next 0xA14
                                    // poll.
                                    if (SMReStartProc())
                                    {
                                        m_uPptSMStatus = P_SM_RE_START;
                                    }
                                }
                            }
                        }
                        uwPrePptFunction = uwPptFunction;
                        break;

                    case 0xA20:       /* 0xA20 */
                        if (m_uPptSMStatus != 0x00020000)
                        {
                            // Shows the absorb prompt in the status bar. A popup is created only
                            // when the m_bPopupMessage setting is on and no popup is open. An open
                            // popup gets its message swapped and is repainted.
                            m_strToolStrip1Text = (Properties.Resources.ids_WaitAbsorb);
                            if (!m_bMessageFlag)
                            {
                                if (Properties.Settings.Default.m_bPopupMessage)
                                {
                                    m_MessageFrm = new MessageForm();
                                    m_MessageFrm.m_strMessage = Properties.Resources.ids_AbsorbPlease;
                                    m_MessageFrm.Show();
                                    m_bMessageFlag = true;
                                    Application.DoEvents();
                                }
                            }
                            else
                            {
                                m_MessageFrm.m_strMessage = Properties.Resources.ids_AbsorbPlease;
                                m_MessageFrm.Invalidate();
                            }
                            m_uPptSMStatus = 0x00020000;
                        }
                        else
                        {
                            // While the state is already 0x00020000, each further 0xA20 poll only
                            // pumps messages so the open popup stays responsive.
                            Application.DoEvents();
                        }
                        uwPrePptFunction = uwPptFunction;
                        break;

                    case 0xA24:       /* 0xA24 */
                    case 0xA28:       /* 0xA28 */
                    case 0xA2C:       /* 0xA2C */
                        // These three codes share one state, so moving between them does not
                        // repeat the entry work. On entry the popup is closed and a pending absorb
                        // is counted.
                        if (m_uPptSMStatus != 0x00020010)
                        {
                            m_strToolStrip1Text = (Properties.Resources.ids_Absorb);
                            if (m_bMessageFlag)
                            {
                                m_MessageFrm.m_strMessage = "";
                                m_MessageFrm.Close();
                                m_MessageFrm.Dispose();
                                m_bMessageFlag = false;
                            }
                            if (m_bAbsorbWait)
                            {
                                m_nAbsorbExeNum++;
                                m_bAbsorbWait = false;
                            }
                            m_uPptSMStatus = 0x00020010;
                        }
                        uwPrePptFunction = uwPptFunction;
                        break;

                    case 0xA30:       /* 0xA30 */
                        // This case has no state guard. SMExhaustProc is called on every poll that
                        // reads 0xA30, and the state and animation are set each time it returns
                        // true.
                        if (SMExhaustProc())
                        {
                            m_uPptSMStatus = 0x00070000;
                            StartAnimation(ANIME_TYPE_A3A2A1);
                        }
                        uwPrePptFunction = uwPptFunction;
                        break;

                    case 0xA34:       /* 0xA34 */
                        // On entry to the dispense wait, the status text is set, the popup is
                        // closed and a pending absorb is counted.
                        if (m_uPptSMStatus != 0x00030000)
                        {
                            m_strToolStrip1Text = (Properties.Resources.ids_WaitDispense);
                            if (m_bMessageFlag)
                            {
                                m_MessageFrm.m_strMessage = "";
                                m_MessageFrm.Close();
                                m_MessageFrm.Dispose();
                                m_bMessageFlag = false;
                            }
                            if (m_bAbsorbWait)
                            {
                                m_nAbsorbExeNum++;
                                m_bAbsorbWait = false;
                            }
                            m_uPptSMStatus = 0x00030000;
                        }
                        uwPrePptFunction = uwPptFunction;
                        break;

                    case 0xA38:       /* 0xA38 */
                        // Same bookkeeping as 0xA34, except that the popup is closed before the
                        // status text is set.
                        if (m_uPptSMStatus != 0x00030010)
                        {
                            if (m_bMessageFlag)
                            {
                                m_MessageFrm.m_strMessage = "";
                                m_MessageFrm.Close();
                                m_MessageFrm.Dispose();
                                m_bMessageFlag = false;
                            }
                            m_strToolStrip1Text = (Properties.Resources.ids_Dispense);
                            if (m_bAbsorbWait)
                            {
                                m_nAbsorbExeNum++;
                                m_bAbsorbWait = false;
                            }
                            m_uPptSMStatus = 0x00030010;
                        }
                        uwPrePptFunction = uwPptFunction;
                        break;

                    case 0xA40:       /* 0xA40 */
                        // Moves to 0x00010000 and starts the animation without calling
                        // SMStartProc, unlike 0xA00 and 0xA10.
                        if (m_uPptSMStatus != 0x00010000)
                        {
                            m_uPptSMStatus = 0x00010000;
                            StartAnimation(ANIME_TYPE_A1A2A3);
                        }
                        uwPrePptFunction = uwPptFunction;
                        break;

                    case 0xA90:       /* 0xA90 */
                        // On entry the popup is shown or updated the same way as in 0xA20, a
                        // pending absorb is counted, and the B3B2B1 animation starts. Later polls
                        // with the same code only pump messages.
                        if (m_uPptSMStatus != P_SM_REST_EXHAUST_WAIT)
                        {
                            m_strToolStrip1Text = (Properties.Resources.ids_WaitDispenseRest);
                            if (!m_bMessageFlag)
                            {
                                if (Properties.Settings.Default.m_bPopupMessage)
                                {
                                    m_MessageFrm = new MessageForm();
                                    m_MessageFrm.m_strMessage = Properties.Resources.ids_DispenseRestNow;
                                    m_MessageFrm.Show();
                                    m_bMessageFlag = true;
                                    Application.DoEvents();
                                }
                            }
                            else
                            {
                                m_MessageFrm.m_strMessage = Properties.Resources.ids_DispenseRestNow;
                                m_MessageFrm.Invalidate();
                            }
                            if (m_bAbsorbWait)
                            {
                                m_nAbsorbExeNum++;
                                m_bAbsorbWait = false;
                            }

                            m_uPptSMStatus = P_SM_REST_EXHAUST_WAIT;
                            StartAnimation(ANIME_TYPE_B3B2B1);
                        }
                        else
                        {
                            Application.DoEvents();
                        }
                        uwPrePptFunction = uwPptFunction;
                        break;

                    case 0xAA0:       /* 0xAA0 */
                    case 0xAB0:       /* 0xAB0 */
                    case 0xAC0:       /* 0xAC0 */
                        // All three codes map to P_SM_END_BUSY, so the end-process text is set
                        // only once.
                        if (m_uPptSMStatus != P_SM_END_BUSY)
                        {
                            m_strToolStrip1Text = (Properties.Resources.ids_EndProcess);
                            m_uPptSMStatus = P_SM_END_BUSY;
                        }
                        uwPrePptFunction = uwPptFunction;
                        break;
                    default:
                        // Any other code whose high byte is 0x0A resets the state to zero. The
                        // next known code then always counts as a new entry and repeats its entry
                        // work.
                        if ((uwPptFunction & 0xFF00) == 0xA00)
                        {
                            m_uPptSMStatus = 0x00000000;
                        }
                        else if ((uwPptFunction & 0xFF00) == 0x100)
                        {
                            // A 0x100-group code ends the mode only if the same code was read on
                            // the previous poll. For example, 0x105 then 0x105 ends it, while
                            // 0x105 then 0x106 does nothing. On end, the popup is closed, both
                            // loop flags are cleared and the log file is requested.
                            if (uwPrePptFunction == uwPptFunction)
                            {
                                m_strToolStrip1Text = Properties.Resources.ids_EndSMModeByPipetty;
                                if (m_bMessageFlag)
                                {
                                    m_MessageFrm.m_strMessage = "";
                                    m_MessageFrm.Close();
                                    m_MessageFrm.Dispose();
                                    m_bMessageFlag = false;
                                }
                                m_bSMThreadLoop = false;
                                m_bSMExeThreadLoop = false;
                                m_bPrepareMakeLogFile = true;
                                m_uPptSMStatus = 0x00100000;
                                EndAnimation();
                            }
                        }
                        uwPrePptFunction = uwPptFunction;
                        break;
                    }
                    // Repaints and pumps messages after any case that left status text, so the new
                    // text is shown before the thread sleeps.
                    if (m_strToolStrip1Text != "")
                    {
                        this.Invalidate();
                        System.Windows.Forms.Application.DoEvents();
                    }
                }
                // Reconnect request check
                if (m_bReconnectReq)
                {
                    m_bReconnectRes = true;
                    m_bReconnectResLoop = true;
                    while (m_bReconnectResLoop)
                    {
                        Application.DoEvents();
                        Thread.Sleep(20);
                        if (!m_bReconnectReq)
                        {
                            m_bReconnectResLoop = false;
                        }
                    }
                }
                // The fixed wait between polls sets how often the device is read.
                System.Threading.Thread.Sleep(CHECK_THREAD_INTERVAL);
            }
            // Stops the animation when the loop ends because its flag was cleared.
            EndAnimation();
        }
        #endregion
        #region (SingleForWard)
        /// <summary>
        /// Runs the SingleForward polling loop until m_bSFThreadLoop is false. It has the same
        /// structure as the SuperMulti loop but keeps its state in m_uPptSFStatus, handles the
        /// 0xB00 group and the 0x600 mixing codes, and does not touch the absorb counters. It
        /// shares m_SMMutex and m_SharedMemoryCtrl with the SuperMulti loop.
        /// </summary>
        private void SingleForwardPhaseCheckThread()
        {
            byte[] bySendBuff = new byte[32];
            byte[] byReceiveBuff = new byte[32];
            bool bRet = false;
            ushort uwPptFunction = 0;
            ushort uwPrePptFunction = 0xffff;
            bool bDisconnect = false;

            // Same rule as in the SuperMulti loop: any success resets the count, and the seventh
            // consecutive failure prompts the user.
            int nConnectRetryCnt = 0;
            m_nExeNum = 0;
            m_nExeDispNum = 0;
            while (m_bSFThreadLoop)
            {
                bRet = false;
                bDisconnect = false;
                // check port open
                bRet = CheckBlePort(ref bDisconnect);
                // On disconnect the method returns before the EndAnimation after the loop.
                // backgroundSMWorker_DoWork stops the animation after this method returns.
                if (bDisconnect)
                {
                    m_bPrepareMakeLogFile = true;
                    m_bDisconnect = true;
                    m_bSFExeThreadLoop = false;
                    bRet = false;
                    return;
                }
                if (bRet == false)
                {
                    if (m_strToolStrip1Text != "")
                    {
                        this.Invalidate();
                    }
                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep(CHECK_THREAD_INTERVAL);
                    continue;
                }
                // get pipetty status message
                if (bRet == true)
                {
                    try
                    {
                        // Each path releases the mutex exactly once. The Retry and Cancel branches
                        // release before leaving, and the other paths release after the if/else or
                        // in the catch.
                        m_SMMutex.WaitOne();
                        bRet = BleUtyCls.fnGetPipettyFunction(ref m_SharedMemoryCtrl, ref uwPptFunction, m_nDeviceNo, byReceiveBuff);
                        if (bRet == false)
                        {
                            nConnectRetryCnt++;
                            BleUtyCls.fnClearBleBuffermsec(ref m_SharedMemoryCtrl, 500, m_nDeviceNo);
                            // Unlike the SuperMulti loop, this branch leaves the popup and
                            // uwPrePptFunction as they are, so the last code read before the
                            // failures still counts as the previous code after a reconnect.
                            if (nConnectRetryCnt > 6)
                            {
                                m_strToolStrip1Text = Properties.Resources.ids_PipettyBusy;
                                m_uPptSFStatus = 0x0003F000;
                                m_bPrepareMakeLogFile = true;
                                if (MessageBox.Show((Properties.Resources.ids_DisconnectPort_r),
                                            Properties.Resources.ids_AplTitle,
                                            MessageBoxButtons.RetryCancel,
                                            MessageBoxIcon.Error,
                                            MessageBoxDefaultButton.Button1,
                                            MessageBoxOptions.DefaultDesktopOnly)
                                            == DialogResult.Retry)
                                {
                                    ReConnectionBT(true);
                                    nConnectRetryCnt = 0;
                                    // The release comes before continue because continue skips the
                                    // normal release. The pass also skips the function switch, the
                                    // reconnect check and the sleep, and the loop polls again at
                                    // once.
                                    m_SMMutex.ReleaseMutex();
                                    continue;
                                }
                                else
                                {
                                    // Cancel stops the execution loop and returns without clearing
                                    // m_bSFThreadLoop. Releasing first keeps the mutex from
                                    // staying owned by this thread.
                                    m_bDisconnect = true;
                                    m_bSFExeThreadLoop = false;
                                    bRet = false;
                                    m_SMMutex.ReleaseMutex();
                                    return;
                                }
                            }
                        }
                        else
                        {
                            nConnectRetryCnt = 0;
                            m_uPptFunction = uwPptFunction;
                            // The battery refresh list differs from the SuperMulti one: it uses
                            // 0x00020010 in place of 0x00020000 and has no rest-exhaust or restart
                            // state.
                            switch (m_uPptSFStatus)
                            {
                                case 0x00000000:
                                case 0x00010000:
                                case 0x00020010:
                                case 0x00030000:
                                case 0x00100000:
                                    m_nBatLevel = byReceiveBuff[6];
                                    break;
                                default:
                                    break;
                            }
                        }
                        m_SMMutex.ReleaseMutex();
                    }
                    catch (AbandonedMutexException)
                    {
                        m_SMMutex.ReleaseMutex();
                        bRet = false;
                    }
                }
                // Do Function
                if (bRet == true)
                {
                    // Abort is checked before start, so an abort flagged during any of these codes
                    // wins over starting. P_SF_ABORT guards against calling SFAbortProc more than
                    // once.
                    switch (uwPptFunction)
                    {
                        case 0xB00:     /* 0xB00 */
                        case 0xB10:     /* 0xB10 */
                        case 0xB20:     /* 0xB20 */
                            if (m_bAbortFlag)
                            {
                                if (m_uPptSFStatus != P_SF_ABORT)
                                {
                                    m_uPptSFStatus = P_SF_ABORT;
                                    backgroundSMWorker.ReportProgress(16, "");
                                    SFAbortProc();
                                }
                            }
                            else if (m_uPptSFStatus != 0x00010000)
                            {
                                // The state is recorded only when SFStartFunc returns true, so a
                                // failed start is tried again on the next poll.
                                if (SFStartFunc())
                                {
                                    m_uPptSFStatus = 0x00010000;
                                    StartAnimation(ANIME_TYPE_A1A2A3);
                                }
                            }
                            uwPrePptFunction = uwPptFunction;
                            break;

                        case 0xB21:     // 0xB21
                            if (m_bAbortFlag)
                            {
                                if (m_uPptSFStatus != P_SF_ABORT)
                                {
                                    m_uPptSFStatus = P_SF_ABORT;
                                    backgroundSMWorker.ReportProgress(16, "");
                                    SFAbortProc();
                                }
                            }
                            else
                            {
                                // This branch has no state guard. While no abort is flagged,
                                // SFStartFunc and StartAnimation run on every poll that reads
                                // 0xB21, and each success sets the state to 0x00020000.
                                if (SFStartFunc())
                                {
                                    m_uPptSFStatus = 0x00020000;
                                    StartAnimation(ANIME_TYPE_A1A2A3);
                                }
                            }
                            uwPrePptFunction = uwPptFunction;
                            break;

                        case 0xB24:     // 0xB24
                            // The absorb-wait, absorb-busy and switch-wait codes only change the
                            // status text once per entry. They call no procedure.
                            if (m_uPptSFStatus != 0x00020010)
                            {
                                m_strToolStrip1Text = Properties.Resources.ids_WaitAbsorb;
                                m_uPptSFStatus = 0x00020010;
                            }
                            uwPrePptFunction = uwPptFunction;
                            break;

                        case 0xB28:     /* 0xB28 */
                            if (m_uPptSFStatus != P_SF_ABSORB_BUSY)
                            {
                                m_strToolStrip1Text = Properties.Resources.ids_Absorb;
                                m_uPptSFStatus = P_SF_ABSORB_BUSY;
                            }
                            uwPrePptFunction = uwPptFunction;
                            break;

                        case 0xB2C:     /* 0xB2C */
                            if (m_uPptSFStatus != P_SF_ABSORB_SW_WAIT)
                            {
                                m_strToolStrip1Text = Properties.Resources.ids_WaitOffAbsorbSW;
                                m_uPptSFStatus = P_SF_ABSORB_SW_WAIT;
                            }
                            uwPrePptFunction = uwPptFunction;
                            break;

                        case 0xB2E:     /* 0xB2E */
                            // The status text is set on each poll until SFExhaustPermitProc
                            // succeeds. After that, P_SF_EXHAUST_PERMIT stops further calls.
                            if (m_uPptSFStatus != P_SF_EXHAUST_PERMIT)
                            {
                                m_strToolStrip1Text = Properties.Resources.ids_WaitPermittedDispense;
                                if (SFExhaustPermitProc())
                                {
                                    m_uPptSFStatus = P_SF_EXHAUST_PERMIT;
                                }
                            }
                            uwPrePptFunction = uwPptFunction;
                            break;

                        case 0xB40:     /* 0xB40 */
                            // The exhaust procedure and the A3A2A1 animation run once per entry
                            // and only when SFExhaustProc returns true.
                            if (m_uPptSFStatus != 0x00030000)
                            {
                                if (SFExhaustProc())
                                {
                                    m_uPptSFStatus = 0x00030000;
                                    StartAnimation(ANIME_TYPE_A3A2A1);
                                }
                            }
                            uwPrePptFunction = uwPptFunction;
                            break;

                        case 0xB44:     /* 0xB44 */
                        case 0xB48:     /* 0xB48 */
                        case 0xB80:     /* 0xB80 */
                            // Three codes share the dispense state, so changing from one to
                            // another keeps the same text without repeating work.
                            if (m_uPptSFStatus != 0x00030010)
                            {
                                m_strToolStrip1Text = Properties.Resources.ids_Dispense;
                                m_uPptSFStatus = 0x00030010;
                            }
                            uwPrePptFunction = uwPptFunction;
                            break;

                        case 0xB84:     /* 0xB84 */
                            if (m_uPptSFStatus != 0x00050000)
                            {
                                m_strToolStrip1Text = Properties.Resources.ids_Homing;
                                m_uPptSFStatus = 0x00050000;
                            }
                            uwPrePptFunction = uwPptFunction;
                            break;

                        case 0xB90:     /* 0xB90 */
                            // On entry the rest-wait text is set and the B3B2B1 animation starts.
                            if (m_uPptSFStatus != 0x00070000)
                            {
                                m_strToolStrip1Text = Properties.Resources.ids_WaitDispenseRest;
                                m_uPptSFStatus = 0x00070000;
                                StartAnimation(ANIME_TYPE_B3B2B1);
                            }
                            uwPrePptFunction = uwPptFunction;
                            break;

                        case 0xBA0:     /* 0xBA0 */
                        case 0xBB0:     /* 0xBB0 */
                        case 0xBB4:     /* 0xBB4 */
                            // The three codes share P_SF_ABORT_REST and set the rest-dispense text
                            // once.
                            if (m_uPptSFStatus != P_SF_ABORT_REST)
                            {
                                m_strToolStrip1Text = Properties.Resources.ids_DispenseRest;
                                m_uPptSFStatus = P_SF_ABORT_REST;
                            }
                            uwPrePptFunction = uwPptFunction;
                            break;

                        case 0xBC0:     // 0xBC0
                        case 0xBC4:     // 0xBC4
                        case 0xBC8:     // 0xBC8
                            // Returns the state to zero, writes a fixed placeholder text and stops
                            // the animation. Zero is also the state the default case resets to, so
                            // repeated codes here do nothing further.
                            if (m_uPptSFStatus != 0x00000000)
                            {
                                m_strToolStrip1Text = "********";
                                m_uPptSFStatus = 0x00000000;
                                EndAnimation();
                            }
                            uwPrePptFunction = uwPptFunction;
                            break;

                        case 0x610:     // 0x610
                            // Mixing-command wait is recorded only after SFMixingProc succeeds.
                            // Until then the procedure is called again on each poll.
                            if (m_uPptSFStatus != P_SF_MIXING_CMD_WAIT)
                            {
                                m_strToolStrip1Text = Properties.Resources.ids_WaitMixingCommand;
                                if (SFMixingProc())
                                {
                                    m_uPptSFStatus = P_SF_MIXING_CMD_WAIT;
                                }
                            }
                            uwPrePptFunction = uwPptFunction;
                            break;

                        case 0x620:     // 0x620
                            if (m_uPptSFStatus != P_SF_MIXING_WAIT)
                            {
                                m_strToolStrip1Text = Properties.Resources.ids_WaitMixingStart;
                                m_uPptSFStatus = P_SF_MIXING_WAIT;
                                // Animation type 5 is passed as a literal, not as one of the
                                // ANIME_TYPE names.
                                StartAnimation(5);
                            }
                            uwPrePptFunction = uwPptFunction;
                            break;

                        case 0x624:     // 0x624
                        case 0x628:     // 0x628
                        case 0x630:     // 0x630
                        case 0x634:     // 0x634
                        case 0x638:     // 0x638
                        case 0x640:     // 0x640
                            // All six codes share P_SF_MIXING_BUSY. The animation changes below
                            // sit outside the state guard, so they run on every poll of their
                            // code: 0x630 restarts the animation as B3B2B1, 0x634, 0x638 and 0x640
                            // stop it, and 0x624 and 0x628 leave it alone.
                            if (m_uPptSFStatus != P_SF_MIXING_BUSY)
                            {
                                m_strToolStrip1Text = Properties.Resources.ids_Mixing;
                                m_uPptSFStatus = P_SF_MIXING_BUSY;
                            }
                            uwPrePptFunction = uwPptFunction;
                            if (uwPptFunction == 0x630)
                            {
                                EndAnimation();
                                StartAnimation(ANIME_TYPE_B3B2B1);
                            }
                            else if ((uwPptFunction == 0x634) || (uwPptFunction == 0x638)
                                || (uwPptFunction == 0x640))
                            {
                                EndAnimation();
                            }
                            break;

                        default:
                            // Unknown 0xB-group codes reset the state to zero, so the next known
                            // code repeats its entry work. A 0x100-group code read twice in a row
                            // ends the mode: both loop flags are cleared, the log file is
                            // requested, and the animation stops after the loop.
                            if ((uwPptFunction & 0xFF00) == 0xB00)
                            {
                                m_uPptSFStatus = 0x00000000;
                            }
                            else if ((uwPptFunction & 0xFF00) == 0x100)
                            {
                                if (uwPrePptFunction == uwPptFunction)
                                {
                                    m_uPptSFStatus = 0x00100000;
                                    m_strToolStrip1Text = Properties.Resources.ids_EndSFModeByPipetty;
                                    m_bSFThreadLoop = false;
                                    m_bSFExeThreadLoop = false;
                                    m_bPrepareMakeLogFile = true;
                                    this.Invalidate();
                                }
                            }
                            uwPrePptFunction = uwPptFunction;
                            break;
                    }
                    // As in the SuperMulti loop, the form repaints and pumps messages whenever
                    // there is status text.
                    if (m_strToolStrip1Text != "")
                    {
                        this.Invalidate();
                        System.Windows.Forms.Application.DoEvents();
                    }
                }
                // Reconnect request check
                if (m_bReconnectReq)
                {
                    m_bReconnectRes = true;
                    m_bReconnectResLoop = true;
                    while (m_bReconnectResLoop)
                    {
                        Application.DoEvents();
                        Thread.Sleep(20);
                        if (!m_bReconnectReq)
                        {
                            m_bReconnectResLoop = false;
                        }
                    }
                }
                System.Threading.Thread.Sleep(CHECK_THREAD_INTERVAL);
            }
            EndAnimation();
        }
        #endregion
        /// <summary>
        /// Sets this thread's CurrentUICulture from m_strCulture so Properties.Resources strings
        /// read in the loops use the selected language. Then it runs the loop chosen by
        /// m_dwFunctionMode, and any other mode does nothing. The EndAnimation at the end runs
        /// after every return path of both loops, including the disconnect and cancel returns that
        /// skip their own EndAnimation.
        /// </summary>
        private void backgroundSMWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(m_strCulture, false);
            switch (m_dwFunctionMode)
            {
            case RUN_SUPERMULTI_MODE:
                    SuperMultiPhaseCheckThread();
                break;
            case RUN_SINGLEFORWARD_MODE:
                    SingleForwardPhaseCheckThread();
                break;
            default:
                break;
            }
            EndAnimation();
        }

        /// <summary>
        /// BackgroundWorker raises ProgressChanged through the synchronization context captured
        /// when the worker started, so AbortEndProc runs there and not on the polling thread.
        /// ReportProgress throws unless WorkerReportsProgress is set. Only the value 16, which both
        /// abort branches send, is acted on, and other values are ignored.
        /// </summary>
        private void backgroundSMWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage == 16)
            {
                AbortEndProc();
            }
        }
        /// <summary>
        /// Left empty: nothing runs on completion beyond the flags and the EndAnimation already
        /// handled in DoWork.
        /// </summary>
        private void backgroundSMWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }
    }
}
