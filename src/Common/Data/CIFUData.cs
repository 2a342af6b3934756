namespace SDManager3.Common.Data
{
    /// <summary>
    /// IFU情報クラス
    /// </summary>
    public class CIFUData
    {
        #region Field

        // ユーザー設定情報
        /// <summary>
        /// 電源起動時間情報フィールド
        /// </summary>
        public static string[] DstrPowerOnTime = new string[] {"", "", ""};

        /// <summary>
        /// 電源起動時間情報終端キャップフィールド
        /// </summary>
        public static string[] DstrPowerOnTimeEmt = new string[] { "", "", "" };

        /// <summary>
        /// 規制ゾーン情報フィールド
        /// </summary>
        public static string[] DstrMutZone = new string[] {"", "", ""};

        /// <summary>
        /// 固定ブランキングゾーン0情報フィールド
        /// </summary>
        public static string[] DstrFixBlanking0 = new string[] { "", "", "" };

        /// <summary>
        /// 固定ブランキングゾーン1情報フィールド
        /// </summary>
        public static string[] DstrFixBlanking1 = new string[] { "", "", "" };

        /// <summary>
        /// 固定ブランキングゾーン2情報フィールド
        /// </summary>
        public static string[] DstrFixBlanking2 = new string[] { "", "", "" };

        /// <summary>
        /// 床メット情報0フィールド
        /// </summary>
        public static string[] DstrFltBlanking0 = new string[] { "0000010100010100", "0000010100010100", "0000010100010100" };

        /// <summary>
        /// 床メット情報1フィールド
        /// </summary>
        public static string[] DstrFltBlanking1 = new string[] { "0000010100010100", "0000010100010100", "0000010100010100" };

        /// <summary>
        /// 床メット情報2フィールド
        /// </summary>
        public static string[] DstrFltBlanking2 = new string[] { "0000010100010100", "0000010100010100", "0000010100010100" };

        /// <summary>
        /// 床メット情報3フィールド
        /// </summary>
        public static string[] DstrFltBlanking3 = new string[] { "0000010100010100", "0000010100010100", "0000010100010100" };

        /// <summary>
        /// 警告ゾーン機能フィールド
        /// </summary>
        public static string[] DstrWarningZoneFunc = new string[] { "", "", "" };

        /// <summary>
        /// 指定ビーム設定フィールド
        /// </summary>
        public static string[] DstrSpecifiedBeamSetting = new string[] { "", "", "" };

        /// <summary>
        /// インターロック設定フィールド
        /// </summary>
        public static string DstrInterlockSetting = "";

        /// <summary>
        /// プレリセット機能フィールド
        /// </summary>
        public static string DstrPreReset = "";

        /// <summary>
        /// PSDI機能フィールド
        /// </summary>
        public static string DstrPsdiFunc = "";

        /// <summary>
        /// EDM設定フィールド
        /// </summary>
        public static string DstrEDMSetting = "";

        /// <summary>
        /// 規制開放カウント機能フィールド
        /// </summary>
        public static string DstrLoadOpenCloseCnt = "";

        /// <summary>
        /// 動作範囲機能フィールド
        /// </summary>
        public static string DstrOperatingRange = "";

        /// <summary>
        /// 規制機能フィールド
        /// </summary>
        public static string DstrMutFunc = "";

        /// <summary>
        /// 補助出力機能フィールド
        /// </summary>
        public static string DstrAuxiliaryOutput = "";

        /// <summary>
        /// 終端コネクタ部のランプ(赤)機能フィールド
        /// </summary>
        public static string DstrEndCapLampRed = "";

        /// <summary>
        /// 終端コネクタ部のランプ(橙)機能フィールド
        /// </summary>
        public static string DstrEndCapLampOrange = "";

        /// <summary>
        /// 終端コネクタ部のランプ(緑)機能フィールド
        /// </summary>
        public static string DstrEndCapLampGreen = "";

        /// <summary>
        /// 固定ブランキング機能フィールド
        /// </summary>
        public static string DstrFixBlankingFunc = "";

        /// <summary>
        /// 床メット機能フィールド
        /// </summary>
        public static string DstrFltBlankingFunc = "";

        /// <summary>
        /// 応答時間切換設定フィールド
        /// </summary>
        public static string DstrResponseTimeSelectionSetting = "";

        /// <summary>
        /// NPN/PNP切換機能フィールド
        /// </summary>
        public static string DstrPnpNpnFunc = "";

        /// <summary>
        /// 振動検出機能フィールド
        /// </summary>
        public static string DstrVibrationDetectionFunc = "";

        /// <summary>
        /// 安定閾値フィールド
        /// </summary>
        public static string DstrStableLightThreshold = "";

        /// <summary>
        /// 機能保存/復元フィールド
        /// </summary>
        public static string DstrBackupRestoreFunc = "";

        /// <summary>
        /// 外部テスト機能フィールド
        /// </summary>
        public static string DstrExternalTestFunc = "";

        /// <summary>
        /// 同期方式フィールド
        /// </summary>
        public static string DstrSynchronizationMethod = "";

        /// <summary>
        /// うねり角防止機能フィールド
        /// </summary>
        public static string DstrABIFunc = "";

        /// <summary>
        /// うねり角防止(橙)機能フィールド
        /// </summary>
        public static string DstrABIAllocationOrange = "";

        /// <summary>
        /// うねり角防止(赤)機能フィールド
        /// </summary>
        public static string DstrABIAllocationRed = "";

        /// <summary>
        /// うねり角防止(緑)機能フィールド
        /// </summary>
        public static string DstrABIAllocationGreen = "";

        /// <summary>
        /// 距離切換機能フィールド
        /// </summary>
        public static string DstrRangeSelectionFunction = "";

        /// <summary>
        /// ティーチイン方式設定フィールド
        /// </summary>
        public static string DstrTeachInMethodSetting = "";

        /// <summary>
        /// 自動復元機能フィールド
        /// </summary>
        public static string DstrAutoRestoreFunction = "";

        /// <summary>
        /// 多光軸設定フィールド
        /// </summary>
        public static string DstrConncetedConfigSetting = "";

        /// <summary>
        /// リセット端子分離時間フィールド
        /// </summary>
        public static string DstrResetInputSpiltTime = "";

        /// <summary>
        /// 干渉防止機能フィールド
        /// </summary>
        public static string DstrInterferenceResistanceFunc = "";

        /// <summary>
        /// 安定軸選択フィールド
        /// </summary>
        public static string DstrStableAxisSelection = "";

        #endregion // Field
    }
}
