/// <summary>
/// 設定値
/// </summary>
namespace SDManager3.Common.Settings
{

    /// <summary>
    /// 外部信号の入力タイミング設定
    /// </summary>
    public enum EExternalTestInputLogicSetting
    {
        /// <summary>
        /// ON_TIMING is 0x00 and OFF_TIMING is 0x01.
        /// </summary>
        ON_TIMING = 0x00,          //外部信号ON タイミング
        OFF_TIMING = 0x01          //外部信号OFF タイミング
    }
}
