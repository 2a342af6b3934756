using SDManager3.Common.Settings;

namespace SDManager3.Common.Data
{
  /// <summary>
  /// 振動検出機能情報データクラス
  /// </summary>
  public class CVibrationDetectionFuncInfo
  {
    /// <summary>振動検出機能情報</summary>
    private CVibrationDetectionFunc DeVibrationDetectionFunc = new CVibrationDetectionFunc();
    /// <summary>エラーコード</summary>
    private EErrorCode DeErrorCode;

    /// <summary>
    /// 初期化処理
    /// </summary>
    public CVibrationDetectionFuncInfo()
    {
      // The contained function object starts with detection enabled and the threshold text
      // "141414".
      DeErrorCode = EErrorCode.NORMAL;
    }

    /// <summary>
    /// 振動検出機能情報取得処理
    /// </summary>
    /// <returns>振動検出機能情報</returns>
    public CVibrationDetectionFunc GetVibrationDetectionFunc()
    {
      return DeVibrationDetectionFunc;
    }

    /// <summary>
    /// 振動検出機能情報設定処理
    /// </summary>
    /// <param name="DeVibrationDetectionFunc">振動検出機能情報</param>
    public void SetVibrationDetectionFunc(CVibrationDetectionFunc DeVibrationDetectionFunc)
    {
      // Stores the reference passed in, so later edits to it change this object's state.
      this.DeVibrationDetectionFunc = DeVibrationDetectionFunc;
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
