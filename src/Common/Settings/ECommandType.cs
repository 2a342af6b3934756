/*
 * Lists command kinds, grouped by the comment headers into monitoring requests, mode changes, data
 * clearing, string reads and writes, parameter reads, and further labelled blocks. No member has
 * an explicit value, so each equals its position counted from zero. Inserting or moving a member
 * renumbers everything after it, which matters wherever these values are stored or compared as
 * integers. END is last and equals 112, the count of commands before it.
 */
namespace SDManager3.Common.Settings
{
    /// <summary>
    /// 設定値
    /// </summary>
    public enum ECommandType
    {
        //◇監視モード時のコマンド
        CMD_CTRL_STTS_READ,                                 //通信異常確認コマンド
        /// <summary>
        /// Value 1, following CMD_CTRL_STTS_READ at 0.
        /// </summary>
        CMD_ECHO_BACK,                                      //エコーバックテストコマンド
        CMD_OPE_C_STTS_OUTPUT_SENSOR_BASIC,                 //光軸センサ基本情報の出力要求
        CMD_OPE_C_STTS_OUTPUT_INCIDENT_LIGHT,               //フォトエレメント入射光量レベルの出力要求
        CMD_OPE_C_STTS_OUTPUT_INTERFERENCE_LIGHT,           //相互干渉光送信情報コードの出力要求
        CMD_OPE_C_STTS_OUTPUT_SENSOR_STTS,                  //不具合検出情報の出力要求
        CMD_OPE_C_STTS_OUTPUT_LOCAL_PARAM_1ST,              //局所パラメータ1の出力要求
        CMD_OPE_C_STTS_OUTPUT_LOCAL_PARAM_2ND,              //局所パラメータ2の出力要求
        CMD_OPE_C_STTS_OUTPUT_GLOBAL_PARAM_1ST,             //全体パラメータ1の出力要求
        CMD_OPE_C_STTS_OUTPUT_GLOBAL_PARAM_2ND,             //全体パラメータ2の出力要求
        CMD_OPE_C_STTS_OUTPUT_GLOBAL_PARAM_3RD,             //全体パラメータ3の出力要求
        CMD_OPE_C_STTS_OUTPUT_ERROR_LOG,                    //エラー履歴データの出力要求
        CMD_OPE_C_STTS_OUTPUT_WERNING_LOG,                  //警報履歴データの出力要求
        CMD_OPE_C_STTS_OUTPUT_MUT_DATA,                     //ミューティングデータの出力要求
        CMD_OPE_C_STTS_OUTPUT_SERIAL_NUM,                   //S／Nの取得（IFU情報読み出し）コマンド
        /// <summary>
        /// Value 15, closing the status-output group of 16 members.
        /// </summary>
        CMD_OPE_C_STTS_OUTPUT_STOP,                         //光軸センサ状態出力停止コマンド

        //◇運転モード指定
        CMD_OPE_C_OPE_MODE_CHG_NORMAL,                      //通常モードへの移行を指示
        /// <summary>
        /// Value 17; the mode-change group runs from 16 (NORMAL) to 23 (HARD_CHECK).
        /// </summary>
        CMD_OPE_C_OPE_MODE_CHG_DOWNLOAD,                    //パラメータダウンロードモードへの移行
        CMD_OPE_C_OPE_MODE_CHG_SET_USER,                    //設定モード・ユーザ設定モードへの移行
        CMD_OPE_C_OPE_MODE_CHG_SET_ADMIN,                   //設定モード-管理者設定モードへの移行
        CMD_OPE_C_OPE_MODE_CHG_TEACHING,                    //設定モード-教示モードへの移行
        CMD_OPE_C_OPE_MODE_CHG_DEVELOP,                     //設定モード-開発調査モードへの移行
        CMD_OPE_C_OPE_MODE_CHG_FACTORY,                     //設定モード-工場出荷モード
        CMD_OPE_C_OPE_MODE_CHG_HARD_CHECK,                  //設定モード-H/Wチェックモード

        //◇データ消去
        CMD_OPE_C_DATA_ENABLE,                              //フラグ解除要求コマンド
        /// <summary>
        /// Value 25; the clearing group starts at 24 with CMD_OPE_C_DATA_ENABLE.
        /// </summary>
        CMD_OPE_C_DATA_CLEAR_POWER_ON_TIME,                 //通電時間積算値クリア
        CMD_OPE_C_DATA_CLEAR_POWER_ON_TIME_EMT,             //EMT接続時における通電時間積算値クリア
        CMD_OPE_C_DATA_CLEAR_LOAD_OPEN_CLOSE,               //電流増減回数積算値クリアコマンド
        CMD_OPE_C_DATA_CLEAR_ADMIN_PASS,                    //管理者パスワードクリアコマンド

