namespace SDManager3.Common
{
    /// <summary>
    /// 参照するデータのアドレスを登録したクラス
    /// </summary>
    public class CDataAddrress
    {
        #region 定数宣言

        /// <summary>
        /// ベース部1バイト
        /// </summary>
        protected static int CiBaseBaseModel = 4;
        /// <summary>
        /// ベース部1バイト
        /// </summary>
        protected static int CiBaseNumberofBeams = 2;
        /// <summary>
        /// ベース部1バイト
        /// </summary>
        protected static int CiBaseGap = 2;
        /// <summary>
        /// ベース部1バイト
        /// </summary>
        protected static int CiBaseSpecialCustomer = 2;
        /// <summary>
        /// ベース部1バイト
        /// </summary>
        protected static int CiBaseRemodeledModel = 2;
        /// <summary>
        /// ベース部1バイト
        /// </summary>
        protected static int CiBaseReserved1 = 2;
        /// <summary>
        /// ベース部1バイト
        /// </summary>
        protected static int CiBaseParameterVersion = 2;
        /// <summary>
        /// ベース部1バイト
        /// </summary>
        protected static int CiBaseSoftwareVersion = 4;
        /// <summary>
        /// ベース部1バイト
        /// </summary>
        protected static int CiBaseSoftwareModel = 4;
        /// <summary>
        /// GAPX 設定　ベース部1バイト
        /// </summary>
        protected static int CiFixFuncSetting = 2;
        /// <summary>
        /// GAPX 設定　ベース部1バイト
        /// </summary>
        protected static int CiFixMonitoringFuncSetting = 2;
        /// <summary>
        /// GAPX 設定　ベース部1バイト
        /// </summary>
        protected static int CiFixLowBeam = 2;
        /// <summary>
        /// GAPX 設定　ベース部1バイト
        /// </summary>
        protected static int CiFixHighBeam = 2;
        /// <summary>
        /// GAPX 設定　ベース部1バイト
        /// </summary>
        protected static int CiFixLowBeamSetting = 2;
        /// <summary>
        /// GAPX 設定　ベース部1バイト
        /// </summary>
        protected static int CiFixHighBeamSetting = 2;
        /// <summary>
        /// GAPX 設定　ベース部2バイト
        /// </summary>
        protected static int CiFixBlankingReserved1 = 2;
        /// <summary>
        /// GAPX 設定　ベース部2バイト
        /// </summary>
        protected static int CiFixBlankingReserved2 = 2;
        /// <summary>
        /// GAPF 設定　ベース部1バイト
        /// </summary>
        protected static int CiFltFuncSetting = 2;
        /// <summary>
        /// GAPF 設定　ベース部1バイト
        /// </summary>
        protected static int CiFltMode = 2;
        /// <summary>
        /// GAPF 設定　ベース部1バイト
        /// </summary>
        protected static int CiFltMonitoringFuncSetting = 2;
        /// <summary>
        /// GAPF 設定　ベース部1バイト
        /// </summary>
        protected static int CiFltNumberOfBeams = 2;
        /// <summary>
        /// GAPF 設定　ベース部1バイト
        /// </summary>
        protected static int CiFltNumberOfAllowableBeams = 2;
        /// <summary>
        /// GAPF 設定　ベース部1バイト
        /// </summary>
        protected static int CiFltLowBeam = 2;
        /// <summary>
        /// GAPF 設定　ベース部1バイト
        /// </summary>
        protected static int CiFltHighBeam = 2;
        /// <summary>
        /// GAPF 設定　ベース部1バイト
        /// </summary>
        protected static int CiFltLimitTime = 2;
        /// <summary>
        /// Warnゾーン有効/無効設定　ベース部1バイト
        /// </summary>
        protected static int CiWarnFuncSetting = 2;
        /// <summary>
        /// Warnゾーン有効/無効設定　ベース部1バイト
        /// </summary>
        protected static int CiWarnNumberOfBeams = 2;
        /// <summary>
        /// Warnゾーン有効/無効設定　ベース部1バイト
        /// </summary>
        protected static int CiWarnReserve1 = 2;
        /// <summary>
        /// Warnゾーン有効/無効設定　ベース部1バイト
        /// </summary>
        protected static int CiWarnReserve2 = 2;
        /// <summary>
        /// 特定光軸設定　ベース部1バイト
        /// </summary>
        protected static int CiSpecifiedFuncSettin = 2;
        /// <summary>
        /// 特定光軸設定　ベース部1バイト
        /// </summary>
        protected static int CiSpecifiedBeamLightStatus = 2;
        /// <summary>
        /// 特定光軸設定　ベース部2バイト
        /// </summary>
        protected static int CiSpecifiedReserve1 = 2;
        /// <summary>
        /// 特定光軸設定　ベース部2バイト
        /// </summary>
        protected static int CiSpecifiedReserve2 = 2;

