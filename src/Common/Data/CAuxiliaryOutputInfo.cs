using SDManager3.Common.Settings;

namespace SDManager3.Common.Data
{
  /// <summary>
  /// が助出力データを管理するクラス
  /// </summary>
  public class CAuxiliaryOutputInfo
  {
    /// <summary>補助出力情報</summary>
    private CAuxiliaryOutput DclAuxiliaryOutput;
    /// <summary>エラーコード</summary>
    private EErrorCode DeErrorCode;

    /// <summary>
    /// 初期化処理
    /// </summary>
    public CAuxiliaryOutputInfo()
    {
      // Always created here, so Get returns a non-null object with default settings until Set
      // replaces it.
      DclAuxiliaryOutput = new CAuxiliaryOutput();
      DeErrorCode = EErrorCode.NORMAL;
    }

    /// <summary>
    /// が助出力情報取得処理
    /// </summary>
    /// <returns>が助出力情報</returns>
    public CAuxiliaryOutput GetAuxiliaryOutput()
    {
      return DclAuxiliaryOutput;
    }

    /// <summary>
    /// が助出力情報設定処理
    /// </summary>
    /// <param name="DclInAuxiliaryOutput">が助出力情報</param>
    public void SetAuxiliaryOutput(CAuxiliaryOutput DclInAuxiliaryOutput)
    {
      // Keeps the caller's reference, so edits made through the caller's object show up here.
      DclAuxiliaryOutput = DclInAuxiliaryOutput;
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
