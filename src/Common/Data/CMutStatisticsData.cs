/*
 * Holds a list of muting statistics detail entries. The list starts empty. The getter returns the
 * held list itself, so adding to it changes this object, and the setter stores the given reference
 * as it is, null included.
 */
using System.Collections.Generic;

namespace SDManager3.Common.Data
{
    /// <summary>
    /// ミュート統計データ
    /// </summary>
    public class CMutStatisticsData
    {
        /// <summary>
        /// ミュート統計データを取得
        /// </summary>
        /// <returns>ミュート統計データ</returns>
        public List<CMutStatisticsDataDtl> GetMutStatisticsDataDtl()
        {
            return DlstMutStatisticsDataDtl;
        }

        /// <summary>
        /// ミュート統計データを格納
        /// </summary>
        public void SetMutStatisticsDataDtl(List<CMutStatisticsDataDtl> DlstInMutStatisticsDataDtl)
        {
            DlstMutStatisticsDataDtl = DlstInMutStatisticsDataDtl;
        }

        /// <summary>
        /// ミュート統計データの一覧
        /// </summary>
        private List<CMutStatisticsDataDtl> DlstMutStatisticsDataDtl = new List<CMutStatisticsDataDtl>();
    }
}
