using SDManager3.Common.Settings;

namespace SDManager3.Common.Data
{
  /// <summary>
  /// コマンドデータクラス
  /// </summary>
  public class CCommandInfo
  {
    /// <summary>制御ブロックデータ</summary>
    private string DstrCommand;
    /// <summary>エラーコード</summary>
    private EErrorCode DeErrorCode;

    /// <summary>
    /// 初期化処理
    /// </summary>
    public CCommandInfo()
    {
      // Empty text means no command has been set.
      DstrCommand = "";
      // Starts as NORMAL until a caller records a different code.
      DeErrorCode = EErrorCode.NORMAL;
    }

    /// <summary>
    /// 制御ブロックデータ取得処理
    /// </summary>
    /// <returns>制御ブロックデータ</returns>
    public string GetCommand()
    {
      return DstrCommand;
    }

    /// <summary>
    /// 制御ブロックデータ設定処理
    /// </summary>
    /// <param name="DstrInCommand">制御ブロックデータ</param>
    public void SetCommand(string DstrInCommand)
    {
      DstrCommand = DstrInCommand;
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
