// Stand-in for one pipetty Pro pipette (part of the BLE stand-in, see BleCentralStandIn.cs): it answers the
// packets BleUtyCls sends (STX and ESC framing, ENQ) from its own state, built from its line in pipettes.txt.
using System;
using LormeNix.UserClass;

namespace BleStandIn
{
    public class PipetteStandIn
    {
        private const int FLASH_BANK_SIZE = 8;
        private const int FLASH_B_MAX_VOLUME_BANK = 6;      // フラッシュB面 バンク6 [0..1] 最大吸引量（0.1μL）
        private const int FLASH_A_CLASS_INDEX = 6;          // フラッシュA面 バンク0 [6] ピペットクラス

        public string m_strMacAddress;
        public string m_strId;
        public byte[] m_byFlashA = new byte[FLASH_BANK_SIZE * 16];
        public byte[] m_byFlashB = new byte[FLASH_BANK_SIZE * 16];
        public bool m_bRemote;
        public byte m_byMode;                               // 検査モード（0x10 SM / 0x20 SF / 0 なし）
        public int m_nSpeedSel = 2;
        public int m_nSpeedPps = 1000;

        // pipettes.txt の1行: MAC,ID,クラス,最大吸引量[μL]
        public PipetteStandIn(string[] strItems)
        {
            m_strMacAddress = strItems[0].Trim();
            m_strId = strItems[1].Trim();
            m_byFlashA[FLASH_A_CLASS_INDEX] = byte.Parse(strItems[2]);
            ushort wMaxVolume = (ushort)(int.Parse(strItems[3]) * 10);
            m_byFlashB[FLASH_B_MAX_VOLUME_BANK * FLASH_BANK_SIZE] = (byte)(wMaxVolume & 0xFF);
            m_byFlashB[FLASH_B_MAX_VOLUME_BANK * FLASH_BANK_SIZE + 1] = (byte)(wMaxVolume >> 8);
        }

        // BLE接続時（リモート・検査モードは解除されている）
        public void Connect()
        {
            m_bRemote = false;
            m_byMode = 0;
        }

        // PCから受け取ったデータへの応答（応答なしはnull）
        public byte[] Receive(byte[] byData)
        {
            switch (byData[0])
            {
                case BleUtyCls.ENQ:
                    return new byte[] { BleUtyCls.ACK };
                case BleUtyCls.ESC:
                    return Flash(byData[1], byData[2]);
                case BleUtyCls.STX:
                    byte[] byPayload = new byte[byData[1] + (byData[2] << 8) - 2];
                    Array.Copy(byData, 3, byPayload, 0, byPayload.Length);
                    return Command(byPayload);
            }
            return null;
        }

        // STXコマンド
        private byte[] Command(byte[] byPayload)
        {
            byte byCommand = byPayload[0];
            switch (byCommand)
            {
                case 0x13:      // リモート開始 fnCheckRemoteResponse2
                case 0x14:      // リモート終了 fnCheckRemoteEndResponse
                    m_bRemote = (byCommand == 0x13);
                    return Stx(byCommand, BleUtyCls.ACK);
                case 0x10:      // SM検査モード fnSetInspectionMode
                case 0x20:      // SF検査モード
                    m_byMode = byCommand;
                    return Stx(byCommand, BleUtyCls.ACK);
                case 0x1F:      // 検査モード終了 fnExitInspectionMode
                case 0x2F:
                    m_byMode = 0;
                    return Stx(byCommand, BleUtyCls.ACK);
                case (byte)'P': // モデル fnGetPipettyModel2（0: PRO）
                    return Stx(byCommand, (byte)BleUtyCls.RESULT_MODEL_PRO);
                case (byte)'N': // ID fnGetPipettyNo
                    byte[] byId = new byte[7];
                    byId[0] = byCommand;
                    for (int i = 0; i < m_strId.Length && i < 6; i++) byId[i + 1] = (byte)m_strId[i];
                    return Stx(byId);
                case 0x1A:      // 吸排スピード
                    return Stx(byCommand, (byte)(m_nSpeedPps & 0xFF), (byte)(m_nSpeedPps >> 8), (byte)m_nSpeedSel);
            }
            return null;
        }

        // フラッシュ読み込み（A面 0x52 -> 0x72、B面 0x81 -> 0x81）
        private byte[] Flash(byte byCommand, byte byBank)
        {
            byte[] byFlash = (byCommand == 0x52) ? m_byFlashA : (byCommand == 0x81) ? m_byFlashB : null;
            if (byFlash == null) return null;
            byte[] byReply = new byte[BleUtyCls.ESC_PACKET_SIZE];
            byReply[0] = BleUtyCls.ESC;
            byReply[1] = (byCommand == 0x52) ? (byte)0x72 : byCommand;
            byReply[2] = byBank;
            Array.Copy(byFlash, byBank * FLASH_BANK_SIZE, byReply, 3, FLASH_BANK_SIZE);
            byReply[11] = BleUtyCls.fnCalcCheckSum(byReply, 11);
            byReply[12] = BleUtyCls.CR;
            return byReply;
        }

        // STXパケット: STX L H 本体 CK ETX（Lは本体+2）
        public static byte[] Stx(params byte[] byBody)
        {
            byte[] byPacket = new byte[byBody.Length + 5];
            byPacket[0] = BleUtyCls.STX;
            byPacket[1] = (byte)((byBody.Length + 2) & 0xFF);
            byPacket[2] = (byte)((byBody.Length + 2) >> 8);
            byBody.CopyTo(byPacket, 3);
            byPacket[byBody.Length + 3] = BleUtyCls.fnCalcCheckSum(byPacket, (short)(byBody.Length + 3));
            byPacket[byBody.Length + 4] = BleUtyCls.ETX;
            return byPacket;
        }
    }
}
