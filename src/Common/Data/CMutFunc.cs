/*
 * Keeps the muting and override settings as editable properties, with static defaults, valid
 * ranges and excluded values beside them, and turns the settings into hex text and back. The
 * constructor loads the defaults and SetMutSetting copies every setting from another instance.
 * GetDataText packs the settings in a fixed order of one-byte codes and 16-bit little-endian
 * scaled numbers, and RefreshData unpacks the same order using the Ci field widths. IsEqual
 * compares the packed text with the text held in CIFUData.DstrMutFunc. The standard muting type
 * sits apart, with its own text conversion, and takes no part in packing, copying or comparing.
 */
using System;
using SDManager3.Common.Settings;

namespace SDManager3.Common.Data
{
    public class CMutFunc : CDataAddrress
    {
        /// <summary>
        /// 初期値 - ﾐｭｰﾄ機能設定
        /// </summary>
        public static bool CbInitMutSetting = true;

        /// <summary>
        /// Packed as one byte, 01 for true and 00 for false. DbMutKey, DbAnalysisDataFunc,
        /// DbDynamicMutFunc and DbOvrdSetting are packed the same way.
        /// </summary>
        public bool DbMutSetting { get; set; }

        /// <summary>
        /// 初期値 - ﾐｭｰﾄｷｰ設定
        /// </summary>
        public static bool CbInitMutKey = false;

        public bool DbMutKey { get; set; }

        /// <summary>
        /// 初期値 - 解析データ出力機能搭載
        /// </summary>
        public static bool CbInitAnalysisDataFunc = true;

        public bool DbAnalysisDataFunc { get; set; }

        /// <summary>
        /// 初期値 - ﾐｭｰﾄ動作選択
        /// </summary>
        public static EMutOpeMode CeInitMutOpeMode = EMutOpeMode.TEMPORAL_DIFF_INPUT_MODE_1;

        /// <summary>
        /// Packed as 00 for TEMPORAL_DIFF_INPUT_MODE_1, 01 for TEMPORAL_DIFF_INPUT_MODE_2 and 03
        /// for any other value. Reading maps 00 and 01 back and turns every other code into
        /// SIMULTANEOUS_INPUT_MODE.
        /// </summary>
        public EMutOpeMode DeMutOpeMode { get; set; }

        /// <summary>
        /// 初期値 - ﾐｭｰﾄ動作保持時間
        /// </summary>
        public static String CstrInitMutTimeLim = "60";

        /// <summary>
        /// Integer text, packed as the value times 10 in 16 bits and read back divided by 10 and
        /// cut to a whole number. For example, "60.5" packs as 605 and reads back as "60".
        /// </summary>
        public String DstrMutTimeLim { get; set; }

        /// <summary>
        /// 初期値 - ﾐｭｰﾄ入力判定時間[最小値]
        /// </summary>
        public static System.String CstrInitMutInputTimeLimMin = 0.1M.ToString("F1");

        /// <summary>
        /// Decimal text in the current culture's format, packed as the value times 100 in 16 bits
        /// and read back with one decimal place. The other time fields kept as F1 text follow the
        /// same rule.
        /// </summary>
        public String DstrMutInputTimeLimMin { get; set; }

        /// <summary>
        /// 初期値 - ﾐｭｰﾄ入力判定時間[最大値]
        /// </summary>
        public static System.String CstrInitMutInputTimeLimMax = 4.0M.ToString("F1");

        public String DstrMutInputTimeLimMax { get; set; }

        /// <summary>
        /// 初期値 - ﾐｭｰﾄ入力波形乱れ許容時間
        /// </summary>
        public static System.String CstrInitMutInputWaveDistortionMaxTime = 0.1M.ToString("F1");

        public String DstrMutInputWaveDistortionMaxTime { get; set; }

        /// <summary>
        /// 初期値 - ﾐｭｰﾄ判定終了待ち時間
        /// </summary>
        public static System.String CstrInitMutEndWaitTime = 1.0M.ToString("F1");

        public String DstrMutEndWaitTime { get; set; }

        /// <summary>
        /// 初期値 - L字ﾐｭｰﾄ遅延時間
        /// </summary>
        public static System.String CstrInitLShapedMutDelayTime = 4.0M.ToString("F1");