        //◇ミューティング状態統計
        CMD_OPE_C_MUTING_STATISTICS,                        //ミューティングを保有確認する

        //◇出荷時状態への復帰
        CMD_OPE_C_RECOVERY_SHIP_STTS,                       //出荷時状態への復帰
        /// <summary>
        /// Value 31, directly after CMD_OPE_C_RECOVERY_SHIP_STTS at 30; the iTAP recovery request
        /// is a separate member far below, at 109.
        /// </summary>
        CMD_OPE_C_ADMIN_PASS_ENABLE,                        //管理者パスワードチェック

        //◇ストリング書込
        CMD_STR_WRITE_ADMIN_PASS,                           //管理者パスワードの書込

        //◇ストリングデータ要求
        CMD_STR_READ_MODEL,                                 //型式名データの取得要求（ストリング読出し）
        /// <summary>
        /// Value 34. String reads run from 33 to 37, and the equipment-name write (38) follows
        /// inside that block, apart from the admin-password write at 32.
        /// </summary>
        CMD_STR_READ_SOFT_MODEL,                            //ソフト型式データの取得要求（ストリング読出し）
        CMD_STR_READ_SOFT_VER,                              //ソフトVERデータの取得要求（ストリング読出し）
        CMD_STR_READ_SERIAL_NUM,                            //S/Nデータの取得要求（ストリング読出し）
        CMD_STR_READ_USR_EQIP_NAME,                         //ユーザー設備名称データの要求（ストリング読出し）
        CMD_STR_WRITE_USR_EQIP_NAME,                        //ユーザー設備名称データの書込（ストリング書込）

        //◇パラメータ読出し
        CMD_PARAM_AREA_SENSOR_BASIC_INFO_MON,               //センサ基本情報のモニタ要求
        /// <summary>
        /// Value 40, right after its monitor counterpart CMD_PARAM_AREA_SENSOR_BASIC_INFO_MON at
        /// 39. The two are distinct members, so a switch case on one does not catch the other.
        /// </summary>
        CMD_PARAM_AREA_SENSOR_BASIC_INFO,                   //センサ基本情報の出力を要求
        CMD_PARAM_AREA_INCIDENT_LIGHT_LV_MON,               //入射光量情報のモニタ要求
        CMD_PARAM_AREA_INTERFERENCE_LIGHT_LV_MON,           //相互干渉光送信情報のモニタ要求
        CMD_PARAM_AREA_LOCAL_PARAM_1ST_MON,                 //局所パラメータ1のモニタ要求
        CMD_PARAM_AREA_LOCAL_PARAM_2ND_MON,                 //局所パラメータ2のモニタ要求
        CMD_PARAM_AREA_GLOBAL_PARAM_1ST_MON,                //全体パラメータ1のモニタ要求
        CMD_PARAM_AREA_GLOBAL_PARAM_2ND_MON,                //全体パラメータ2のモニタ要求
        CMD_PARAM_AREA_GLOBAL_PARAM_3RD_MON,                //全体パラメータ3のモニタ要求
        CMD_PARAM_AREA_ERROR_LOG_MON,                       //エラー履歴のモニタ要求
        CMD_PARAM_AREA_WARNING_LOG_MON,                     //警報履歴のモニタ要求
        CMD_PARAM_AREA_MUT_DATA_MON,                        //ミューティングデータのモニタ要求
        /// <summary>
        /// Value 51, next to CMD_PARAM_AREA_MUT_DATA_MON (50) and followed by the count request at
        /// 52.
        /// </summary>
        CMD_PARAM_AREA_MUT_DATA,                            //ミューティングデータの出力要求
        CMD_PARAM_AREA_MUT_DATA_COUNT,                      //ミューティングデータ件数出力要求
        CMD_PARAM_AREA_ERROR_LOG,                           //エラー履歴データの取得を要求
        CMD_PARAM_AREA_WARNING_LOG,                         //警報履歴の出力を要求
        CMD_PARAM_AREA_POWER_ON_TIME_THRESHOLD,             //通電時間閾値情報の出力を要求
        CMD_PARAM_AREA_POWER_ON_TIME_LOG,                   //通電時間積算値情報の出力を要求
        CMD_PARAM_AREA_INTG_POWER_ON_TIME_LOG,              //通電時間積算値情報の積算出力を要求
        CMD_PARAM_AREA_LOAD_OPEN_CLOSE_CNT_THRESHOLD,       //電流増減回数閾値情報の出力を要求
        CMD_PARAM_AREA_LOAD_OPEN_CLOSE_CNT_LOG,             //電流増減回数積算値情報の出力を要求
        CMD_PARAM_AREA_INTG_LOAD_OPEN_CLOSE_CNT_LOG,        //電流増減回数積算値情報の積算出力を要求

