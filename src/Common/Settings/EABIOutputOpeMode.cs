/// <summary>
/// 設定値
/// </summary>
namespace SDManager3.Common.Settings
{

    /// <summary>
    /// ABI出力運転モード設定
    /// </summary>
    public enum EABIOutputOpeMode
    {
        /// <summary>
        /// DISABLE = 0 is labelled fixed output control.
        /// </summary>
        DISABLE,                //固定出力制御
        BLOCK_UNBLOCK_INFO,     //ブロック解除情報出力
        INPUT_LINKAGE,          //入力連動出力
        OUTPUT_LINKAGE          //出力連動出力
    }
}