        /// <summary>
        /// 特定光軸設定　ベース部64バイト
        /// </summary>
        protected static int CiSpecifiedBeamSetting = 64;

        /// <summary>
        /// インターロック・リスタート　ベース部1バイト
        /// </summary>
        protected static int CiInterlockStart = 2;
        /// <summary>
        /// インターロック・リスタート　ベース部1バイト
        /// </summary>
        protected static int CiInterlockRestart = 2;
        /// <summary>
        /// インターロック・リスタート　ベース部2バイト
        /// </summary>
        protected static int CiInterlockReserve1 = 2;
        /// <summary>
        /// インターロック・リスタート　ベース部2バイト
        /// </summary>
        protected static int CiInterlockReserve2 = 2;
        /// <summary>
        /// 同期開始処理回数　　ベース部1バイト
        /// </summary>
        protected static int CiInterlockMuteStart = 2;
        /// <summary>
        /// 同期開始処理回数　　ベース部1バイト
        /// </summary>
        protected static int CiInterlockMuteRestart = 2;
        /// <summary>
        /// 同期開始処理回数　　ベース部1バイト
        /// </summary>
        protected static int CiInterlockMuteReserve1 = 2;
        /// <summary>
        /// 同期開始処理回数　　ベース部1バイト
        /// </summary>
        protected static int CiInterlockMuteReserve2 = 2;
        /// <summary>
        /// プリリセット処理　　ベース部1バイト
        /// </summary>
        protected static int CiPreresetFuncSetting = 2;
        /// <summary>
        /// プリリセット処理　　ベース部1バイト
        /// </summary>
        protected static int CiPreresetInterruptedCountLimit = 2;
        /// <summary>
        /// プリリセット処理　　ベース部2バイト
        /// </summary>
        protected static int CiPreresetFuncTimeLimit = 4;
        /// <summary>
        /// PSDI処理設定　　ベース部1バイト
        /// </summary>
        protected static int CiPsdiFuncSetting = 2;
        /// <summary>
        /// PSDI処理設定　　ベース部1バイト
        /// </summary>
        protected static int CiPsdiReserve1 = 2;
        /// <summary>
        /// PSDI処理設定　　ベース部1バイト
        /// </summary>
        protected static int CiPsdiReserve2 = 2;
        /// <summary>
        /// PSDI処理設定　　ベース部1バイト
        /// </summary>
        protected static int CiPsdiReserve3 = 2;
        /// <summary>
        /// EDM設定　　ベース部1バイト
        /// </summary>
        protected static int CiEdmFuncSetting = 2;
        /// <summary>
        /// EDM設定　　ベース部1バイト
        /// </summary>
        protected static int CiEdmReserve1 = 2;
        /// <summary>
        /// EDM設定　　ベース部2バイト
        /// </summary>
        protected static int CiEdmAllowableDelayTime = 4;
        /// <summary>
        /// EDMミュート設定　　ベース部1バイト
        /// </summary>
        protected static int CiEdmMuteFuncSetting = 2;
        /// <summary>
        /// EDMミュート設定　　ベース部1バイト
        /// </summary>
        protected static int CiEdmMuteReserve1 = 2;
        /// <summary>
        /// EDMミュート設定　　ベース部2バイト
        /// </summary>
        protected static int CiEdmMuteAllowableDelayTime = 4;
        /// <summary>
        /// ADJ調整値計算設定　　ベース部2バイト
        /// </summary>
        protected static int CiOperatingONThresh = 4;
        /// <summary>
        /// ADJ調整値計算設定　　ベース部2バイト
        /// </summary>
        protected static int CiOperatingOFFThresh = 4;
        /// <summary>
        /// ADJ調整値計算設定　　ベース部2バイト
        /// </summary>
        protected static int CiOperatingHis = 4;
        /// <summary>
        /// ADJ調整値計算設定　　ベース部1バイト
        /// </summary>
        protected static int CiOperatingReserve1 = 2;
        /// <summary>
        /// ADJ調整値計算設定　　ベース部1バイト
        /// </summary>
        protected static int CiOperatingReserve2 = 2;
        /// <summary>
        /// 狭ビー厶調整値計算設定　　ベース部2バイト
        /// </summary>
        protected static int CiOperatingShortONThresh = 4;
        /// <summary>
        /// 狭ビー厶調整値計算設定　　ベース部2バイト
        /// </summary>
        protected static int CiOperatingShortOFFThresh = 4;
        /// <summary>
        /// 狭ビー厶調整値計算設定　　ベース部2バイト
        /// </summary>
        protected static int CiOperatingShortHis = 4;
        /// <summary>
        /// 狭ビー厶調整値計算設定　　ベース部1バイト
        /// </summary>
        protected static int CiOperatingShortReserve1 = 2;
        /// <summary>
        /// 狭ビー厶調整値計算設定　　ベース部1バイト
        /// </summary>
        protected static int CiOperatingShortReserve2 = 2;
        /// <summary>
        /// 受光不足判定回数設定　　ベース部1バイト
        /// </summary>
        protected static int CiLightreceptOffCnt = 2;
        /// <summary>
        /// 受光不足判定回数設定　　ベース部1バイト
        /// </summary>
        protected static int CiLightreceptOnCnt = 2;
        /// <summary>
        /// 受光不足判定回数設定　　ベース部1バイト
        /// </summary>
        protected static int CiLightreceptReserve1 = 2;
        /// <summary>
        /// 受光不足判定回数設定　　ベース部1バイト
        /// </summary>
        protected static int CiLightreceptReserve2 = 2;
        /// <summary>
        /// Mute設定　　ベース部　1バイト
        /// </summary>
        protected static int CiMutFuncSetting = 2;
        /// <summary>
        /// Mute設定　　ベース部　1バイト
        /// </summary>
        protected static int CiMutKey = 2;
        /// <summary>
        /// Mute設定　　ベース部　1バイト
        /// </summary>
        protected static int CiMutAnalysisData = 2;
        /// <summary>
        /// Mute設定　　ベース部　1バイト
        /// </summary>
        protected static int CiMutOperationMode = 2;
        /// <summary>
        /// Mute設定　　ベース部　2バイト
        /// </summary>
        protected static int CiMutTimeLimit = 4;
        /// <summary>
        /// Mute設定　　ベース部　2バイト
        /// </summary>
        protected static int CiMutInputTimeLimitMin = 4;
        /// <summary>
        /// Mute設定　　ベース部　2バイト
        /// </summary>
        protected static int CiMutInputTimeLimitMax = 4;
        /// <summary>
        /// Mute設定　　ベース部　2バイト
        /// </summary>
        protected static int CiMutSplitTime = 4;
        /// <summary>
        /// Mute設定　　ベース部　2バイト
        /// </summary>
        protected static int CiMutEndWaitTime = 4;
        /// <summary>
        /// Mute設定　　ベース部　2バイト
        /// </summary>
        protected static int CiMutDelayTimeLShaped = 4;
        /// <summary>
        /// Mute設定　　ベース部　1バイト
        /// </summary>
        protected static int CiMutDynamicFunc = 2;
        /// <summary>
        /// Mute設定　　ベース部　1バイト
        /// </summary>
        protected static int CiMutDynamicAllowableBeam = 2;
        /// <summary>
        /// Mute設定　　ベース部　2バイト
        /// </summary>
        protected static int CiMutMeasureTime = 4;
        /// <summary>
        /// Mute設定　　ベース部　1バイト
        /// </summary>
        protected static int CiMutOverrideFunc = 2;
        /// <summary>
        /// Mute設定　　ベース部　1バイト
        /// </summary>
        protected static int CiMutOverrideCancelSensorCnt = 2;
        /// <summary>
        /// Mute設定　　ベース部　2バイト
        /// </summary>
        protected static int CiMutOverrideTimeLimit = 4;
        /// <summary>
        /// Mute設定　　ベース部　2バイト
        /// </summary>
        protected static int CiMutOverrideInputPulseWidth = 4;
        /// <summary>
        /// Mute設定　　ベース部　2バイト
        /// </summary>
        protected static int CiMutOverrideInputTmpDiff = 4;