        public String DstrLShapedMutDelayTime { get; set; }

        /// <summary>
        /// 初期値 - 動的ﾐｭｰﾄ設定
        /// </summary>
        public static bool CbInitDynamicMutFunc = false;

        public bool DbDynamicMutFunc { get; set; }

        /// <summary>
        /// 初期値 - 動的ﾐｭｰﾄ許容光軸
        /// </summary>
        public static String CstrInitDynamicMutAllowableBeam = "1";

        /// <summary>
        /// Integer text packed as a single byte with X2, so it must lie between 0 and 255 for the
        /// field to stay two characters. It is read back without a byte swap.
        /// </summary>
        public String DstrDynamicMutAllowableBeam { get; set; }

        /// <summary>
        /// 初期値 - 動的ﾐｭｰﾄ判定時間
        /// </summary>
        public static System.String CstrInitDynamicMutMeasurementTime = "3";

        /// <summary>
        /// Starts as "3", but RefreshData stores it as "3.0". Both pack to the same bytes because
        /// only the parsed value times 100 is used.
        /// </summary>
        public String DstrDynamicMutMeasurementTime { get; set; }

        /// <summary>
        /// 初期値 - ｵｰﾊﾞｰﾗｲﾄﾞ機能設定
        /// </summary>
        public static bool CbInitOvrdSetting = true;

        public bool DbOvrdSetting { get; set; }

        /// <summary>
        /// 初期値 - ｵｰﾊﾞｰﾗｲﾄﾞ解除光軸本数
        /// </summary>
        public static EOvrdCancelSensorCnt CeInitOvrdCancelSensorCnt = EOvrdCancelSensorCnt.INPUT_2_OFF;

        /// <summary>
        /// Packed as 00 for INPUT_1_OFF and 01 for any other value. Reading gives INPUT_1_OFF for
        /// 00 and INPUT_2_OFF for anything else.
        /// </summary>
        public EOvrdCancelSensorCnt DeOvrdCancelSensorCnt { get; set; }

        /// <summary>
        /// 初期値 - ｵｰﾊﾞｰﾗｲﾄﾞ解除猶予時間
        /// </summary>
        public static String CstrInitOvrdTimeLim = "600";

        /// <summary>
        /// Must be integer text because it is read with Int32.Parse. It is packed as the value
        /// times 10 and read back with integer division by 10, so a stored 6005 becomes "600".
        /// </summary>
        public String DstrOvrdTimeLim { get; set; }

        /// <summary>
        /// 初期値 - ｵｰﾊﾞｰﾗｲﾄﾞ入力判定ﾊﾟﾙｽ幅
        /// </summary>
        public static System.String CstrInitOvrdInputPulseWidth = 1.0M.ToString("F1");

        public String DstrOvrdInputPulseWidth { get; set; }

        /// <summary>
        /// 初期値 - ｵｰﾊﾞｰﾗｲﾄﾞ入力判定時間
        /// </summary>
        public static System.String CstrInitOvrdInputTemporalDiff = 0.3M.ToString("F1");

        public String DstrOvrdInputTemporalDiff { get; set; }

        /// <summary>
        /// 有効範囲 - ﾐｭｰﾄ動作保持時間[最小値]
        /// </summary>
        public static String CstrMinMutTimeLim = "1";

        /// <summary>
        /// 有効範囲 - ﾐｭｰﾄ動作保持時間[最大値]
        /// </summary>
        public static String CstrMaxMutTimeLim = "600";

        /// <summary>
        /// 有効範囲 - ﾐｭｰﾄ入力判定時間[最小値][最小]
        /// </summary>
        public static System.String CstrMinMutInputTimeLimMin = 0.1M.ToString("F1");

        /// <summary>
        /// 有効範囲 - ﾐｭｰﾄ入力判定時間[最小値][最大]
        /// </summary>
        public static System.String CstrMaxMutInputTimeLimMin = 3.9M.ToString("F1");

        /// <summary>
        /// 有効範囲 - ﾐｭｰﾄ入力判定時間[最大値][最小]
        /// </summary>
        public static System.String CstrMinMutInputTimeLimMax = 0.2M.ToString("F1");

