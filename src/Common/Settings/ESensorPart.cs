/// <summary>
/// 設定値
/// </summary>
namespace SDManager3.Common.Settings
{
    public enum ESensorPart
    {
        /// <summary>
        /// RECEIVER = 0.
        /// </summary>
        RECEIVER,       //受光部
        EMITTER         //投光部
    }
}
