/// <summary>
/// 設定値
/// </summary>
namespace SDManager3.Common.Settings
{

    /// <summary>
    /// レンジ選択機能設定
    /// </summary>
    public enum ERangeSelctionFuncSetting
    {
        /// <summary>
        /// SHORT = 0.
        /// </summary>
        SHORT,        //短遮光
        LONG          //長遮光
    }
}
