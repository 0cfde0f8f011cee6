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
            Assert.True(m_SharedMemoryCtrl.InitializeMemory());
        }

        [Fact]
        public void OpenReadsTheFlashClassAndCloses()
        {
            short nDeviceNo = -1;
            Assert.Equal(BleUtyCls.RESULT_MODEL_PRO, BleUtyCls.fnOpenBlePort2(ref m_SharedMemoryCtrl, ref nDeviceNo, "D0 11 22 33 44 02"));
            Assert.Equal(1, nDeviceNo);

            byte[] byFlash = new byte[128];
            Assert.True(BleUtyCls.fnGetFlashDataA(ref m_SharedMemoryCtrl, ref byFlash, 0, nDeviceNo));
            // Index 6 of bank 0 holds the class column of that pipette's line, so that line must
            // carry the SM class value.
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

        // チャンネルの受信バッファをデータで置き換える（ピペットから届いたデータ）
        private void Receive(short nDeviceNo, byte[] byData)
        {
            using (MemoryMappedFile File = MemoryMappedFile.OpenExisting(m_SharedMemoryCtrl.GARMETRO_SHARED_MEM_NAME[nDeviceNo]))
            using (MemoryMappedViewAccessor Accessor = File.CreateViewAccessor())
            {
                Accessor.WriteArray(SharedMemoryCtrl.GARMETRO_SHARED_MEM_R_DATA_PTR, byData, 0, byData.Length);
                Accessor.Write(SharedMemoryCtrl.GARMETRO_SHARED_MEM_R_NUM_PTR, (short)byData.Length);
            }
        }

        // チェックサム違い（CR/LFなし）のパケットはどの読み方でも拒み、空や短い（データ長の途中までの）受信データで再編成はしない
        [Fact]
        public void DamagedPacketsAreRejected()
        {
            short nDeviceNo = SharedMemoryCtrl.GARMETRO_BLEDEV_CH_8;
            byte[] byPacket = PipetteStandIn.Stx(0x13, BleUtyCls.ACK);
            // Stx with a two-byte body gives seven bytes: STX, L=4, H=0, 0x13, ACK, checksum, ETX.
            // Flipping bit 0 of index 5 breaks only the checksum, and 7 is the length each read
            // asks for.
            byPacket[5] ^= 0x01;
            byte[] byRead = new byte[32];
            Receive(nDeviceNo, byPacket);
            Assert.False(BleUtyCls.fnGetBleSTXPacket(ref m_SharedMemoryCtrl, ref byRead, 7, 1000, nDeviceNo));
            Receive(nDeviceNo, byPacket);
            Assert.False(BleUtyCls.fnGetBleSTXPacket2(ref m_SharedMemoryCtrl, ref byRead, 7, 1000, nDeviceNo));
            Receive(nDeviceNo, byPacket);
            Assert.False(BleUtyCls.fnGetBleSTXPacketReMake(ref m_SharedMemoryCtrl, ref byRead, 7, nDeviceNo));
            Receive(nDeviceNo, new byte[0]);
            Assert.False(BleUtyCls.fnGetBleSTXPacketReMake(ref m_SharedMemoryCtrl, ref byRead, 7, nDeviceNo));
            Receive(nDeviceNo, new byte[] { byPacket[0], byPacket[1], byPacket[2], byPacket[3], byPacket[4], byPacket[5] });
            Assert.False(BleUtyCls.fnGetBleSTXPacketReMake(ref m_SharedMemoryCtrl, ref byRead, 7, nDeviceNo));
            Receive(nDeviceNo, new byte[] { byPacket[0], byPacket[1] });
            Assert.False(BleUtyCls.fnGetBleSTXPacketReMake(ref m_SharedMemoryCtrl, ref byRead, 7, nDeviceNo));
        }

        // 送信の前に、受信バッファに残っていた前の応答は捨てる
        [Fact]
        public void AStaleReplyIsDiscardedBeforeASend()
        {
            short nDeviceNo = -1;
            Assert.Equal(BleUtyCls.RESULT_MODEL_PRO, BleUtyCls.fnOpenBlePort2(ref m_SharedMemoryCtrl, ref nDeviceNo, "D0 11 22 33 44 02"));
            Receive(nDeviceNo, PipetteStandIn.Stx((byte)'N', (byte)'X', (byte)'X', 0, 0, 0, 0));
            Assert.Equal("LA0002", BleUtyCls.fnGetPipettyNo(ref m_SharedMemoryCtrl, nDeviceNo));
            Assert.True(BleUtyCls.fnCloseBlePort(ref m_SharedMemoryCtrl, ref nDeviceNo));
        }

        // レジストリにないデバイスのMACアドレスは "****"
        [Fact]
        public void MacAddressOfADeviceNotInTheRegistryIsThePlaceholder()
        {
            Assert.Equal("****", BleUtyCls.fnGetMacAddressBTMUSB(@"BTHENUM\NoDevice"));
            Assert.Equal("****", UtyCls.fnGetMacAddressBTMUSB(@"BTHENUM\NoDevice"));
        }
    }
}
