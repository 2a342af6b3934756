using SDManager3.Common.Settings;

namespace SDManager3.Common.Data
{
  /// <summary>
  /// 同期方式機能情報データクラス
  /// </summary>
  public class CSynchronizationMethodFuncInfo
  {
    /// <summary>同期方式機能情報</summary>
    private CSynchronizationMethodFunc DclSynchronizationMethodFunc = new CSynchronizationMethodFunc();
    /// <summary>エラーコード</summary>
    private EErrorCode DeErrorCode;

    /// <summary>
    /// 初期化処理
    /// </summary>
    public CSynchronizationMethodFuncInfo()
    {
      // The contained settings object already holds the initial Optical value.
      DeErrorCode = EErrorCode.NORMAL;
    }

    /// <summary>
    /// 同期方式機能情報取得処理
    /// </summary>
    /// <returns>同期方式機能情報</returns>
    public CSynchronizationMethodFunc GetSynchronizationMethodFunc()
    {
      return DclSynchronizationMethodFunc;
    }

    /// <summary>
    /// 同期方式機能情報設定処理
    /// </summary>
    /// <param name="DeSynchronizationMethodFunc">同期方式機能情報</param>
    public void SetSynchronizationMethodFunc(CSynchronizationMethodFunc DeSynchronizationMethodFunc)
    {
      // Stores the caller's reference, not a copy.
      DclSynchronizationMethodFunc = DeSynchronizationMethodFunc;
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
