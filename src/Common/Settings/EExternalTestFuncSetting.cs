/// <summary>
/// 設定値
/// </summary>
namespace SDManager3.Common.Settings
{

    /// <summary>
    /// 外部テスト機能設定
    /// </summary>
    public enum EExternalTestFuncSetting
    {
        /// <summary>
        /// Written with explicit values: ENABLE is 0x00 and DISABLE is 0x01.
        /// </summary>
        ENABLE = 0x00,        //機能有効
        DISABLE = 0x01        //機能無効
    }
}
