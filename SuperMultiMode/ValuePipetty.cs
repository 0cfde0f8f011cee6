/*
 * Groups one pipette device's type, maximum volume, identifiers, connection details and selection
 * flag into a single value.
 */
namespace SuperMultiMode {
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// As a struct, assignment copies it, so setting bSelected on a copy leaves the original
    /// unchanged.
    /// </summary>
    public struct PIPETTY_INFO {
        public Int16 nType;       //!< タイプ
        public UInt16 wMaxVolume;
        public String strId;  //!< 機種名
        public String strMacAddress;
        public String strComPort;
        public Int16 nDeviceNo;   //!< デバイス番号
        public Boolean bSelected;  //!< 選択状態フラグ
    }
}
