namespace SDManager3.Common.Settings
{
    /// <summary>
    /// 設定値
    /// </summary>
    public enum ELightReceptionSttsSetting
    {
        /// <summary>
        /// ON_INTERRUPTED = 0.
        /// </summary>
        ON_INTERRUPTED,             //受光部受光滞断
        ON_LIGHT_RECEPTION          //受光部受光中
    }
}
