/*
 * Gives names to values owned elsewhere: SUCCESS and ABORTED reuse BleUtyCls result codes, and
 * FIRST_BLE_NO reuses the first shared-memory channel number, so comparisons against these enums
 * follow those constants.
 */
namespace LormeNix.UserClass
{
    /* ==================================================================
        Description     :   BLE接続の共通定義
                            fnOpenBlePort2の戻り値と、BLEデバイスの番号
     ================================================================== */
    class BleCommon
    {
        // fnOpenBlePort2の戻り値
        public enum BLE_CONNECT_RESULT
        {
            SUCCESS = BleUtyCls.RESULT_MODEL_PRO,      // pipetty Proと接続
            ABORTED = BleUtyCls.RESULT_OPEN_ERROR,     // ポートオープン失敗
        }

        // BLEデバイスの番号
        public enum BLE_INDEX_NO
        {
            FIRST_BLE_NO = SharedMemoryCtrl.GARMETRO_BLEDEV_CH_1,
        }
    }
}