        /// <summary>
        /// AUX設定機能設定　　ベース部　1バイト
        /// </summary>
        protected static int CiAuxFuncSetting = 2;
        /// <summary>
        /// AUX設定機能設定　　ベース部　1バイト
        /// </summary>
        protected static int CiAuxOutputLogicSetting = 2;
        /// <summary>
        /// AUX設定機能設定　　ベース部　1バイト
        /// </summary>
        protected static int CiAuxDelaySetting = 2;
        /// <summary>
        /// AUX設定機能設定　　ベース部　1バイト
        /// </summary>
        protected static int CiAuxOutputPattern = 2;
        /// <summary>
        /// AUX設定機能設定　　ベース部　1バイト
        /// </summary>
        protected static int CiAuxOutputMode = 2;
        /// <summary>
        /// AUX設定機能設定　　ベース部　1バイト
        /// </summary>
        protected static int CiAuxFlashingCycle = 2;
        /// <summary>
        /// AUX設定機能設定　　ベース部　2バイト
        /// </summary>
        protected static int CiAuxDelayTime = 4;
        /// <summary>
        /// AUX設定機能設定　　ベース部　1バイト
        /// </summary>
        protected static int CiAuxMuteFuncSetting = 2;
        /// <summary>
        /// AUX設定機能設定　　ベース部　1バイト
        /// </summary>
        protected static int CiAuxMuteOutputLogicSetting = 2;
        /// <summary>
        /// AUX設定機能設定　　ベース部　1バイト
        /// </summary>
        protected static int CiAuxMuteDelaySetting = 2;
        /// <summary>
        /// AUX設定機能設定　　ベース部　1バイト
        /// </summary>
        protected static int CiAuxMuteOutputPattern = 2;
        /// <summary>
        /// AUX設定機能設定　　ベース部　1バイト
        /// </summary>
        protected static int CiAuxMuteOutputMode = 2;
        /// <summary>
        /// AUX設定機能設定　　ベース部　1バイト
        /// </summary>
        protected static int CiAuxMuteFlashingCycle = 2;
        /// <summary>
        /// AUX設定機能設定　　ベース部　2バイト
        /// </summary>
        protected static int CiAuxMuteDelayTime = 4;
        /// <summary>
        /// インジケータ設定　　ベース部16バイト　
        /// </summary>
        protected static int CiIndecatorRedAddr = 0;
        /// <summary>
        /// インジケータ設定　　ベース部16バイト　
        /// </summary>
        protected static int CiMuteIndecatorRedAddr = CiIndecatorRedAddr + 16;
        /// <summary>
        /// インジケータ設定　　ベース部オレンジ色0バイト　
        /// </summary>
        protected static int CiIndecatorOrangeAddr = CiMuteIndecatorRedAddr + 16;
        /// <summary>
        /// インジケータ設定　　ベース部オレンジ色0バイト　
        /// </summary>
        protected static int CiMuteIndecatorOrangeAddr = CiIndecatorOrangeAddr + 16;
        /// <summary>
        /// インジケータ設定　　ベース部グリーン52バイト　
        /// </summary>
        protected static int CiIndecatorGreenAddr = CiMuteIndecatorOrangeAddr + 14;
        /// <summary>
        /// インジケータ設定　　ベース部グリーン52バイト　
        /// </summary>
        protected static int CiMuteIndecatorGreen = CiIndecatorGreenAddr + 16;

