using SDManager3.Common.Settings;

namespace SDManager3.Common.Data
{
  /// <summary>
  /// 安定入光閾値情報データクラス
  /// </summary>
  public class CStableLightThresholdInfo
  {
    /// <summary>安定入光閾値情報</summary>
    private CStableLightThreshold DclsStableLightThreshold = new CStableLightThreshold();
    /// <summary>エラーコード</summary>
    private EErrorCode DeErrorCode;

    /// <summary>
    /// 初期化処理
    /// </summary>
    public CStableLightThresholdInfo()
    {
      // The threshold object is created at field initialisation, so Get never returns null unless
      // Set was given null.
      DeErrorCode = EErrorCode.NORMAL;
    }

    /// <summary>
    /// 安定入光閾値情報取得処理
    /// </summary>
    /// <returns>安定入光閾値情報</returns>
    public CStableLightThreshold GetStableLightThreshold()
    {
      return DclsStableLightThreshold;
    }

    /// <summary>
    /// 安定入光閾値情報設定処理
    /// </summary>
    /// <param name="DclsStableLightThreshold">安定入光閾値情報</param>
    public void SetStableLightThreshold(CStableLightThreshold DclsStableLightThreshold)
    {
      // Stores the reference itself; later changes through the caller's object show up here.
      this.DclsStableLightThreshold = DclsStableLightThreshold;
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
