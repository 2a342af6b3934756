/*
 * Pairs a mute-time statistics data object with an error code so that both can be passed around
 * together. A new instance starts with error code NORMAL and an already-created
 * CMutStatisticsData, so GetMutStatisticsData returns an object until null is passed to
 * SetMutStatisticsData.
 */
namespace SDManager3.Common.Data
{
    using System.Diagnostics.CodeAnalysis;
    using SDManager3.Common.Settings;

    /// <summary>
    /// 抑制時間統計情報データ情報クラス
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class CMutStatisticsDataInfo
    {
        /// <summary>
        /// ErrorCode
        /// </summary>
        private EErrorCode DeErrorCode;

        /// <summary>
        /// MutStatisticsData
        /// </summary>
        private CMutStatisticsData DclMutStatisticsData = new CMutStatisticsData();

        /// <summary>
        /// CMutStatisticsDataInfoクラスのコンストラクタ
        /// </summary>
        public CMutStatisticsDataInfo()
        {
            DeErrorCode = EErrorCode.NORMAL;
        }

        /// <summary>
        /// DclMutStatisticsDataを取得する
        /// </summary>
        /// <returns>DclMutStatisticsData</returns>
        public CMutStatisticsData GetMutStatisticsData()
        {
            // Returns the stored instance itself, so changes made through it are visible to every
            // holder of this object.
            return DclMutStatisticsData;
        }

        /// <summary>
        /// DclMutStatisticsDataを設定する
        /// </summary>
        /// <param name="DclInMutStatisticsData">DclMutStatisticsData</param>
        public void SetMutStatisticsData(CMutStatisticsData DclInMutStatisticsData)
        {
            // Replaces the reference; the previous object is neither copied nor changed.
            DclMutStatisticsData = DclInMutStatisticsData;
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
            // Overwrites the code as given; no other state is reset.
            DeErrorCode = DeInErrorCode;
        }
    }
}
