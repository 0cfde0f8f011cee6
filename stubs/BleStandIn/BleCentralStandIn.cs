// Stand-in for BleCentralTool (the Windows BLE central) and the pipetty Pro pipettes it connects to,
// which need Windows BLE and real devices. It creates the shared memory as BleCentralTool does, answers the
// CMN commands of SuperMultiMode's SharedMemoryCtrl, moves each channel's send buffer to a simulated pipette
// (PipetteStandIn) and appends the pipette's replies to the receive buffer.
// Under Mono a named shared memory is visible only inside one process, so started as a program it runs
// SuperMultiMode.exe's entry point in this process; tests host it in-process with Start().
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Text;
using System.Threading;
using LormeNix.UserClass;

namespace BleStandIn
{
    public class BleCentralStandIn
    {
        private static BleCentralStandIn m_Instance;

        private MemoryMappedFile[] m_MemMappedFile = new MemoryMappedFile[SharedMemoryCtrl.GARMETRO_BLE_DEVICE_MAX + 1];
        private MemoryMappedViewAccessor[] m_Accessor = new MemoryMappedViewAccessor[SharedMemoryCtrl.GARMETRO_BLE_DEVICE_MAX + 1];
        public List<PipetteStandIn> m_Pipettes = new List<PipetteStandIn>();
        private PipetteStandIn[] m_Connected = new PipetteStandIn[SharedMemoryCtrl.GARMETRO_BLEDEV_COMMON];
        public Thread m_Thread;
        private volatile bool m_bLoop;

        [STAThread]
        static void Main(string[] args)
        {
            BleCentralStandIn StandIn = Start();
            typeof(SuperMultiMode.PIPETTY_INFO).Assembly.EntryPoint.Invoke(null, new object[] { args });
            StandIn.m_bLoop = false;
        }

        // 共有メモリを作成し（チャンネル、ステータス、最後にCMN）、デバイス処理のスレッドを開始する
        public static BleCentralStandIn Start()
        {
            if (m_Instance == null)
            {
                m_Instance = new BleCentralStandIn();
                string[] strNames = new SharedMemoryCtrl().GARMETRO_SHARED_MEM_NAME;
                short[] nOrder = { 0, 1, 2, 3, 4, 5, 6, 7, SharedMemoryCtrl.GARMETRO_BLEDEV_STATUS, SharedMemoryCtrl.GARMETRO_BLEDEV_COMMON };
                foreach (short nDevice in nOrder)
                {
                    int nSize = (nDevice == SharedMemoryCtrl.GARMETRO_BLEDEV_STATUS) ? SharedMemoryCtrl.GARMETRO_SHARED_STATUS_SIZE : SharedMemoryCtrl.GARMETRO_SHARED_MEM_SIZE;
                    m_Instance.m_MemMappedFile[nDevice] = MemoryMappedFile.CreateOrOpen(strNames[nDevice], nSize, MemoryMappedFileAccess.ReadWrite);
                    m_Instance.m_Accessor[nDevice] = m_Instance.m_MemMappedFile[nDevice].CreateViewAccessor(0, nSize, MemoryMappedFileAccess.ReadWrite);
                }
                string strList = Path.Combine(Path.GetDirectoryName(typeof(BleCentralStandIn).Assembly.Location), "pipettes.txt");
                foreach (string strLine in File.ReadAllLines(strList))
                {
                    if (strLine.Trim().Length > 0 && !strLine.StartsWith("#"))
                    {
                        m_Instance.m_Pipettes.Add(new PipetteStandIn(strLine.Split(',')));
                    }
                }
            }
            if (!m_Instance.m_bLoop)
            {
                m_Instance.m_bLoop = true;
                m_Instance.m_Thread = new Thread(m_Instance.DeviceLoop) { IsBackground = true };
                m_Instance.m_Thread.Start();
            }
            return m_Instance;
        }

