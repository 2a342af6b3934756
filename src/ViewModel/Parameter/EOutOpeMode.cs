namespace SDManager3.ViewModel.Parameter
{
  /// <summary>
  ///   出力機能選択項目用選択肢表示上の正user 用Type。
  /// </summary>
  public enum EOutOpeMode
  {
    /// <summary>
    ///   リ セ ッ ト （ 強 制 出 力 停 止 ）
    /// </summary>
    ID_0x00,

    /// <summary>
    ///   送 り 先 用 出 力
    /// </summary>
    ID_0x02,

    /// <summary>
    ///   上 位 レ ベ ル
    /// </summary>
    ID_0x03,

    /// <summary>
    ///   下 位 レ ベ ル
    /// </summary>
    ID_0x04,

    /// <summary>
    ///   オ ー バ ー レ ベ ル
    /// </summary>
    ID_0x05,

    /// <summary>
    ///   計 測 異 常
    /// </summary>
    ID_0x06,

    /// <summary>
    ///   計 測 異 常 （ 発 停 ）
    /// </summary>
    ID_0x09,

    /// <summary>
    ///   局 発 異 常
    /// </summary>
    ID_0x0A,

    /// <summary>
    ///   局 発 異 常（発停）
    /// </summary>
    ID_0x0B,

    /// <summary>
    ///   電 源 断 検 出 （ 警 ）
    /// </summary>
    ID_0x17,

    /// <summary>
    ///   電 源 断 検 出 （ 故 ）
    /// </summary>
    ID_0x18,

    /// <summary>
    ///   全 校 正 異 常
    /// </summary>
    ID_0x1C,

    /// <summary>
    ///   全 校 正 異 常 （ 発 停 ）
    /// </summary>
    ID_0x1D,

    /// <summary>
    ///   オ ー バ ー レ ン ジ 異 常
    /// </summary>
    ID_0x1F,

    /// <summary>
    ///   オ ー バ ー レ ン ジ 異 常 （ 発 停 ）
    /// </summary>
    ID_0x20,

    /// <summary>
    ///   振 動 検 知 （ 制 御 信 号 な し ）
    /// </summary>
    ID_0x2C,

    /// <summary>
    ///     端 子 板 脱 落 検 知 （ 制 御 信 号 な し ）
    /// </summary>
    ID_0x30,

    /// <summary>
    ///   端 子 板 脱 落 検 知
    /// </summary>
    ID_0x34,

    /// <summary>
    ///   停 止 機 能（制御信号がなしのみv2088072）
    /// </summary>
    ID_0x31,

    /// <summary>
    ///   初 期 値 復 帰
    /// </summary>
    ID_0x33,

    /// <summary>
    ///   平 均 レ ベ ル 異 動 検 知 サ ー ビ ス（制御信号有）
    /// </summary>
    ID_0x40,

    /// <summary>
    ///   平 均 レ ベ ル 異 動 検 知 サ ー ビ ス（制御信号無）
    /// </summary>
    ID_0x48,

    /// <summary>
    ///   モ ー メ ン ト 値 異 動 検 知 サ ー ビ ス
    /// </summary>
    ID_0x50,

    /// <summary>
    ///   誤 局 発 検 出
    /// </summary>
    ID_0x37,
    /// <summary>
    ///   電源断用出力
    /// </summary>
    ID_0x16,
    /// <summary>
    ///   制御信号回路異常
    /// </summary>
    ID_0x1B,
    /// <summary>
    ///   不安定に伴う計測異常発報
    /// </summary>
    ID_0x38,
    /// <summary>
    ///   気密検知警報
    /// </summary>
    ID_0x39,
    /// <summary>
    ///   気密検知異常
    /// </summary>
    ID_0x3A,

    /// <summary>
    ///   RTS反転
    /// </summary>
    ID_0xFF,
  }
}
