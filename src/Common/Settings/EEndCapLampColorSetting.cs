/// <summary>
/// 設定値
/// </summary>
namespace SDManager3.Common.Settings
{

    /// <summary>
    /// エンドキャップランプ色設定
    /// </summary>
    public enum EEndCapLampColorSetting
    {
        /// <summary>
        /// Same members and values as EABIColorSetting, but a separate type, so there is no
        /// implicit conversion between them.
        /// </summary>
        RED,                                //赤
        ORANGE,                             //橙
        GREEN,                              //緑
    }
}
