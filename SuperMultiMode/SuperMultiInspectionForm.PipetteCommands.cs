/*
 * Sends pipette commands to a device over a BLE link through the shared-memory controller
 * m_SharedMemoryCtrl, for two run styles whose methods are prefixed SM and SF. Each command method
 * builds a short payload (a command byte, a 16-bit value split low byte first, and sometimes one
 * more byte), takes m_SMMutex, clears the receive buffer and sends. It then reads fixed-length
 * reply frames until a matching one arrives, a read times out, or the buffer runs dry. On success
 * it advances the shared step cursor m_nExeNum (an index into InspectionData) and often the grid
 * row cursor m_nExeDispNum, updates well states in m_nInspect, stamps speed and time on the
 * previous step, and repaints both grids. The start, restart and abort methods set status text and
 * end a run by clearing the thread-loop flags and setting m_bPrepareMakeLogFile; CheckBlePort and
 * CheckXonXoffStatus test the connection and flow-control state.
 */
using LormeNix.UserClass;
using System;
using System.ComponentModel;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;

namespace SuperMultiMode
{
    public partial class SuperMultiInspectionForm : Form
    {
        /// <summary>
        /// SuperMultiのAbsorb処理
        /// </summary>
        /// <returns>true：正常、false：異常</returns>
        private bool SMAbsorbProc()
        {
            // bPacket holds the outgoing payload, and bPktData receives one reply frame, which is
            // 7 bytes for this command.
            byte[] bPacket = new byte[32];
            byte[] bPktData = new byte[32];
            int nIndex;
            ushort uValue;
            ushort uDispCount;

            int x;
            int y;

            bool bRetc = true;

            // The cast keeps only the low 16 bits of nValue. nAddressX is reused here as the
            // number of following steps this absorb covers, and the code below uses it as a loop
            // bound and row span.
            uValue = (ushort)(m_SuperMultiData.InspectionData[m_nExeNum].nValue);
            uDispCount = (ushort)(m_SuperMultiData.InspectionData[m_nExeNum].nAddressX);

            // Payload layout: command, value low byte, value high byte, count low byte. Example:
            // nValue 300 (0x012C) and nAddressX 4 give SM_ABSORB, 0x2C, 0x01, 0x04. A count above
            // 255 loses its high bits in the packet, but the full count is still used locally.
            nIndex = 0;
            bPacket[nIndex++] = (byte)Command.SM_ABSORB;
            bPacket[nIndex++] = (byte)(uValue & 0xFF);
            bPacket[nIndex++] = (byte)(uValue >> 8 & 0xFF);
            bPacket[nIndex++] = (byte)(uDispCount & 0xFF);

            try
            {
                // The same mutex guards every command in this class, so only one exchange with the
                // device runs at a time. WaitOne is called with no timeout and blocks until the
                // mutex is free.
                m_SMMutex.WaitOne();
                // Emptying the receive buffer before sending drops stale frames, so the loop below
                // sees only replies that arrive after this command.
                LormeNix.UserClass.BleUtyCls.fnClearBleBuffermsec(ref m_SharedMemoryCtrl, 0x00, m_nDeviceNo);
                LormeNix.UserClass.BleUtyCls.fnSendSTXPacketData(ref m_SharedMemoryCtrl, bPacket, 6, m_nDeviceNo);
                // Each pass reads one 7-byte frame, waiting up to 3000. A frame that is not the
                // expected reply is skipped while more data is buffered, so the loop ends only on
                // a match, a timeout or an empty buffer.
                while (true)
                {
                    // On a timeout the method returns false, but m_uPptSMStatus is left unchanged
                    // here, unlike the empty-buffer case below.
                    if (!LormeNix.UserClass.BleUtyCls.fnGetBleSTXPacket(ref m_SharedMemoryCtrl, ref bPktData, 7, 3000, m_nDeviceNo))
                    {
                        bRetc = false;      // 応答なし
                        break;
                    }
                    //リプライ
                    if ((bPktData[0] == STX) && (bPktData[3] == (byte)Command.SM_ABSORB) &&
                        (bPktData[4] == BleUtyCls.ACK) && (bPktData[6] == ETX))
                    {
                        // An accepted reply has STX in byte 0, the echoed command in byte 3, ACK
                        // in byte 4 and ETX in byte 6. Once the absorb is accepted, a preceding
                        // dispense step (mode 0) is finished: its well becomes EXE_END and it gets
                        // the selected speed and the current time.
                        if (m_nExeNum > 0)
                        {
                            if (m_SuperMultiData.InspectionData[m_nExeNum - 1].nMode == 0)
                            {
                                x = m_SuperMultiData.InspectionData[m_nExeNum - 1].nAddressX;
                                y = m_SuperMultiData.InspectionData[m_nExeNum - 1].nAddressY;
                                if (CheckPaletteAddress(x, y))
                                {
                                    m_nInspect[x, y] = EXE_END;
                                }
                                //						Setting速度の表示
                                m_SuperMultiData.InspectionData[m_nExeNum - 1].nSpeed = m_nPipettySpeedSel;
                                m_SuperMultiData.InspectionData[m_nExeNum - 1].strTime = UtyCls.fnGetCurrentTime();
                            }
                        }

                        // Marks the wells of up to uDispCount steps after the current one as
                        // EXE_ABSORBED. It stops early at the first step that is not mode 0 or
                        // whose address fails CheckPaletteAddress. Example: m_nExeNum 3 and
                        // uDispCount 2 visit steps 4 and 5.
                        int i = m_nExeNum + 1;
                        for (nIndex = 0; nIndex < uDispCount; nIndex++)
                        {
                            if (m_SuperMultiData.InspectionData[i + nIndex].nMode != 0)
                            {
                                break;
                            }

                            x = m_SuperMultiData.InspectionData[i + nIndex].nAddressX;
                            y = m_SuperMultiData.InspectionData[i + nIndex].nAddressY;

                            if (CheckPaletteAddress(x, y) == false)
                            {
                                break;
                            }

                            m_nInspect[x, y] = EXE_ABSORBED;
                        }

                        // Clears the highlight left by the previous absorb over the half-open row
                        // range [m_nAbsorbStart, m_nAbsorbEnd). This is skipped on the first step,
                        // or while either bound is still negative.
                        if (m_nExeNum > 0 && m_nAbsorbStart >= 0 && m_nAbsorbEnd >= 0)
                        {
                            for (int nRow = m_nAbsorbStart; nRow < m_nAbsorbEnd; nRow++)
                            {
                                dataGridViewRegist.Rows[nRow].DefaultCellStyle.BackColor = m_defaultCellStyle.BackColor;
                            }
                        }
                        // 実行中の吸光項目を色付け
                        int j = m_nExeDispNum;
                        // Records the new highlighted span, starting at the current display row.
                        // Example: m_nExeDispNum 2 and uDispCount 3 colour rows 2 to 4, giving
                        // m_nAbsorbStart 2 and m_nAbsorbEnd 5, which the next absorb uses to
                        // restore the default colour.
                        m_nAbsorbStart = j;
                        m_nAbsorbEnd   = m_nAbsorbStart + uDispCount;
                        for (nIndex = 0; nIndex < uDispCount; nIndex++)
                        {
                            dataGridViewRegist.Rows[j + nIndex].DefaultCellStyle.BackColor = m_absorbCellStyle.BackColor;
                        }
                        // The absorb takes one display row and one step. m_bAbsorbWait is consumed
                        // by SMExhaustProc, which then counts this absorb in m_nAbsorbExeNum.
                        m_nExeDispNum++;
                        dGV96PatInspect.Invalidate();
                        dataGridViewRegist.Invalidate();
                        m_nExeNum++;
                        m_bAbsorbWait = true;
                        break;
                    }
                    // A frame that did not match is ignored only while more data is pending, and
                    // the loop reads again. Otherwise status becomes uint.MaxValue and the method
                    // returns false.
                    if (m_SharedMemoryCtrl.GetReceiveBuffDataNumber(m_nDeviceNo) != 0)
                    {
                        // 受信データを調べる
                    }
                    else
                    {
                        // 受信データが無いときはエラー
                        m_uPptSMStatus = uint.MaxValue;
                        bRetc = false;
                        break;
                    }
                }
                // The mutex is released after the loop ends. The catch also releases it, because
                // an AbandonedMutexException from WaitOne still gives ownership to the calling
                // thread.
                m_SMMutex.ReleaseMutex();
            }
            catch (System.Threading.AbandonedMutexException)
            {
                m_SMMutex.ReleaseMutex();
                bRetc = false;
            }

            return bRetc;
        }
        /// <summary>
        /// SuperMultiのExhaust処理
        /// </summary>
        /// <returns>true：正常、false：異常</returns>
        private bool SMExhaustProc()
        {
            // bPktData receives 7-byte reply frames, as in SMAbsorbProc.
            byte[] bPacket = new byte[32];
            byte[] bPktData = new byte[32];
            int nIndex;

            ushort uValue;
            ushort uAdr;

            int x;
            int y;

            bool bRetc = false;

            // Any open message form is closed and disposed, and its flag cleared, before the
            // dispense wait begins.
            if (m_bMessageFlag)
            {
                m_MessageFrm.m_strMessage = "";
                m_MessageFrm.Close();
                m_MessageFrm.Dispose();
                m_bMessageFlag = false;
            }

            // An exhaust is sent only for a dispense step (mode 0). Any other mode sets status to
            // uint.MaxValue and returns false, while still running the m_bAbsorbWait bookkeeping
            // at the end.
            if (m_SuperMultiData.InspectionData[m_nExeNum].nMode == 0)
            {
                m_strToolStrip1Text = Properties.Resources.ids_WaitDispenseCommand;
                uValue = (ushort)(m_SuperMultiData.InspectionData[m_nExeNum].nValue);
                // The index m_nExeNum - 1 is read without a check, so at least one step must
                // already have run. The address is m_nStartOffs + m_nExeDispNum, plus one when the
                // previous step was also a dispense. Example: offset 10 and m_nExeDispNum 5 give
                // 15 right after an absorb, or 16 after another dispense.
                if (m_SuperMultiData.InspectionData[m_nExeNum - 1].nMode == 0)
                {
                    uAdr = (ushort)(m_nStartOffs + m_nExeDispNum + 1);
                }
                else
                {
                    uAdr = (ushort)(m_nStartOffs + m_nExeDispNum);
                }

                // The payload has the same layout as the absorb, with the computed address in the
                // fourth byte instead of a count.
                nIndex = 0;
                bPacket[nIndex++] = (byte)Command.SM_EXHAUST;
                bPacket[nIndex++] = (byte)(uValue & 0xFF);
                bPacket[nIndex++] = (byte)(uValue >> 8 & 0xFF);
                bPacket[nIndex++] = (byte)(uAdr & 0xFF);

                try
                {
                    m_SMMutex.WaitOne();
                    LormeNix.UserClass.BleUtyCls.fnClearBleBuffermsec(ref m_SharedMemoryCtrl, 0x00, m_nDeviceNo);
                    LormeNix.UserClass.BleUtyCls.fnSendSTXPacketData(ref m_SharedMemoryCtrl, bPacket, 6, m_nDeviceNo);
                    while (true)
                    {
                        // On a timeout the loop exits with bRetc still false and the status
                        // untouched.
                        if (!LormeNix.UserClass.BleUtyCls.fnGetBleSTXPacket(ref m_SharedMemoryCtrl, ref bPktData, 7, 3000, m_nDeviceNo))
                        {
                            break;
                        }
                        //リプライ
                        if ((bPktData[0] == STX) && (bPktData[3] == (byte)Command.SM_EXHAUST) &&
                            (bPktData[4] == BleUtyCls.ACK) && (bPktData[6] == ETX))
                        {
                            // After ACK, the current dispense well moves to EXE_EXHAUST, provided
                            // its address passes CheckPaletteAddress.
                            x = m_SuperMultiData.InspectionData[m_nExeNum].nAddressX;
                            y = m_SuperMultiData.InspectionData[m_nExeNum].nAddressY;

                            if ( CheckPaletteAddress(x, y) )
                            {
                                m_nInspect[x, y] = EXE_EXHAUST;
                            }

                            // If the previous step was a dispense, it is marked EXE_END and
                            // stamped with speed and time. If it was an absorb (mode 1), only the
                            // speed and time are stamped, because its wells were already set by
                            // SMAbsorbProc.
                            if (m_nExeNum > 0)
                            {
                                if (m_SuperMultiData.InspectionData[m_nExeNum - 1].nMode == 0)
                                {
                                    x = m_SuperMultiData.InspectionData[m_nExeNum - 1].nAddressX;
                                    y = m_SuperMultiData.InspectionData[m_nExeNum - 1].nAddressY;
                                    if ( CheckPaletteAddress(x, y) )
                                    {
                                        m_nInspect[x, y] = EXE_END;
                                    }
//						Setting速度の表示
                                    m_SuperMultiData.InspectionData[m_nExeNum - 1].nSpeed = m_nPipettySpeedSel;
                                    m_SuperMultiData.InspectionData[m_nExeNum - 1].strTime = UtyCls.fnGetCurrentTime();
                                }
                                if (m_SuperMultiData.InspectionData[m_nExeNum - 1].nMode == 1)
                                {
//						Setting速度の表示
                                    m_SuperMultiData.InspectionData[m_nExeNum - 1].nSpeed = m_nPipettySpeedSel;
                                    m_SuperMultiData.InspectionData[m_nExeNum - 1].strTime = UtyCls.fnGetCurrentTime();
//						文字削除するため更新する
                                    dGV96PatInspect.Invalidate();
                                }
                            }
                            dGV96PatInspect.Invalidate();
                            // The row cursor moves only after a dispense follows a dispense, which
                            // matches the +1 in the address above. With offset 10 and
                            // m_nExeDispNum 5 after an absorb, successive exhausts send 15, 16 and
                            // 17.
                            if (m_SuperMultiData.InspectionData[m_nExeNum - 1].nMode == 0)
                            {
                                m_nExeDispNum++;
                            }
                            dataGridViewRegist.Invalidate();
                            m_nExeNum++;
                            bRetc = true;
                            break;
                        }
                        // As in SMAbsorbProc, a non-matching frame is skipped only while more data
                        // is buffered. An empty buffer sets status to uint.MaxValue and leaves
                        // bRetc false.
                        if (m_SharedMemoryCtrl.GetReceiveBuffDataNumber(m_nDeviceNo) != 0)
                        {
                            // 受信データを調べる
                        }
                        else
                        {
                            // 受信データが無いときはエラー
                            m_uPptSMStatus = uint.MaxValue;
                            break;
                        }
                    }
                    m_SMMutex.ReleaseMutex();
                }
                catch (System.Threading.AbandonedMutexException)
                {
                    // An abandoned mutex is owned by this thread, so it is released here and the
                    // error status is set.
                    m_SMMutex.ReleaseMutex();
                    m_uPptSMStatus = uint.MaxValue;
                }
            }
            else
            {
                m_uPptSMStatus = uint.MaxValue;
            }

            // This runs whatever the outcome above. The first exhaust after an absorb counts that
            // absorb in m_nAbsorbExeNum and clears the flag, so later exhausts do not count it
            // again.
            if (m_bAbsorbWait)
            {
                m_nAbsorbExeNum++;
                m_bAbsorbWait = false;
            }

            return bRetc;
        }
        /// <summary>
        /// SuperMultiの最初の処理
        /// </summary>
        /// <returns>true：正常、false：異常</returns>
        private bool SMStartProc()
        {
            // The message form is closed first. Only an absorb step (mode 1) sends a command,
            // through SMAbsorbProc, whose result is returned; the other modes just set the waiting
            // text and return true.
            bool bRetc = true;
            if (m_bMessageFlag)
            {
                m_MessageFrm.m_strMessage = "";
                m_MessageFrm.Close();
                m_MessageFrm.Dispose();
                m_bMessageFlag = false;
            }
            // 0モードでStep開始かけたとき(吸光移管が最初に無いとき)ExesuteRegisterが増えないエラーを回避.
            if (m_SuperMultiData.InspectionData[m_nExeNum].nMode == 0)
            {
                m_strToolStrip1Text = Properties.Resources.ids_WaitAbsorbValue;
            }
            // 吸光測定の場合.
            else if (m_SuperMultiData.InspectionData[m_nExeNum].nMode == 1)
            {
                m_strToolStrip1Text = Properties.Resources.ids_WaitAbsorbValue;
                bRetc = SMAbsorbProc();
            }
            else
            {
                m_strToolStrip1Text = Properties.Resources.ids_WaitAbsorbValue;
            }
            return bRetc;
        }
        /// <summary>
        /// Continues or ends an SM run. When m_bAbortFlag is set, or the current step is not an
        /// absorb, the run is wound down; otherwise the next absorb is sent and its result
        /// returned.
        /// </summary>
        private bool SMReStartProc()
        {
            int x;
            int y;

            bool bRetc = true;

            if (m_bMessageFlag)
            {
                m_MessageFrm.m_strMessage = "";
                m_MessageFrm.Close();
                m_MessageFrm.Dispose();
                m_bMessageFlag = false;
            }

            // Abort path. If any step has run, a pending dispense is finished, both SM loop flags
            // are cleared and the log file is requested. With m_nExeNum at 0, only the text
            // changes. The abort flag is cleared in both cases.
            if (m_bAbortFlag)
            {
                m_strToolStrip1Text = Properties.Resources.ids_Finish_Start;
                if (m_nExeNum != 0)
                {
                    if (m_SuperMultiData.InspectionData[m_nExeNum - 1].nMode == 0)
                    {
                        x = m_SuperMultiData.InspectionData[m_nExeNum - 1].nAddressX;
                        y = m_SuperMultiData.InspectionData[m_nExeNum - 1].nAddressY;
                        if (CheckPaletteAddress(x, y))
                        {
                            m_nInspect[x, y] = EXE_END;
                        }
                        //						Setting速度の表示
                        m_SuperMultiData.InspectionData[m_nExeNum - 1].nSpeed = m_nPipettySpeedSel;
                        m_SuperMultiData.InspectionData[m_nExeNum - 1].strTime = UtyCls.fnGetCurrentTime();
                        dGV96PatInspect.Invalidate();
                    }
                    m_bSMThreadLoop = false;
                    m_bSMExeThreadLoop = false;

                    m_bPrepareMakeLogFile = true;
                    dataGridViewRegist.Invalidate();
                }
                m_bAbortFlag = false;
            }
            else
            {
                // This branch reads InspectionData[m_nExeNum], so the cursor must still be a valid
                // index. A further absorb (mode 1) is sent with the second waiting text.
                if (m_SuperMultiData.InspectionData[m_nExeNum].nMode == 1)
                {
                    m_strToolStrip1Text = Properties.Resources.ids_WaitAbsorbValue2;
                    bRetc = SMAbsorbProc();
                }
                else
                {
                    // Any non-absorb step ends the run the same way as the abort path. The
                    // registration grid is repainted here even when no step has run.
                    m_strToolStrip1Text = Properties.Resources.ids_Finish_Start;
                    if (m_nExeNum != 0)
                    {
                        if (m_SuperMultiData.InspectionData[m_nExeNum - 1].nMode == 0)
                        {
                            x = m_SuperMultiData.InspectionData[m_nExeNum - 1].nAddressX;
                            y = m_SuperMultiData.InspectionData[m_nExeNum - 1].nAddressY;
                            if (CheckPaletteAddress(x, y))
                            {
                                m_nInspect[x, y] = EXE_END;
                            }
                            //						Setting速度の表示
                            m_SuperMultiData.InspectionData[m_nExeNum - 1].nSpeed = m_nPipettySpeedSel;
                            m_SuperMultiData.InspectionData[m_nExeNum - 1].strTime = UtyCls.fnGetCurrentTime();
                            dGV96PatInspect.Invalidate();
                        }
                        m_bSMThreadLoop = false;
                        m_bSMExeThreadLoop = false;

                        m_bPrepareMakeLogFile = true;
                    }
                    dataGridViewRegist.Invalidate();
                }
            }
            return bRetc;
        }

