/*
 * Averages incoming light levels for up to 250 beam indices over two samples. Raw samples go into
 * a static two-slot buffer shared by every instance. Each instance keeps its own averaged array.
 * SetIncidentLightLvAve writes one sample into the current slot and recomputes that index's
 * average. SetIncidentLightLv moves the shared slot index to the other slot, so a caller
 * alternates between filling all indices and advancing the slot.
 */
namespace SDManager3.Common.Data
{
    using SDManager3.Common.Settings;

    /// <summary>
    /// 入光レベルクラス
    /// </summary>
    public class CIncidentLightLv
    {
        #region Field

        /// <summary>
        /// 時間引数フィールド
        /// </summary>
        private static int DiIndex = 0;

        /// <summary>
        /// 処理前の入光レベルフィールド
        /// </summary>
        private static int[,] DiBeforeAveIncidentLightLv = new int[DiAverageCount, 250];

        /// <summary>
        /// 入光レベルフィールド
        /// </summary>
        private int[] DiIncidentLightLv;

        /// <summary>
        /// エラーフラグフィールド
        /// </summary>
        private EErrorCode DeErrorCode;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CIncidentLightLv()
        {
            // There are 250 entries, so every light index passed in must be from 0 to 249.
            DiIncidentLightLv = new int[250];

            DeErrorCode = EErrorCode.NORMAL;
        }
        #endregion // Field

        /// <summary>
        /// 入光レベルの平均化回数
        /// </summary>
        private const int DiAverageCount = 2;

        /// <summary>
        /// 入光レベル取得
        /// </summary>
        /// <returns>入光レベル</returns>
        public int[] GetIncidentLightLv()
        {
            return DiIncidentLightLv;
        }

        /// <summary>
        /// 入光レベル設定
        /// </summary>
        /// <param name="DiInIncidentLightLv">入光レベル</param>
        public void SetIncidentLightLv(int[] DiInIncidentLightLv)
        {
            // Toggles the shared slot 0→1→0. Because the index is static, advancing it through one
            // instance affects every instance.
            ++DiIndex;
            if (DiIndex >= DiAverageCount)
            {
                DiIndex = 0;
            }
        }

        /// <summary>
        /// 入光レベル平均値設定
        /// </summary>
        /// <param name="DiInIncidentLightLv">入光レベル</param>
        /// <param name="DiLightIndex">データレーバインデックス</param>
        public void SetIncidentLightLvAve(int DiInIncidentLightLv, int DiLightIndex)
        {
            // The sample overwrites whatever was in the current slot for this index, which is the
            // value from two cycles back.
            DiBeforeAveIncidentLightLv[DiIndex, DiLightIndex] = DiInIncidentLightLv;
            // Integer division truncates. For example, slots holding 100 and 51 give 151/2 = 75.
            // Right after ClearAverage, a first sample of 100 gives (100+0)/2 = 50. The sum reads
            // only slots 0 and 1, so it matches DiAverageCount only while that constant is 2.
            DiIncidentLightLv[DiLightIndex] = (DiBeforeAveIncidentLightLv[0, DiLightIndex] + DiBeforeAveIncidentLightLv[1, DiLightIndex]) / 2;
        }

        /// <summary>
        /// エラーフラグ取得
        /// </summary>
        /// <returns>エラーフラグ</returns>
        /// <remarks>
        /// 0:正常，-1:エラー
        /// </remarks>
        public EErrorCode GetErrorCode()
        {
            return DeErrorCode;
        }

        /// <summary>
        /// エラーフラグ設定
        /// </summary>
        /// <param name="DeInErrorCode">エラーフラグ</param>
        public void SetErrorCode(EErrorCode DeInErrorCode)
        {
            DeErrorCode = DeInErrorCode;
        }

        /// <summary>
        /// 平均値情報クリア
        /// </summary>
        public void ClearAverage()
        {
            // Resets the shared slot index and the shared raw buffer, but zeroes only this
            // instance's averaged array. Other instances keep their last averages until they next
            // receive samples.
            DiIndex = 0;
            for (int WkCnt = 0; WkCnt < 250; WkCnt++)
            {
                DiIncidentLightLv[WkCnt] = 0;
                DiBeforeAveIncidentLightLv[0, WkCnt] = 0;
                DiBeforeAveIncidentLightLv[1, WkCnt] = 0;
            }
        }
    }
}
