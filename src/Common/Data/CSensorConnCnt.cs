using SDManager3.Common.Settings;

namespace SDManager3.Common.Data
{
  /// <summary>
  /// センサ接続数データクラス
  /// </summary>
  public class CSensorConnCnt
  {
    /// <summary>現在の接続数</summary>
    private string DstrConnCnt;
    /// <summary>エラーコード</summary>
    private EErrorCode DeErrorCode;

    /// <summary>
    /// 初期化処理
    /// </summary>
    public CSensorConnCnt()
    {
      // The count is kept as text, so empty means nothing has been set yet.
      DstrConnCnt = "";
      // Starts as NORMAL; only SetErrorCode changes it.
      DeErrorCode = EErrorCode.NORMAL;
    }

    /// <summary>
    /// 接続数取得処理
    /// </summary>
    /// <returns>接続数</returns>
    public string GetConnCnt()
    {
      return DstrConnCnt;
    }

    /// <summary>
    /// 接続数設定処理
    /// </summary>
    /// <param name="DstrInConnCnt">接続数</param>
    public void SetConnCnt(string DstrInConnCnt)
    {
      DstrConnCnt = DstrInConnCnt;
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
