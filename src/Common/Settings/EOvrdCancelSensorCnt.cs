/// <summary>
/// 設定値
/// </summary>
namespace SDManager3.Common.Settings
{

    /// <summary>
    /// オーバーライド機能キャンセル光軸設定
    /// </summary>
    public enum EOvrdCancelSensorCnt
    {
        /// <summary>
        /// INPUT_1_OFF = 0.
        /// </summary>
        INPUT_1_OFF,          //入力1 解除
        INPUT_2_OFF           //入力2 解除
    }
}
