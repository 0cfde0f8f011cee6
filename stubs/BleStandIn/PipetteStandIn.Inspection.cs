// Stand-in pipette, inspection part (see PipetteStandIn.cs): in remote/inspection mode it plays the operator.
// The 'F' poll (fnGetPipettyFunction) reports the phase; the absorb/exhaust/mixing/abort commands of
// SuperMultiInspectionForm move it through the SM sequence (one absorb, then one dispense per count of the absorb)
// or the SF sequence (absorb, exhaust permit, then mixing or none, per row), with the counts and values of their
// payloads, so a run ends when the program's pattern is done. It never sends unsolicited.
using System.Collections.Generic;
using LormeNix.UserClass;
using SuperMultiMode;

namespace BleStandIn
{
    public partial class PipetteStandIn
    {
        // 'F'の状態コード（SuperMultiPhaseCheckThread / SingleForwardPhaseCheckThread の case）
        private const ushort P_SM_ABSORB_START = 0x0A10;        // 吸引開始待ち（SM 待機）
        private const ushort P_SM_NEXT_ABSORB = 0x0A14;         // 次の吸引待ち
        private const ushort P_SM_WAIT_ABSORB = 0x0A20;
        private const ushort P_SM_ABSORB = 0x0A24;
        private const ushort P_SM_DISPENSE_CMD = 0x0A30;        // 分注コマンド待ち
        private const ushort P_SM_WAIT_DISPENSE = 0x0A34;
        private const ushort P_SM_DISPENSE = 0x0A38;
        private const ushort P_SM_REST = 0x0A90;
        private const ushort P_SM_END = 0x0AA0;
        private const ushort P_SF_ABSORB_START = 0x0B10;        // 吸引開始待ち（SF 待機）
        private const ushort P_SF_WAIT_ABSORB = 0x0B24;
        private const ushort P_SF_ABSORB = 0x0B28;
        private const ushort P_SF_ABSORB_SW = 0x0B2C;
        private const ushort P_SF_EXHAUST_REQ = 0x0B2E;         // 分注許可待ち
        private const ushort P_SF_WAIT_DISPENSE = 0x0B40;
        private const ushort P_SF_DISPENSE = 0x0B44;
        private const ushort P_SF_DISPENSE_END = 0x0B48;
        private const ushort P_SF_HOMING = 0x0B84;
        private const ushort P_SF_MIXING_CMD = 0x0610;          // 混和コマンド待ち
        private const ushort P_SF_MIXING_WAIT = 0x0620;
        private const ushort P_SF_MIXING = 0x0624;
        private const ushort P_SF_MIXING_END = 0x0640;
        private const ushort P_NO_MODE = 0x0100;                // 検査モードでない

        // 報告する状態: 先頭から1ポーリングに1つ、最後の1つはコマンドが来るまで報告し続ける
        private Queue<ushort> m_Phases = new Queue<ushort>();
        private byte m_byPhaseMode = 0xFF;                      // m_Phasesを作った時の検査モード
        private int m_nDispenseLeft;                            // SM: 吸引で受けた分注回数の残り

        // 検査コマンドへの応答（応答は1つ）
        private byte[] Inspection(byte[] byPayload)
        {
            byte byCommand = byPayload[0];
            if (m_byPhaseMode != m_byMode)
            {
                SetPhases(m_byMode == 0x10 ? P_SM_ABSORB_START : m_byMode == 0x20 ? P_SF_ABSORB_START : P_NO_MODE);
                m_byPhaseMode = m_byMode;
            }
            switch (byCommand)
            {
                case (byte)'F':
                    ushort wPhase = (m_Phases.Count > 1) ? m_Phases.Dequeue() : m_Phases.Peek();
                    return Stx(byCommand, (byte)(wPhase & 0xFF), (byte)(wPhase >> 8), (byte)m_nBatLevel);
                case (byte)SuperMultiInspectionForm.Command.SM_ABSORB:      // 容量L,H,分注回数
                    m_nDispenseLeft = byPayload[3];
                    SetPhases(P_SM_WAIT_ABSORB, P_SM_ABSORB, P_SM_DISPENSE_CMD);
                    return Stx(byCommand, BleUtyCls.ACK);
                case (byte)SuperMultiInspectionForm.Command.SM_EXHAUST:     // 容量L,H,行番号
                    if (--m_nDispenseLeft > 0)
                        SetPhases(P_SM_WAIT_DISPENSE, P_SM_DISPENSE, P_SM_DISPENSE_CMD);
                    else
                        SetPhases(P_SM_WAIT_DISPENSE, P_SM_DISPENSE, P_SM_REST, P_SM_END, P_SM_NEXT_ABSORB, P_SM_ABSORB_START);
                    return Stx(byCommand, BleUtyCls.ACK);
                case SuperMultiInspectionForm.CMD_SUPERMULTI_ABORT:
                    SetPhases(P_SM_NEXT_ABSORB, P_SM_ABSORB_START);
                    return Stx(byCommand, SuperMultiInspectionForm.CMD_RESULT_ACK);
                case (byte)SuperMultiInspectionForm.Command.SF_ABSORB:      // 容量L,H,ID（IDを返す）
                    SetPhases(P_SF_WAIT_ABSORB, P_SF_ABSORB, P_SF_ABSORB_SW, P_SF_EXHAUST_REQ);
                    return Stx(byCommand, byPayload[3], BleUtyCls.ACK);
                case (byte)SuperMultiInspectionForm.Command.SF_EXHAUST_REQ: // ID（IDを返す）
                    SetPhases(P_SF_WAIT_DISPENSE, P_SF_DISPENSE, P_SF_DISPENSE_END, P_SF_MIXING_CMD);
                    return Stx(byCommand, byPayload[1], BleUtyCls.ACK);
                case (byte)SuperMultiInspectionForm.Command.SF_MIXING:      // 混和 L,H（0: 混和なし）
                    if (byPayload[1] + (byPayload[2] << 8) > 0)
                        SetPhases(P_SF_MIXING_WAIT, P_SF_MIXING, P_SF_MIXING_END, P_SF_HOMING, P_SF_ABSORB_START);
                    else
                        SetPhases(P_SF_HOMING, P_SF_ABSORB_START);
                    return Stx(byCommand, BleUtyCls.ACK);
                case SuperMultiInspectionForm.CMD_SINGLEFORWARD_ABORT:
                    SetPhases(P_SF_ABSORB_START);
                    return Stx(byCommand, SuperMultiInspectionForm.CMD_RESULT_ACK);
            }
            return null;
        }

        private void SetPhases(params ushort[] wPhases)
        {
            m_Phases = new Queue<ushort>(wPhases);
        }
    }
}
