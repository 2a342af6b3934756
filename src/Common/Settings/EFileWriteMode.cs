/// <summary>
/// 設定値
/// </summary>
namespace SDManager3.Common.Settings
{

    /// <summary>
    /// ファイル書込モード
    /// </summary>
    public enum EFileWriteMode
    {
        /// <summary>
        /// SAVE writes to the current file; SAVE_AS asks for a name.
        /// </summary>
        SAVE,           //保存
        SAVE_AS         //名前を付けて保存
    }
}
