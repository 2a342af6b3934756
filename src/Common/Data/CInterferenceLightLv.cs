namespace SDManager3.Common.Data
{
    using SDManager3.Common.Settings;

    /// <summary>
    /// 相互干渉光レベルクラス
    /// </summary>
    public class CInterferenceLightLv
    {
        #region Field

        /// <summary>
        /// 時間引数フィールド
        /// </summary>
        private static int DiIndex = 0;

        /// <summary>
        /// 処理前の相互干渉光レベルフィールド
        /// </summary>
        private static int[,] DiBeforeAveInterferenceLightLv = new int[DiAverageCount, 250];

        /// <summary>
        /// 相互干渉光レベルフィールド
        /// </summary>
        private int[] DiInterferenceLightLv;

        /// <summary>
        /// エラーフラグフィールド
        /// </summary>
        private EErrorCode DeErrorCode;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CInterferenceLightLv()
        {
            // The array covers 250 positions. Light indexes must be 0 to 249.
            DiInterferenceLightLv = new int[250];

            DeErrorCode = EErrorCode.NORMAL;
        } // End method CInterferenceLightLv()
        #endregion // Field

        /// <summary>
        /// 相互干渉光レベルの平均化回数
        /// </summary>
        private const int DiAverageCount = 2;

        /// <summary>
        /// 相互干渉光レベル取得
        /// </summary>
        /// <returns>相互干渉光レベル</returns>
        public int[] GetInterferenceLightLv()
        {
            return DiInterferenceLightLv;
        }

        /// <summary>
        /// 相互干渉光レベル設定
        /// </summary>
        /// <param name="DiInInterferenceLightLv">相互干渉光レベル</param>
        public void SetInterferenceLightLv(int[] DiInInterferenceLightLv)
        {
            // This alternates the shared write slot between 0 and 1.
            ++DiIndex;
            if (DiIndex >= DiAverageCount)
            {
                DiIndex = 0;
            }
        } // End method SetInterferenceLightLv()

        /// <summary>
        /// 相互干渉光レベル平均値設定
        /// </summary>
        /// <param name="DiInInterferenceLightLv">相互干渉光レベル</param>
        /// <param name="DiLightIndex">データレーバインデックス</param>
        public void SetInterferenceLightLvAve(int DiInInterferenceLightLv, int DiLightIndex)
        {
            DiBeforeAveInterferenceLightLv[DiIndex, DiLightIndex] = DiInInterferenceLightLv;
            // This is the integer mean of the two slots. Readings 7 and 8 give 7.
            DiInterferenceLightLv[DiLightIndex] = (DiBeforeAveInterferenceLightLv[0, DiLightIndex] + DiBeforeAveInterferenceLightLv[1, DiLightIndex]) / 2;
        } // End method SetInterferenceLightLvAve
        
        /// <summary>
        /// エラーフラグ取得
        /// </summary>
        public EErrorCode GetErrorCode()
        {
            return DeErrorCode;
        } // End method GetErrorCode()

        /// <summary>
        /// エラーフラグ設定
        /// </summary>
        /// <param name="DeInErrorCode">エラーフラグ</param>
        public void SetErrorCode(EErrorCode DeInErrorCode)
        {
            DeErrorCode = DeInErrorCode;
        } // End method SetErrorCode()

        /// <summary>
        /// 平均値情報クリア
        /// </summary>
        public void ClearAverage()
        {
            // This resets shared state used by every instance, and the output array of this
            // instance only.
            DiIndex = 0;
            for (int WkCnt = 0; WkCnt < 250; WkCnt++)
            {
                DiInterferenceLightLv[WkCnt] = 0;
                DiBeforeAveInterferenceLightLv[0, WkCnt] = 0;
                DiBeforeAveInterferenceLightLv[1, WkCnt] = 0;
            }
        } // End method ClearAverage()
    }
}