        /// <summary>
        /// 有効範囲 - ﾐｭｰﾄ入力判定時間[最大値][最大]
        /// </summary>
        public static System.String CstrMaxMutInputTimeLimMax = 4.0M.ToString("F1");

        /// <summary>
        /// 有効範囲 - ﾐｭｰﾄ入力波形乱れ許容時間[最小]
        /// </summary>
        public static System.String CstrMinMutInputWaveDistortionMaxTime = 0.1M.ToString("F1");

        /// <summary>
        /// 有効範囲 - ﾐｭｰﾄ入力波形乱れ許容時間[最大]
        /// </summary>
        public static System.String CstrMaxMutInputWaveDistortionMaxTime = 1.0M.ToString("F1");

        /// <summary>
        /// 有効範囲 - ﾐｭｰﾄ判定終了待ち時間[最小]
        /// </summary>
        public static System.String CstrMinMutEndWaitTime = 0.1M.ToString("F1");

        /// <summary>
        /// 有効範囲 - ﾐｭｰﾄ判定終了待ち時間[最大]
        /// </summary>
        public static System.String CstrMaxMutEndWaitTime = 1.0M.ToString("F1");

        /// <summary>
        /// 有効範囲 - L字ﾐｭｰﾄ遅延時間[共通]
        /// </summary>
        public static System.String CstrCntLShapedMutDelayTime = 4.0M.ToString("F1");

        /// <summary>
        /// 有効範囲 - 動的ﾐｭｰﾄ許容光軸[最小]
        /// </summary>
        public static System.String CstrMinDynamicMutAllowableBeam = "0";

        /// <summary>
        /// 有効範囲 - 動的ﾐｭｰﾄ許容光軸[最大]
        /// </summary>
        public static System.String CstrMaxDynamicMutAllowableBeam = "3";

        /// <summary>
        /// 有効範囲 - 動的ﾐｭｰﾄ判定時間[最小]
        /// </summary>
        public static System.String CstrMinDynamicMutMeasurementTime = 1.0M.ToString("F1");

        /// <summary>
        /// 有効範囲 - 動的ﾐｭｰﾄ判定時間[最大]
        /// </summary>
        public static System.String CstrMaxDynamicMutMeasurementTime = 25.0M.ToString("F1");

        /// <summary>
        /// 有効範囲 - ｵｰﾊﾞｰﾗｲﾄﾞ解除猶予時間[最小]
        /// </summary>
        public static String CstrMinOvrdTimeLim = "1";

        /// <summary>
        /// 有効範囲 - ｵｰﾊﾞｰﾗｲﾄﾞ解除猶予時間[最大]
        /// </summary>
        public static String CstrMaxOvrdTimeLim = "600";

        /// <summary>
        /// 有効範囲 - ｵｰﾊﾞｰﾗｲﾄﾞ入力判定ﾊﾟﾙｽ幅[最小]
        /// </summary>
        public static System.String CstrMinOvrdInputPulseWidth = 0.2M.ToString("F1");

        /// <summary>
        /// 有効範囲 - ｵｰﾊﾞｰﾗｲﾄﾞ入力判定ﾊﾟﾙｽ幅[最大]
        /// </summary>
        public static System.String CstrMaxOvrdInputPulseWidth = 5.0M.ToString("F1");

        /// <summary>
        /// 除外データ - ﾐｭｰﾄ動作保持時間[无限]
        /// </summary>
        public static String CstrExInfiMutTimeLim = "0";

        /// <summary>
        /// 除外データ - ﾐｭｰﾄ入力判定時間[最大値][最小]
        /// </summary>
        public static System.String CstrExMinMutInputTimeLimMax = 4.1M.ToString("F1");

        /// <summary>
        /// 除外データ - ﾐｭｰﾄ入力判定時間[最大値][最大]
        /// </summary>
        public static System.String CstrExMaxMutInputTimeLimMax = (60.0M).ToString("F1");

        /// <summary>
        /// 除外データ - ﾐｭｰﾄ入力判定時間[最大値][无限]
        /// </summary>
        public static System.String CstrExInfiMutInputTimeLimMax = 0.0M.ToString("F1");

