using System;

namespace ToolboxIdentifications
{
    // Nordic UART Service キャラクタリスティックUUID（セントラルから見た送受信）
    public static class GattCharacteristicsUuid
    {
        /// <summary>
        /// These UUIDs differ from the service UUID only in the first group: 0001 for the service,
        /// 0002 and 0003 here.
        /// </summary>
        public static readonly Guid TX = new Guid("6E400002-B5A3-F393-E0A9-E50E24DCCA9E");   // 送信：NUS RX（Write）
        public static readonly Guid RX = new Guid("6E400003-B5A3-F393-E0A9-E50E24DCCA9E");   // 受信：NUS TX（Notify）
    }
}

namespace BleCentralTool
{
    // Nordic UART Service UUID
    // Windows.Devices.Bluetooth.GenericAttributeProfile.GattServiceUuidsと同名のため、
    // BLECentralと同じ名前空間に置いてusingより先に解決させる
    public static class GattServiceUuids
    {
        public static readonly Guid Nordic_UART = new Guid("6E400001-B5A3-F393-E0A9-E50E24DCCA9E");
    }
}
