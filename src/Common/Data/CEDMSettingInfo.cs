using SDManager3.Common.Settings;

namespace SDManager3.Common.Data
{
    /// <summary>
    /// EDM設定情報クラス
    /// </summary>
    public class CEDMSettingInfo
    {
        private CEDMSetting DclEDMSetting;
        private EErrorCode DeErrorCode;                     // エラーコード

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CEDMSettingInfo()
        {
            // Starts with default settings: EDM off and a 0.3 delay time.
            DclEDMSetting = new CEDMSetting();
            DeErrorCode = EErrorCode.NORMAL;
        }

        /// <summary>
        /// EDM設定取得
        /// </summary>
        /// <returns>EDM設定</returns>
        public CEDMSetting GetEDMSetting()
        {
            return DclEDMSetting;
        }

        /// <summary>
        /// EDM設定設定
        /// </summary>
        /// <param name="DclInEDMSetting">EDM設定</param>
        public void SetEDMSetting(CEDMSetting DclInEDMSetting)
        {
            // Stores the reference without copying, so callers that change it afterwards also
            // change what this holder returns.
            DclEDMSetting = DclInEDMSetting;
        }

        /// <summary>
        /// エラーコード取得
        /// </summary>
        /// <returns>エラーコード</returns>
        public EErrorCode GetErrorCode()
        {
            return DeErrorCode;
        }

        /// <summary>
        /// エラーコード設定
        /// </summary>
        /// <param name="DeInErrorCode">エラーコード</param>
        public void SetErrorCode(EErrorCode DeInErrorCode)
        {
            DeErrorCode = DeInErrorCode;
        }
    }
}
