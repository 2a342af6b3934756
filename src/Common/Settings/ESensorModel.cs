/// <summary>
/// 型式
/// </summary>
namespace SDManager3.Common.Settings
{
    public enum ESensorModel
    {
        /// <summary>
        /// OTHER means not connected.
        /// </summary>
        MODEL_0x00,     //0x00
        OTHER           //未接続
    }
}
