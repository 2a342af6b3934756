/// <summary>
/// 設定値
/// </summary>
namespace SDManager3.Common.Settings
{

    /// <summary>
    /// NPN/PNP回路設定
    /// </summary>
    public enum EPnpNpnType
    {
        /// <summary>
        /// PNPTYPE = 0.
        /// </summary>
        PNPTYPE,            //PNP回路設定
        NPNTYPE             //NPN回路設定
    }
}
