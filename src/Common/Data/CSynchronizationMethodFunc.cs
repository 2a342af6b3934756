/*
 * Keeps the synchronization setting as an enum and converts it to and from eight-character text:
 * "00" for Optical or "01" for anything else, followed by "000000". RefreshData reads only the
 * first field, so any code except "00" becomes Wired. IsEqual compares the encoded text with
 * CIFUData.DstrSynchronizationMethod.
 */
using SDManager3.Common.Settings;

namespace SDManager3.Common.Data
{
  /// <summary>
  /// 同期方式機能情報データクラス
  /// </summary>
  public class CSynchronizationMethodFunc : CDataAddrress
  {
    // 初期値定義--------------------------------------------
    /// <summary>同期方式機能設定初期値</summary> 
    private static ESynchronizationMethod CbInitSynchronizationMethod = ESynchronizationMethod.Optical;
    // --------------------------------------------//

    /// <summary>現在の同期方式機能設定</summary>
    private ESynchronizationMethod DbSynchronizationMethodFunc;

    /// <summary>
    /// 初期化処理
    /// </summary>
    public CSynchronizationMethodFunc()
    {
      // 初期化
      DbSynchronizationMethodFunc = CbInitSynchronizationMethod;
    }

    /// <summary>
    /// 同期方式機能設定取得処理
    /// </summary>
    /// <returns>同期方式機能設定</returns>
    public ESynchronizationMethod GetSynchronizationMethodFunc()
    {
      return DbSynchronizationMethodFunc;
    }

    /// <summary>
    /// 同期方式機能設定設定処理
    /// </summary>
    /// <param name="DclData">同期方式機能設定</param>
    public void SetSynchronizationMethodFunc(ESynchronizationMethod DclData)
    {
      DbSynchronizationMethodFunc = DclData;
    }

    /// <summary>
    /// データテキスト生成処理
    /// </summary>
    /// <returns>生成テキスト</returns>
    public string GetDataText()
    {
      string DstrDataText;

      // Only Optical gives "00"; Wired and any other value give "01".
      if (DbSynchronizationMethodFunc == ESynchronizationMethod.Optical)
        DstrDataText = "00";
      else
        DstrDataText = "01";

      // Six zero characters pad the text to eight.
      DstrDataText += "000000";

      return DstrDataText;
    }

    /// <summary>
    /// データ一致確認処理
    /// </summary>
    /// <returns>データ一致結果</returns>
    public bool IsEqual()
    {
      // The comparison is ordinal and case-sensitive.
      return (CIFUData.DstrSynchronizationMethod.Equals(GetDataText()));
    }

    /// <summary>
    /// データ更新処理
    /// </summary>
    /// <param name="DstrDataText">取得データテキスト</param>
    public void RefreshData(string DstrDataText)
    {
      int DiIndex = 0;
      string DstrTmp;

      // The field width is CiABIFuncSelect; text shorter than that makes Substring throw.
      DstrTmp = DstrDataText.Substring(DiIndex, CiABIFuncSelect);
      // Only "00" means Optical; "01" or any other code is read as Wired.
      if (DstrTmp == "00")
        DbSynchronizationMethodFunc = ESynchronizationMethod.Optical;
      else
        DbSynchronizationMethodFunc = ESynchronizationMethod.Wired;
    }
  }
}
