/// <summary>
/// 設定値
/// </summary>
namespace SDManager3.Common.Settings
{

    /// <summary>
    /// 出力ロジック設定
    /// </summary>
    public enum EOutputLogicSetting
    {
        /// <summary>
        /// REVERSAL_DISABLED = 0.
        /// </summary>
        REVERSAL_DISABLED,              //反転無効（ｎON 出力）
        REVERSAL_ENABLED                //反転有効（ｐON 出力）
    }
}
