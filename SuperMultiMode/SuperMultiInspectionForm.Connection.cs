/*
 * Lets the inspection form paste tab-separated clipboard text into the registration grid, run a
 * status animation on a background worker, and open, check, reconfigure and close the port to a
 * pipetty through BleUtyCls. The connection code shares m_SharedMemoryCtrl and m_nDeviceNo, both
 * passed by ref to the BleUtyCls calls; a negative m_nDeviceNo is treated as "no port open", and
 * SetDisplaybyPortOpenMode turns that into button states. StartAnimation sets the type, phase and
 * loop flags and starts the worker, which advances m_nAnimePhase and asks the UI thread to repaint
 * until EndAnimation clears m_bAnimationLoop. The palette getters turn m_nPaletteSel into a total
 * size and dimensions. The combo box handlers switch m_dwFunctionMode or the selected pipetty, and
 * save the pending log first where they call CheckandLogSave.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;            // 2016.08.08
using System.Drawing.Drawing2D;  // 2016.08.08
using System.Runtime.InteropServices;  // ver.5.0.0.8
using SuperMultiMode.Properties;       // ver.5.0.0.8
using LormeNix.UserClass;//ver.5.1.0.0

namespace SuperMultiMode
{
    public partial class SuperMultiInspectionForm : Form
    {
        /// <summary>
        /// Pastes clipboard text into dataGridViewRegist, anchored at the current cell. Each line
        /// fills one grid row and each tab-separated field fills the next cell to the right. Each
        /// pasted row's cells 1 and 2 are then read back to update m_nInspect and that row's
        /// m_DispData coordinates.
        /// </summary>
        private void coToolStripMenuItem_Paste_Click(object sender, EventArgs e)
        {
            // With no current cell there is no anchor for the paste, so the handler returns
            // without a message.
            if (dataGridViewRegist.CurrentCell == null) return;
            int row = dataGridViewRegist.CurrentCell.RowIndex;
            int col = dataGridViewRegist.CurrentCell.ColumnIndex;

            // Column 0 can never be a paste target. Any column index below 1 is rejected with an
            // error before the clipboard is read.
            if (col < 1)
            {
                MessageBox.Show(Resources.ids_InvalidCopyDest, Resources.ids_AplTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // クリップボードからデータを取得する。
            string buf = Clipboard.GetText();

            // なにもなければ何もしない。
            if (string.IsNullOrEmpty(buf)) return;

            // データをパースして、コンテナに詰め込む
            buf = buf.Replace("\r\n", "\n");
            // CRLF is turned into LF first, then any remaining lone CR, so all line-ending styles
            // split the same way. For example "A\tB\r\nC\tD\r\n" becomes "A\tB\nC\tD\n".
            buf = buf.Replace('\r', '\n');
            // Trailing line feeds are trimmed so a final line break does not become an extra empty
            // row. The example above then splits into exactly two lines.
            buf = buf.TrimEnd('\n');
            string[] lines = buf.Split('\n');

            // データが大きすぎたら貼り付けは中止する
            if (lines.Length + row > dataGridViewRegist.RowCount)
            {
                // The whole paste is refused before any cell is written if the lines would run
                // past the last row. For example, 3 lines at row 10 of a 12-row grid gives 3 + 10
                // = 13 > 12.
                MessageBox.Show(Resources.ids_InvalidCopyArea, Resources.ids_AplTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // 後は値を貼り付けるだけ
            foreach (string line in lines)
            {
                // The width check happens one line at a time. If a later line is too wide, the
                // lines already written stay in the grid and the final refresh is skipped.
                string[] s = line.Split('\t');

                // データが大きすぎたら貼り付けは中止する
                if (s.Length + col > dataGridViewRegist.ColumnCount)
                {
                    // For example, 3 fields pasted at column 2 of a 4-column grid gives 3 + 2 = 5
                    // > 4, so the paste stops here.
                    MessageBox.Show(Resources.ids_InvalidCopyArea, Resources.ids_AplTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                DataGridViewRow targetRow = dataGridViewRegist.Rows[row];
                int ii = col;
                for (int i = 0; i < s.Length; i++)
                {
                    // ii walks right from the start column, so field i lands in column col + i.
                    targetRow.Cells[ii++].Value = s[i];
                }

                // 貼り付けたデータに見合った Inspect 情報を更新する
                int address_x, address_y;
                // The address is read from the row's current cell values, whether just pasted or
                // already there. Column 2 is converted with GetAddressXNumber and column 1 with
                // GetAddressYNumber, and a negative result is treated as "no address".
                address_x = GetAddressXNumber((string)targetRow.Cells[2].Value);
                address_y = GetAddressYNumber((string)targetRow.Cells[1].Value);
                // m_nInspect is touched only when both converted coordinates are non-negative.
                if (0 <= address_x && 0 <= address_y)
                {
                    // テーブルに既に登録されクリックされた座標は無い
                    if (address_x == row && address_y == col)
                    {
                        // The entry is reset to 0 when the converted X equals the grid row and Y
                        // equals the paste start column. Otherwise it is marked EXE_REGISTERED.
                        m_nInspect[address_x, address_y] = 0;
                    }
                    else
                    {
                        m_nInspect[address_x, address_y] = EXE_REGISTERED;
                    }
                }
                // 現在の検査データ用の座標位置を記録する。
                if (0 <= address_x)
                {
                    // Each coordinate is stored on its own, so a valid X is still recorded for
                    // this row when the Y conversion fails, and the reverse.
                    m_DispData[row].nAddressX = address_x;
                }
                if (0 <= address_y)
                {
                    m_DispData[row].nAddressY = address_y;
                }

                // Moves to the next grid row, so the next clipboard line fills the row below.
                row++;
            }
            // Rebuilds the grid data once after all lines are pasted. Both grids are then
            // invalidated, and DoEvents lets them repaint before the handler returns.
            ReSetGridData();

            dataGridViewRegist.Invalidate();
            dGV96PatInspect.Invalidate();
            Application.DoEvents();
            return;
        }

        /// <summary>
        /// Writes the PDF log first and then finishes the log file. Afterwards it re-enables the
        /// save and pattern-registration buttons.
        /// </summary>
        private void btnSaveLog_Click(object sender, EventArgs e)
        {
            // ログファイルの作成の終端
             
              MakeLogFilePdf();
              EndMakeLogFile();
              btnSaveLog.Enabled = true;
              btnPatternRegist.Enabled = true;
              
        }


        // 2014.07.08
        private void timerAnimation_Tick(object sender, EventArgs e)
        {
            // Advances the animation phase one step per tick. The three arrow types cycle 0→1→2→0,
            // type 5 cycles through four phases, and type 4 or any other type leaves the phase
            // unchanged. These are the same transitions as the worker loop, but this tick does not
            // request a repaint.
            switch (m_nAnimeType)
            {
                case ANIME_TYPE_A1A2A3:     // rect(0, 30) - (12, 43)
                    switch (m_nAnimePhase)
                    {
                        case 0:
                            m_nAnimePhase = 1;
                            break;
                        case 1:
                            m_nAnimePhase = 2;
                            break;
                        case 2:
                            m_nAnimePhase = 0;
                            break;
                    }
                    break;

                case ANIME_TYPE_A3A2A1:     // rect(0, 56) - (52, 69)
                    switch (m_nAnimePhase)
                    {
                        case 0:
                            m_nAnimePhase = 1;
                            break;
                        case 1:
                            m_nAnimePhase = 2;
                            break;
                        case 2:
                            m_nAnimePhase = 0;
                            break;
                    }
                    break;

                case ANIME_TYPE_B3B2B1:     // rect(64, 17) - (76, 30)
                    switch (m_nAnimePhase)
                    {
                        case 0:
                            m_nAnimePhase = 1;
                            break;
                        case 1:
                            m_nAnimePhase = 2;
                            break;
                        case 2:
                            m_nAnimePhase = 0;
                            break;
                    }
                    break;

                // Type 5 is the only type with four phases: 0→1→2→3→0.
                case 5: // CANCEL
                    switch (m_nAnimePhase)
                    {
                        case 0:
                            m_nAnimePhase = 1;
                            break;
                        case 1:
                            m_nAnimePhase = 2;
                            break;
                        case 2:
                            m_nAnimePhase = 3;
                            break;
                        case 3:
                            m_nAnimePhase = 0;
                            break;
                    }
                    break;

                // Type 4 has a single frame, so its phase never advances.
                case 4:     // rect(64, 0) - (76, 13)
                    break;
            }
        }


        // 2017.01.10
        private void StartAnimation(int nType)
        {
            // A call with the type already running is ignored, so repeated calls do not restart
            // the phase. Only the three arrow types and type 5 are accepted; type 4 and unknown
            // values change nothing.
            if (nType == m_nAnimeType) return;

            if (nType == ANIME_TYPE_A1A2A3 || nType == ANIME_TYPE_A3A2A1 || nType == ANIME_TYPE_B3B2B1 ||  nType == 5)
            {
                m_nAnimeType = nType;
                m_nAnimePhase = 0;
                // m_bAnimationLoop must be true before the worker starts. DoWork loops only while
                // it is set, so a worker started before this line would exit at once.
                m_bAnimationLoop = true;
                m_bAnimationRefresh = true;
                Invalidate();
                // A worker that is still busy is reused rather than restarted. It reads
                // m_nAnimeType on every pass, so it picks up the new type on its next step.
                if (!backgroundAnimationWorker.IsBusy)
                {
                    backgroundAnimationWorker.RunWorkerAsync();
                }
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Stops the animation. If the worker is running, clearing m_bAnimationLoop lets it leave
        /// its loop after its current sleep, and the worker then sets m_bAnimationEnd itself. If no
        /// worker is running, m_bAnimationEnd is set here directly. In both cases the type is reset
        /// to 0, so the next StartAnimation with any accepted type passes the equality check.
        /// </summary>
        private void EndAnimation()
        {
            if (backgroundAnimationWorker.IsBusy)
            {

                if (m_bAnimationLoop)
                {
                    m_bAnimationLoop = false;
                    m_bAnimationRefresh = true;
                    Invalidate();
                    Application.DoEvents();
                }
            }
            else
            {
                m_bAnimationEnd = true;
            }
            m_nAnimeType = 0;
        }

        // 2017.01.10
        private void backgroundAnimationWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread. m_bAnimationStart is raised as soon as the loop is about
            // to begin.
            m_bAnimationStart = true;

            // The flag is checked once per pass, so after EndAnimation the loop ends within about
            // one ANIMATION_THREAD_INTERVAL.
            while (m_bAnimationLoop)
            {
                switch (m_nAnimeType)
                {
                    case ANIME_TYPE_A1A2A3:     // rect(0, 30) - (12, 43)
                        switch (m_nAnimePhase)
                        {
                            case 0:
                                m_nAnimePhase = 1;
                                break;
                            case 1:
                                m_nAnimePhase = 2;
                                break;
                            case 2:
                                m_nAnimePhase = 0;
                                break;
                        }
                        break;

                    case ANIME_TYPE_A3A2A1:     // rect(0, 56) - (52, 69)
                        switch (m_nAnimePhase)
                        {
                            case 0:
                                m_nAnimePhase = 1;
                                break;
                            case 1:
                                m_nAnimePhase = 2;
                                break;
                            case 2:
                                m_nAnimePhase = 0;
                                break;
                        }
                        break;

                    case ANIME_TYPE_B3B2B1:     // rect(64, 17) - (76, 30)
                        switch (m_nAnimePhase)
                        {
                            case 0:
                                m_nAnimePhase = 1;
                                break;
                            case 1:
                                m_nAnimePhase = 2;
                                break;
                            case 2:
                                m_nAnimePhase = 0;
                                break;
                        }
                        break;

                    case 5: // CANCEL
                        switch (m_nAnimePhase)
                        {
                            case 0:
                                m_nAnimePhase = 1;
                                break;
                            case 1:
                                m_nAnimePhase = 2;
                                break;
                            case 2:
                                m_nAnimePhase = 3;
                                break;
                            case 3:
                                m_nAnimePhase = 0;
                                break;
                        }
                        break;

                    case 4:     // rect(64, 0) - (76, 13)
                        break;
                }

                // Controls may only be touched on the UI thread, so Invalidate is marshalled there
                // with BeginInvoke. BeginInvoke does not wait for the paint, so the sleep that
                // follows keeps a steady frame interval.
                m_bAnimationRefresh = true;
                BeginInvoke(new MethodInvoker(Invalidate));     // 再描画はUIスレッドで

                // 2017.01.10
                // 400ms → 800ms
                System.Threading.Thread.Sleep(ANIMATION_THREAD_INTERVAL);
            }
            // After the loop exits, the end flag is set and both pictureBox1 and the form are
            // repainted on the UI thread, so the final state is drawn.
            m_bAnimationEnd = true;
            BeginInvoke(new MethodInvoker(delegate { pictureBox1.Invalidate(false); Invalidate(); }));


        }

        /// <summary>
        /// Empty handler: the worker never reports progress.
        /// </summary>
        private void backgroundAnimationWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// Empty handler: completion is signalled through m_bAnimationEnd instead.
        /// </summary>
        private void backgroundAnimationWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        // 2014.10.24
        private bool ReConnectionBT(bool bThreadCall)      // 2014.10.30
        {

            // Closes the current port and reopens it to the pipetty at m_nPipettySelected. It
            // returns true only when the open returns 0 with a non-negative device number and
            // fnCheckResponse succeeds. bThreadCall false means the caller is on the UI thread and
            // may wait for the communication worker.
            bool bRet = false;
            Int16 nStatus = -2;


            // The request flags are raised and the response flag is cleared. The wait below then
            // ends when m_bReconnectRes is set elsewhere or when backgroundSMWorker stops.
            m_bReconnectRes = false;
            m_bReconnectReq = true;
            m_bReconnectReqLoop = true;
            m_bReconnectResLoop = false;

            if (!bThreadCall)
            {
                // waiting for pipetty communication to end
                if (m_dwFunctionMode == RUN_SUPERMULTI_MODE || m_dwFunctionMode == RUN_SINGLEFORWARD_MODE)
                {
                    // Only in the two run modes does a UI-thread caller pump messages while
                    // backgroundSMWorker is busy. This waits for pipetty communication to end
                    // before the port is closed.
                    while (m_bReconnectReqLoop && backgroundSMWorker.IsBusy)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(1);
                        if (m_bReconnectRes) m_bReconnectReqLoop = false;
                    }
                }
            }

            // ピペティ通信との接続を切断する
            if (0 <= m_nDeviceNo)
            {
                // An open port is closed before reopening, so the reopen starts from a closed
                // port.
                LormeNix.UserClass.BleUtyCls.fnCloseBlePort(ref m_SharedMemoryCtrl, ref m_nDeviceNo);     // ver.5.1.0.6
            }

            // ピペティへ再接続要求する（ピペティ未選択なら要求しない）
            if (m_nPipettySelected < 0) m_bReconnectReq = false;
            // With no pipetty selected, the request was cleared just above, so this loop is
            // skipped and the method returns false. The loop repeats only when the open returns a
            // status other than 0, 1 or 2 while m_nDeviceNo stays non-negative.
            while (m_bReconnectReq)
            {
                // ピペティ通信の再接続を要求
                nStatus = LormeNix.UserClass.BleUtyCls.fnOpenBlePort2(ref m_SharedMemoryCtrl, ref m_nDeviceNo, m_PipettyRegist.m_PipettyInfo[m_nPipettySelected].strMacAddress);    // ver.5.1.0.6

                // On status 0 with a valid device number, the response check decides the result.
                // On failure the user is told and the port is closed. Either way the request ends.
                if (nStatus == 0)
                {
                    if (0 <= m_nDeviceNo)
                    {
                        if (!LormeNix.UserClass.BleUtyCls.fnCheckResponse(ref m_SharedMemoryCtrl, m_nDeviceNo))
                        {
                            MessageBox.Show(Resources.ids_PipettyNotReady, Resources.ids_AplTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            LormeNix.UserClass.BleUtyCls.fnCloseBlePort(ref m_SharedMemoryCtrl,ref m_nDeviceNo);      // ver.5.1.0.6
                            bRet = false;
                        }
                        else
                        {
                            bRet = true;
                        }
                        m_bReconnectReq = false;

                    }
                }
                else if (nStatus == 1 || nStatus == 2)
                {
                    // Statuses 1 and 2 close the port and give up with false.
                    LormeNix.UserClass.BleUtyCls.fnCloseBlePort(ref m_SharedMemoryCtrl, ref m_nDeviceNo);          // ver.5.1.0.6
                    bRet = false;
                    m_bReconnectReq = false;
                }
                // 接続できなかった時は要求を終える
                if (m_nDeviceNo < 0) m_bReconnectReq = false;
            }
            // Both flags are cleared on every exit, so a later call or the worker does not see a
            // stale request or response.
            m_bReconnectRes = false;
            m_bReconnectReq = false;                    // ver.5.0.0.8 added line
            return bRet;

        }

        // 2014.10.27
        private void btnReConnection_Click(object sender, EventArgs e)
        {
            // The button stays disabled for the whole reconnect, because the DoEvents pumping in
            // ReConnectionBT could otherwise let it be clicked again. Any open message form is
            // closed first; exceptions from closing it are ignored. The boolean result of
            // ReConnectionBT is discarded.
            btnReConnection.Enabled = false;
            if (m_bMessageFlag)
            {
                m_MessageFrm.m_strMessage = "";
                try
                {
                    m_MessageFrm.Close();
                    m_MessageFrm.Dispose();
                    m_bMessageFlag = false;
                }
                catch { ; }
            }


            ReConnectionBT(false); // 2014.10.30
            btnReConnection.Enabled = true;
        }

        /// <summary>
        /// Returns the total number of palette positions for m_nPaletteSel. Each preset equals the
        /// width times the height from the two getters below, e.g. selection 3 gives 24 × 16 = 384.
        /// Selection 6 uses the custom m_nPaletteX × m_nPaletteY, selection 7 gives -1, and any
        /// other value, including 0, falls back to 96 = 12 × 8.
        /// </summary>
        private int GetPaletteMaxNumber()
        {
            int nRet = 96;
            if (m_nPaletteSel == 1)
            {
                nRet = 12;
            }
            else if (m_nPaletteSel == 2)
            {
                nRet = 8;
            }
            else if (m_nPaletteSel == 3)
            {
                nRet = 384;
            }
            else if (m_nPaletteSel == 4)
            {
                nRet = 24;
            }
            else if (m_nPaletteSel == 5)
            {
                nRet = 6;
            }

            // ver3.11.0.0　②
            else if (m_nPaletteSel == 7)
            {
                nRet = -1;

                // ver3.11.0.0 ③
            }
            else if (m_nPaletteSel == 6)
            {
                nRet = m_nPaletteX * m_nPaletteY;
            }

            return nRet;

        }
        /// <summary>
        /// Returns the palette width for m_nPaletteSel: 12, 8, 24, 6 or 3 for presets 1–5.
        /// Selection 6 gives m_nPaletteX, selection 7 gives -1, and any other value gives 12.
        /// </summary>
        private int GetPaletteMaxXSize()
        {
            int nRet = 12;
            if (m_nPaletteSel == 1)
            {
                nRet = 12;
            }
            else if (m_nPaletteSel == 2)
            {
                nRet = 8;
            }
            else if (m_nPaletteSel == 3)
            {
                nRet = 24;
            }
            else if (m_nPaletteSel == 4)
            {
                nRet = 6;
            }
            else if (m_nPaletteSel == 5)
            {
                nRet = 3;
            }


            // ver3.11.0.0②
            else if (m_nPaletteSel == 7)
            {
                nRet = -1;

                // ver3.11.0.0 ③
            }
            else if (m_nPaletteSel == 6)
            {
                nRet = m_nPaletteX;


            }
            return nRet;
        }

        /// <summary>
        /// Returns the palette height for m_nPaletteSel: 1, 1, 16, 4 or 2 for presets 1–5.
        /// Selection 6 gives m_nPaletteY, selection 7 gives -1, and any other value gives 8.
        /// </summary>
        private int GetPaletteMaxYSize()
        {
            int nRet = 8;
            if (m_nPaletteSel == 1)
            {
                nRet = 1;
            }
            else if (m_nPaletteSel == 2)
            {
                nRet = 1;
            }
            else if (m_nPaletteSel == 3)
            {
                nRet = 16;
            }
            else if (m_nPaletteSel == 4)
            {
                nRet = 4;
            }
            else if (m_nPaletteSel == 5)
            {
                nRet = 2;
            }



            // ver3.11.0.0②
            else if (m_nPaletteSel == 7)
            {
                nRet = -1;

                // ver3.11.0.0 ③
            }
            else if (m_nPaletteSel == 6)
            {
                nRet = m_nPaletteY;


            }
            return nRet;
        }

        /// <summary>
        /// Connects to registry entry 0 (nSel is constant 0), not to the combo box selection. The
        /// order is: open the port, clear the buffer for 300 ms, check the remote response, read
        /// flash blocks A and B, enter inspection mode, then show the pipetty class read from
        /// flash. Each failure after the open closes the port and returns.
        /// </summary>
        private void PipettyConnect()
        {
            Int16 nStatus = -2;    // add ver.5.1.2.0（3）
            bool bSuperMulti = false;

            const int nSel = 0;
            string strMacAddress;

            strMacAddress = m_PipettyRegist.m_PipettyInfo[nSel].strMacAddress;

            if (string.IsNullOrEmpty(strMacAddress))
            {
                MessageBox.Show("Invalid pipetty Pro.", Resources.ids_AplTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            nStatus = LormeNix.UserClass.BleUtyCls.fnOpenBlePort2(ref m_SharedMemoryCtrl, ref m_nDeviceNo, strMacAddress);     // ver.5.1.0.6

            switch (nStatus)
            {
                // Open Port Success.
                case 0:
                    // temporaly timeout is larger.
                    LormeNix.UserClass.BleUtyCls.fnClearBleBuffermsec(ref m_SharedMemoryCtrl, 300, m_nDeviceNo);       // ver.5.1.0.6
                    if (!LormeNix.UserClass.BleUtyCls.fnCheckRemoteResponse2(ref m_SharedMemoryCtrl, m_nDeviceNo))      // ver.5.1.0.6
                    {
                        MessageBox.Show(Resources.ids_PipettyNotReady, Resources.ids_AplTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        LormeNix.UserClass.BleUtyCls.fnCloseBlePort(ref m_SharedMemoryCtrl, ref m_nDeviceNo);      // ver.5.1.0.6
                        return;
                    }
                    
                    // Get device data
                    if (!LormeNix.UserClass.BleUtyCls.fnGetFlashDataA(ref m_SharedMemoryCtrl, ref m_byFlashBuffA, 0, m_nDeviceNo))     // ver.5.1.0.6
                    {
                        MessageBox.Show(Resources.ids_FailGetPipettyInfo, Resources.ids_AplTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        LormeNix.UserClass.BleUtyCls.fnCloseBlePort(ref m_SharedMemoryCtrl, ref m_nDeviceNo);      // ver.5.1.0.6
                        return;
                    }
                    
                    if (!LormeNix.UserClass.BleUtyCls.fnGetFlashDataB(ref m_SharedMemoryCtrl, ref m_byFlashBuffB, 6, m_nDeviceNo))    // ver.5.1.0.6
                    {
                        MessageBox.Show(Resources.ids_FailGetPipettyInfo, Resources.ids_AplTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        LormeNix.UserClass.BleUtyCls.fnCloseBlePort(ref m_SharedMemoryCtrl, ref m_nDeviceNo);      // ver.5.1.0.6
                        return;
                    }
                    
                   
                    // enter inspection mode
                    if (m_dwFunctionMode == RUN_SUPERMULTI_MODE)
                    {
                        bSuperMulti = true;
                    }
                    else if (m_dwFunctionMode == RUN_SINGLEFORWARD_MODE)
                    {
                        bSuperMulti = false;
                    }


                    if (!LormeNix.UserClass.BleUtyCls.fnSetInspectionMode(ref m_SharedMemoryCtrl, bSuperMulti, m_nDeviceNo))     // ver.5.1.0.6
                    {
                        LormeNix.UserClass.BleUtyCls.fnCloseBlePort(ref m_SharedMemoryCtrl, ref m_nDeviceNo);
                        return;
                    }

                    // display pipetty class from flash data.
                    switch (m_byFlashBuffA[6])
                    {
                        case 0:

                            cmbPipetty.SelectedItem = 0;
                            m_dPipettyMaxVal = 20;
                            m_dPipettyMinVal = 0.1;
                            SetPipettyClass(0);
                            break;

                        case 1:

                            cmbPipetty.SelectedItem = 1;
                            m_dPipettyMaxVal = 250;
                            m_dPipettyMinVal = 1;
                            SetPipettyClass(1);

                            break;

                        case 2:

                            cmbPipetty.SelectedItem = 2;
                            m_dPipettyMaxVal = 1000;
                            m_dPipettyMinVal = 5;
                            SetPipettyClass(2);
                            break;
                    }

                    UtyCls.fnCheckPipettyMaxVal(ref m_dPipettyMaxVal, m_byFlashBuffA, m_byFlashBuffB);

                    // The combo box index is set from m_dwPipettyClass after the switch, so the
                    // class chosen above is what finally shows.
                    cmbPipetty.SelectedIndex = (int)m_dwPipettyClass;   // 2014.07.08

                    textPipettyNo.Text = m_PipettyRegist.m_PipettyInfo[nSel].strId;     // 2014.09.06

                    SetDisplaybyPortOpenMode();

                    break;

                // On any nonzero status, only status 2 closes the port. No message is shown on
                // this path.
                default:
                    // Device opened
                    if (nStatus == 2)
                    {
                        LormeNix.UserClass.BleUtyCls.fnCloseBlePort(ref m_SharedMemoryCtrl, ref m_nDeviceNo);      // ver.5.1.0.6
                    }
                    break;
            }
        }
        /// <summary>
        /// Saves the log, then, if a port is open, sends the exit-inspection command with the flag
        /// matching the current run mode. A failed end response only warns; the port is closed
        /// either way. In modes other than the two run modes no exit command is sent, but the port
        /// is still closed.
        /// </summary>
        private void PipettyDisconnect()
        {
            CheckandLogSave();

            if (0 <= m_nDeviceNo)
            {
                // exit inspection mode
                if (m_dwFunctionMode == RUN_SUPERMULTI_MODE)
                {
                    LormeNix.UserClass.BleUtyCls.fnExitInspectionMode(ref m_SharedMemoryCtrl, true, true, m_nDeviceNo);      // ver.5.1.0.6
                }
                else if (m_dwFunctionMode == RUN_SINGLEFORWARD_MODE)
                {
                    LormeNix.UserClass.BleUtyCls.fnExitInspectionMode(ref m_SharedMemoryCtrl, false, true, m_nDeviceNo);     // ver.5.1.0.6
                }

                if (!LormeNix.UserClass.BleUtyCls.fnCheckRemoteEndResponse(ref m_SharedMemoryCtrl, m_nDeviceNo))            // ver.5.1.0.6
                {
                    MessageBox.Show(Resources.ids_FailOffRemote, Resources.ids_AplTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // close port
                LormeNix.UserClass.BleUtyCls.fnCloseBlePort(ref m_SharedMemoryCtrl, ref m_nDeviceNo);      // ver.5.1.0.6
            }

            // 2014.10.01 #3
            SetDisplaybyPortOpenMode();
        }

        /// <summary>
        /// A negative m_nDeviceNo means disconnected: execute and stop are off, end and connect are
        /// on, and the pipetty fields are cleared if nothing is selected. When connected, connect
        /// and end are off. Disconnect and the selector are enabled only when m_bSelIndividually is
        /// set; otherwise the selector is locked and btnDisconnect is left as it was.
        /// </summary>
        private void SetDisplaybyPortOpenMode()
        {
            if (m_nDeviceNo < 0)
            {
                btnExecute.Enabled = false;
                btnEnd.Enabled = true;
                btnStop.Enabled = false;

                cmbPipettyProSel.Enabled = true;
                btnConnect.Enabled = true;
                btnDisconnect.Enabled = false;

                if (cmbPipettyProSel.SelectedIndex == -1)
                {
                    textPipettyNo.Text = "";
                    cmbPipetty.SelectedIndex = -1;
                }


            }
            else
            {
                btnExecute.Enabled = true;
                btnEnd.Enabled = false;
                btnStop.Enabled = true;

                btnConnect.Enabled = false;
                if (m_bSelIndividually)
                {
                    btnDisconnect.Enabled = true;
                    cmbPipettyProSel.Enabled = true;
                }
                else
                {
                    cmbPipettyProSel.Enabled = false;
                }
            }
        }

        // 2014.10.27
        private void cmbExecuteMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Maps the combo box index onto m_dwFunctionMode, saving the previous run's log first.
            // In the registration modes, index 0 gives SF_REGISTRATION_MODE and any other index
            // gives SM_REGISTRATION_MODE. The run modes switch only when the index names the other
            // run mode.
            int nExecuteMode;
            nExecuteMode = cmbExecuteMode.SelectedIndex;
            UInt32 dwPreFunctionMode;
            dwPreFunctionMode = m_dwFunctionMode;

            CheckandLogSave();      // 実行モードを変える前に前の実行のログを保存
            // The combo box is disabled while the mode changes so it cannot be changed again
            // mid-switch. It is re-enabled at the end.
            cmbExecuteMode.Enabled = false;

            if (m_dwFunctionMode == SM_REGISTRATION_MODE)
            {

                if (cmbExecuteMode.SelectedIndex == 0)
                {
                    m_dwFunctionMode = SF_REGISTRATION_MODE;
                }
                else
                {
                    m_dwFunctionMode = SM_REGISTRATION_MODE;
                }
            }
            else if (m_dwFunctionMode == SF_REGISTRATION_MODE)
            {
                if (cmbExecuteMode.SelectedIndex == 0)
                {
                    m_dwFunctionMode = SF_REGISTRATION_MODE;
                }
                else
                {
                    m_dwFunctionMode = SM_REGISTRATION_MODE;
                }
            }
            else if (m_dwFunctionMode == RUN_SUPERMULTI_MODE)
            {

                if (cmbExecuteMode.SelectedIndex == 0)
                {

                    // The pipetty is moved to the new mode only if leaving the old mode succeeded.
                    // m_dwFunctionMode is updated even if that fails.
                    if (ExitPipettyMode(RUN_SUPERMULTI_MODE))  // 0:実行モード、ほかREGISTERモード
                    {
                        SetPipettyMode(RUN_SINGLEFORWARD_MODE);
                    }

                    m_dwFunctionMode = RUN_SINGLEFORWARD_MODE;
                }
            }
            else if (m_dwFunctionMode == RUN_SINGLEFORWARD_MODE)
            {

                if (cmbExecuteMode.SelectedIndex == 1)
                {
                    if (ExitPipettyMode(RUN_SINGLEFORWARD_MODE))  // 0:実行モード、ほかREGISTERモード
                    {
                        SetPipettyMode(RUN_SUPERMULTI_MODE);
                    }

                    m_dwFunctionMode = RUN_SUPERMULTI_MODE;
                }
            }
            else
            {
                // From any mode not handled above, the selection is cleared to -1 and the mode is
                // left unchanged.
                cmbExecuteMode.SelectedIndex = -1;
            }

            // The pattern registration display is re-initialised only when the mode actually
            // changed.
            if (dwPreFunctionMode != m_dwFunctionMode)
            {
                DisplayPatternRegistFormInit();//ver.5.1.0.0

            }

            cmbExecuteMode.Enabled = true;
        }

        // 2014.10.27
        private void cmbPipettyProSel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selects which registered pipetty is active. m_bRent_cmbPipettyProSel blocks
            // re-entry, because setting SelectedIndex below raises this event again.
            int nPipetty;
            nPipetty = cmbPipettyProSel.SelectedIndex;

            if (m_bRent_cmbPipettyProSel) return;
            cmbPipettyProSel.Enabled = false;
            m_bRent_cmbPipettyProSel = true;

            if (nPipetty >= 0)
            {

                if (!m_bSelIndividually)
                {
                    // When pipetties are not selected individually, only registry entries marked
                    // bSelected may be chosen. Otherwise the combo box reverts to the previous
                    // selection.
                    if (!m_PipettyRegist.m_PipettyInfo[nPipetty].bSelected)
                    {
                        MessageBox.Show("Invalid pipetty Pro.", Resources.ids_AplTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        cmbPipettyProSel.SelectedIndex = m_nPipettySelected;
                        cmbPipettyProSel.Enabled = true;
                        m_bRent_cmbPipettyProSel = false;
                        return;
                    }
                }

                // Only in shared mode is a previous selection in the range 0–2 released with
                // UnSelectPipetty before the new one is taken.
                if (m_nPipettySelected >= 0 && m_nPipettySelected <= 2 && m_bSelIndividually == false)
                {
                    UnSelectPipetty(m_nPipettySelected);
                }

                if (nPipetty >= 0 && nPipetty <= 2)
                {

                    bool bFlg = true;

                    if (m_bSelIndividually == false)
                    {
                        // In shared mode, SelectPipetty must succeed before the new pipetty is
                        // applied. In individual mode bFlg stays true.
                        bFlg = SelectPipetty(nPipetty);
                    }


                    if (bFlg)
                    {

                        // The pattern registration display is re-initialised only when the
                        // selection really changes.
                        if (m_nPipettySelected != nPipetty)
                        {
                            //ver.5.1.0.0
                            DisplayPatternRegistFormInit();
                        }
                        m_nPipettySelected = nPipetty;
                        textPipettyNo.Text = m_PipettyRegist.m_PipettyInfo[m_nPipettySelected].strId;
                        // The class index comes from the registered nType. The switch maps it to
                        // class and range, e.g. type 1 gives class 1 with 1–250; any other index
                        // keeps the previous values.
                        cmbPipetty.SelectedIndex = (int)m_PipettyRegist.m_PipettyInfo[m_nPipettySelected].nType;

                        switch (cmbPipetty.SelectedIndex)
                        {
                            case 0:
                                m_dwPipettyClass = 0;
                                m_dPipettyMaxVal = 20;
                                m_dPipettyMinVal = 0.1;
                                break;
                            case 1:
                                m_dwPipettyClass = 1;
                                m_dPipettyMaxVal = 250;
                                m_dPipettyMinVal = 1;
                                break;
                            case 2:
                                m_dwPipettyClass = 2;
                                m_dPipettyMaxVal = 1000;
                                m_dPipettyMinVal = 5;
                                break;
                        }

                        if (m_bSelIndividually == false)
                        {
                            // In shared mode the selected pipetty's data is checked with the
                            // second argument false. The connect button passes true.
                            CheckSelectedPipettyData(nPipetty, false);
                        }

                    }
                }
            }

            cmbPipettyProSel.Enabled = true;
            m_bRent_cmbPipettyProSel = false;

        }


        // 変更 2016.09.20

        private void btnConnect_Click(object sender, EventArgs e)
        {
            // Connects to the pipetty chosen in cmbPipettyProSel. The button stays disabled during
            // the attempt and is re-enabled on every failure path. On success the method returns
            // early and SetDisplaybyPortOpenMode sets the button states.
            Int16 nStatus = -2;          // add ver.5.1.2.0（3）
            int nPipetty = cmbPipettyProSel.SelectedIndex;
            string strMacAddress;

            btnConnect.Enabled = false;

            // check pipetty regist
            if (nPipetty == -1)
            {
                MessageBox.Show("Select the pipetty Pro !!", Resources.ids_AplTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                btnConnect.Enabled = true;
                return;
            }

            strMacAddress = m_PipettyRegist.m_PipettyInfo[nPipetty].strMacAddress;

            // 変更 2016.09.20 >>
            // ピペティ通信ポートがオープンしているか確認する
            if (string.IsNullOrEmpty(strMacAddress))
            {
                MessageBox.Show("Invalid pipetty Pro.", Resources.ids_AplTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                btnConnect.Enabled = true;
                return;
            }
            // << 変更 2016.09.20

            // ピペティ通信ポートを開く       
            nStatus = LormeNix.UserClass.BleUtyCls.fnOpenBlePort2(ref m_SharedMemoryCtrl, ref m_nDeviceNo, strMacAddress);       // ver.5.1.0.6

            switch (nStatus)
            {
                // Open Port Success.
                case 0:
                    // temporaly timeout is larger.
                    LormeNix.UserClass.BleUtyCls.fnClearBleBuffermsec(ref m_SharedMemoryCtrl, 300, m_nDeviceNo);      // ver.5.1.0.6

                    // The buffer is cleared for 300 ms first so a stale reply is not taken for the
                    // response to this check.
                    if (!LormeNix.UserClass.BleUtyCls.fnCheckRemoteResponse2(ref m_SharedMemoryCtrl, m_nDeviceNo))             // ver.5.1.0.6
                    {
                        MessageBox.Show(Resources.ids_PipettyNotReady, Resources.ids_AplTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        LormeNix.UserClass.BleUtyCls.fnCloseBlePort(ref m_SharedMemoryCtrl, ref m_nDeviceNo);      // ver.5.1.0.6
                        btnConnect.Enabled = true;
                        return;
                    }

                    // When CheckSelectedPipettyData fails, only the connect button is re-enabled
                    // before returning.
                    if(!CheckSelectedPipettyData(nPipetty, true))      // ver.5.1.0.6
 					{
						btnConnect.Enabled = true;
						return;
					}

                    // set display
                    SetDisplaybyPortOpenMode();

                    return;

                // Status 2 closes the port and reports that the device is not the expected type.
                // Negative statuses report "not ready". Status 1 and other positive values show
                // nothing and close nothing.
                default:
                    // Device opened
                    if (nStatus == 2)
                    {
                        LormeNix.UserClass.BleUtyCls.fnCloseBlePort(ref m_SharedMemoryCtrl, ref m_nDeviceNo);      // ver.5.1.0.6
                        MessageBox.Show("Not pipettyPro.", Resources.ids_AplTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        if (nStatus < 0)
                        {
                            MessageBox.Show(Resources.ids_PipettyNotReady, Resources.ids_AplTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    break;
            }

            btnConnect.Enabled = true;

        }
        /// <summary>
        /// Same sequence as PipettyDisconnect: save the log, exit inspection mode in a run mode,
        /// check the end response and close the port. It also resets m_nBatLevel to 0 and repaints
        /// the form and its children so the battery display clears.
        /// </summary>
        private void btnDisconnect_Click(object sender, EventArgs e)
        {
            CheckandLogSave();

            if (0 <= m_nDeviceNo)
            {
                // exit inspection mode
                if (m_dwFunctionMode == RUN_SUPERMULTI_MODE)
                {

                    LormeNix.UserClass.BleUtyCls.fnExitInspectionMode(ref m_SharedMemoryCtrl, true, true, m_nDeviceNo);      // ver.5.1.0.6
                }
                else if (m_dwFunctionMode == RUN_SINGLEFORWARD_MODE)
                {
                    LormeNix.UserClass.BleUtyCls.fnExitInspectionMode(ref m_SharedMemoryCtrl, false, true, m_nDeviceNo);     // ver.5.1.0.6
                }
                if (!LormeNix.UserClass.BleUtyCls.fnCheckRemoteEndResponse(ref m_SharedMemoryCtrl, m_nDeviceNo))           // ver.5.1.0.6
                {
                    MessageBox.Show(Resources.ids_FailOffRemote, Resources.ids_AplTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                LormeNix.UserClass.BleUtyCls.fnCloseBlePort(ref m_SharedMemoryCtrl, ref m_nDeviceNo);      // ver.5.1.0.6

                m_nBatLevel = 0;
                Invalidate(true);
                Application.DoEvents();
            }

            // 2014.10.01 #3
            SetDisplaybyPortOpenMode();
        }
    }
}