        /// <summary>
        /// 「接続機器仕様」のサイズ　INDICATOR設定+AUX設定
        /// </summary>
        protected static int CiSizeofFuncPriority = 2;
        /// <summary>
        /// 「接続機器仕様」のサイズ　INDICATOR設定+AUX設定
        /// </summary>
        protected static int CiSizeofOutputLogicSetting = 2;
        /// <summary>
        /// 「接続機器仕様」のサイズ　INDICATOR設定+AUX設定
        /// </summary>
        protected static int CiSizeofDelaySetting = 2;
        /// <summary>
        /// 「接続機器仕様」のサイズ　INDICATOR設定+AUX設定
        /// </summary>
        protected static int CiSizeofOutputPattern = 2;
        /// <summary>
        /// 「接続機器仕様」のサイズ　INDICATOR設定+AUX設定
        /// </summary>
        protected static int CiSizeofOutputMode = 2;
        /// <summary>
        /// 「接続機器仕様」のサイズ　INDICATOR設定+AUX設定
        /// </summary>
        protected static int CiSizeofFlashingCycleTime = 2;
        /// <summary>
        /// 「接続機器仕様」のサイズ　INDICATOR設定+AUX設定
        /// </summary>
        protected static int CiSizeofDelayTime = 4;
        /// <summary>
        /// Dip SW 設定値　　　ベース　1バイト
        /// </summary>
        protected static int CiDipConfigActiveParam = 2;
        /// <summary>
        /// Dip SW 設定値　　　ベース　1バイト
        /// </summary>
        protected static int CiDipConfigReserve1 = 2;
        /// <summary>
        /// Dip SW 設定値　　　ベース　1バイト
        /// </summary>
        protected static int CiDipConfigReserve2 = 2;
        /// <summary>
        /// Dip SW 設定値　　　ベース　1バイト
        /// </summary>
        protected static int CiDipConfigReserve3 = 2;
        /// <summary>
        /// GAPX 設定　ベース部1バイト
        /// </summary>
        protected static int CiFixBrankFuncSetting = 2;
        /// <summary>
        /// GAPX 設定　ベース部1バイト
        /// </summary>
        protected static int CiFixBrankReserve1 = 2;
        /// <summary>
        /// GAPX 設定　ベース部1バイト
        /// </summary>
        protected static int CiFixBrankReserve2 = 2;
        /// <summary>
        /// GAPX 設定　ベース部1バイト
        /// </summary>
        protected static int CiFixBrankReserve3 = 2;
        /// <summary>
        /// GAPF 設定　ベース部1バイト
        /// </summary>
        protected static int CiFltBrankFuncSetting = 2;
        /// <summary>
        /// GAPF 設定　ベース部1バイト
        /// </summary>
        protected static int CiLockoutDisabledByWriting = 2;
        /// <summary>
        /// GAPF 設定　ベース部2バイト
        /// </summary>
        protected static int CiDisableBlankingMonLimTime = 2;
        /// <summary>
        /// GAPF 設定　ベース部1バイト
        /// </summary>
        protected static int CiFltBlankReserve = 2;
        /// <summary>
        /// 応答時間設定　ベース部2バイト
        /// </summary>
        protected static int CiResTimeResponseTime = 2;
        /// <summary>
        /// 応答時間設定　ベース部1バイト
        /// </summary>
        protected static int CiResTimeReserve1 = 2;
        /// <summary>
        /// 応答時間設定　ベース部1バイト
        /// </summary>
        protected static int CiResTimeReserve2 = 2;
        /// <summary>
        /// 応答時間設定　ベース部1バイト
        /// </summary>
        protected static int CiResTimeReserve3 = 2;
        /// <summary>
        /// PNPNPN切り替え機能設定　ベース部2バイト
        /// </summary>
        protected static int CiPnpNpnSelect = 2;
        /// <summary>
        /// PNPNPN切り替え機能設定　ベース部1バイト
        /// </summary>
        protected static int CiPnpNpnReserve1 = 2;
        /// <summary>
        /// PNPNPN切り替え機能設定　ベース部1バイト
        /// </summary>
        protected static int CiPnpNpnReserve2 = 2;
        /// <summary>
        /// PNPNPN切り替え機能設定　ベース部1バイト
        /// </summary>
        protected static int CiPnpNpnReserve3 = 2;
        /// <summary>
        /// ABI機能設定　ベース部2バイト
        /// </summary>
        protected static int CiABIFuncSelect = 2;
        /// <summary>
        /// ABI機能設定　ベース部1バイト
        /// </summary>
        protected static int CiABIFuncReserve1 = 2;
        /// <summary>
        /// ABI機能設定　ベース部2バイト
        /// </summary>
        protected static int CiABIFuncReserve2 = 2;
        /// <summary>
        /// ABI機能設定　ベース部2バイト
        /// </summary>
        protected static int CiABIFuncReserve3 = 2;
        /// <summary>
        /// SLT機能設定　ベース部2バイト
        /// </summary>
        protected static int CiSLTSelect = 2;
        /// <summary>
        /// SLT機能設定　ベース部1バイト
        /// </summary>
        protected static int CiSLTReserve1 = 2;
        /// <summary>
        /// SLT機能設定　ベース部1バイト
        /// </summary>
        protected static int CiSLTReserve2 = 2;
        /// <summary>
        /// SLT機能設定　ベース部1バイト
        /// </summary>
        protected static int CiSLTReserve3 = 2;
        /// <summary>
        /// 配線仕様機能設定　ベース部2バイト
        /// </summary>
        protected static int CiBackupRestoreFuncSelect = 2;
        /// <summary>
        /// 配線仕様機能設定　ベース部1バイト
        /// </summary>
        protected static int CiBackupRestoreFuncReserve1 = 2;
        /// <summary>
        /// 配線仕様機能設定　ベース部1バイト
        /// </summary>
        protected static int CiBackupRestoreFuncReserve2 = 2;
        /// <summary>
        /// 配線仕様機能設定　ベース部1バイト
        /// </summary>
        protected static int CiBackupRestoreFuncReserve3 = 2;
        /// <summary>
        /// 外部テスト　ベース部2バイト
        /// </summary>
        protected static int CiExternalTestFuncSetting = 2;
        /// <summary>
        /// 外部テスト　ベース部2バイト
        /// </summary>
        protected static int CiExternalTestInputLogicSetting = 2;
        /// <summary>
        /// 外部テスト　ベース部1バイト
        /// </summary>
        protected static int CiExternalTestReserve1 = 2;
        /// <summary>
        /// 外部テスト　ベース部1バイト
        /// </summary>
        protected static int CiExternalTestReserve2 = 2;

