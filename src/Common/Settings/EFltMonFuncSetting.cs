namespace SDManager3.Common.Settings
{
    /// <summary>
    /// 設定値
    /// </summary>
    public enum EFltMonFuncSetting
    {
        /// <summary>
        /// Implicit values 0 to 3 for the floating blanking monitor setting.
        /// </summary>
        DISABLED,                           //機能無効
        LOCKOUT,                            //ロックアウト
        FIX_BLANKING_ZONE_DISABLED,         //固定ブランキングゾーン無効で使用
        LOCKOUT_DISABLED                    //ロックアウト無効
    }
}
