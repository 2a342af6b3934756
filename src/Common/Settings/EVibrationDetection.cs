namespace SDManager3.Common.Settings
{
  /// <summary>
  /// 障害情報（旧振動検知）関連。
  /// </summary>
  public enum EVibrationDetection
  {
    /// <summary>
    /// 接触検出有効
    /// </summary>
    Enable,
    /// <summary>
    /// 接触検出無効
    /// </summary>
    Disable
  }
}
