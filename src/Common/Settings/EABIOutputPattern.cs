/// <summary>
/// 設定値
/// </summary>
namespace SDManager3.Common.Settings
{

    /// <summary>
    /// ABI出力パターン
    /// </summary>
    public enum EABIOutputPattern
    {
        /// <summary>
        /// Implicit values from 0 to 3, in the same order as EOutputPattern.
        /// </summary>
        SOLID_ON,       //常時点灯
        FLASH_1,        //点滅１
        FLASH_2,        //点滅２
        FLASH_3         //点滅３
    }
}
