/*
 * Holds the tool's sizing constants; MainWindow loops over channels by MAX_CHANNEL, so that value
 * must match the length of its eight-entry control arrays.
 */
namespace BleCentralTool
{
    // 定数定義
    public static class ConstParameters
    {
        // チャンネル数
        public enum ENumOfChannel
        {
            MAX_CHANNEL = 8,        // 最大チャンネル数（共有メモリCh1～Ch8）
        }

        // バイトサイズ
        public enum EByteSize
        {
            BYTE_SIZE_256 = 256,    // 256バイト（受信バッファ）
        }
    }
}