        /// <summary>
        /// 除外データ - ﾐｭｰﾄ入力波形乱れ許容時間[最小]
        /// </summary>
        public static System.String CstrExMinMutInputWaveDistortionMaxTime = 1.1M.ToString("F1");

        /// <summary>
        /// 除外データ - ﾐｭｰﾄ入力波形乱れ許容時間[最大]
        /// </summary>
        public static System.String CstrExMaxMutInputWaveDistortionMaxTime = 4.0M.ToString("F1");

        /// <summary>
        /// 除外データ - ﾐｭｰﾄ判定終了待ち時間[最小]
        /// </summary>
        public static System.String CstrExMinMutEndWaitTime = 1.1M.ToString("F1");

        /// <summary>
        /// 除外データ - ﾐｭｰﾄ判定終了待ち時間[最大]
        /// </summary>
        public static System.String CstrExMaxMutEndWaitTime = 20.0M.ToString("F1");

        /// <summary>
        /// 除外データ - L字ﾐｭｰﾄ遅延時間[最小]
        /// </summary>
        public static System.String CstrExMinLShapedMutDelayTime = 4.1M.ToString("F1");

        /// <summary>
        /// 除外データ - L字ﾐｭｰﾄ遅延時間[最大]
        /// </summary>
        public static System.String CstrExMaxLShapedMutDelayTime = 20.0M.ToString("F1");

        /// <summary>
        /// 除外データ - 動的ﾐｭｰﾄ許容光軸[最小]
        /// </summary>
        public static System.String CstrExMinDynamicMutAllowableBeam = "4";

        /// <summary>
        /// 除外データ - 動的ﾐｭｰﾄ許容光軸[最大]
        /// </summary>
        public static System.String CstrExMaxDynamicMutAllowableBeam = "5";

        /// <summary>
        /// 除外データ - ｵｰﾊﾞｰﾗｲﾄﾞ解除猶予時間[无限]
        /// </summary>
        public static String CstrExInfiOvrdTimeLim = "0";

        /// <summary>
        /// CMutFunc
        /// 初期化
        /// </summary>
        public CMutFunc()
        {
            // Each of the 18 settings starts from its public static default, so a default changed
            // at run time affects instances built afterwards. DeMutTypeStd gets its value from its
            // own initializer instead.
            DbMutSetting = CbInitMutSetting;
            DbMutKey = CbInitMutKey;
            DbAnalysisDataFunc = CbInitAnalysisDataFunc;
            DeMutOpeMode = CeInitMutOpeMode;
            DstrMutTimeLim = CstrInitMutTimeLim;
            DstrMutInputTimeLimMin = CstrInitMutInputTimeLimMin;
            DstrMutInputTimeLimMax = CstrInitMutInputTimeLimMax;
            DstrMutInputWaveDistortionMaxTime = CstrInitMutInputWaveDistortionMaxTime;
            DstrMutEndWaitTime = CstrInitMutEndWaitTime;
            DstrLShapedMutDelayTime = CstrInitLShapedMutDelayTime;
            DbDynamicMutFunc = CbInitDynamicMutFunc;
            DstrDynamicMutAllowableBeam = CstrInitDynamicMutAllowableBeam;
            DstrDynamicMutMeasurementTime = CstrInitDynamicMutMeasurementTime;
            DbOvrdSetting = CbInitOvrdSetting;
            DeOvrdCancelSensorCnt = CeInitOvrdCancelSensorCnt;
            DstrOvrdTimeLim = CstrInitOvrdTimeLim;
            DstrOvrdInputPulseWidth = CstrInitOvrdInputPulseWidth;
            DstrOvrdInputTemporalDiff = CstrInitOvrdInputTemporalDiff;
        }

        /// <summary>
        /// ﾐｭｰﾄ機能設定 取得
        /// </summary>
        public bool GetMutSetting()
        {
            return DbMutSetting;
        }