        private void DeviceLoop()
        {
            while (m_bLoop)
            {
                for (short nDevice = 0; nDevice < SharedMemoryCtrl.GARMETRO_BLEDEV_COMMON; nDevice++)
                {
                    PipetteStandIn Pipette = m_Connected[nDevice];
                    if (Pipette == null) continue;
                    lock (Pipette)
                    {
                        byte[] byData = TakeSendData(nDevice);
                        if (byData != null)
                        {
                            AppendReceiveData(nDevice, Pipette.Receive(byData));
                        }
                        AppendReceiveData(nDevice, Pipette.Poll());
                    }
                }
                byte[] byCommand = TakeSendData(SharedMemoryCtrl.GARMETRO_BLEDEV_COMMON);
                if (byCommand != null)
                {
                    Command(Encoding.ASCII.GetString(byCommand));
                }
                Thread.Sleep(2);
            }
        }

        // CMNのコマンド（BleCentralToolと同じ応答）
        private void Command(string strCommand)
        {
            if (strCommand.StartsWith(SharedMemoryCtrl.GARMETRO_SHARED_MEMCMD_DEV_OPEN))
            {
                string strAddress = strCommand.Substring(SharedMemoryCtrl.GARMETRO_SHARED_MEMCMD_DEV_OPEN.Length);
                int nDevice = m_Pipettes.FindIndex(p => strAddress.Length > 0 && p.m_strMacAddress.IndexOf(strAddress) >= 0);
                if (nDevice >= 0)
                {
                    m_Connected[nDevice] = m_Pipettes[nDevice];
                    m_Pipettes[nDevice].Connect();
                    m_Accessor[SharedMemoryCtrl.GARMETRO_BLEDEV_STATUS].Write(nDevice * 2, SharedMemoryCtrl.GARMETRO_BLEDEV_CONNECT);
                }
                AppendReceiveData(SharedMemoryCtrl.GARMETRO_BLEDEV_COMMON, Encoding.ASCII.GetBytes(nDevice < 0 ? "-1" : nDevice.ToString("00")));
            }
            else if (strCommand.StartsWith(SharedMemoryCtrl.GARMETRO_SHARED_MEMCMD_DEV_CLOSE))
            {
                short nDevice = short.Parse(strCommand.Substring(SharedMemoryCtrl.GARMETRO_SHARED_MEMCMD_DEV_CLOSE.Length));
                m_Connected[nDevice] = null;
                m_Accessor[SharedMemoryCtrl.GARMETRO_BLEDEV_STATUS].Write(nDevice * 2, SharedMemoryCtrl.GARMETRO_BLEDEV_NONE);
                AppendReceiveData(SharedMemoryCtrl.GARMETRO_BLEDEV_COMMON, Encoding.ASCII.GetBytes("OK"));
            }
            else if (strCommand.StartsWith(SharedMemoryCtrl.GARMETRO_SHARED_MEMCMD_SHUT_DOWN))
            {
                m_bLoop = false;
            }
        }

        // 送信バッファのデータを取り出し、送信データ数を0にする
        private byte[] TakeSendData(short nDevice)
        {
            short nNum = m_Accessor[nDevice].ReadInt16(SharedMemoryCtrl.GARMETRO_SHARED_MEM_S_NUM_PTR);
            if (nNum <= 0) return null;
            byte[] byData = new byte[nNum];
            m_Accessor[nDevice].ReadArray(SharedMemoryCtrl.GARMETRO_SHARED_MEM_S_DATA_PTR, byData, 0, nNum);
            m_Accessor[nDevice].Write(SharedMemoryCtrl.GARMETRO_SHARED_MEM_S_NUM_PTR, (short)0);
            return byData;
        }

        // 受信バッファに追記する（データを書いてから受信データ数）
        private void AppendReceiveData(short nDevice, byte[] byData)
        {
            if (byData == null) return;
            short nNum = m_Accessor[nDevice].ReadInt16(SharedMemoryCtrl.GARMETRO_SHARED_MEM_R_NUM_PTR);
            m_Accessor[nDevice].WriteArray(SharedMemoryCtrl.GARMETRO_SHARED_MEM_R_DATA_PTR + nNum, byData, 0, byData.Length);
            m_Accessor[nDevice].Write(SharedMemoryCtrl.GARMETRO_SHARED_MEM_R_NUM_PTR, (short)(nNum + byData.Length));
        }
    }
}
