namespace SDManager3.Common.Settings
{
    /// <summary>
    /// 設定値
    /// </summary>
    public enum ESensorMode
    {
        /// <summary>
        /// NONE = 0 is the default and means undefined.
        /// </summary>
        NONE,           //未定義（Default）
        NORMAL,         //通常
        LOCKOUT,        //非常停止（遮断）
        DOWNLOAD,       //DL
        SETTING_ADMIN,  //設定（管理者）
        SETTING_USER,   //設定（ユーザ）
        SETTING_FACTORY,//工場出荷設定
        SETTING_DEV,    //開発•調査
        HW_CHECK,       //H/Wチェック
        TEACHNG_DIP,    // 教示（DIPスイッチ）
        TEACHING_TOOL,  // 教示（ツール）
        BACKUPANDRESTORE//バックアップ/復元機能
    }
}