        /// <summary>
        /// ﾐｭｰﾄ機能設定 設定
        /// </summary>
        /// <param name="DclData"></param>
        public void SetMutSetting(CMutFunc DclData)
        {
            // Copies the 18 settings field by field from DclData, which must not be null.
            // DeMutTypeStd is not copied, so it keeps this instance's value.
            DbMutSetting = DclData.DbMutSetting;
            DbMutKey = DclData.DbMutKey;
            DbAnalysisDataFunc = DclData.DbAnalysisDataFunc;
            DeMutOpeMode = DclData.DeMutOpeMode;
            DstrMutTimeLim = DclData.DstrMutTimeLim;
            DstrMutInputTimeLimMin = DclData.DstrMutInputTimeLimMin;
            DstrMutInputTimeLimMax = DclData.DstrMutInputTimeLimMax;
            DstrMutInputWaveDistortionMaxTime = DclData.DstrMutInputWaveDistortionMaxTime;
            DstrMutEndWaitTime = DclData.DstrMutEndWaitTime;
            DstrLShapedMutDelayTime = DclData.DstrLShapedMutDelayTime;
            DbDynamicMutFunc = DclData.DbDynamicMutFunc;
            DstrDynamicMutAllowableBeam = DclData.DstrDynamicMutAllowableBeam;
            DstrDynamicMutMeasurementTime = DclData.DstrDynamicMutMeasurementTime;
            DbOvrdSetting = DclData.DbOvrdSetting;
            DeOvrdCancelSensorCnt = DclData.DeOvrdCancelSensorCnt;
            DstrOvrdTimeLim = DclData.DstrOvrdTimeLim;
            DstrOvrdInputPulseWidth = DclData.DstrOvrdInputPulseWidth;
            DstrOvrdInputTemporalDiff = DclData.DstrOvrdInputTemporalDiff;
        }

        /// <summary>
        /// データ書き込み用文字列を取得
        /// </summary>
        public string GetDataText()
        {
            String strData;
            String strText;

            // Builds 28 bytes as 56 uppercase hex characters, in this order: three flags, the
            // mode, six 16-bit times, the dynamic flag, the beam count byte, the 16-bit
            // measurement time, the override flag, the cancel code, and three 16-bit override
            // values. RefreshData walks the same order.
            strData = "";

            if (DbMutSetting)
            {
                strData = "01";
            }
            else
            {
                strData = "00";
            }
            if (DbMutKey)
            {
                strData += "01";
            }
            else
            {
                strData += "00";
            }
            if (DbAnalysisDataFunc)
            {
                strData += "01";
            }
            else
            {
                strData += "00";
            }
            if (DeMutOpeMode == EMutOpeMode.TEMPORAL_DIFF_INPUT_MODE_1)
            {
                strData += "00";
            }
            else if (DeMutOpeMode == EMutOpeMode.TEMPORAL_DIFF_INPUT_MODE_2)
            {
                strData += "01";
            }
            else
            {
                strData += "03";
            }
            // Each 16-bit value is scaled to an integer, cut toward zero by the cast, printed as
            // four hex digits and appended low byte first. For example, "60" times 10 is 600,
            // printed "0258" and appended as "5802". The scaled value must lie between 0 and 65535
            // for X4 to give exactly four digits, and Decimal.Parse throws on empty or non-numeric
            // text.
            strText = ((Int32)(Decimal.Parse(DstrMutTimeLim) * 10M)).ToString("X4");
            strData += strText.Substring(2, 2);
            strData += strText.Substring(0, 2);
            // "0.1" times 100 is 10, printed "000A" and appended as "0A00". "0.155" would give
            // 15.5, which is cut to 15.
            strText = ((Int32)(Decimal.Parse(DstrMutInputTimeLimMin) * 100M)).ToString("X4");
            strData += strText.Substring(2, 2);
            strData += strText.Substring(0, 2);
            // Default "4.0" gives 400, printed "0190" and appended as "9001".
            strText = ((Int32)(Decimal.Parse(DstrMutInputTimeLimMax) * 100M)).ToString("X4");
            strData += strText.Substring(2, 2);
            strData += strText.Substring(0, 2);
            strText = ((Int32)(Decimal.Parse(DstrMutInputWaveDistortionMaxTime) * 100M)).ToString("X4");
            strData += strText.Substring(2, 2);
            strData += strText.Substring(0, 2);
            // Default "1.0" gives 100, printed "0064" and appended as "6400".
            strText = ((Int32)(Decimal.Parse(DstrMutEndWaitTime) * 100M)).ToString("X4");
            strData += strText.Substring(2, 2);
            strData += strText.Substring(0, 2);
            strText = ((Int32)(Decimal.Parse(DstrLShapedMutDelayTime) * 100M)).ToString("X4");
            strData += strText.Substring(2, 2);
            strData += strText.Substring(0, 2);
            if (DbDynamicMutFunc)
            {
                strData += "01";
            }
            else
            {
                strData += "00";
            }
            // One byte only, with no byte swap: "1" becomes "01".
            strData += (Int32.Parse(DstrDynamicMutAllowableBeam)).ToString("X2");
            // Default "3" gives 300, printed "012C" and appended as "2C01".
            strText = ((Int32)(Decimal.Parse(DstrDynamicMutMeasurementTime) * 100M)).ToString("X4");
            strData += strText.Substring(2, 2);
            strData += strText.Substring(0, 2);
            if (DbOvrdSetting)
            {
                strData += "01";
            }
            else
            {
                strData += "00";
            }
            if (DeOvrdCancelSensorCnt == EOvrdCancelSensorCnt.INPUT_1_OFF)
            {
                strData += "00";
            }
            else
            {
                strData += "01";
            }
            // Scaled by integer multiplication rather than Decimal. Default "600" gives 6000,
            // printed "1770" and appended as "7017". Text with a decimal point makes Int32.Parse
            // throw.
            strText = (Int32.Parse(DstrOvrdTimeLim) * 10).ToString("X4");
            strData += strText.Substring(2, 2);
            strData += strText.Substring(0, 2);
            strText = ((Int32)(Decimal.Parse(DstrOvrdInputPulseWidth) * 100M)).ToString("X4");
            strData += strText.Substring(2, 2);
            strData += strText.Substring(0, 2);
            // Default "0.3" gives 30, printed "001E" and appended as "1E00".
            strText = ((Int32)(Decimal.Parse(DstrOvrdInputTemporalDiff) * 100M)).ToString("X4");
            strData += strText.Substring(2, 2);
            strData += strText.Substring(0, 2);

            return strData;
        }

