/// <summary>
/// 設定値
/// </summary>
namespace SDManager3.Common.Settings
{

    /// <summary>
    /// ABI反転信号出力設定
    /// </summary>
    public enum EABIInvertedSignalOutput
    {
        /// <summary>
        /// ENABLE is 0 and DISABLE is 1, the opposite of the DISABLED-first order used in other
        /// enums.
        /// </summary>
        ENABLE,             //有効
        DISABLE             //無効
    }
}
