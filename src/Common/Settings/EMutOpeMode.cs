namespace SDManager3.Common.Settings
{
    /// <summary>
    /// 設定値
    /// </summary>
    public enum EMutOpeMode
    {
        /// <summary>
        /// Implicit values 0 to 2.
        /// </summary>
        TEMPORAL_DIFF_INPUT_MODE_1,      //ミューティング1:時間差投入
        TEMPORAL_DIFF_INPUT_MODE_2,      //ミューティング 2:時間差投入(モード2)
        SIMULTANEOUS_INPUT_MODE,         //ミューティング 3:同時投入
    }
}
