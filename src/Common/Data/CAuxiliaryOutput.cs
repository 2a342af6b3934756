/*
 * Holds two parallel sets of auxiliary-output settings, one for normal operation and one for
 * muting/override, and converts them to and from a fixed-order hex text. The constructor fills
 * both sets from static defaults, and the get/set pairs read or replace single fields without
 * checking them. GetDataText encodes the normal set and then the mute set, eight fields each.
 * RefreshData parses text in that same order back into the fields, and IsEqual compares the
 * freshly encoded text with CIFUData.DstrAuxiliaryOutput. Numeric settings are kept as strings, so
 * they are only parsed when encoding, where non-numeric text throws.
 */
using System;
using SDManager3.Common.Settings;

namespace SDManager3.Common.Data
{
  /// <summary>
  /// 補助出力情報データクラス
  /// </summary>
  public class CAuxiliaryOutput : CDataAddrress
  {
    // 初期値定義--------------------------------------------
    /// <summary>が助出力機能設定初期値</summary>
    private static bool CbInitFuncSetting = true;
    /// <summary>が助出力時動作設定初期値</summary> 
    private static EOutputLogicSetting CeInitOutputLogicSetting = EOutputLogicSetting.REVERSAL_ENABLED;
    /// <summary>補助出力ON状態遷移遅延設定 初期値</summary>
    private static EDelaySetting CeInitDelaySetting = EDelaySetting.NO_DELAY;
    /// <summary>補助出力点灯パターン 初期値</summary>
    private static EOutputPattern CeInitOutputPattern = EOutputPattern.SOLID_ON;
    /// <summary>出力表示モード選択 初期値</summary>
    private static int CiInitOutputModeStts = 0;
    /// <summary>点滅周期 初期値</summary>
    private static string CstrInitFlashingCycle = "1";
    /// <summary>ディレイ時間 初期値</summary>
    private static string CstrInitDelayTime = decimal.Zero.ToString("F1");
    /// <summary>ミューティング/オーバーライド中補助出力機能設定 初期値</summary>
    private static bool CbInitMuteFuncSetting = true;
    /// <summary>ミューティング/オーバーライド中補助出力時動作設定 初期値</summary> 
    private static EOutputLogicSetting CeInitMuteOutputLogicSetting = EOutputLogicSetting.REVERSAL_ENABLED;
    /// <summary>ミューティング/オーバーライド中補助出力ON状態遷移遅延設定 初期値</summary>
    private static EDelaySetting CeInitMuteDelaySetting = EDelaySetting.NO_DELAY;
    /// <summary>ミューティング/オーバーライド中補助出力点灯パターン 初期値</summary>
    private static EOutputPattern CeInitMuteOutputPattern = EOutputPattern.SOLID_ON;
    /// <summary>ミューティング/オーバーライド中 出力表示モード選択 初期値</summary>
    private static int CiInitMuteOutputModeStts = 0;
    /// <summary>ミューティング/オーバーライド中 点滅周期 初期値</summary>
    private static string CstrInitMuteFlashingCycle = "1";
    /// <summary>ミューティング/オーバーライド中 ディレイ時間 初期値</summary>
    private static string CstrInitMuteDelayTime = decimal.Zero.ToString("F1");
    // --------------------------------------------//

