/*
 * Pairs one CVibrationDetectionData object with an error code. The data object is created when the
 * holder is built, and the error code starts as NORMAL. Callers share the object through its
 * getter and can replace it through its setter.
 */
using SDManager3.Common.Settings;

namespace SDManager3.Common.Data
{
    /// <summary>
    /// 振動検出データ情報データクラス
    /// </summary>
    public class CVibrationDetectionDataInfo
    {
        /// <summary>振動検出データ</summary>
        private CVibrationDetectionData DclVibrationDetectionData = new CVibrationDetectionData();
        /// <summary>エラーコード</summary>
        private EErrorCode DeErrorCode;

        /// <summary>
        /// 初期化処理
        /// </summary>
        public CVibrationDetectionDataInfo()
        {
            // The data field was already set by its initializer before this constructor body runs.
            DeErrorCode = EErrorCode.NORMAL;
        }

        /// <summary>
        /// 振動検出データ情報取得処理
        /// </summary>
        /// <returns>振動検出データ情報</returns>
        public CVibrationDetectionData GetVibrationDetectionData()
        {
            // This returns the held instance itself, so changes the caller makes to it are seen by
            // this holder.
            return DclVibrationDetectionData;
        }

        /// <summary>
        /// 振動検出データ情報設定処理
        /// </summary>
        /// <param name="DclInVibrationDetectionData">振動検出データ情報</param>
        public void SetVibrationDetectionData(CVibrationDetectionData DclInVibrationDetectionData)
        {
            // The new object replaces the held one; the value is not checked for null.
            DclVibrationDetectionData = DclInVibrationDetectionData;
        }

        /// <summary>
        /// エラーコード取得処理
        /// </summary>
        /// <returns>エラーコード</returns>
        public EErrorCode GetErrorCode()
        {
            return DeErrorCode;
        }

        /// <summary>
        /// エラーコード設定処理
        /// </summary>
        /// <param name="DeInErrorCode">エラーコード</param>
        public void SetErrorCode(EErrorCode DeInErrorCode)
        {
            DeErrorCode = DeInErrorCode;
        }
    }
}
