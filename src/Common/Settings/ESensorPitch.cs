namespace SDManager3.Common.Settings
{
    /// <summary>
    /// 設定値
    /// </summary>
    public enum ESensorPitch
    {
        /// <summary>
        /// OTHER is last and means not connected, so it is not the default value.
        /// </summary>
        MOS14,          //14mmピッチ
        MOS25,          //25mmピッチ
        MOS45,          //45mmピッチ
        MOS85,          //85mmピッチ
        BODY300,        //300mmピッチ
        BODY400,        //400mmピッチ
        BODY500,        //500mmピッチ
        BODY600,        //600mmピッチ
        OTHER           //未接続
    }
}
