using SDManager3.Common.Settings;

namespace SDManager3.Common.Data
{
  /// <summary>
  /// Holds the name read back for the user equipment together with an error code. The name starts
  /// as empty text, not null.
  /// </summary>
  public class CUserEquipmentNameMonitorInfo
  {
    /// <summary> ユーザー装置識別子名 </summary>
    private string DeUserEquipmentName;
    /// <summary>エラーコード</summary>
    private EErrorCode DeErrorCode;

    /// <summary>
    /// 初期化処理
    /// </summary>
    public CUserEquipmentNameMonitorInfo()
    {
      DeUserEquipmentName = string.Empty;
      DeErrorCode = EErrorCode.NORMAL;
    }

    /// <summary>
    /// ユーザー装置識別子名取得処理
    /// </summary>
    /// <returns>ユーザー装置識別子名</returns>
    public string GetUserEquipmentName()
    {
      return DeUserEquipmentName;
    }

    /// <summary>
    /// ユーザー装置識別子名設定処理
    /// </summary>
    /// <param name="DeUserEquipmentName">ユーザー装置識別子名</param>
    public void SetUserEquipmentName(string DeUserEquipmentName)
    {
      this.DeUserEquipmentName = DeUserEquipmentName;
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