        //◇パラメータ書き込み
        CMD_PARAM_AREA_RATED_RESPONSE_TIME,                 //定格応答時間情報の出力を要求
        /// <summary>
        /// Value 62; the group headed as writes starts at 61 with the rated response-time member
        /// and ends at 82.
        /// </summary>
        CMD_PARAM_AREA_PRERESET,                            //プリセット設定情報の出力を要求
        CMD_PARAM_AREA_EDM,                                 //インターロック方式設定の出力を要求
        CMD_PARAM_AREA_INTERLOCK,                           //インターロック方式設定の出力を要求
        CMD_PARAM_AREA_MUT,                                 //ミューティング設定情報の出力を要求
        CMD_PARAM_AREA_MUT_ZONE,                            //ミューティングゾーンを有効にするビーム数情報の出力を要求
        CMD_PARAM_AREA_FIX_BLANKING,                        //固定ブランクエリア設定情報の出力を要求
        CMD_PARAM_AREA_FLT_BLANKING,                        //フローティングブランクエリア設定情報の出力を要求
        CMD_PARAM_AREA_SPECIFIED_BEAM,                      //指定遮光ビーム数閾値情報の出力を要求
        CMD_PARAM_AREA_AUX_OUTPUT,                          //補助出力の出力を要求
        CMD_PARAM_AREA_RESPONSE_TIME,                       //応答時間情報の出力を要求
        CMD_PARAM_AREA_WARNING_ZONE,                        //警報ゾーンの出力を要求
        CMD_PARAM_AREA_END_CAP_LAMP,                        //エンドキャップランプの出力を要求
        CMD_PARAM_AREA_EXTERNAL_DEVICE_CONN_LOG,            //外部デバイス接続履歴の出力を要求
        CMD_PARAM_AREA_TOTAL_SENSOR_CONN_CNT,               //光軸センサ積算接続回数の出力を要求
        CMD_PARAM_AREA_SENSOR_STTS_INFO,                    //光軸センサ状態情報の出力を要求
        CMD_PARAM_AREA_LIGHT_RECEP,                         //受光状態の出力を要求
        CMD_PARAM_AREA_OPE_RANGE,                           //使用距離の出力を要求
        CMD_PARAM_AREA_PSDI,                                //ミュート/無効コマンドタイタイム情報の出力を要求
        CMD_PARAM_AREA_DIP,                                 //DIPスイッチ情報の出力を要求
        CMD_PARAM_AREA_FIX_BLANK_FUNC,                      //固定ブランクエリア機能の出力を要求
        CMD_PARAM_AREA_FLT_BLANK_FUNC,                      //フローティングブランクエリア機能の出力を要求

        //◇E.Iパラメータ読出し
        CMD_PARAM_AREA_SERIAL_NUM_MON,                      //S/N情報のモニター要求
        /// <summary>
        /// Value 84, between the S/N monitor request (83) and the model-string monitor request
        /// (85).
        /// </summary>
        CMD_OPE_C_STTS_OUTPUT_SENSORFORMSTRING_NUM,         //製品型式の値が出力された場合
        CMD_PARAM_AREA_SENSORFORMSTRING_NUM_MON,            //モニタ指定要求

        //★2-3-1-3 ipカーテン特有パラメータ読み出し★
        CMD_PARAM_AREA_PNPNPN,                              //NPN/PNP回路設定の出力を要求     

        /// <summary>
        /// Value 87, following CMD_PARAM_AREA_PNPNPN at 86.
        /// </summary>
        CMD_CTRL_INFORMATION_READ,                          //DIP情報読み出し要求コマンド

        //★Zパラメータ★
        CMD_PARAM_USER_EQUIPMENT_MON,                       //ユーザー設備名称情報のモニター要求