        /// <summary>
        /// SingleForwardの最初の処理
        /// </summary>
        /// <returns>true：正常、false：異常</returns>
        private bool SFStartFunc()
        {
            // bPktData receives 8-byte reply frames, since SF replies carry an extra id byte.
            byte[] bPacket = new byte[32];
            byte[] bPktData = new byte[32];
            int nIndex;
            ushort uValue;

            int x;
            int y;

            bool bRetc = true;

            //			0モードでStep開始かけたとき(吸光移管が最初に無いとき)ExesuteRegisterが増えないエラーを回避.
            if (m_SuperMultiData.InspectionData[m_nExeNum].nMode == 0)
            {
                // For a dispense step (mode 0), only the waiting text is set and true is returned;
                // no command is sent.
                m_strToolStrip1Text = Properties.Resources.ids_WaitAbsorbValue;
            }
            //			吸光測定の場合.
            else if (m_SuperMultiData.InspectionData[m_nExeNum].nMode == 1)
            {
                m_strToolStrip1Text = Properties.Resources.ids_WaitAbsorbValue;

                // Payload: SF_ABSORB, value low byte, value high byte, then the low byte of
                // m_nSFIdCount. The device must echo that id in reply byte 4, so replies to an
                // earlier id are skipped.
                uValue = (ushort)(m_SuperMultiData.InspectionData[m_nExeNum].nValue);

                nIndex = 0;
                bPacket[nIndex++] = (byte)Command.SF_ABSORB;
                bPacket[nIndex++] = (byte)(uValue & 0xFF);
                bPacket[nIndex++] = (byte)(uValue >> 8 & 0xFF);
                bPacket[nIndex++] = (byte)(m_nSFIdCount & 0xFF);

                try
                {
                    m_SMMutex.WaitOne();
                    LormeNix.UserClass.BleUtyCls.fnClearBleBuffermsec(ref m_SharedMemoryCtrl, 0x00, m_nDeviceNo);
                    LormeNix.UserClass.BleUtyCls.fnSendSTXPacketData(ref m_SharedMemoryCtrl, bPacket, 6, m_nDeviceNo);
                    while (true)
                    {
                        // Reply layout: STX in byte 0, command in byte 3, echoed id in byte 4,
                        // status in byte 5 and ETX in byte 7. The status decides which of the
                        // three branches below runs.
                        if (!LormeNix.UserClass.BleUtyCls.fnGetBleSTXPacket(ref m_SharedMemoryCtrl, ref bPktData, 8, 3000, m_nDeviceNo))
                        {
                            bRetc = false;      // 応答なし
                            break;
                        }
                        //リプライ
                        if ((bPktData[0] == STX) && (bPktData[3] == (byte)Command.SF_ABSORB)
                            && (bPktData[4] == (byte)(m_nSFIdCount & 0xFF)) 
                            && (bPktData[5] == BleUtyCls.ACK) && (bPktData[7] == ETX))
                        {
                            // ACK branch. A preceding dispense is finished with EXE_END, speed and
                            // time, as in the SM methods.
                            if (m_nExeNum > 0)
                            {
                                if (m_SuperMultiData.InspectionData[m_nExeNum - 1].nMode == 0)
                                {
                                    x = m_SuperMultiData.InspectionData[m_nExeNum - 1].nAddressX;
                                    y = m_SuperMultiData.InspectionData[m_nExeNum - 1].nAddressY;
                                    if (CheckPaletteAddress(x, y))
                                    {
                                        m_nInspect[x, y] = EXE_END;
                                    }
                                    //						Setting速度の表示
                                    m_SuperMultiData.InspectionData[m_nExeNum - 1].nSpeed = m_nPipettySpeedSel;
                                    m_SuperMultiData.InspectionData[m_nExeNum - 1].strTime = UtyCls.fnGetCurrentTime();
                                }
                            }
                            // The current absorb well is marked EXE_ABSORBED unless m_nPaletteSel
                            // is 7, in which case no well changes.
                            if (m_nPaletteSel != 7)
                            {
                                if (m_SuperMultiData.InspectionData[m_nExeNum].nMode == 1)
                                {
                                    x = m_SuperMultiData.InspectionData[m_nExeNum].nAddressX;
                                    y = m_SuperMultiData.InspectionData[m_nExeNum].nAddressY;
                                    if (CheckPaletteAddress(x, y))
                                    {
                                        m_nInspect[x, y] = EXE_ABSORBED;
                                    }
                                }
                            }

                            // Both cursors move by one. m_nSFIdCount is left unchanged, so the
                            // later exhaust request reuses the same id. DoEvents pumps pending
                            // window messages so the invalidated grids can repaint.
                            dGV96PatInspect.Invalidate();
                            m_nExeDispNum++;
                            m_nExeNum++;
                            dataGridViewRegist.Invalidate();
                            System.Windows.Forms.Application.DoEvents();
                            break;
                        }
                        else if ((bPktData[0] == STX) && (bPktData[3] == (byte)Command.SF_ABSORB)
                            && (bPktData[4] == (byte)(m_nSFIdCount & 0xFF)) 
                            && (bPktData[5] == 0x16) && (bPktData[7] == ETX))
                        {
                            // A reply whose status byte is 0x16 finishes any pending dispense,
                            // shows the absorb failure message and sets the result to false.
                            if (m_nExeNum > 0)
                            {
                                if (m_SuperMultiData.InspectionData[m_nExeNum - 1].nMode == 0)
                                {
                                    x = m_SuperMultiData.InspectionData[m_nExeNum - 1].nAddressX;
                                    y = m_SuperMultiData.InspectionData[m_nExeNum - 1].nAddressY;
                                    if (CheckPaletteAddress(x, y))
                                    {
                                        m_nInspect[x, y] = EXE_END;
                                    }
                                    //						Setting速度の表示
                                    m_SuperMultiData.InspectionData[m_nExeNum - 1].nSpeed = m_nPipettySpeedSel;
                                    m_SuperMultiData.InspectionData[m_nExeNum - 1].strTime = UtyCls.fnGetCurrentTime();
                                }
                            }
                            MessageBox.Show(Properties.Resources.ids_FailAbsorbValue, Properties.Resources.ids_AplTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            bRetc = false;

                            { 
                                // 異常時 Dummy処理
                                m_nExeDispNum++;
                                // The current step and the next one are both marked MODE_SKIP and
                                // time-stamped, which moves m_nExeNum by two and m_nExeDispNum by
                                // one. Example: m_nExeNum 4 skips steps 4 and 5 and leaves the
                                // cursor at 6. Index 5 must exist for the second write.
                                m_SuperMultiData.InspectionData[m_nExeNum].strTime = UtyCls.fnGetCurrentTime();
                                m_SuperMultiData.InspectionData[m_nExeNum++].nMode = MODE_SKIP;
                                m_SuperMultiData.InspectionData[m_nExeNum].strTime = UtyCls.fnGetCurrentTime();
                                m_SuperMultiData.InspectionData[m_nExeNum++].nMode = MODE_SKIP;
                                // If the skip reaches nRegistNumber, the run ends, the log file is
                                // requested and the result becomes true, so a failure on the last
                                // absorb is reported as a finished run.
                                if (m_nExeNum >= m_SuperMultiData.InspectionHeader.nRegistNumber)
                                {
                                    m_strToolStrip1Text = Properties.Resources.ids_Finish_Start;
                                    m_bSFThreadLoop = false;
                                    m_bSFExeThreadLoop = false;
                                    dGV96PatInspect.Invalidate();
                                    dataGridViewRegist.Invalidate();
                                    System.Windows.Forms.Application.DoEvents();
                                    m_bPrepareMakeLogFile = true;
                                    bRetc = true;
                                }
                            }
                            dGV96PatInspect.Invalidate();
                            dataGridViewRegist.Invalidate();
                            System.Windows.Forms.Application.DoEvents();
                            break;
                        }
                        else if ((bPktData[0] == STX) && (bPktData[3] == (byte)Command.SF_ABSORB)
                            && (bPktData[4] == (byte)(m_nSFIdCount & 0xFF)) 
                            && (bPktData[5] == BleUtyCls.NACK) && (bPktData[7] == ETX))
                        {
                            // The NACK branch does the same as the 0x16 branch, except that it
                            // shows the invalid-dispense message.
                            if (m_nExeNum > 0)
                            {
                                if (m_SuperMultiData.InspectionData[m_nExeNum - 1].nMode == 0)
                                {
                                    x = m_SuperMultiData.InspectionData[m_nExeNum - 1].nAddressX;
                                    y = m_SuperMultiData.InspectionData[m_nExeNum - 1].nAddressY;
                                    if (CheckPaletteAddress(x, y))
                                    {
                                        m_nInspect[x, y] = EXE_END;
                                    }
                                    //　実行中になっていたものを完了にする
                                    m_SuperMultiData.InspectionData[m_nExeNum - 1].nSpeed = m_nPipettySpeedSel;
                                    m_SuperMultiData.InspectionData[m_nExeNum - 1].strTime = UtyCls.fnGetCurrentTime();
                                }
                            }
                            MessageBox.Show(Properties.Resources.ids_InvalidDispenseValue, Properties.Resources.ids_AplTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            bRetc = false;

                            { 
                                //  異常時のとき、 移注の項目とExhastがブランクになってしまうので、そこを対策 		
                                m_nExeDispNum++;
                                m_SuperMultiData.InspectionData[m_nExeNum].strTime = UtyCls.fnGetCurrentTime();
                                m_SuperMultiData.InspectionData[m_nExeNum++].nMode = MODE_SKIP;
                                m_SuperMultiData.InspectionData[m_nExeNum].strTime = UtyCls.fnGetCurrentTime();
                                m_SuperMultiData.InspectionData[m_nExeNum++].nMode = MODE_SKIP;
                                if (m_nExeNum >= m_SuperMultiData.InspectionHeader.nRegistNumber)
                                {
                                    m_strToolStrip1Text = Properties.Resources.ids_Finish_Start;
                                    m_bSFThreadLoop = false;
                                    m_bSFExeThreadLoop = false;
                                    dGV96PatInspect.Invalidate();
                                    dataGridViewRegist.Invalidate();
                                    System.Windows.Forms.Application.DoEvents();
                                    m_bPrepareMakeLogFile = true;
                                    bRetc = true;
                                }
                            }
                            dGV96PatInspect.Invalidate();
                            dataGridViewRegist.Invalidate();
                            System.Windows.Forms.Application.DoEvents();
                            break;
                        }
                        // A frame that matches none of the three branches is skipped while data
                        // remains. Otherwise m_uPptSFStatus becomes uint.MaxValue and the method
                        // returns false.
                        if (m_SharedMemoryCtrl.GetReceiveBuffDataNumber(m_nDeviceNo) != 0)
                        {
                            // 受信データを調べる
                        }
                        else
                        {
                            // 受信データが無いときはエラー
                            m_uPptSFStatus = uint.MaxValue;
                            bRetc = false;
                            break;
                        }
                    }
                    // The mutex is released here, and also in the catch, since an abandoned mutex
                    // is still acquired by this thread.
                    m_SMMutex.ReleaseMutex();
                }
                catch (System.Threading.AbandonedMutexException)
                {
                    m_SMMutex.ReleaseMutex();
                    m_uPptSFStatus = uint.MaxValue;
                    bRetc = false;
                }
            }
            else
            {
				// This branch handles modes other than 0 and 1. It does anything only once the
				// cursor has reached nRegistNumber: it stops both SF loops, finishes a pending
				// dispense at m_nExeNum - 1, repaints and requests the log file.
				if ( m_nExeNum >= m_SuperMultiData.InspectionHeader.nRegistNumber )
				{
                    m_strToolStrip1Text = Properties.Resources.ids_Finish_Start;
                    m_bSFThreadLoop = false;
                    m_bSFExeThreadLoop = false;
                    if (m_SuperMultiData.InspectionData[m_nExeNum - 1].nMode == 0)
                    {
                        x = m_SuperMultiData.InspectionData[m_nExeNum - 1].nAddressX;
                        y = m_SuperMultiData.InspectionData[m_nExeNum - 1].nAddressY;
                        if ( CheckPaletteAddress(x, y) )
                        {
                          m_nInspect[x, y] = EXE_END;
                        }
                        //						Setting速度の表示
                        m_SuperMultiData.InspectionData[m_nExeNum - 1].nSpeed = m_nPipettySpeedSel;
                        m_SuperMultiData.InspectionData[m_nExeNum - 1].strTime = UtyCls.fnGetCurrentTime();
                    }
                    //　Step終了処理

                    dGV96PatInspect.Invalidate();
                    dataGridViewRegist.Invalidate();
                    System.Windows.Forms.Application.DoEvents();
				    m_bPrepareMakeLogFile = true;
				 }            
			}
            return bRetc;
        }

        /// <summary>
        /// SingleForwardのExhaust許可処理
        /// </summary>
        /// <returns>true：正常、false：異常</returns>
        private bool SFExhaustPermitProc()
        {

            byte[] bPacket = new byte[32];
            byte[] bPktData = new byte[32];
            int nIndex;

            int x;
            int y;

            bool bRetc = true;
            // Payload: SF_EXHAUST_REQ and the low byte of the current id, sent with a length of 4.
            // The reply must echo the same id in byte 4.
            nIndex = 0;
            bPacket[nIndex++] = (byte)Command.SF_EXHAUST_REQ;
            bPacket[nIndex++] = (byte)(m_nSFIdCount & 0xFF);

            try
            {
                m_SMMutex.WaitOne();
                LormeNix.UserClass.BleUtyCls.fnClearBleBuffermsec(ref m_SharedMemoryCtrl, 0x00, m_nDeviceNo);
                LormeNix.UserClass.BleUtyCls.fnSendSTXPacketData(ref m_SharedMemoryCtrl, bPacket, 4, m_nDeviceNo);
                while (true)
                {
                    // A timeout returns false without changing m_uPptSFStatus.
                    if (!LormeNix.UserClass.BleUtyCls.fnGetBleSTXPacket(ref m_SharedMemoryCtrl, ref bPktData, 8, 3000, m_nDeviceNo))
                    {
                        bRetc = false;      // 応答なし
                        break;
                    }
                    //リプライ
                    if ((bPktData[0] == STX) && (bPktData[3] == (byte)Command.SF_EXHAUST_REQ)
                        && (bPktData[4] == (byte)(m_nSFIdCount & 0xFF)) 
                        && (bPktData[5] == BleUtyCls.ACK) && (bPktData[7] == ETX))
                    {
                        //Exhaust = In Progress依頼に対し、Exhaust可能なとき
                        m_nSFIdCount++;

                        // m_nSFIdCount goes up only after an accepted reply, so the next SF_ABSORB
                        // and exhaust request carry a new id. Only its low byte is sent: 255 goes
                        // out as 0xFF, and 256 as 0x00.
                        bRetc = true;

                        // The current step's well becomes EXE_EXHAUST. A preceding dispense
                        // becomes EXE_END, and a preceding absorb only gets its speed and time.
                        x = m_SuperMultiData.InspectionData[m_nExeNum].nAddressX;
                        y = m_SuperMultiData.InspectionData[m_nExeNum].nAddressY;

                        if (CheckPaletteAddress(x, y))
                        {
                            m_nInspect[x, y] = EXE_EXHAUST;
                        }
                        if (m_nExeNum > 0)
                        {
                            if (m_SuperMultiData.InspectionData[m_nExeNum-1].nMode == 0)
                            {
                                x = m_SuperMultiData.InspectionData[m_nExeNum-1].nAddressX;
                                y = m_SuperMultiData.InspectionData[m_nExeNum-1].nAddressY;
                                if (CheckPaletteAddress(x, y))
                                {
                                    m_nInspect[x, y] = EXE_END;
                                }
//						速度の表示
                                m_SuperMultiData.InspectionData[m_nExeNum-1].nSpeed = m_nPipettySpeedSel;   
                                m_SuperMultiData.InspectionData[m_nExeNum-1].strTime = UtyCls.fnGetCurrentTime();
                            }
                            if (m_SuperMultiData.InspectionData[m_nExeNum - 1].nMode == 1)
                            {
//						速度の表示
                                m_SuperMultiData.InspectionData[m_nExeNum - 1].nSpeed = m_nPipettySpeedSel;
                                m_SuperMultiData.InspectionData[m_nExeNum - 1].strTime = UtyCls.fnGetCurrentTime();
                            }
                        }
                        dGV96PatInspect.Invalidate();
                        // Only m_nExeNum advances here. Unlike SMExhaustProc, m_nExeDispNum is
                        // left unchanged, and the registration grid is not invalidated.
                        m_nExeNum++;
                        break;
                    }
                    // A frame that did not match is skipped while data remains. An empty buffer
                    // sets the SF status to uint.MaxValue and returns false.
                    if (m_SharedMemoryCtrl.GetReceiveBuffDataNumber(m_nDeviceNo) != 0)
                    {
                        // 受信データを調べる
                    }
                    else
                    {
                        // 受信データが無いときはエラー
                        m_uPptSFStatus = uint.MaxValue;
                        bRetc = false;
                        break;
                    }
                }
                m_SMMutex.ReleaseMutex();
            }
            catch (System.Threading.AbandonedMutexException)
            {
                m_SMMutex.ReleaseMutex();
                m_uPptSFStatus = uint.MaxValue;
                bRetc = false;
            }

            return bRetc;
        }

        /// <summary>
        /// SingleForwardのExhaust処理
        /// </summary>
        /// <returns>true：正常、false：異常</returns>
        private bool SFExhaustProc()
        {
	        // Only sets the dispense-waiting text, which is the same in both branches, and returns
	        // true without talking to the device.
	        bool bRetc = true;

            if (m_SuperMultiData.InspectionData[m_nExeNum].nMode == 0)
            {
                m_strToolStrip1Text = Properties.Resources.ids_WaitDispense;
            }
            else
            {
                m_strToolStrip1Text = Properties.Resources.ids_WaitDispense;
            }
            return bRetc;
        }
        /// <summary>
        /// SingleForwardのMixingコマンド送信処理
        /// </summary>
        /// <returns>true：正常、false：異常</returns>
        private bool SFMixingProc()
        {
            byte[] bPacket = new byte[32];
            byte[] bPktData = new byte[32];
            int nIndex;
            ushort uMixingVal = 0;

            bool bRetc = true;

            // The mixing value comes from the previous step, and only when it is positive;
            // otherwise 0 is sent. Example: nMixingVal 1500 (0x05DC) gives the bytes 0xDC and
            // 0x05.
            if ((m_nExeNum > 0) && (m_SuperMultiData.InspectionData[m_nExeNum - 1].nMixingVal > 0))
            {
                // Mixingは吸光移注Execute直前の待ち時間なので、移注Stepの最後で設定されている
                uMixingVal = (ushort)m_SuperMultiData.InspectionData[m_nExeNum - 1].nMixingVal;
            }

            // Payload: SF_MIXING followed by the 16-bit mixing value, low byte first, sent with a
            // length of 5.
            nIndex = 0;
            bPacket[nIndex++] = (byte)Command.SF_MIXING;
            bPacket[nIndex++] = (byte)(uMixingVal & 0xFF);
            bPacket[nIndex++] = (byte)(uMixingVal >> 8 & 0xFF);

            try
            {
                m_SMMutex.WaitOne();
                LormeNix.UserClass.BleUtyCls.fnClearBleBuffermsec(ref m_SharedMemoryCtrl, 0x00, m_nDeviceNo);
                LormeNix.UserClass.BleUtyCls.fnSendSTXPacketData(ref m_SharedMemoryCtrl, bPacket, 5, m_nDeviceNo);
                while (true)
                {
                    // Replies are 7-byte frames with no id byte, checked at bytes 0, 3, 4 and 6.
                    if (!LormeNix.UserClass.BleUtyCls.fnGetBleSTXPacket(ref m_SharedMemoryCtrl, ref bPktData, 7, 3000, m_nDeviceNo))
                    {
                        bRetc = false;      // 応答なし
                        break;
                    }
                    //リプライ
                    if ((bPktData[0] == STX) && (bPktData[3] == (byte)Command.SF_MIXING) &&
                        (bPktData[4] == BleUtyCls.ACK) && (bPktData[6] == ETX))
                    {
                        bRetc = true;
                        break;
                    }
                    else if ((bPktData[0] == STX) && (bPktData[3] == (byte)Command.SF_MIXING) &&
                        (bPktData[4] == 0x16) && (bPktData[6] == ETX))
                    {
                        // On a 0x16 status, the failure message is shown while the mutex is still
                        // held. Then the value bytes are zeroed and the command is sent again, and
                        // the loop keeps waiting for the reply to that resend rather than
                        // returning.
                        MessageBox.Show(Properties.Resources.ids_FailAbsorbValue, Properties.Resources.ids_AplTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);

                        bPacket[1] = 0x00;
                        bPacket[2] = 0x00;

                        LormeNix.UserClass.BleUtyCls.fnClearBleBuffermsec(ref m_SharedMemoryCtrl, 0x00, m_nDeviceNo);
                        LormeNix.UserClass.BleUtyCls.fnSendSTXPacketData(ref m_SharedMemoryCtrl, bPacket, 5, m_nDeviceNo);
                    }
                    else if (m_SharedMemoryCtrl.GetReceiveBuffDataNumber(m_nDeviceNo) != 0)
                    {
                        // 受信データを調べる
                    }
                    else
                    {
                        // 受信データが無いときはエラー
                        m_uPptSFStatus = uint.MaxValue;
                        // When no data remains, the SF status becomes uint.MaxValue and the method
                        // returns false.
                        bRetc = false;
                        break;
                    }
                }
                m_SMMutex.ReleaseMutex();
            }
            catch (System.Threading.AbandonedMutexException)
            {
                m_SMMutex.ReleaseMutex();
                m_uPptSFStatus = uint.MaxValue;
                bRetc = false;
            }
            return bRetc;
        }
        /// <summary>
        /// SingleForwardの強制終了処理
        /// </summary>
        private void SFAbortProc()
        {
            // Ends an SF run: it clears both SF loop flags, sets the finish text, requests the log
            // file and repaints the form. Unlike SMAbortProc, it does not close the message form.
            this.m_strToolStrip1Text = Properties.Resources.ids_Finish_Start;
            this.m_bSFThreadLoop = false;
            this.m_bSFExeThreadLoop = false;

            m_bPrepareMakeLogFile = true;
            this.Invalidate();
        }
        /// <summary>
        /// SuperMultiの強制終了処理
        /// </summary>
        private void SMAbortProc()
        {
            // Closes an open message form first, then ends the SM run the same way SFAbortProc
            // ends an SF run.
            if (m_bMessageFlag)
            {
                m_MessageFrm.m_strMessage = "";
                m_MessageFrm.Close();
                m_MessageFrm.Dispose();
                m_bMessageFlag = false;
            }

            this.m_strToolStrip1Text = Properties.Resources.ids_Finish_Start;
            this.m_bSMThreadLoop = false;
            this.m_bSMExeThreadLoop = false;
            m_bPrepareMakeLogFile = true;
            this.Invalidate();
        }

        /// <summary>
        /// Multiのバックグラウンドスレッド処理（処理なし）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundSMExeWorker_DoWork(object sender, DoWorkEventArgs e)
        {
        }

        /// <summary>
        /// Returns true at once when m_nDeviceNo is not negative. Otherwise it sets the busy text
        /// and the status 0x3F000u, and asks the user to retry or cancel.
        /// </summary>
        private bool CheckBlePort(ref bool bCancel)
        {
            bool bRet = true;

            // bCancel is reset on entry, so a caller can tell a user cancel (false with bCancel
            // true) from a failed reconnect (false with bCancel false).
            bCancel = false;
            if (m_nDeviceNo < 0)
            {
                m_strToolStrip1Text = Properties.Resources.ids_PipettyBusy;
                m_uPptSMStatus = 0x3F000u;

                if (MessageBox.Show(Properties.Resources.ids_ClosePort_r,
                    Properties.Resources.ids_AplTitle,
                    MessageBoxButtons.RetryCancel, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly) == DialogResult.Retry)
                {
                    m_bXoffMode = false;
                    // Retry clears the XOFF state and reconnects. It succeeds only if
                    // ReConnectionBT returns true and a device number was actually assigned.
                    bRet = ReConnectionBT(true);
                    if ((bRet) && (m_nDeviceNo < 0))
                    {
                        bRet = false;
                    }
                }
                else
                {
                    bCancel = true;
                    bRet = false;
                }
            }

            return (bRet);
        }

        /// <summary>
        /// Returns whether sending may go ahead under XON/XOFF flow control, moving m_bXoffMode
        /// between its two states based on the received control characters.
        /// </summary>
        private bool CheckXonXoffStatus()
        {
            bool bRet = true;

            // While in XOFF mode, an XON ends the wait. Without one, sending is still allowed
            // again once more than XOFF_TIMEOUT ticks have passed since the XOFF. Example: a start
            // of 1000 with a current masked tick of 1001 + XOFF_TIMEOUT resumes sending.
            if (m_bXoffMode)
            {
                if (CheckXonReceive())
                {
                    m_bXoffMode = false;
                    bRet = true;
                }
                else
                {
                    bRet = false;
                    if (((Environment.TickCount & int.MaxValue) - m_nXoffStartTime) > XOFF_TIMEOUT)
                    {
                        m_bXoffMode = false;
                        bRet = true;
                    }
                }
            }
            else
            {
                // Outside XOFF mode, a received XOFF enters that mode, blocks sending and records
                // the start tick. Environment.TickCount is masked with int.MaxValue so the stored
                // value is never negative.
                if (CheckXoffReceive())
                {
                    m_bXoffMode = true;
                    bRet = false;
                    m_nXoffStartTime = Environment.TickCount & int.MaxValue;
                }
                else
                {
                    bRet = true;
                }
            }

            return (bRet);
        }
    }
}
