/// <summary>
/// 設定値
/// </summary>
namespace SDManager3.Common.Settings
{

    /// <summary>
    /// 出力パターン
    /// </summary>
    public enum EOutputPattern
    {
        /// <summary>
        /// Same order as EABIOutputPattern, with values 0 to 3.
        /// </summary>
        SOLID_ON,               //常時点灯
        FLASH_1,                //点滅１
        FLASH_2,                //点滅２
        FLASH_3                 //点滅３
    }
}
