namespace SDManager3.ViewModel.Parameter
{
    /// <summary>
    /// 設定パラメータ項目情報保持クラス
    /// </summary>
    public class CSettingParamListItemInfo
    {
        /// <summary>
        /// パラメータID
        /// </summary>
        public string DstrID { get; set; }

        /// <summary>
        /// チャンネル
        /// </summary>
        public string DstrChannel { get; set; }

        /// <summary>
        /// 機能
        /// </summary>
        public string DstrFunc { get; set; }

        /// <summary>
        /// 設定項目
        /// </summary>
        public string DstrParameter { get; set; }

        /// <summary>
        /// 設定値
        /// </summary>
        public string DstrValue { get; set; }

        /// <summary>
        /// 変更フラグ：false=未変更／true=変更
        /// </summary>
        public bool isChanged { get; set; }

        /// <summary>
        /// 不正フラグ：false=正常／true=不正
        /// </summary>
        public bool isIllegal { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CSettingParamListItemInfo()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="DstrInID">パラメータID</param>
        /// <param name="DstrInChannel">チャンネル</param>
        /// <param name="DstrInFunc">機能</param>
        /// <param name="DstrInParameter">設定項目</param>
        /// <param name="DstrInValue">設定値</param>
        public CSettingParamListItemInfo(string DstrInID, string DstrInChannel, string DstrInFunc, string DstrInParameter, string DstrInValue, bool IsChanged = false, bool IsIllegal = false)
        {
            // The ID, channel and label text are stored exactly as given, with no checks.
            DstrID = DstrInID;
            DstrChannel = DstrInChannel;
            DstrFunc = DstrInFunc;
            DstrParameter = DstrInParameter;
            DstrValue = DstrInValue;
            // Both flags default to false, meaning the item is unchanged and valid unless the
            // caller says otherwise.
            isChanged = IsChanged;
            isIllegal = IsIllegal;
        }
    }
}
