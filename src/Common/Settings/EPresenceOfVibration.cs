namespace SDManager3.Common.Settings
{
    /// <summary>
    /// 設定値
    /// </summary>
    public enum EPresenceOfVibration
    {
        /// <summary>
        /// NOT_DETECTED_VIBRATION = 0.
        /// </summary>
        NOT_DETECTED_VIBRATION,             //振動なし
        DETECTED_VIBRATION                  //振動あり
    }
}
