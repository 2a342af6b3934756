namespace SDManager3.Common.Settings
{
    /// <summary>
    /// 設定値
    /// </summary>
    public enum EFixMonFuncSetting
    {
        /// <summary>
        /// Implicit values 0 to 3 for the fixed blanking monitor setting.
        /// </summary>
        DISABLED,                   //機能無効
        LOCKOUT,                    //ロックアウト
        BLANKING_FUNC_DISABLED,     //固定ブランキング無効
        QUICK_BLANKING              //クィックブランキング
    }
}