        /// <summary>
        /// 規定ミューティング方式 (standard muting type, kept in the setting file only)
        /// </summary>
        private EMutTypeStandard DeMutTypeStd = EMutTypeStandard.CLOSS;

        /// <summary>
        /// 規定ミューティング方式の文字列を取得 ("00" cross, "01" parallel)
        /// </summary>
        public string GetMutTypeStdText()
        {
            // The text is the enum's numeric value in two uppercase hex digits, so it follows
            // whatever numbers EMutTypeStandard assigns.
            return ((int)DeMutTypeStd).ToString("X2");
        }

        /// <summary>
        /// 規定ミューティング方式を文字列から更新 (any code but "01" is read as cross)
        /// </summary>
        public void RefreshMutTypeStd(string DstrDataText)
        {
            // The comparison is an exact ordinal match, so text such as "1" or " 01" reads as
            // cross.
            DeMutTypeStd = DstrDataText == "01" ? EMutTypeStandard.PARALLEL : EMutTypeStandard.CLOSS;
        }

        /// <summary>
        /// 設定データが変更されていないか？
        /// <returns>true：変更なし、false：変更あり</returns>
        /// </summary>
        public bool IsEqual()
        {
            // True only when the packed text of the current settings matches CIFUData.DstrMutFunc
            // character for character. The comparison is case-sensitive, GetDataText emits
            // uppercase hex, and DeMutTypeStd plays no part.
            return CIFUData.DstrMutFunc.Equals(GetDataText());
        }

