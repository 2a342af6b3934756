namespace SDManager3.Common.Settings
{
    /// <summary>
    /// 設定値
    /// </summary>
    public enum EMutualInterferenceLockout
    {
        /// <summary>
        /// DISABLED = 0, ENABLE = 1.
        /// </summary>
        DISABLED,           //機能無効
        ENABLE              //機能有効
    }
}
