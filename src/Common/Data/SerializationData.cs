namespace SDManager3.Common.Data
{
  /// <summary>
  /// 出力表示処理向けDATA配管シリアライズ処理
  /// </summary>
  public class SerializationData
  {
    /// <summary>メイン</summary>
    public string Main { get; set; }

    /// <summary>フローティングブランキング</summary>
    public string FltBlanking { get; set; }

    /// <summary>固定ブランキング</summary>
    public string FixBlanking { get; set; }

    /// <summary>ミューティング/オーバーライド</summary>
    public string MutOverride { get; set; }

    /// <summary>警告ゾーン</summary>
    public string WarningZone { get;set;}

    /// <summary>補助出力</summary>
    public string AuxOut { get; set; }
  }
}
