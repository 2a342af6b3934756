/*
 * Keeps an on/off external test setting and an input-timing setting, and converts them to and from
 * eight-character text. GetDataText writes the function flag, then the timing flag, then "0000".
 * RefreshData reads only the first two fields back, and IsEqual compares the encoded text with
 * CIFUData.DstrExternalTestFunc. GetDataTextForAP returns all zeros whatever the settings are.
 */
using SDManager3.Common.Settings;

namespace SDManager3.Common.Data
{
  /// <summary>
  /// 外部テスト機能情報データクラス
  /// </summary>
  public class CExternalTestFunc : CDataAddrress
  {
    // 初期値定義--------------------------------------------
    /// <summary>外部テスト機能設定初期値</summary> 
    private static EExternalTestFuncSetting CbInitExternalTestFuncSetting = EExternalTestFuncSetting.ENABLE;
    /// <summary>外部テスト機能入力論理設定初期値</summary> 
    private static EExternalTestInputLogicSetting CbInitExternalTestInputLogicSetting = EExternalTestInputLogicSetting.ON_TIMING;
    // --------------------------------------------//

    /// <summary>現在の外部テスト機能設定</summary>
    private EExternalTestFuncSetting DeExternalTestFuncSetting;
    //20200403 外部テスト成功時出力設定追加対応 Start
    /// <summary>入力論理設定</summary>
    private EExternalTestInputLogicSetting DeExternalTestInputLogicSetting;
    //20200403 外部テスト成功時出力設定追加対応 End
    /// <summary>
    /// 初期化処理
    /// </summary>
    public CExternalTestFunc()
    {
       // 初期化
      DeExternalTestFuncSetting = CbInitExternalTestFuncSetting;
      //20200403 外部テスト成功時出力設定追加対応 Start
      DeExternalTestInputLogicSetting = CbInitExternalTestInputLogicSetting;
      //20200403 外部テスト成功時出力設定追加対応 End
    }

    /// <summary>
    /// 外部テスト機能設定取得処理
    /// </summary>
    /// <returns>外部テスト機能設定</returns>
    public EExternalTestFuncSetting GetExternalTestFunctionSetting()
    {
      return DeExternalTestFuncSetting;
    }

    /// <summary>
    /// 外部テスト機能設定設定処理
    /// </summary>
    /// <param name="DclData">外部テスト機能設定</param>
    public void SetExternalTestFunctionSetting(EExternalTestFuncSetting DclData)
    {
      DeExternalTestFuncSetting = DclData;
    }

    //20200403 外部テスト成功時出力設定追加対応 Start
    /// <summary>
    /// 外部テスト成功時出力設定取得処理
    /// </summary>
    /// <returns>外部テスト成功時出力設定</returns>
    public EExternalTestInputLogicSetting GetExternalTestInputLogicSetting()
    {
      return DeExternalTestInputLogicSetting;
    }

    /// <summary>
    /// 外部テスト成功時出力設定設定処理
    /// </summary>
    /// <param name="DclData">外部テスト成功時出力設定</param>
    public void SetExternalTestInputLogicSetting(EExternalTestInputLogicSetting DclData)
    {
      DeExternalTestInputLogicSetting = DclData;
    }
    //20200403 外部テスト成功時出力設定追加対応 End

    /// <summary>
    /// AP取得テキスト生成処理
    /// </summary>
    /// <returns>生成テキスト</returns>
    public string GetDataTextForAP()
    {
      // This text is fixed; it does not depend on either field.
      string DstrDataText = "00000000";
      return DstrDataText;
    }

    /// <summary>
    /// データテキスト生成処理
    /// </summary>
    /// <returns>生成テキスト</returns>
    public string GetDataText()
    {
      // Both parts start empty and each is given a two-character code below.
      string DstrDataText = "";
      string DstrDataText1 = "";
      // ENABLE gives "01", and any other value gives "00".
      if (EExternalTestFuncSetting.ENABLE == DeExternalTestFuncSetting)
        DstrDataText = "01";
      else
        DstrDataText = "00";

      //20200403 外部テスト成功時出力設定追加対応 Start
      if (EExternalTestInputLogicSetting.OFF_TIMING == DeExternalTestInputLogicSetting)
        DstrDataText1 = "01";
      else
        DstrDataText1 = "00";

      // The result is always eight characters; for example, ENABLE with ON_TIMING gives
      // "01000000", and ENABLE with OFF_TIMING gives "01010000".
      DstrDataText = DstrDataText + DstrDataText1 + "0000";
      //20200403 外部テスト成功時出力設定追加対応 End

      return DstrDataText;
    }

    /// <summary>
    /// データ一致確認処理
    /// </summary>
    /// <returns>データ一致結果</returns>
    public bool IsEqual()
    {
      // The comparison is ordinal, so only the exact eight characters from GetDataText count as
      // equal.
      return (CIFUData.DstrExternalTestFunc.Equals(GetDataText()));
    }

    /// <summary>
    /// データ更新処理
    /// </summary>
    /// <param name="DstrDataText">取得データテキスト</param>
    public void RefreshData(string DstrDataText)
    {
      // The widths come from inherited Ci constants, and text shorter than the two fields makes
      // Substring throw.
      int DiIndex = 0;
      string DstrTmp;

      DstrTmp = DstrDataText.Substring(DiIndex, CiExternalTestFuncSetting);
      // Only "01" means ENABLE; "00" and any other code set DISABLE.
      if ("01" == DstrTmp)
        DeExternalTestFuncSetting = EExternalTestFuncSetting.ENABLE;
      else
        DeExternalTestFuncSetting = EExternalTestFuncSetting.DISABLE;

      DiIndex += CiExternalTestFuncSetting;
      
      // The second field starts right after the first; the trailing four characters are not read.
      DstrTmp = DstrDataText.Substring(DiIndex, CiExternalTestInputLogicSetting);
      // Only "01" gives OFF_TIMING, matching GetDataText, which writes "01" only for OFF_TIMING.
      if ("01" == DstrTmp)
        DeExternalTestInputLogicSetting = EExternalTestInputLogicSetting.OFF_TIMING;
      else
        DeExternalTestInputLogicSetting = EExternalTestInputLogicSetting.ON_TIMING;
    }
  }
}
