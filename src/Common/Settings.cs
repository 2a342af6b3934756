namespace SDManager3.Common
{
	/// <summary>
	/// 設定
	/// </summary>
	public static class CSettings
	{
		#region 定数

		/// <summary>
		/// F3SGファイルの拡張子
		/// </summary>
		public const string F3SG_FILE_EXTENSION = ".f3sg";

		/// <summary>
		/// F3SGファイルの拡張子フィルター文字列
		/// </summary>
		public const string F3SG_FILE_EXTENSION_FILTER = "F3SGファイル(*.f3sg)|*.f3sg|全てのファイル(*.*)|*.*";

		#endregion

		/// <summary>
		/// モニタ画面の更新間隔
		/// </summary>
		public const int MONITOR_REFRESH_INTERVAL = 50;

		#region センサモード

		/// <summary>
		/// モード
		/// </summary>
		public enum ESensorMode
		{
			/// <summary>
			/// 存在しないモード（モード変更アクションではロックから遷移しないとき）
			/// </summary>
			NONE = -1,

			/// <summary>
			/// 通常モード
			/// </summary>
			NORMAL = 0,

			/// <summary>
			/// ロックモード
			/// </summary>
			LOCKOUT,

			/// <summary>
			/// ユーザ設定モード
			/// </summary>
			SETTING_USER,

			/// <summary>
			/// 管理者設定モード
			/// </summary>
			SETTING_ADMIN,

			/// <summary>
			/// ファクトリ設定モード
			/// </summary>
			SETTING_FACTORY,

			/// <summary>
			/// 開発者設定モード
			/// </summary>
			SETTING_DEV,

			/// <summary>
			/// ティーチングツールからの接続
			/// </summary>
			TEACHING_TOOL,

            /// <summary>
            /// ティーチングDIP SW接続
            /// </summary>
            TEACHNG_DIP,
		}

		#endregion

		#region 主な値
	
		/// <summary>
		/// アプリケーション情報
		/// </summary>
		public enum EApplicationInfo
		{
			/// <summary>
			/// モード
			/// </summary>
			SENSOR_MODE,
			/// <summary>
			/// ファイル
			/// </summary>
			FILE_PATH,
			/// <summary>
			/// IFLockOut
			/// </summary>
			ANTI_TAMPERING_MODE
		}
		
		#endregion

		#region 機能画面項目が取る状態値

		/// <summary>
		/// 機能画面有効/無効
		/// </summary>
		public enum EFuncViewValidInvalid
		{
			/// <summary>
			/// 該当機能画面依存
			/// </summary>
			FUNC_VIEW_CONFIRM = 1,

			/// <summary>
			/// 表示可能
			/// </summary>
			FUNC_VIEW_VALID = 2,

			/// <summary>
			/// 表示不可能
			/// </summary>
			FUNC_VIEW_INVALID = 4,
		}

		/// <summary>
		/// 機能画面有効/無効の組み合わせ
		/// </summary>
		public enum EFuncViewValidInvalids
		{
			/// <summary>
			/// 表示する
			/// </summary>
			FUNC_VIEW_VALID = EFuncViewValidInvalid.FUNC_VIEW_CONFIRM | EFuncViewValidInvalid.FUNC_VIEW_VALID,

			/// <summary>
			/// 表示しない
			/// </summary>
			FUNC_VIEW_INVALID = EFuncViewValidInvalid.FUNC_VIEW_CONFIRM | EFuncViewValidInvalid.FUNC_VIEW_INVALID,
		}

		#endregion

		#region 機能画面の種類

		/// <summary>
		/// 状態モニタ
		/// </summary>
		public const int LOGIN_MONITOR = 2;

		/// <summary>
		/// 非状態モニタ
		/// </summary>
		public const int LOGOUT_MONITOR = 3;
		
		/// <summary>
		/// 非状態モニタ
		/// </summary>
		public const int LOGOUT_MONITOR_INDEX = LOGOUT_MONITOR - LOGIN_MONITOR;
		
		/// <summary>
		/// 機能画面
		/// </summary>
		public enum EFuncViewType
		{
			/// <summary>
			/// STTSINFO
			/// </summary>
			STTSINFO,

			/// <summary>
			/// 全光量を検出した光軸数
			/// </summary>
			INCIDENT_CHART,

			/// <summary>
			/// 全光量を検出した光軸数（回数）
			/// </summary>
			INCIDENT_LIST,

			/// <summary>
			/// 遮光を検出した光軸数
			/// </summary>
			NEGLECTED_CHART,

			/// <summary>
			/// 遮光を検出した光軸数（回数）
			/// </summary>
			NEGLECTED_LIST,

			/// <summary>
			/// PSDI
			/// </summary>
			PSDI_LIST,

			/// <summary>
			/// LOGINFO
			/// </summary>
			LOG_INFO,

			/// <summary>
			/// インターロック/EDM
			/// </summary>
			INTERLOCK_EDM,

			/// <summary>
			/// オーバーライド
			/// </summary>
			MUT_OVERRIDE,

			/// <summary>
			/// PRE-RESET
			/// </summary>
			PRE_RESET,

			/// <summary>
			/// AUXILIARY ENDCAP
			/// </summary>
			AUX_ENDCAP,

			/// <summary>
			/// 自動復帰機能（About Region）
			/// </summary>
			AUTO_REGION_RECOVER,

			/// <summary>
			/// 自動復帰機能（Limited Regions）
			/// </summary>
			LIMITED_REGIONS_RECOVER,

			/// <summary>
			/// ミューティング自動復帰機能
			/// </summary>
			MUT_RECOVERY,

			/// <summary>
			/// REDUCED RESOLUTION
			/// </summary>
			REDUCED_RESOLUTION,

			/// <summary>
			/// SLOW RESPONSE
			/// </summary>
			SLOW_RESPONSE,

			/// <summary>
			/// FIX BLANKING
			/// </summary>
			FIX_BLANKING,

			/// <summary>
			/// FLT BLANKING
			/// </summary>
			FLT_BLANKING,

			/// <summary>
			/// 警告ゾーン
			/// </summary>
			WARNING_AREA,

			/// <summary>
			/// 振動検出
			/// </summary>
			VIB_DETECTION,

			/// <summary>
			/// 静光量
			/// </summary>
			STA_LIGHT_THRESHOLD,

			/// <summary>
			/// ABI
			/// </summary>
			ABI,

			/// <summary>
			/// 拡張テスト機能
			/// </summary>
			EXTTESTFUNCTION,

			/// <summary>
			/// RANGE SELECTION
			/// </summary>
			RANGE_SELECTION,

			/// <summary>
			/// 工場出荷設定
			/// </summary>
			RESET_SETTINGS,

			/// <summary>
			/// 初期化
			/// </summary>
			TEACHIN,

			/// <summary>
			/// 過去管理情報
			/// </summary>
			PAST_MANAGEMENT_INFORMATION,
			/// <summary>
			/// 過去管理情報よりも上
			/// </summary>
			BELOW_PAST_MANAGEMENT_INFORMATION,

			/// <summary>
			/// 故障ログ
			/// </summary>
			FAULT_LOG_EXTERNAL_FAULT,
			/// <summary>
			/// 故障ログよりも下
			/// </summary>
			BELOW_FAULT_LOG_EXTERNAL_FAULT,

			/// <summary>
			/// 解除リセット待機情報
			/// </summary>
			RELEASE_RESET_STANDBY_INFORMATION,
			/// <summary>
			/// 解除リセット待機情報よりも下
			/// </summary>
			BELOW_RELEASE_RESET_STANDBY_INFORMATION,
			
			/// <summary>
			/// センサイベントログ
			/// </summary>
			SENSOR_EVENT_LOG,

			/// <summary>
			/// MUT Six sigma analysis
			/// </summary>
			MUT_SIX_SIGMA_ANALAYSIS,

			/// <summary>
			/// MUT Six sigma statistics
			/// </summary>
			MUT_SIX_SIGMA_STICS,
		}
		
		/// <summary>
		/// 拡張テスト機能
		/// </summary>
		public enum EFuncView
		{
			/// <summary>
			/// 拡張テスト機能
			/// </summary>
			EXTTESTFUNCTION,

			/// <summary>
			/// 警告ゾーン
			/// </summary>
			WARNING_AREA,

			/// <summary>
			/// ABI
			/// </summary>
			ABI,
		}

		#endregion

		#region CRC情報

		/// <summary>
		/// 文字領域
		/// </summary>
		public enum ECrcString
		{
			/// <summary>
			/// 機能バージョン
			/// </summary>
			FUNCTION_VER,

			/// <summary>
			/// STTSINFO
			/// </summary>
			STTSINFO,

			/// <summary>
			/// 全光量を検出した光軸数
			/// </summary>
			INCIDENT,

			/// <summary>
			/// 遮光を検出した光軸数
			/// </summary>
			NEGLECTED,

			/// <summary>
			/// インターロック/EDM
			/// </summary>
			INTERLOCK_EDM,

			/// <summary>
			/// オーバーライド
			/// </summary>
			MUT_OVERRIDE,

			/// <summary>
			/// PRE-RESET
			/// </summary>
			PRE_RESET,

			/// <summary>
			/// AUXILIARY ENDCAP
			/// </summary>
			AUX_ENDCAP,

			/// <summary>
			/// REDUCED RESOLUTION
			/// </summary>
			REDUCED_RESOLUTION,

			/// <summary>
			/// SLOW RESPONSE
			/// </summary>
			SLOW_RESPONSE,

			/// <summary>
			/// FIX BLANKING
			/// </summary>
			FIX_BLANKING,

			/// <summary>
			/// FLT BLANKING
			/// </summary>
			FLT_BLANKING,

			/// <summary>
			/// 警告ゾーン
			/// </summary>
			WARNING_AREA,

			/// <summary>
			/// 振動検出
			/// </summary>
			VIB_DETECTION,

			/// <summary>
			/// 静光量
			/// </summary>
			STA_LIGHT_THRESHOLD,

			/// <summary>
			/// ABI
			/// </summary>
			ABI,

			/// <summary>
			/// 拡張テスト機能
			/// </summary>
			EXTTESTFUNCTION,

			/// <summary>
			/// 過去管理情報
			/// </summary>
			PAST_MANAGEMENT_INFORMATION,

			/// <summary>
			/// 故障ログ
			/// </summary>
			FAULT_LOG_EXTERNAL_FAULT,

			/// <summary>
			/// RANGE SELECTION
			/// </summary>
			RANGE_SELECTION,

			/// <summary>
			/// 解除リセット待機情報
			/// </summary>
			RELEASE_RESET_STANDBY_INFORMATION,
			
			/// <summary>
			/// センサイベントログ
			/// </summary>
			SENSOR_EVENT_LOG,

            /// <summary>
            /// Smart connect
            /// </summary>
            SMARTCONNECT
        }
		
		#endregion

		#region SLIT SCAN

        /// <summary>
        /// SlitScan情報
        /// </summary>
        public enum ESlitScan
        {
          
            /// <summary>
            /// 赤外線ブランキング
            /// </summary>
            SLITLENGTH,

            

        }

        /// <summary>
        /// 赤外線ブランキングの組み合わせ
        /// </summary>
        public enum EIRBlank
        {
            /// <summary>
            /// SL70
            /// </summary>
            SL70 = 0,

            /// <summary>
            /// SL46
            /// </summary>
            SL46 = 1,

            /// <summary>
            /// SL30
            /// </summary>
            SL30 = 2,

            /// <summary>
            /// SL14
            /// </summary>
            SL14 = 3
        }

        #endregion

        #region 静光量の組み合わせ

        /// <summary>
        /// 静光量の組み合わせ
        /// </summary>
        public enum EStaLightThreshold
        {
            /// <summary>
            /// 静光量
            /// </summary>
            STALIGHTTHRESHOLD = 0,

            /// <summary>
            /// 水平ゾーン
            /// </summary>
            HORIZONTALZONE = 1

        }

        #endregion

        #region MUTカウンタ最大値
		/// <summary>
		/// 最大値(65535)  
		/// </summary>
		public const int MUT_COUNTER_MAX = 65535;
		#endregion
		#region 単位


		#endregion
	}
}
