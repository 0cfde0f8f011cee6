// Stand-in for one pipetty Pro pipette (part of the BLE stand-in, see BleCentralStandIn.cs): it answers the
// packets BleUtyCls sends (STX and ESC framing, ENQ) from its own state, built from its line in pipettes.txt.
// m_byNoReply lets a test lose one STX command on the way (the pipette neither acts on it nor answers).
using System;
using System.Collections.Generic;
using LormeNix.UserClass;
using SuperMultiMode;

namespace BleStandIn
{
    public partial class PipetteStandIn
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
        public int m_nBatLevel = 3;                         // バッテリー残量 0..3
        public byte m_byNoReply;                            // 届かなかったことにするSTXコマンド（1回、0: なし）

        // ロギング: 開始後にログを1件ずつ送り、PCのACKを待って次を送る
        private const int LOG_SEND_INTERVAL = 150;
        private List<byte> m_LogModes = new List<byte>();   // 送るログのモード
        private int m_nLogCount;                            // 吐出回数（単独 1、連続 3）
        private int m_nLogIndex = -1;                       // 次に送るログ（-1: ロギングしていない）
        private int m_nLogId;
        private bool m_bWaitLogAck;
        private int m_nLogSendTick;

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
            m_nLogIndex = -1;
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
            if (byCommand == m_byNoReply)
            {
                m_byNoReply = 0;
                return null;
            }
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
                case (byte)COMMON.CODE_X:   // ロギング開始（S: 単独、M: 連続）
                    StartLogging(byPayload[1] == (byte)COMMON.CODE_M);
                    return Stx((byte)BT_COMMAND_LIST.CMD_USML_LOG_MODE_START, (byte)STATUS_CODE.USM_STATUS_SUCCESS);
                case (byte)COMMON.CODE_Y:   // ロギング終了
                    m_nLogIndex = -1;
                    return Stx((byte)BT_COMMAND_LIST.CMD_USML_LOG_MODE_STOP, (byte)STATUS_CODE.USM_STATUS_SUCCESS);
                case (byte)BT_COMMAND_LIST.CMD_USML_LOGGING:    // ログのACK（応答なし）
                    if (m_bWaitLogAck && (byPayload[1] + (byPayload[2] << 8)) == m_nLogId && byPayload[3] == (byte)STATUS_CODE.USM_STATUS_SUCCESS)
                    {
                        m_bWaitLogAck = false;
                        m_nLogIndex++;
                        m_nLogSendTick = Environment.TickCount + LOG_SEND_INTERVAL;
                    }
                    return null;
                case SuperMultiInspectionForm.CMD_GET_VBAT_LEVEL:   // バッテリーレベル（[5]）
                    return Stx(byCommand, 0, (byte)m_nBatLevel);
                case (byte)'F': // 検査の状態 fnGetPipettyFunction（PipetteStandIn.Inspection.cs）
                case (byte)SuperMultiInspectionForm.Command.SM_ABSORB:
                case (byte)SuperMultiInspectionForm.Command.SM_EXHAUST:
                case (byte)SuperMultiInspectionForm.Command.SF_ABSORB:
                case (byte)SuperMultiInspectionForm.Command.SF_EXHAUST_REQ:
                case (byte)SuperMultiInspectionForm.Command.SF_MIXING:
                case SuperMultiInspectionForm.CMD_SUPERMULTI_ABORT:
                case SuperMultiInspectionForm.CMD_SINGLEFORWARD_ABORT:
                    return Inspection(byPayload);
                case 0x1A:      // 吸排スピード
                    return Stx(byCommand, (byte)(m_nSpeedPps & 0xFF), (byte)(m_nSpeedPps >> 8), (byte)m_nSpeedSel);
            }
            return null;
        }

        // ロギング開始: 設定値、吸引、吐出…の順のログを自分の状態から作る（先頭はバッテリー通知のみ）
        private void StartLogging(bool bMulti)
        {
            m_nLogCount = bMulti ? 3 : 1;
            m_LogModes.Clear();
            m_LogModes.Add((byte)LOG_MODE_BIT.LOG_NONE);
            m_LogModes.Add((byte)LOG_MODE_BIT.LOG_SET_VALUE);
            if (bMulti) m_LogModes.Add((byte)LOG_MODE_BIT.LOG_SET_NUMBER);
            m_LogModes.Add((byte)LOG_MODE_BIT.LOG_ABSORB);
            for (int i = 0; i < m_nLogCount; i++) m_LogModes.Add((byte)LOG_MODE_BIT.LOG_DISPENSE);
            m_LogModes.Add((byte)LOG_MODE_BIT.LOG_DISPENSE_REST);
            m_nLogIndex = 0;
            m_bWaitLogAck = false;
            m_nLogSendTick = Environment.TickCount + LOG_SEND_INTERVAL;
        }

        // ログの値: 設定値と吐出は最大吸引量の1/4、吸引はその回数分、回数は回数（0.1μL単位、回数はそのまま）
        private ushort GetLogValue(byte byMode)
        {
            int nVolume = (m_byFlashB[FLASH_B_MAX_VOLUME_BANK * FLASH_BANK_SIZE] + (m_byFlashB[FLASH_B_MAX_VOLUME_BANK * FLASH_BANK_SIZE + 1] << 8)) / 4;
            switch (byMode)
            {
                case (byte)LOG_MODE_BIT.LOG_SET_NUMBER: return (ushort)m_nLogCount;
                case (byte)LOG_MODE_BIT.LOG_ABSORB: return (ushort)(nVolume * m_nLogCount);
                case (byte)LOG_MODE_BIT.LOG_SET_VALUE:
                case (byte)LOG_MODE_BIT.LOG_DISPENSE: return (ushort)nVolume;
            }
            return 0;
        }

        // 送るデータ（ロギング中のログ）を返す。なければnull
        public byte[] Poll()
        {
            if (m_nLogIndex < 0 || m_nLogIndex >= m_LogModes.Count || m_bWaitLogAck || Environment.TickCount - m_nLogSendTick < 0)
            {
                return null;
            }
            byte byMode = m_LogModes[m_nLogIndex];
            ushort wValue = GetLogValue(byMode);
            if (byMode == (byte)LOG_MODE_BIT.LOG_NONE)
            {
                m_nLogIndex++;
                m_nLogSendTick = Environment.TickCount + LOG_SEND_INTERVAL;
            }
            else
            {
                m_nLogId++;
                m_bWaitLogAck = true;
            }
            int nIdWord = (m_nLogId & 0x3FFF) | (m_nBatLevel << 14);
            return Stx((byte)BT_COMMAND_LIST.CMD_USML_LOGGING, (byte)(nIdWord & 0xFF), (byte)(nIdWord >> 8),
                (byte)(byMode | (byte)LOG_MODE_BIT.LOG_BAT_HI), (byte)(wValue & 0xFF), (byte)(wValue >> 8));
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
