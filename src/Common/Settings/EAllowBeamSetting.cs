/// <summary>
/// 設定値
/// </summary>
namespace SDManager3.Common.Settings
{

    /// <summary>
    /// 許容ビーム数設定
    /// </summary>
    public enum EAllowBeamSetting
    {
        /// <summary>
        /// The value of each member equals its allowed beam count, from DISABLED = 0 to
        /// ALLOW_BEAM_5 = 5.
        /// </summary>
        DISABLED,               //無効
        ALLOW_BEAM_1,           //許容ビーム数１
        ALLOW_BEAM_2,           //許容ビーム数２
        ALLOW_BEAM_3,           //許容ビーム数３
        ALLOW_BEAM_4,           //許容ビーム数４
        ALLOW_BEAM_5,           //許容ビーム数５
    }
}
