/*
 * Holds one CSettingParameter with a status code, and checks whether the held settings still match
 * the values each setting object compares against through its own IsEqual. CheckParameter first
 * loops over the connected units for per-unit items, then compares the single, whole-device items
 * once. Each check is skipped unless the application is offline or the DiTarget unit has the
 * needed receiver or emitter flag in CMainWindowViewModel.DclIFU. The status code starts as NORMAL
 * and changes only through SetErrorCode.
 */
namespace SDManager3.Common.Data
{
    using SDManager3.Common.Settings;
    using SDManager3.ViewModel;

    /// <summary>
    /// 設定項目情報
    /// </summary>
    public class CSettingParameterInfo
    {
        #region メンバ変数

        /// <summary>
        /// The settings that CheckParameter compares. The constructor creates it, and
        /// SetSettingParameter can replace it.
        /// </summary>
        private CSettingParameter DclSettingParameter;
        /// <summary>
        /// Status code for this object. Nothing in this class reads it apart from GetErrorCode.
        /// </summary>
        private EErrorCode DeErrCode;

        #endregion メンバ変数

        #region インスタンスメソッド（public）

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CSettingParameterInfo()
        {
            // A fresh parameter object lets CheckParameter run before any SetSettingParameter
            // call.
            DclSettingParameter = new CSettingParameter();
            DeErrCode = EErrorCode.NORMAL;
        }

        /// <summary>
        /// 設定情報取得
        /// </summary>
        /// <returns></returns>
        public CSettingParameter GetSettingParameter()
        {
            // Returns the held instance itself, so changes made through it change what
            // CheckParameter compares.
            return this.DclSettingParameter;
        }

        /// <summary>
        /// 設定情報登録
        /// </summary>
        /// <param name="DclInSettingParameter"></param>
        public void SetSettingParameter( CSettingParameter DclInSettingParameter )
        {
            // Stores the reference as given, with no copy and no null check. A null here makes the
            // next CheckParameter throw when it calls the first getter.
            this.DclSettingParameter = DclInSettingParameter;
        }