    /// <summary>が助出力機能設定</summary>
    private bool DbFuncSetting;
    /// <summary>が助出力時動作設定</summary>
    private EOutputLogicSetting DeOutputLogicSetting;
    /// <summary>が助出力ON状態遷移遅延設定</summary>
    private EDelaySetting DeDelaySetting;
    /// <summary>が助出力点灯パターン</summary>
    private EOutputPattern DeOutputPattern;
    /// <summary>出力表示モード選択</summary>
    private int DiOutputModeStts;
    /// <summary>点滅周期</summary>
    private string DstrFlashingCycle;
    /// <summary>ディレイ時間</summary>
    private string DstrDelayTime;
    /// <summary>ミューティング/オーバーライド中 が助出力機能設定</summary>
    private bool DbMuteFuncSetting;
    /// <summary>ミューティング/オーバーライド中 が助出力時動作設定</summary>
    private EOutputLogicSetting DeMuteOutputLogicSetting;
    /// <summary>ミューティング/オーバーライド中 が助出力ON状態遷移遅延設定</summary>
    private EDelaySetting DeMuteDelaySetting;
    /// <summary>ミューティング/オーバーライド中 が助出力点灯パターン</summary>
    private EOutputPattern DeMuteOutputPattern;
    /// <summary>ミューティング/オーバーライド中 出力表示モード選択</summary>
    private int DiMuteOutputModeStts;
    /// <summary>ミューティング/オーバーライド中 点滅周期</summary>
    private string DstrMuteFlashingCycle;
    /// <summary>ミューティング/オーバーライド中 ディレイ時間</summary>
    private string DstrMuteDelayTime;
    /// <summary>
    /// 初期化処理
    /// </summary>
    public CAuxiliaryOutput()
    {
      // 初期化
      DbFuncSetting = CbInitFuncSetting;
      // Each instance field is copied from its static default, so a new object encodes to
      // 01010000000A0000 for the normal half and the same again for the mute half.
      DeOutputLogicSetting = CeInitOutputLogicSetting;
      DeDelaySetting = CeInitDelaySetting;
      DeOutputPattern = CeInitOutputPattern;
      DiOutputModeStts = CiInitOutputModeStts;
      DstrFlashingCycle = CstrInitFlashingCycle;
      DstrDelayTime = CstrInitDelayTime;
      // The mute set has its own default fields, so changing a normal-set default leaves the mute
      // defaults as they are.
      DbMuteFuncSetting = CbInitMuteFuncSetting;
      DeMuteOutputLogicSetting = CeInitMuteOutputLogicSetting;
      DeMuteDelaySetting = CeInitMuteDelaySetting;
      DeMuteOutputPattern = CeInitMuteOutputPattern;
      DiMuteOutputModeStts = CiInitMuteOutputModeStts;
      DstrMuteFlashingCycle = CstrInitMuteFlashingCycle;
      DstrMuteDelayTime = CstrInitMuteDelayTime;
    }

    /// <summary>
    /// が助出力機能設定取得処理
    /// </summary>
    /// <returns>が助出力機能設定</returns>
    public bool GetFuncSetting()
    {
      return DbFuncSetting;
    }

    /// <summary>
    /// が助出力機能設定設定処理
    /// </summary>
    /// <param name="DbInFuncSetting">が助出力機能設定</param>
    public void SetFuncSetting(bool DbInFuncSetting)
    {
      DbFuncSetting = DbInFuncSetting;
    }

    /// <summary>
    /// が助出力時動作設定取得処理
    /// </summary>
    /// <returns>が助出力時動作設定</returns>
    public EOutputLogicSetting GetOutputLogicSetting()
    {
      return DeOutputLogicSetting;
    }

    /// <summary>
    /// が助出力時動作設定設定処理
    /// </summary>
    /// <param name="DeInOutputLogicSetting">が助出力時動作設定</param>
    public void SetOutputLogicSetting(EOutputLogicSetting DeInOutputLogicSetting)
    {
      DeOutputLogicSetting = DeInOutputLogicSetting;
    }

    /// <summary>
    /// が助出力ON状態遷移遅延設定取得処理
    /// </summary>
    /// <returns>が助出力ON状態遷移遅延設定</returns>
    public EDelaySetting GetDelaySetting()
    {
      return DeDelaySetting;
    }

    /// <summary>
    /// が助出力ON状態遷移遅延設定設定処理
    /// </summary>
    /// <param name="DeInDelaySetting">が助出力ON状態遷移遅延設定</param>
    public void SetDelaySetting(EDelaySetting DeInDelaySetting)
    {
      DeDelaySetting = DeInDelaySetting;
    }

    /// <summary>
    /// が助出力点灯パターン取得処理
    /// </summary>
    /// <returns>が助出力点灯パターン</returns>
    public EOutputPattern GetOutputPattern()
    {
      return DeOutputPattern;
    }

    /// <summary>
    /// が助出力点灯パターン設定処理
    /// </summary>
    /// <param name="DeInOutputPattern">が助出力点灯パターン</param>
    public void SetOutputPattern(EOutputPattern DeInOutputPattern)
    {
      DeOutputPattern = DeInOutputPattern;
    }

    /// <summary>
    /// 出力表示モード選択取得処理
    /// </summary>
    /// <returns>出力表示モード選択</returns>
    public int GetOutputModeStts()
    {
      return DiOutputModeStts;
    }

    /// <summary>
    /// 出力表示モード選択設定処理
    /// </summary>
    /// <param name="DiInOutputModeStts">出力表示モード選択</param>
    public void SetOutputModeStts(int DiInOutputModeStts)
    {
      // GetDataText writes this value as two hex digits, so the field keeps its two-character
      // width only for values 0 to 255.
      DiOutputModeStts = DiInOutputModeStts;
    }

