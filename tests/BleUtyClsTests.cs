using System.IO.MemoryMappedFiles;
using BleStandIn;
using LormeNix.UserClass;
using Xunit;

namespace SuperMultiMode.Tests
{
    // BLEライブラリ（BleUtyCls）をBLEスタンドイン越しに使う
    public class BleUtyClsTests
    {
        private SharedMemoryCtrl m_SharedMemoryCtrl = new SharedMemoryCtrl();

        public BleUtyClsTests()
        {
            BleCentralStandIn.Start();
            Assert.True(m_SharedMemoryCtrl.InitializeMempry());
        }

        [Fact]
        public void OpenReadsTheFlashClassAndCloses()
        {
            short nDeviceNo = -1;
            Assert.Equal(BleUtyCls.RESULT_MODEL_PRO, BleUtyCls.fnOpenBlePort2(ref m_SharedMemoryCtrl, ref nDeviceNo, "D0 11 22 33 44 02"));
            Assert.Equal(1, nDeviceNo);

            byte[] byFlash = new byte[128];
            Assert.True(BleUtyCls.fnGetFlashDataA(ref m_SharedMemoryCtrl, ref byFlash, 0, nDeviceNo));
            Assert.Equal((byte)PIPETTY_CLASS.USM_PIPETTY_CLASS_SM, byFlash[6]);

            Assert.True(BleUtyCls.fnCloseBlePort(ref m_SharedMemoryCtrl, ref nDeviceNo));
            Assert.Equal(-1, nDeviceNo);
        }

        [Fact]
        public void OpenOfAnUnknownMacFails()
        {
            short nDeviceNo = -1;
            Assert.Equal(BleUtyCls.RESULT_OPEN_ERROR, BleUtyCls.fnOpenBlePort2(ref m_SharedMemoryCtrl, ref nDeviceNo, "D0 11 22 33 44 99"));
            Assert.True(nDeviceNo < 0);
        }

        [Fact]
        public void PacketWithAWrongChecksumIsRejected()
        {
            short nDeviceNo = SharedMemoryCtrl.GARMETRO_BLEDEV_CH_8;
            byte[] byPacket = PipetteStandIn.Stx(0x13, BleUtyCls.ACK);
            byPacket[5] ^= 0x01;
            using (MemoryMappedFile File = MemoryMappedFile.OpenExisting(m_SharedMemoryCtrl.GARMETRO_SHARED_MEM_NAME[nDeviceNo]))
            using (MemoryMappedViewAccessor Accessor = File.CreateViewAccessor())
            {
                Accessor.WriteArray(SharedMemoryCtrl.GARMETRO_SHARED_MEM_R_DATA_PTR, byPacket, 0, byPacket.Length);
                Accessor.Write(SharedMemoryCtrl.GARMETRO_SHARED_MEM_R_NUM_PTR, (short)byPacket.Length);
            }
            byte[] byRead = new byte[32];
            Assert.False(BleUtyCls.fnGetBleSTXPacket(ref m_SharedMemoryCtrl, ref byRead, 7, 1000, nDeviceNo));
        }
    }
}
