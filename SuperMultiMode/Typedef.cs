/*
 * Defines the codes shared by the logging and pipette-registration screens: the pipette classes,
 * the framing and command characters, the ACK status, the BLE open results, and the bit layout of
 * the log mode byte and the log number. Several members reuse values from UtyCls and BleUtyCls, so
 * those values are fixed there.
 */
using LormeNix.UserClass;

///////////////////////////////////////////////////////////////////////////////
// 説明  ピペッティとの通信で使用する定義
// 機能  ロギング画面のコマンド・ステータス・ログモードの定義
///////////////////////////////////////////////////////////////////////////////
namespace SuperMultiMode
{
    // ピペットクラス（フラッシュメモリーA面[6]）
    public enum PIPETTY_CLASS
    {
        /// <summary>
        /// pipettyRegistForm uses these class values as indexes into its three-entry nominal-volume
        /// table, and it rejects a flash byte greater than USM_PIPETTY_CLASS_SL.
        /// </summary>
        USM_PIPETTY_CLASS_SS = (int)UtyCls.PIPETTY_20,      // シングル 20μL
        USM_PIPETTY_CLASS_SM = (int)UtyCls.PIPETTY_250,     // シングル 200μL
        USM_PIPETTY_CLASS_SL = (int)UtyCls.PIPETTY_1000,    // シングル 1000μL
    }

    // 通信コード
    public enum COMMON
    {
        CODE_STX = BleUtyCls.STX,
        CODE_ETX = BleUtyCls.ETX,
        CODE_X = 'X',
        CODE_S = 'S',
        CODE_M = 'M',
        CODE_Y = 'Y',
    }

    // ロギングのコマンド
    public enum BT_COMMAND_LIST
    {
        CMD_USML_LOG_MODE_START = COMMON.CODE_X,    // ロギング開始（応答はコマンドを返す）
        CMD_USML_LOG_MODE_STOP = COMMON.CODE_Y,     // ロギング終了
        CMD_USML_LOGGING = 'L',                     // ピペットからのログ
    }

    // 応答のステータス
    public enum STATUS_CODE
    {
        USM_STATUS_SUCCESS = BleUtyCls.ACK,
    }

    // ログモード（下位4bit）とバッテリー残量（bit4-6）
    public enum LOG_MODE_BIT
    {
        LOG_NONE = 0x00,
        LOG_SET_VALUE = 0x01,
        LOG_SET_SPEED = 0x02,
        LOG_SET_NUMBER = 0x03,
        LOG_DISPENSE = 0x04,
        LOG_ABSORB = 0x05,
        LOG_DISPENSE_REST = 0x06,
        LOG_HOMING_ABORT = 0x07,
        LOG_DISPENSE_ALL = 0x08,
        LOG_MIXING_VALUE = 0x09,
        LOG_MIXING_END = 0x0A,
        /// <summary>
        /// Apply this mask to get the mode from the low 4 bits; for example, 0x34 &amp; 0x0F gives
        /// 0x04, which is LOG_DISPENSE.
        /// </summary>
        LOG_MODE_MASK = 0x0F,

        /// <summary>
        /// The battery level is held in bits 4-6 and is read with LOG_BAT_MASK; for example, 0x34
        /// &amp; 0x70 gives 0x30, which is LOG_BAT_60.
        /// </summary>
        LOG_BAT_LOW = 0x10,
        LOG_BAT_20 = 0x20,
        LOG_BAT_60 = 0x30,
        LOG_BAT_90 = 0x40,
        LOG_BAT_HI = 0x50,
        LOG_BAT_MASK = 0x70,
    }

    // ログ番号
    public enum LOG_NO
    {
        NEXT_NO = 1,
        /// <summary>
        /// Keeps the low 17 bits of a log number, which gives a range of 0 to 0x1FFFF (131071).
        /// </summary>
        LOG_NO_MASK = 0x1FFFF,
    }

    // データ管理パスの番号
    public enum FOLDER_LIST
    {
        FL_LOG = 1,     // ログファイルの保存先
    }

    // fnOpenBlePort2の戻り値
    public enum BLE_ERROR
    {
        BLE_SUCCESS = BleUtyCls.RESULT_MODEL_PRO,
        BLE_E_ERROR = BleUtyCls.RESULT_OPEN_ERROR,
        BLE_I_NO = -4,                              // 未接続（fnOpenBlePort2が返さない値）
    }
}
