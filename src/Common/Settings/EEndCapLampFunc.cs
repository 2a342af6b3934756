/// <summary>
/// 設定値
/// </summary>
namespace SDManager3.Common.Settings
{

    /// <summary>
    /// エンドキャップランプ機能
    /// </summary>
    public enum EEndCapLampFunc
    {
        /// <summary>
        /// DISABLED = 0, ENABLE = 1.
        /// </summary>
        DISABLED,               //機能無効
        ENABLE                  //機能有効
    }
}
