/*
 * Keeps a vibration-detection on/off flag and a six-character threshold text. GetDataText writes
 * "01" or "00" and then the threshold text as stored. RefreshData reads the flag and copies the
 * next six characters without parsing them. IsEqual compares the encoded text with
 * CIFUData.DstrVibrationDetectionFunc, and GetDataTextForStandard always returns zeros.
 */
using System;
using SDManager3.Common.Settings;

namespace SDManager3.Common.Data
{
  /// <summary>
  /// 振動検出機能情報データクラス
  /// </summary>
  public class CVibrationDetectionFunc : CDataAddrress
  {
    // 初期値定義--------------------------------------------
    /// <summary>振動検出機能設定初期値</summary> 
    private static EVibrationDetection CbInitVibrationDetectionFunc = EVibrationDetection.Enable;
    // --------------------------------------------//

    /// <summary>現在の振動検出機能設定</summary>
    private EVibrationDetection DbVibrationDetectionFunc;
    /// <summary>振動検出閾値</summary>
    private string DbVibrationThreshHold;

    /// <summary>
    /// 初期化処理
    /// </summary>
    public CVibrationDetectionFunc()
    {
      // 初期化
      DbVibrationDetectionFunc = CbInitVibrationDetectionFunc;
      // The default threshold is six characters long, matching the six characters RefreshData
      // copies, so the default text is eight characters in total.
      DbVibrationThreshHold = "141414";
    }

    /// <summary>
    /// 振動検出機能設定取得処理
    /// </summary>
    /// <returns>振動検出機能設定</returns>
    public EVibrationDetection GetVibrationDetectionFunc()
    {
      return DbVibrationDetectionFunc;
    }

    /// <summary>
    /// 振動検出機能設定設定処理
    /// </summary>
    /// <param name="DclData">振動検出機能設定</param>
    public void SetVibrationDetectionFunc(EVibrationDetection DclData)
    {
      DbVibrationDetectionFunc = DclData;
    }

    /// <summary>
    /// データテキスト生成処理
    /// </summary>
    /// <returns>生成テキスト</returns>
    public string GetDataText()
    {
      string DstrDataText;

      // Only Enable gives "01"; any other value gives "00".
      if (DbVibrationDetectionFunc == EVibrationDetection.Enable)
        DstrDataText = "01";
      else
        DstrDataText = "00";

      // The threshold is added without formatting, so its length directly sets the total length.
      DstrDataText += DbVibrationThreshHold;

      return DstrDataText;
    }

    /// <summary>
    /// STGID取得用データテキスト生成処理
    /// </summary>
    /// <returns>生成テキスト</returns>
    public string GetDataTextForStandard()
    {
      // This text is fixed and does not depend on either field.
      string DstrDataText = "00000000";
      return DstrDataText;
    }

    /// <summary>
    /// データ一致確認処理
    /// </summary>
    /// <returns>データ一致結果</returns>
    public bool IsEqual()
    {
      return (CIFUData.DstrVibrationDetectionFunc.Equals(GetDataText()));
    }

    /// <summary>
    /// データ更新処理
    /// </summary>
    /// <param name="DstrDataText">取得データテキスト</param>
    public void RefreshData(string DstrDataText)
    {
      int DiIndex = 0;
      string DstrTmp;

      DstrTmp = DstrDataText.Substring(DiIndex, CiABIFuncSelect);
      // Only "01" means Enable; any other code is read as Disable.
      if (DstrTmp == "01")
        DbVibrationDetectionFunc = EVibrationDetection.Enable;
      else
        DbVibrationDetectionFunc = EVibrationDetection.Disable;

      // The threshold starts at index 2.
      DiIndex = DiIndex + 2;

      // Six characters are copied as text; the text must be at least eight characters long, or
      // Substring throws.
      DbVibrationThreshHold = DstrDataText.Substring(DiIndex, 6);

    }
  }
}