        /// <summary>
        /// データ不一致チェック
        /// </summary>
        /// <param name="DiConnection"></param>
        /// <param name="DbIsFileOpen"></param>
        /// <param name="DiTarget"></param>
        /// <returns></returns>
        public bool CheckParameter( int DiConnection, bool DbIsFileOpen, int DiTarget )
        {
            // 戻り値
            bool DbRet = true;

            // 本体接続数分の値確認
            for ( int DiNum = 0; DiNum < DiConnection; DiNum++ )
            {
                // 一括取得コマンド時、もしくはDiNumが取得対象と同じであるかをチェック
                if ( !DbIsFileOpen || DiNum == DiTarget )
                {
                    // データ計測アドレスの確認 パワーオン積算時間
                    if ( ( CMainWindowViewModel.DclAppInfo.IsOffline || CMainWindowViewModel.DclIFU.IsReceiver[DiTarget] )
                        && !this.DclSettingParameter.GetPowerOnTime( DiNum ).IsEqual( DiNum, ESensorPart.RECEIVER ) )
                    {
                        // A mismatch clears DbRet, but the checks keep running, so the result is
                        // an AND over every item that was checked. The gate reads IsReceiver at
                        // DiTarget, not DiNum. In a bulk pass every unit's item is therefore
                        // checked or skipped together. Because || short-circuits, the flag array
                        // is not read at all when offline.
                        DbRet = false;
                    }
                    // パワーオン積算時間(EMT)
                    if ( ( CMainWindowViewModel.DclAppInfo.IsOffline || CMainWindowViewModel.DclIFU.IsEmitter[DiTarget] )
                        && !this.DclSettingParameter.GetPowerOnTimeEmt( DiNum ).IsEqual( DiNum, ESensorPart.EMITTER ) )
                    {
                        // Emitter-side power-on time is gated on IsEmitter and compared with
                        // ESensorPart.EMITTER. The item above uses RECEIVER.
                        DbRet = false;
                    }
                    // ミューティングゾーン
                    if ( ( CMainWindowViewModel.DclAppInfo.IsOffline || CMainWindowViewModel.DclIFU.IsReceiver[DiTarget] )
                        && !this.DclSettingParameter.GetMutZone( DiNum ).IsEqual( DiNum ) )
                    {
                        DbRet = false;
                    }
                    // 固定ブランキング エリアA
                    if ( ( CMainWindowViewModel.DclAppInfo.IsOffline || CMainWindowViewModel.DclIFU.IsReceiver[DiTarget] )
                        && !this.DclSettingParameter.GetFixBlanking_0( DiNum ).IsEqual( 0, DiNum ) )
                    {
                        // For the blanking items, the first argument (0, 1 or 2) picks the area
                        // and the second picks the unit.
                        DbRet = false;
                    }
                    // 固定ブランキング エリアB
                    if ( ( CMainWindowViewModel.DclAppInfo.IsOffline || CMainWindowViewModel.DclIFU.IsReceiver[DiTarget] )
                        && !this.DclSettingParameter.GetFixBlanking_1( DiNum ).IsEqual( 1, DiNum ) )
                    {
                        DbRet = false;
                    }
                    // 固定ブランキング エリアC
                    if ( ( CMainWindowViewModel.DclAppInfo.IsOffline || CMainWindowViewModel.DclIFU.IsReceiver[DiTarget] )
                        && !this.DclSettingParameter.GetFixBlanking_2( DiNum ).IsEqual( 2, DiNum ) )
                    {
                        DbRet = false;
                    }
                    // フロートブランキング エリアA
                    if ( ( CMainWindowViewModel.DclAppInfo.IsOffline || CMainWindowViewModel.DclIFU.IsReceiver[DiTarget] )
                        && !this.DclSettingParameter.GetFltBlanking_0( DiNum ).IsEqual( 0, DiNum ) )
                    {
                        // Only area A of floating blanking is compared, and only per unit.
                        DbRet = false;
                    }
                    // 警告ゾーン機能
                    if ( ( CMainWindowViewModel.DclAppInfo.IsOffline || CMainWindowViewModel.DclIFU.IsReceiver[DiTarget] )
                        && !this.DclSettingParameter.GetWarningZoneFunc( DiNum ).IsEqual( DiNum ) )
                    {
                        // Example: with DiConnection = 3 and DbIsFileOpen = true, DiTarget = 1
                        // compares only DiNum 1. With DbIsFileOpen = false, units 0, 1 and 2 are
                        // all compared.
                        DbRet = false;
                    }
                    // 特定ビーム設定
                    if ( ( CMainWindowViewModel.DclAppInfo.IsOffline || CMainWindowViewModel.DclIFU.IsReceiver[DiTarget] )
                        && !this.DclSettingParameter.GetSpecifiedBeamSetting( DiNum ).IsEqual( DiNum ) )
                    {
                        // Last per-unit item. Everything below runs once, outside the loop, so it
                        // still runs when DiConnection is zero or less.
                        DbRet = false;
                    }
                }
            }
            // インタロック設定
            if ( ( CMainWindowViewModel.DclAppInfo.IsOffline || CMainWindowViewModel.DclIFU.IsReceiver[DiTarget] )
                && !this.DclSettingParameter.GetInterlockSetting().IsEqual() )
            {
                // From here on the items take no unit index. Online, DiTarget must be a valid
                // index into the IsReceiver and IsEmitter arrays, or the array access throws.
                DbRet = false;
            }
            // プリリセット
            if ( ( CMainWindowViewModel.DclAppInfo.IsOffline || CMainWindowViewModel.DclIFU.IsReceiver[DiTarget] )
                && !this.DclSettingParameter.GetPreReset().IsEqual() )
            {
                // Same receiver-or-offline gate as the items around it.
                DbRet = false;
            }
            // PSDI機能
            if ( ( CMainWindowViewModel.DclAppInfo.IsOffline || CMainWindowViewModel.DclIFU.IsReceiver[DiTarget] )
                && !this.DclSettingParameter.GetPsdiFunc().IsEqual() )
            {
                DbRet = false;
            }
            // EDM設定
            if ( ( CMainWindowViewModel.DclAppInfo.IsOffline || CMainWindowViewModel.DclIFU.IsReceiver[DiTarget] )
                && !this.DclSettingParameter.GetEDMSetting().IsEqual() )
            {
                // The EDM setting uses the same gate.
                DbRet = false;
            }
            // 負荷動作回数
            if ( ( CMainWindowViewModel.DclAppInfo.IsOffline || CMainWindowViewModel.DclIFU.IsReceiver[DiTarget] )
                && !this.DclSettingParameter.GetLoadOpenCloseCnt().IsEqual() )
            {
                DbRet = false;
            }
            // ミューティング機能
            if ( ( CMainWindowViewModel.DclAppInfo.IsOffline || CMainWindowViewModel.DclIFU.IsReceiver[DiTarget] )
                && !this.DclSettingParameter.GetMutFunc().IsEqual() )
            {
                // Whole-device muting function, separate from the per-unit muting zone in the
                // loop.
                DbRet = false;
            }
            // 補助出力機能
            if ( ( CMainWindowViewModel.DclAppInfo.IsOffline || CMainWindowViewModel.DclIFU.IsReceiver[DiTarget] )
                && !this.DclSettingParameter.GetAuxiliaryOutput().IsEqual() )
            {
                DbRet = false;
            }
            // エンドキャップ表示灯
            if ( ( CMainWindowViewModel.DclAppInfo.IsOffline || CMainWindowViewModel.DclIFU.IsReceiver[DiTarget] )
                && !this.DclSettingParameter.GetEndCapLampInfo().IsEqual() )
            {
                DbRet = false;
            }
            // 固定ブランキング機能
            if ( ( CMainWindowViewModel.DclAppInfo.IsOffline || CMainWindowViewModel.DclIFU.IsReceiver[DiTarget] )
                && !this.DclSettingParameter.GetFixBlankingFunc().IsEqual() )
            {
                DbRet = false;
            }
            // フロートブランキング機能
            if ( ( CMainWindowViewModel.DclAppInfo.IsOffline || CMainWindowViewModel.DclIFU.IsReceiver[DiTarget] )
                && !this.DclSettingParameter.GetFltBlankingFunc().IsEqual() )
            {
                // The floating blanking function is checked here, apart from the per-unit area A
                // above.
                DbRet = false;
            }
            // 応答時間選択設定
            if ( ( CMainWindowViewModel.DclAppInfo.IsOffline || CMainWindowViewModel.DclIFU.IsReceiver[DiTarget] )
                && !this.DclSettingParameter.GetResponseTimeSelectionSetting().IsEqual() )
            {
                DbRet = false;
            }
            // ABI機能
            if ( ( CMainWindowViewModel.DclAppInfo.IsOffline || CMainWindowViewModel.DclIFU.IsReceiver[DiTarget] )
                && !this.DclSettingParameter.GetABIFunc().IsEqual() )
            {
                DbRet = false;
            }
            // ABI割当
            if ( ( CMainWindowViewModel.DclAppInfo.IsOffline || CMainWindowViewModel.DclIFU.IsReceiver[DiTarget] )
                && !this.DclSettingParameter.GetABIAllocation().IsEqual() )
            {
                // ABI allocation uses the same receiver-or-offline gate as the ABI function.
                DbRet = false;
            }
            // 振動検知機能設定
            if ( !this.DclSettingParameter.GetVibrationDetectionFuncSetting().IsEqual() )
            {
                // Vibration detection has no gate, so it is compared whether offline, receiver or
                // emitter.
                DbRet = false;
            }
            // 安定受光閾値設定
            if ( ( CMainWindowViewModel.DclAppInfo.IsOffline || CMainWindowViewModel.DclIFU.IsReceiver[DiTarget] )
                && !this.DclSettingParameter.GetStableLightThresholdSetting().IsEqual() )
            {
                DbRet = false;
            }
            // 外部テスト機能
            if ( ( CMainWindowViewModel.DclAppInfo.IsOffline || CMainWindowViewModel.DclIFU.IsEmitter[DiTarget] )
                && !this.DclSettingParameter.GetExternalTestFunc().IsEqual() )
            {
                // External test is the only whole-device item gated on IsEmitter rather than
                // IsReceiver.
                DbRet = false;
            }
            // ティーチイン方式設定
            if ( ( CMainWindowViewModel.DclAppInfo.IsOffline || CMainWindowViewModel.DclIFU.IsReceiver[DiTarget] )
                && !this.DclSettingParameter.GetTeachInMethodSetting().IsEqual() )
            {
                DbRet = false;
            }
            // 範囲選択機能設定
            if ( !this.DclSettingParameter.GetRangeSelectionFuncSetting().IsEqual() )
            {
                // Range selection is also compared without any gate.
                DbRet = false;
            }
            // リセット入力分割時間
            if ( ( CMainWindowViewModel.DclAppInfo.IsOffline || CMainWindowViewModel.DclIFU.IsReceiver[DiTarget] )
                && !this.DclSettingParameter.GetResetInputSpiltTime().IsEqual() )
            {
                // Last item. It is gated like most of the others.
                DbRet = false;
            }

            // True only when no checked item reported a difference.
            return DbRet;
        }

        /// <summary>
        /// エラーコード取得
        /// </summary>
        /// <returns>現在のエラーコード</returns>
        public EErrorCode GetErrorCode()
        {
            // Returns the stored code. It is NORMAL unless SetErrorCode has been called.
            return this.DeErrCode;
        }

        /// <summary>
        /// エラーコード設定
        /// </summary>
        /// <param name="DeInErrCode">設定するエラーコード</param>
        public void SetErrorCode( EErrorCode DeInErrCode )
        {
            // Overwrites the code. No other method in this class changes it.
            this.DeErrCode = DeInErrCode;
        }

        #endregion インスタンスメソッド（public）

    }
}
