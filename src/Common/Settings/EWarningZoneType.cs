namespace SDManager3.Common.Settings
{
  /// <summary>
  /// 警報ゾーン有効／無効状態を示す列挙子。
  /// </summary>
  public enum EWarningZoneType
  {
    /// <summary>
    /// 無効。
    /// </summary>
    DISABLED = 0,
    /// <summary>
    /// 上限
    /// </summary>
    ENABLED_UPPER = (1),
    /// <summary>
    /// 下限
    /// </summary>
    ENABLED_LOWER = (2)
  };
}