    /// <summary>
    /// 点滅周期取得処理
    /// </summary>
    /// <returns>点滅周期</returns>
    public string GetFlashingCycle()
    {
      return DstrFlashingCycle;
    }

    /// <summary>
    /// 点滅周期設定処理
    /// </summary>
    /// <param name="DstrInFlashingCycle">点滅周期</param>
    public void SetFlashingCycle(string DstrInFlashingCycle)
    {
      // Stored as given, with no check; GetDataText later runs int.Parse on it, so text that is
      // not an integer makes encoding throw FormatException.
      DstrFlashingCycle = DstrInFlashingCycle;
    }

    /// <summary>
    /// ディレイ時間取得処理
    /// </summary>
    /// <returns>ディレイ時間</returns>
    public string GetDelayTime()
    {
      return DstrDelayTime;
    }

    /// <summary>
    /// ディレイ時間設定処理
    /// </summary>
    /// <param name="DstrInDelayTime">ディレイ時間</param>
    public void SetDelayTime(string DstrInDelayTime)
    {
      // Stored as given; GetDataText parses it with decimal.Parse and scales it by 100, and
      // RefreshData writes it back with one decimal place, such as "2.5".
      DstrDelayTime = DstrInDelayTime;
    }

    /// <summary>
    /// ミューティング/オーバーライド中 が助出力機能設定取得処理
    /// </summary>
    /// <returns>が助出力機能設定</returns>
    public bool GetMuteFuncSetting()
    {
      return DbMuteFuncSetting;
    }

    /// <summary>
    /// ミューティング/オーバーライド中 が助出力機能設定設定処理
    /// </summary>
    /// <param name="DbInMuteFuncSetting">が助出力機能設定</param>
    public void SetMuteFuncSetting(bool DbInMuteFuncSetting)
    {
      DbMuteFuncSetting = DbInMuteFuncSetting;
    }

    /// <summary>
    /// ミューティング/オーバーライド中 が助出力時動作設定取得処理
    /// </summary>
    /// <returns>が助出力時動作設定</returns>
    public EOutputLogicSetting GetMuteOutputLogicSetting()
    {
      return DeMuteOutputLogicSetting;
    }

    /// <summary>
    /// ミューティング/オーバーライド中 が助出力時動作設定設定処理
    /// </summary>
    /// <param name="DeInMuteOutputLogicSetting">が助出力時動作設定</param>
    public void SetMuteOutputLogicSetting(EOutputLogicSetting DeInMuteOutputLogicSetting)
    {
      DeMuteOutputLogicSetting = DeInMuteOutputLogicSetting;
    }

    /// <summary>
    /// ミューティング/オーバーライド中 が助出力ON状態遷移遅延設定取得処理
    /// </summary>
    /// <returns>が助出力ON状態遷移遅延設定</returns>
    public EDelaySetting GetMuteDelaySetting()
    {
      return DeMuteDelaySetting;
    }

    /// <summary>
    /// ミューティング/オーバーライド中 が助出力ON状態遷移遅延設定設定処理
    /// </summary>
    /// <param name="DeInMuteDelaySetting">が助出力ON状態遷移遅延設定</param>
    public void SetMuteDelaySetting(EDelaySetting DeInMuteDelaySetting)
    {
      DeMuteDelaySetting = DeInMuteDelaySetting;
    }

    /// <summary>
    /// ミューティング/オーバーライド中 が助出力点灯パターン取得処理
    /// </summary>
    /// <returns>が助出力点灯パターン</returns>
    public EOutputPattern GetMuteOutputPattern()
    {
      return DeMuteOutputPattern;
    }

    /// <summary>
    /// ミューティング/オーバーライド中 が助出力点灯パターン設定処理
    /// </summary>
    /// <param name="DeInMuteOutputPattern">が助出力点灯パターン</param>
    public void SetMuteOutputPattern(EOutputPattern DeInMuteOutputPattern)
    {
      DeMuteOutputPattern = DeInMuteOutputPattern;
    }

    /// <summary>
    /// ミューティング/オーバーライド中 出力表示モード選択取得処理
    /// </summary>
    /// <returns>出力表示モード選択</returns>
    public int GetMuteOutputModeStts()
    {
      return DiMuteOutputModeStts;
    }

