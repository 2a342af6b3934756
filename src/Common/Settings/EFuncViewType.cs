namespace SDManager3.Common.Settings
{
    // ビュー種類
    public enum EFuncViewType
    {
        /// <summary>
        /// Implicit values in view order; NONE is last and means no view.
        /// </summary>
        INCIDENT_CHART,         // 入射光ビュー
        INCIDENT_LIST,          // 入射光一覧ビュー
        INTERFERENCE_CHART,     // 相互干渉光ビュー
        INTERFERENCE_LIST,      // 相互干渉光一覧ビュー
        MUT_SIX_SIGMA_ANALAYSIS,// ミューティング＋干渉ビュー
        LOG_HISTORY,            // ログ履歴ビュー
        LOG_INFO,               // ログ情報ビュー
        INTERLOCK_EDM,          // インターロック方式（モニタ）ビュー
        AUX_ENDCAP,             // 補助出出力機能設定ビュー
        FIX_BLANKING,           // 固定ブランキング機能（モニタ）ビュー
        FLT_BLANKING,           // フロート・ブランキング機能（モニタ）ビュー
        MUT_OVERRIDE,           // ミューティング/無効化機能（モニタ）ビュー
        PRE_RESET,              // プリセット/リセット機能（モニタ）ビュー
        REDUCED_RESOLUTION,     // 縮小分解能機能（モニタ）ビュー
        /// <summary>
        /// The monitor view for the warning zone settings held by CWarningZoneFunc.
        /// </summary>
        WARNING_AREA,           // 警報ゾーン機能（モニタ）ビュー
        SLOW_RESPONSE,          // 遅応答（モニタ）ビュー
        RECOVERY,               // 出荷時状態ビュー
        STTSINFO,               //  光軸センサ状態＋外部接続＋積算接続ビュー
        ABI,                    // ABIビュー
        VIB_DETECTION,          // 振動検出情報ビュー
        STA_LIGHT_THRESHOLD,    // 外光安定閾値ビュー
        EXTTESTFUNCTION,        // 外部テスト機能ビュー
        TEACHIN,                // 教示ビュー
        RESET_SETTINGS,         // リセット設定情報ビュー
        RANGE_SELECTION,        // レンジ選択機能ビュー
        /// <summary>
        /// NONE comes last and is not 0, so default(EFuncViewType) is INCIDENT_CHART, not NONE.
        /// </summary>
        NONE
    }
}
