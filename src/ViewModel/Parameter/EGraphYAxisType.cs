namespace SDManager3.ViewModel.Parameter
{
  /// <summary>
  /// グラフパラメータのY軸の種類
  /// </summary>
  public enum EGraphYAxisType
  {
    /// <summary>
    /// %
    /// </summary>
    YAXIS_PERCENT,
    /// <summary>
    /// mA
    /// </summary>
    YAXIS_LEVEL,
  }
}