    /// <summary>
    /// ミューティング/オーバーライド中 出力表示モード選択設定処理
    /// </summary>
    /// <param name="DiInMuteOutputModeStts">出力表示モード選択</param>
    public void SetMuteOutputModeStts(int DiInMuteOutputModeStts)
    {
      DiMuteOutputModeStts = DiInMuteOutputModeStts;
    }

    /// <summary>
    /// ミューティング/オーバーライド中 点滅周期取得処理
    /// </summary>
    /// <returns>点滅周期</returns>
    public string GetMuteFlashingCycle()
    {
      return DstrMuteFlashingCycle;
    }

    /// <summary>
    /// ミューティング/オーバーライド中 点滅周期設定処理
    /// </summary>
    /// <param name="DstrInMuteFlashingCycle">点滅周期</param>
    public void SetMuteFlashingCycle(string DstrInMuteFlashingCycle)
    {
      // The same int.Parse rule as SetFlashingCycle applies when the mute half is encoded.
      DstrMuteFlashingCycle = DstrInMuteFlashingCycle;
    }

    /// <summary>
    /// ミューティング/オーバーライド中 ディレイ時間取得処理
    /// </summary>
    /// <returns>ディレイ時間</returns>
    public string GetMuteDelayTime()
    {
      return DstrMuteDelayTime;
    }

    /// <summary>
    /// ミューティング/オーバーライド中 ディレイ時間設定処理
    /// </summary>
    /// <param name="DstrInMuteDelayTime">ディレイ時間</param>
    public void SetMuteDelayTime(string DstrInMuteDelayTime)
    {
      // The same decimal.Parse rule as SetDelayTime applies when the mute half is encoded.
      DstrMuteDelayTime = DstrInMuteDelayTime;
    }

    /// <summary>
    /// データテキスト生成処理
    /// </summary>
    /// <returns>生成テキスト</returns>
    public string GetDataText()
    {
      // Builds the text from two-character hex fields, normal set first and mute set second; each
      // set gives function, logic, delay mode, pattern, display mode, cycle, then a four-character
      // delay time.
      string DstrDataText;
      // The function flag becomes "01" when on and "00" when off.
      if (DbFuncSetting)
        DstrDataText = "01";
      else
        DstrDataText = "00";
        
      // Only REVERSAL_DISABLED gives "00"; any other value gives "01", which RefreshData reads as
      // REVERSAL_ENABLED.
      if (EOutputLogicSetting.REVERSAL_DISABLED == DeOutputLogicSetting)
        DstrDataText += "00";
      else
        DstrDataText += "01";

      // Anything other than NO_DELAY or ON_DELAY, including OFF_DELAY, falls to "02", and
      // RefreshData maps every such code to OFF_DELAY.
      if (EDelaySetting.NO_DELAY == DeDelaySetting)
        DstrDataText += "00";
      else if (EDelaySetting.ON_DELAY == DeDelaySetting)
        DstrDataText += "01";
      else
        DstrDataText += "02";

      // Any pattern other than the first three gives "03", which RefreshData decodes as FLASH_3.
      if (EOutputPattern.SOLID_ON == DeOutputPattern)
        DstrDataText += "00";
      else if (EOutputPattern.FLASH_1 == DeOutputPattern)
        DstrDataText += "01";
      else if (EOutputPattern.FLASH_2 == DeOutputPattern)
        DstrDataText += "02";
      else
        DstrDataText += "03";

      // X2 gives uppercase hex with a leading zero, for example 10 becomes "0A".
      DstrDataText += DiOutputModeStts.ToString("X2");
      // The cycle is multiplied by 10 before hex encoding: "1" becomes 10, which is "0A", and "2"
      // becomes 20, which is "14". Two digits hold cycles up to 25, since 250 is "FA".
      DstrDataText += ((int.Parse(DstrFlashingCycle) * 10).ToString("X2"));
      // The delay is turned into hundredths, and the int cast truncates any extra digits: "2.5"
      // becomes 250, which X4 writes as "00FA". Four digits hold up to 65535 hundredths.
      string DstrColmun = ((int)(decimal.Parse(DstrDelayTime) * 100)).ToString("X4");
      // The low byte is written first and then the high byte, so "00FA" is sent as "FA00";
      // RefreshData swaps the two bytes back.
      DstrDataText += DstrColmun.Substring(2, 2);
      DstrDataText += DstrColmun.Substring(0, 2);
    
      // The mute half repeats the same eight fields in the same order, using the mute variables.
      if (DbMuteFuncSetting)
        DstrDataText += "01";
      else
        DstrDataText += "00";

      if (EOutputLogicSetting.REVERSAL_DISABLED == DeMuteOutputLogicSetting)
        DstrDataText += "00";
      else
        DstrDataText += "01";

      if (EDelaySetting.NO_DELAY == DeMuteDelaySetting)
        DstrDataText += "00";
      else if (EDelaySetting.ON_DELAY == DeMuteDelaySetting)
        DstrDataText += "01";
      else
        DstrDataText += "02";

      if (EOutputPattern.SOLID_ON == DeMuteOutputPattern)
        DstrDataText += "00";
      else if (EOutputPattern.FLASH_1 == DeMuteOutputPattern)
        DstrDataText += "01";
      else if (EOutputPattern.FLASH_2 == DeMuteOutputPattern)
        DstrDataText += "02";
      else
        DstrDataText += "03";

      // The mute display mode, cycle and delay are encoded with the same rules as the normal ones.
      DstrDataText += DiMuteOutputModeStts.ToString("X2");
      DstrDataText += ((int.Parse(DstrMuteFlashingCycle) * 10).ToString("X2"));
      // DstrColmun is reused for the mute delay, so the byte swap below uses the mute value.
      DstrColmun = ((int)(decimal.Parse(DstrMuteDelayTime) * 100)).ToString("X4");
      DstrDataText += DstrColmun.Substring(2, 2);
      DstrDataText += DstrColmun.Substring(0, 2);

      // The result is 32 characters when every value stays inside its range.
      return DstrDataText;
    }

