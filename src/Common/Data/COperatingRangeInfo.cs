namespace SDManager3.Common.Data
{
    using System.Diagnostics.CodeAnalysis;
    using SDManager3.Common.Settings;

    /// <summary>
    /// Operating Range情報クラス
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class COperatingRangeInfo
    {
        /// <summary>
        /// Operating Rangeデータ
        /// </summary>
        private COperatingRange DclOperatingRange;

        /// <summary>
        /// ErrorCode
        /// </summary>
        private EErrorCode DeErrorCode;

        /// <summary>
        /// COperatingRangeInfoクラスのコンストラクタ
        /// </summary>
        public COperatingRangeInfo()
        {
            // The Operating Range starts with the default thresholds, so GetOperatingRange never
            // returns null unless null is set.
            COperatingRange dclOperatingRange = new COperatingRange();
            DclOperatingRange = dclOperatingRange;

            DeErrorCode = EErrorCode.NORMAL;
        }

        /// <summary>
        /// Operating Rangeデータを取得する
        /// </summary>
        /// <returns>Operating Rangeデータ</returns>
        public COperatingRange GetOperatingRange()
        {
            return DclOperatingRange;
        }

        /// <summary>
        /// Operating Rangeデータを設定する
        /// </summary>
        /// <param name="DclInOperatingRange">Operating Rangeデータ</param>
        public void SetOperatingRange(COperatingRange DclInOperatingRange)
        {
            DclOperatingRange = DclInOperatingRange;
        }

        /// <summary>
        /// ErrorCodeを取得する
        /// </summary>
        /// <returns>ErrorCode</returns>
        public EErrorCode GetErrorCode()
        {
            return DeErrorCode;
        }

        /// <summary>
        /// ErrorCodeを設定する
        /// </summary>
        /// <param name="DeInErrorCode">ErrorCode</param>
        public void SetErrorCode(EErrorCode DeInErrorCode)
        {
            DeErrorCode = DeInErrorCode;
        }
    }
}
