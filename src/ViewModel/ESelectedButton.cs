namespace SDManager3.ViewModel
{
  /// <summary>
  /// 起動直後の確認ダイアログでの選択ボタン。
  /// </summary>
  public enum ESelectedButton
  {
    /// <summary>
    /// OK。装置／CSVファイルに接続し、以降はそれを対象に処理を行う。
    /// </summary>
    OK,
    /// <summary>
    /// オフライン。選択されたファイルのみに接続し、以降はそれを対象に処理を行う。
    /// </summary>
    Offline,
    /// <summary>
    /// キャンセル。選択されたファイルがあった場合でもそれは無視し、以降はファイル指定無しの状態で処理を行う。
    /// </summary>
    Cancel,
  }
}
