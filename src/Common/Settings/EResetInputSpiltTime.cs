/// <summary>
/// 設定値
/// </summary>
namespace SDManager3.Common.Settings
{

    /// <summary>
    /// リセット入力時間
    /// </summary>
    public enum EResetInputSpiltTime
    {
        /// <summary>
        /// The time in ms is (value + 1) × 100, for example TIME_300 = 2.
        /// </summary>
        TIME_100,       //100ms
        TIME_200,       //200ms
        TIME_300,       //300ms
        TIME_400,       //400ms
        TIME_500        //500ms
    }
}