    /// <summary>
    /// データ一致確認処理
    /// </summary>
    /// <returns>データ一致結果</returns>
    public bool IsEqual()
    {
      // string.Equals compares ordinally and is case-sensitive, so the stored text must use
      // uppercase hex, as X2 and X4 produce, for a match.
      return (CIFUData.DstrAuxiliaryOutput.Equals(GetDataText()));
    }

    /// <summary>
    /// データ更新処理
    /// </summary>
    /// <param name="DstrDataText">取得データテキスト</param>
    public void RefreshData(string DstrDataText)    
    {
      // DiIndex walks DstrDataText from the left, and each width comes from an inherited Ci
      // constant. The field order must match GetDataText, and text that is too short makes
      // Substring throw after the earlier fields have already been overwritten.
      int DiIndex = 0;
      string DstrTmp;
      
      DstrTmp = DstrDataText.Substring(DiIndex, CiAuxFuncSetting);
      // Only an exact "00" turns the function off; any other two characters turn it on.
      if (DstrTmp == "00")
        DbFuncSetting = false;
      else
        DbFuncSetting = true;

      DiIndex += CiAuxFuncSetting;

      DstrTmp = DstrDataText.Substring(DiIndex, CiAuxOutputLogicSetting);
      // Only "00" gives REVERSAL_DISABLED; every other code gives REVERSAL_ENABLED.
      if (DstrTmp == "00")
        DeOutputLogicSetting = EOutputLogicSetting.REVERSAL_DISABLED;
      else
        DeOutputLogicSetting = EOutputLogicSetting.REVERSAL_ENABLED;

      DiIndex += CiAuxOutputLogicSetting;

      DstrTmp = DstrDataText.Substring(DiIndex, CiAuxDelaySetting);
      // "00" maps to NO_DELAY, "01" to ON_DELAY, and any other code to OFF_DELAY.
      if (DstrTmp == "00")
        DeDelaySetting = EDelaySetting.NO_DELAY;
      else if (DstrTmp == "01")
        DeDelaySetting = EDelaySetting.ON_DELAY;
      else
        DeDelaySetting = EDelaySetting.OFF_DELAY;

      DiIndex += CiAuxDelaySetting;

      DstrTmp = DstrDataText.Substring(DiIndex, CiAuxOutputPattern);
      // Any code other than "00", "01" or "02" is read as FLASH_3.
      if (DstrTmp == "00")
        DeOutputPattern = EOutputPattern.SOLID_ON;
      else if (DstrTmp == "01")
        DeOutputPattern = EOutputPattern.FLASH_1;
      else if (DstrTmp == "02")
        DeOutputPattern = EOutputPattern.FLASH_2;
      else
        DeOutputPattern = EOutputPattern.FLASH_3;

      DiIndex += CiAuxOutputPattern;

      DstrTmp = DstrDataText.Substring(DiIndex, CiAuxOutputMode);
      // Convert with base 16 accepts the "0x" prefix, so "0A" is read as 10.
      DstrTmp = "0x" + DstrTmp;
      DiOutputModeStts = Convert.ToInt16(DstrTmp, 16);

      DiIndex += CiAuxOutputMode;

      DstrTmp = DstrDataText.Substring(DiIndex, CiAuxFlashingCycle);
      DstrTmp = "0x" + DstrTmp;
      // The cycle field was written as the cycle times ten, so dividing by 10 recovers it.
      int DiValue = Convert.ToInt32(DstrTmp, 16);
      // Integer division drops the remainder: "0A" (10) gives "1", and "0F" (15) also gives "1".
      DstrFlashingCycle = (DiValue / 10).ToString("D");

      DiIndex += CiAuxFlashingCycle;

      DstrTmp = DstrDataText.Substring(DiIndex, CiAuxDelayTime);
      // The bytes are swapped back: "FA00" becomes "0x00FA", which is 250.
      DstrTmp = "0x" + DstrTmp.Substring(2, 2) + DstrTmp.Substring(0, 2);
      DiValue = Convert.ToInt32(DstrTmp, 16);
      // Hundredths are divided by 100 and shown with one decimal place: 250 gives 2.50, which is
      // written as "2.5".
      DstrDelayTime = ((decimal)(DiValue / 100m)).ToString("F1");

      DiIndex += CiAuxDelayTime;

      // ミューティング中パラメータ
      DstrTmp = DstrDataText.Substring(DiIndex, CiAuxMuteFuncSetting);
      // Mute parameters start right after the normal delay field and use their own width
      // constants.
      if (DstrTmp == "00")
        DbMuteFuncSetting = false;
      else
        DbMuteFuncSetting = true;

      DiIndex += CiAuxMuteFuncSetting;

      DstrTmp = DstrDataText.Substring(DiIndex, CiAuxMuteOutputLogicSetting);
      if (DstrTmp == "00")
        DeMuteOutputLogicSetting = EOutputLogicSetting.REVERSAL_DISABLED;
      else
        DeMuteOutputLogicSetting = EOutputLogicSetting.REVERSAL_ENABLED;

      DiIndex += CiAuxMuteOutputLogicSetting;

      DstrTmp = DstrDataText.Substring(DiIndex, CiAuxMuteDelaySetting);
      if (DstrTmp == "00")
        DeMuteDelaySetting = EDelaySetting.NO_DELAY;
      else if (DstrTmp == "01")
        DeMuteDelaySetting = EDelaySetting.ON_DELAY;
      else
        DeMuteDelaySetting = EDelaySetting.OFF_DELAY;

      DiIndex += CiAuxMuteDelaySetting;

      DstrTmp = DstrDataText.Substring(DiIndex, CiAuxMuteOutputPattern);
      if (DstrTmp == "00")
        DeMuteOutputPattern = EOutputPattern.SOLID_ON;
      else if (DstrTmp == "01")
        DeMuteOutputPattern = EOutputPattern.FLASH_1;
      else if (DstrTmp == "02")
        DeMuteOutputPattern = EOutputPattern.FLASH_2;
      else
        DeMuteOutputPattern = EOutputPattern.FLASH_3;

      DiIndex += CiAuxMuteOutputPattern;

      DstrTmp = DstrDataText.Substring(DiIndex, CiAuxMuteOutputMode);
      DstrTmp = "0x" + DstrTmp;
      // The mute display mode is read from hex, the same way as the normal one.
      DiMuteOutputModeStts = Convert.ToInt16(DstrTmp, 16);

      DiIndex += CiAuxMuteOutputMode;

      DstrTmp = DstrDataText.Substring(DiIndex, CiAuxMuteFlashingCycle);
      DstrTmp = "0x" + DstrTmp;
      DiValue = Convert.ToInt32(DstrTmp, 16);
      // The mute cycle uses the same divide-by-ten integer rule, so "14" (20) gives "2".
      DstrMuteFlashingCycle = (DiValue / 10).ToString("D");

      DiIndex += CiAuxMuteFlashingCycle;

      DstrTmp = DstrDataText.Substring(DiIndex, CiAuxMuteDelayTime);
      DstrTmp = "0x" + DstrTmp.Substring(2, 2) + DstrTmp.Substring(0, 2);
      // The mute delay bytes are swapped back just like the normal delay before being converted to
      // hundredths.
      DiValue = Convert.ToInt32(DstrTmp, 16);
      DstrMuteDelayTime = ((decimal)(DiValue / 100m)).ToString("F1");

      // DiIndex ends just past the last mute field.
      DiIndex += CiAuxMuteDelayTime;
    }
  }
}