        //★IC-2-4-1-01 ビーム全体表示機能情報読み出し★
        CMD_PARAM_AREABEAM_INDICATORS_FUNC,                 //ビーム全体表示機能設定の出力を要求
     
        //★IR-2-4-1-01 振動検出機能情報読み出し★
        CMD_PARAM_VIBRATION_DETECTION_FUNC,                 //振動検出機能の設定読み出し要求

        //★AE-2-4-1-01 外光安定閾値設定読み出し★
        CMD_PARAM_STABLE_LIGHT_THRESHOLD,                   //外光安定閾値設定の出力を要求
      
        //◇バックアップ/復元機能パラメータ出力要求◇
        CMD_PARAM_BACKUP_RESTORE_FUNCTION,                  //バックアップ機能/復元機能パラメータの出力要求

        //★M-2-4-1-01 振動データ蓄積時間情報読み出し★
        CMD_PARAM_VIBRATION_DETECTION_DATA_MON,             //振動データ蓄積時間情報読み出し

        //★AF-2-4-1-01 エコーバック★
        CMD_OPE_C_STTS_OUTPUT_USER_EQUIPMENT_NM,            //ユーザー設備名称の応答
        /// <summary>
        /// Value 95; members from 88 onward sit in small labelled blocks, each continuing the same
        /// numbering.
        /// </summary>
        CMD_OPE_C_STTS_OUTPUT_MOMENTARY_STOP_OCCURRENCE_PRED,//瞬間停止発生予知量出力要求
        CMD_OPE_C_STTS_OUTPUT_VIBRATION_DETECTION,          //振動検出出力要求

        //★M-2-4-1-01 外部テスト機能パラメータ出力要求★
        CMD_PARAM_AREA_EXTARNAL_TEST_FUNC,                  //外部テスト機能パラメータの出力要求

        //リリース差分対応
        CMD_PARAM_AREA_ABI_ALLOCATION,                      //ABI割当設定の出力を要求
        /// <summary>
        /// Value 99, between the ABI allocation request (98) and the DIP switch value member (100).
        /// </summary>
        CMD_PARAM_AREA_SYNCHRONIZATION_METHOD,              //同期方式設定の出力を要求
        CMD_DIP_SWICTH_PUSH_VALUE,                          //DIPスイッチ設定値

        //★EF-*-1-01 レンジ選択機能出力要求
        CMD_PARAM_AREA_RANGE_SELECTION_FUNC,                //レンジ選択機能の出力を要求

        //★EK-*-1-01 教示方式出力要求
        CMD_PARAM_AREA_TEACH_IN_METHOD,                     //教示方式の出力を要求

        //★2-1-1-18 集中接続時間設定（3灯）
        CMD_PARAM_AREA_CONNECTED_CONFIG,                    //集中接続時間早度

        //★AE-*-1-01 リセットスプリット機能情報読み出し★
        CMD_PARAM_AREA_AUTO_RESTORE_FUNC,                   //自動復旧機能の出力を要求

        //★EQ-*-1-01 瞬間停止回数情報読み出し★
        CMD_PARAM_MOMENTARY_STOP_LOG,                       //瞬間停止回数情報読み出し

        //★EP-*-1-01 リセット入力時間情報読み出し★
        CMD_PARAM_AREA_RESET_INPUT_SPILT_TIME,              //リセット入力分割時間の出力を要求

        //★EO-*-1-01 干渉対策設定情報読み出し
        CMD_PARAM_AREA_INTERFERENCE_RESISTANCE_FUNC,        //相互干渉/振動パルス幅対策機能の出力を要求

        //★2-1-1-17 自動軸調整情報読み出し★
        CMD_PARAM_AREA_STABLEAXIS,                          //自動軸調整出力要求

        /// <summary>
        /// Value 109, the iTAP counterpart of the recovery request at 30.
        /// </summary>
        CMD_OPE_C_RECOVERY_SHIP_STTS_ITAP,                  //出荷時状態への復帰要求iTAP

        //DIPスイッチ使用許可
        CMD_OPE_C_DATA_ENABLE_ITAP,                         //フラグ解除要求iTAP

        /// <summary>
        /// Value 111, the last command; the iTAP flag-release variant is 110 and the base request
        /// is 24.
        /// </summary>
        CMD_OPE_C_DATA_ENABLE_SENSOR,                       //フラグ解除要求センサ

        /// <summary>
        /// Sentinel after all commands, with value 112; each member added above it raises END by
        /// one.
        /// </summary>
        END,
    }
}
