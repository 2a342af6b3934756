/// <summary>
/// ビュー種類のグループ
/// </summary>
namespace SDManager3.Common.Settings
{
    /// <summary>
    /// グラフビュー種類
    /// </summary>
    public enum EGraphViewType
    {
        /// <summary>
        /// WIDTH_BEAM = 0, WIDTH_LENGTH = 1.
        /// </summary>
        WIDTH_BEAM,                 //入射光、相互干渉光 幅・ビューモード
        WIDTH_LENGTH                //階調白棒（周辺光量比）グラフ
    }
}