        /// <summary>
        /// 運用中 Dip SW 状態　ベース部2バイト
        /// </summary>
        protected static int CiDipSW = 2;
        /// <summary>
        /// 運用中 Push SW 状態　ベース部2バイト
        /// </summary>
        protected static int CiPushSW = 2;
        /// <summary>
        /// 運用中 強制無効化状態設定　ベース部2バイト
        /// </summary>
        protected static int CiForcedDisabling = 2;
        /// <summary>
        /// レンジ選択　ベース部2バイト
        /// </summary>
        protected static int CiRangeSelectionFunc = 2;
        /// <summary>
        /// コンフィギュレーションオプション設定　ベース部2バイト
        /// </summary>
        protected static int CiConfigurationOptions = 2;
        /// <summary>
        /// レンジ選択　ベース部2バイト
        /// </summary>
        protected static int CiRangeSelectionReserve1 = 2;
        /// <summary>
        /// Teach-In設定範囲方式　ベース部2バイト
        /// </summary>
        protected static int CiTeachInMethod = 2;
        /// <summary>
        /// 自動移行機能設定　ベース部2バイト
        /// </summary>
        protected static int CiFunctionSetting = 2;
        /// <summary>
        /// 自動移行機能設定　ベース部2バイト
        /// </summary>
        protected static int CiAutoRestoreReserve1 = 2;
        /// <summary>
        /// 自動移行機能設定　ベース部2バイト
        /// </summary>
        protected static int CiAutoRestoreReserve2 = 2;
        /// <summary>
        /// 自動移行機能設定　ベース部2バイト
        /// </summary>
        protected static int CiAutoRestoreReserve3 = 2;
        /// <summary>
        /// 接続機器設定情報　情報検出結果　ベース部24バイト
        /// </summary>
        protected static int CiConnectedConfigSetting = 12 * 2;
        /// <summary>
        /// リセット入力分割確認動作設定　ベース部2バイト
        /// </summary>
        protected static int CiResetInputSpiltTimeSelect = 2;
        /// <summary>
        /// リセット入力分割確認動作設定　ベース部2バイト
        /// </summary>
        protected static int CiResetInputSpiltTimeReserve1 = 2;
        /// <summary>
        /// リセット入力分割確認動作設定　ベース部2バイト
        /// </summary>
        protected static int CiResetInputSpiltTimeReserve2 = 2;
        /// <summary>
        /// リセット入力分割確認動作設定　ベース部2バイト
        /// </summary>
        protected static int CiResetInputSpiltTimeReserve3 = 2;
        /// <summary>
        /// 光軸ずれ・対向非相互干渉機能 受光量外乱光検知閾値　ベース部2バイト
        /// </summary>
        protected static int CiInterferenceLightDetectionThreshold = 4;
        /// <summary>
        /// 光軸ずれ・対向非相互干渉機能 受光量外乱光検知閾値　ベース部2バイト
        /// </summary>
        protected static int CiCyclicFlucTimeSmall = 4;
        /// <summary>
        /// 光軸ずれ・対向非相互干渉機能 受光量外乱光検知閾値　ベース部2バイト
        /// </summary>
        protected static int CiCyclicFlucTimeLarge = 4;
        /// <summary>
        /// 光軸ずれ・対向非相互干渉機能 受光量外乱光検知閾値　ベース部2バイト
        /// </summary>
        protected static int CiACFTimeUponOnSwitching = 4;
        /// <summary>
        /// 光軸ずれ・対向非相互干渉機能 設定値　ベース部2バイト
        /// </summary>
        protected static int CiMutualInterferenceLockout = 2;
        /// <summary>
        /// 光軸ずれ・対向非相互干渉機能 設定値　ベース部2バイト
        /// </summary>
        protected static int CiInterferenceLightErrorEvaluationCount = 2;
        /// <summary>
        /// 光軸ずれ・対向非相互干渉機能 設定値　ベース部2バイト
        /// </summary>
        protected static int CiScanCode = 2;
        /// <summary>
        /// 光軸ずれ・対向非相互干渉機能 設定値　ベース部2バイト
        /// </summary>
        protected static int CiInterferenceResistFunctionReserve1 = 2;
        /// <summary>
        /// 安定化受光量機能設定　ベース部2バイト
        /// </summary>
        protected static int CiStableAxisFunctionSetting = 2;
        /// <summary>
        /// 安定化受光量機能設定　ベース部2バイト
        /// </summary>
        protected static int CiEnableAxis_1 = 2;
        /// <summary>
        /// 安定化受光量機能設定　ベース部2バイト
        /// </summary>
        protected static int CiEnableAxis_2 = 2;
        /// <summary>
        /// 安定化受光量機能設定　ベース部2バイト
        /// </summary>
        protected static int CiInputPulseWidth = 2;
        /// <summary>
        /// 安定化受光量機能設定　ベース部2バイト
        /// </summary>
        protected static int CiAcceptableTime = 2;
        /// <summary>
        /// 設定調整用　ベース部2バイト
        /// </summary>
        protected static int CiTemporay = 6;
        #endregion
    }
}
