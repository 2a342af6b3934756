namespace SDManager3.Common.Settings
{
    /// <summary>
    /// 設定値
    /// </summary>
    public enum ESensorParameterEditable
    {
        /// <summary>
        /// PARAMETER_READONLY = 0.
        /// </summary>
        PARAMETER_READONLY,          //読み込み専用
        PARAMETER_WRITE              //書き込み可
    }
}
