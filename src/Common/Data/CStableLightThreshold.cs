/*
 * Stores a stable-light threshold as decimal text. GetDataText encodes it as one hex byte of
 * tenths followed by "000000", and RefreshData does the reverse by reading the hex byte and
 * appending "0". For example, "170" gives 17, written as "11000000", and reading "11" gives back
 * "170". IsEqual compares the encoded text with CIFUData.DstrStableLightThreshold.
 */
using System;
using SDManager3.Common.Settings;

namespace SDManager3.Common.Data
{
  /// <summary>
  /// 安定入光閾値情報データクラス
  /// </summary>
  public class CStableLightThreshold : CDataAddrress
  {
    // 初期値定義--------------------------------------------
    /// <summary>安定入光閾値設定初期値</summary> 
    private static string CbInitStableLightThreshold = "170";
    // --------------------------------------------//

    /// <summary>現在の安定入光閾値設定</summary>
    private string DstrStableLightThreshold;

    /// <summary>
    /// 初期化処理
    /// </summary>
    public CStableLightThreshold()
    {
      // 初期化
      DstrStableLightThreshold = CbInitStableLightThreshold;
    }

    /// <summary>
    /// 安定入光閾値取得処理
    /// </summary>
    /// <returns>安定入光閾値</returns>
    public string GetStableLightThreshold()
    {
      return DstrStableLightThreshold;
    }

    /// <summary>
    /// 安定入光閾値設定処理
    /// </summary>
    /// <param name="DclData">安定入光閾値設定</param>
    public void SetStableLightThreshold(string DclData)
    {
      // Stored without a check; GetDataText throws FormatException later if the text is not an
      // integer.
      DstrStableLightThreshold = DclData;
    }

    /// <summary>
    /// データテキスト生成処理
    /// </summary>
    /// <returns>生成テキスト</returns>
    public string GetDataText()
    {
      string DstrDataText;
      string DstrValue = DstrStableLightThreshold;
      // Integer division drops the last digit, so "175" is encoded like "170" and comes back as
      // "170".
      DstrDataText = (int.Parse(DstrValue) / 10).ToString("X2");
      DstrDataText += "000000";
      return DstrDataText;
    }

    /// <summary>
    /// データ一致確認処理
    /// </summary>
    /// <returns>データ一致結果</returns>
    public bool IsEqual()
    {
      return (CIFUData.DstrStableLightThreshold.Equals(GetDataText()));
    }

    /// <summary>
    /// データ更新処理
    /// </summary>
    /// <param name="DstrDataText">取得データテキスト</param>
    public void RefreshData(string DstrDataText)
    {
      int DiIndex = 0;
      string DstrTmp;

      // Only the first field, whose width is set by CiSLTSelect, is read; the rest of the text is
      // ignored.
      DstrTmp = DstrDataText.Substring(DiIndex, CiSLTSelect);
      DstrTmp = "0x" + DstrTmp;

      // 10進値表示データテキストに変換
      DstrStableLightThreshold = Convert.ToInt16(DstrTmp, 16).ToString() + "0";
    }
  }
}