        /// <summary>
        /// 受信データから各メンバ変数へ格納
        /// </summary>
        public void RefreshData(string DstrDataText)
        {
            // Reads fields in the order GetDataText writes them, advancing iOffset by each Ci
            // width. Text shorter than the sum of the widths makes Substring throw partway,
            // leaving the earlier settings already overwritten.
            int iOffset = 0;
            String strData;
            int iData;

            //ﾐｭｰﾄ機能設定
            strData = DstrDataText.Substring(iOffset, CiMutFuncSetting);
            // Only "00" means false; "01", "FF" or any other two characters mean true, so packing
            // after reading writes 01 back.
            if (strData == "00")
            {
                DbMutSetting = false;
            }
            else
            {
                DbMutSetting = true;
            }
            iOffset += CiMutFuncSetting;

            //ﾐｭｰﾄｷｰ設定
            strData = DstrDataText.Substring(iOffset, CiMutKey);
            if (strData == "00")
            {
                DbMutKey = false;
            }
            else
            {
                DbMutKey = true;
            }
            iOffset += CiMutKey;

            //解析データ出力機能搭載
            strData = DstrDataText.Substring(iOffset, CiMutAnalysisData);
            if (strData == "00")
            {
                DbAnalysisDataFunc = false;
            }
            else
            {
                DbAnalysisDataFunc = true;
            }
            iOffset += CiMutAnalysisData;

            //ﾐｭｰﾄ動作選択
            strData = DstrDataText.Substring(iOffset, CiMutOperationMode);
            if (strData == "00")
            {
                DeMutOpeMode = EMutOpeMode.TEMPORAL_DIFF_INPUT_MODE_1;
            }
            else if (strData == "01")
            {
                DeMutOpeMode = EMutOpeMode.TEMPORAL_DIFF_INPUT_MODE_2;
            }
            else
            {
                DeMutOpeMode = EMutOpeMode.SIMULTANEOUS_INPUT_MODE;
            }
            iOffset += CiMutOperationMode;

            //ﾐｭｰﾄ動作保持時間
            iData = 0;
            strData = DstrDataText.Substring(iOffset, CiMutTimeLimit);
            // Swaps the two bytes of the little-endian field: "5802" becomes "0x0258", which is
            // 600. Convert.ToInt32 with base 16 accepts the 0x prefix, and only the first four
            // characters of the field are used.
            strData = "0x" + strData.Substring(2, 2) + strData.Substring(0, 2);
            iData = Convert.ToInt32(strData, 16);
            // Divides by 10 in Decimal and cuts toward zero, so both 600 and 605 give "60".
            DstrMutTimeLim = ((Int32)((Decimal)iData / 10M)).ToString("D");
            iOffset += CiMutTimeLimit;

            //ﾐｭｰﾄ入力判定時間[最小値]
            iData = 0;
            // The time fields below repeat the same swap, so each needs a width of at least four
            // characters.
            strData = DstrDataText.Substring(iOffset, CiMutInputTimeLimitMin);
            strData = "0x" + strData.Substring(2, 2) + strData.Substring(0, 2);
            iData = Convert.ToInt32(strData, 16);
            // 10 divided by 100 is 0.10, printed with F1 as "0.1". The format rounds away any
            // hundredths beyond one decimal place.
            DstrMutInputTimeLimMin = ((Decimal)iData / 100M).ToString("F1");
            iOffset += CiMutInputTimeLimitMin;

            //ﾐｭｰﾄ入力判定時間[最大値]
            iData = 0;
            strData = DstrDataText.Substring(iOffset, CiMutInputTimeLimitMax);
            strData = "0x" + strData.Substring(2, 2) + strData.Substring(0, 2);
            iData = Convert.ToInt32(strData, 16);
            DstrMutInputTimeLimMax = ((Decimal)iData / 100M).ToString("F1");
            iOffset += CiMutInputTimeLimitMax;

            //ﾐｭｰﾄ入力波形乱れ許容時間
            iData = 0;
            strData = DstrDataText.Substring(iOffset, CiMutSplitTime);
            strData = "0x" + strData.Substring(2, 2) + strData.Substring(0, 2);
            iData = Convert.ToInt32(strData, 16);
            DstrMutInputWaveDistortionMaxTime = ((Decimal)iData / 100M).ToString("F1");
            iOffset += CiMutSplitTime;

            //ﾐｭｰﾄ判定終了待ち時間
            iData = 0;
            strData = DstrDataText.Substring(iOffset, CiMutEndWaitTime);
            strData = "0x" + strData.Substring(2, 2) + strData.Substring(0, 2);
            iData = Convert.ToInt32(strData, 16);
            DstrMutEndWaitTime = ((Decimal)iData / 100M).ToString("F1");
            iOffset += CiMutEndWaitTime;

            //L字ﾐｭｰﾄ遅延時間
            iData = 0;
            strData = DstrDataText.Substring(iOffset, CiMutDelayTimeLShaped);
            strData = "0x" + strData.Substring(2, 2) + strData.Substring(0, 2);
            iData = Convert.ToInt32(strData, 16);
            DstrLShapedMutDelayTime = ((Decimal)iData / 100M).ToString("F1");
            iOffset += CiMutDelayTimeLShaped;

            //動的ﾐｭｰﾄ設定
            strData = DstrDataText.Substring(iOffset, CiMutDynamicFunc);
            if (strData == "00")
            {
                DbDynamicMutFunc = false;
            }
            else
            {
                DbDynamicMutFunc = true;
            }
            iOffset += CiMutDynamicFunc;

            //動的ﾐｭｰﾄ許容光軸
            iData = 0;
            // A one-byte field needs no swap, so its text gets the prefix directly: "01" gives 1,
            // stored as "1".
            strData = "0x" + DstrDataText.Substring(iOffset, CiMutDynamicAllowableBeam);
            iData = Convert.ToInt32(strData, 16);
            DstrDynamicMutAllowableBeam = iData.ToString("D");
            iOffset += CiMutDynamicAllowableBeam;

            //動的ﾐｭｰﾄ判定時間
            iData = 0;
            strData = DstrDataText.Substring(iOffset, CiMutMeasureTime);
            strData = "0x" + strData.Substring(2, 2) + strData.Substring(0, 2);
            iData = Convert.ToInt32(strData, 16);
            // "2C01" becomes 0x012C, which is 300, stored as "3.0".
            DstrDynamicMutMeasurementTime = ((Decimal)iData / 100M).ToString("F1");
            iOffset += CiMutMeasureTime;

            //ｵｰﾊﾞｰﾗｲﾄﾞ機能設定
            strData = DstrDataText.Substring(iOffset, CiMutOverrideFunc);
            if (strData == "00")
            {
                DbOvrdSetting = false;
            }
            else
            {
                DbOvrdSetting = true;
            }
            iOffset += CiMutOverrideFunc;

            //ｵｰﾊﾞｰﾗｲﾄﾞ解除光軸本数
            strData = DstrDataText.Substring(iOffset, CiMutOverrideCancelSensorCnt);
            if (strData == "00")
            {
                DeOvrdCancelSensorCnt = EOvrdCancelSensorCnt.INPUT_1_OFF;
            }
            else
            {
                DeOvrdCancelSensorCnt = EOvrdCancelSensorCnt.INPUT_2_OFF;
            }
            iOffset += CiMutOverrideCancelSensorCnt;

            //ｵｰﾊﾞｰﾗｲﾄﾞ解除猶予時間
            iData = 0;
            strData = DstrDataText.Substring(iOffset, CiMutOverrideTimeLimit);
            strData = "0x" + strData.Substring(2, 2) + strData.Substring(0, 2);
            iData = Convert.ToInt32(strData, 16);
            // Integer division by 10: "7017" becomes 0x1770, which is 6000, stored as "600".
            DstrOvrdTimeLim = ((Int32)(iData / 10)).ToString("D");
            iOffset += CiMutOverrideTimeLimit;

            //ｵｰﾊﾞｰﾗｲﾄﾞ入力判定ﾊﾟﾙｽ幅
            iData = 0;
            strData = DstrDataText.Substring(iOffset, CiMutOverrideInputPulseWidth);
            strData = "0x" + strData.Substring(2, 2) + strData.Substring(0, 2);
            iData = Convert.ToInt32(strData, 16);
            DstrOvrdInputPulseWidth = ((Decimal)iData / 100M).ToString("F1");
            iOffset += CiMutOverrideInputPulseWidth;

            //ｵｰﾊﾞｰﾗｲﾄﾞ入力判定時間
            iData = 0;
            strData = DstrDataText.Substring(iOffset, CiMutOverrideInputTmpDiff);
            strData = "0x" + strData.Substring(2, 2) + strData.Substring(0, 2);
            iData = Convert.ToInt32(strData, 16);
            DstrOvrdInputTemporalDiff = ((Decimal)iData / 100M).ToString("F1");
            iOffset += CiMutOverrideInputTmpDiff;
        }
    }
}
