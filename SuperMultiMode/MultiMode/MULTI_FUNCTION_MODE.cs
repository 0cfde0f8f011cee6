namespace MultiMode
{
    //**********************************************************************/
    // 定義区
    // 検査画面の機能モード（SuperMultiInspectionForm.SetFunctionModeに渡す値）
    public enum MULTI_FUNCTION_MODE
    {
        /// <summary>
        /// Each mode uses its own bit above the low 16 bits.
        /// </summary>
        SINGLE_MODE         = 0x00010000,   // SingleForward（0はSuperMulti）
        REGIST_PATTERN_MODE = 0x00020000,   // パターン登録
    }
}
