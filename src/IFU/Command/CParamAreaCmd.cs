/*
 * Serves as the base for parameter area commands. It holds the table from command type to
 * four-character parameter type code, the read ("0201") and write ("0202") header codes, and the
 * character offsets of reply fields. Derived classes build requests as header + parameter type +
 * start address + item count, plus data on a write. They parse replies with these offsets and
 * check the echoed type through the same table. CMD_PARAM_AREA_LIGHT_RECEP and
 * CMD_PARAM_AREA_INTERFERENCE_RESISTANCE_FUNC both map to "4122", so their requests and echoes are
 * identical. A type missing from the table throws KeyNotFoundException on lookup.
 */
using System.Collections.Generic;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;

namespace SDManager3.IFU.Command
{
    /// <summary>
    /// パラメータ設定領域コマンド
    /// </summary>
    public class CParamAreaCmd
    {
        // パラメータ設定領域の取得、設定
        /// パラメータ種別(16進数4バイト)
        protected static Dictionary<ECommandType, string> CdicParameterType = new Dictionary<ECommandType, string>()
        {
            {ECommandType.CMD_PARAM_AREA_SENSOR_BASIC_INFO_MON		, "416C"},
            {ECommandType.CMD_PARAM_AREA_SENSOR_BASIC_INFO			, "4150"},
            {ECommandType.CMD_PARAM_AREA_INCIDENT_LIGHT_LV_MON		, "4167"},
            {ECommandType.CMD_PARAM_AREA_INTERFERENCE_LIGHT_LV_MON	, "4168"},
            {ECommandType.CMD_PARAM_AREA_LOCAL_PARAM_1ST_MON		, "4173"},
            {ECommandType.CMD_PARAM_AREA_LOCAL_PARAM_2ND_MON		, "4174"},
            {ECommandType.CMD_PARAM_AREA_GLOBAL_PARAM_1ST_MON		, "416D"},
            {ECommandType.CMD_PARAM_AREA_GLOBAL_PARAM_2ND_MON		, "4169"},
            {ECommandType.CMD_PARAM_AREA_GLOBAL_PARAM_3RD_MON		, "4275"},
            {ECommandType.CMD_PARAM_AREA_ERROR_LOG_MON				, "4170"},
            {ECommandType.CMD_PARAM_AREA_WARNING_LOG_MON			, "4172"},
            {ECommandType.CMD_PARAM_AREA_MUT_DATA_MON				, "4171"},
            {ECommandType.CMD_PARAM_AREA_MUT_DATA					, "4154"},
            {ECommandType.CMD_PARAM_AREA_MUT_DATA_COUNT			, "4153"},
            {ECommandType.CMD_PARAM_AREA_ERROR_LOG					, "4152"},
            {ECommandType.CMD_PARAM_AREA_WARNING_LOG				, "4149"},
            {ECommandType.CMD_PARAM_AREA_POWER_ON_TIME_THRESHOLD	, "4100"},
            {ECommandType.CMD_PARAM_AREA_POWER_ON_TIME_LOG			, "4157"},
            {ECommandType.CMD_PARAM_AREA_INTG_POWER_ON_TIME_LOG	, "4137"},
            {ECommandType.CMD_PARAM_AREA_LOAD_OPEN_CLOSE_CNT_THRESHOLD, "4111"},
            {ECommandType.CMD_PARAM_AREA_LOAD_OPEN_CLOSE_CNT_LOG	, "416B"},
            {ECommandType.CMD_PARAM_AREA_INTG_LOAD_OPEN_CLOSE_CNT_LOG,"4138"},
            {ECommandType.CMD_PARAM_AREA_RATED_RESPONSE_TIME		, "4151"},
            {ECommandType.CMD_PARAM_AREA_PRERESET					, "412A"},
            {ECommandType.CMD_PARAM_AREA_EDM						, "4118"},
            {ECommandType.CMD_PARAM_AREA_INTERLOCK					, "4112"},
            {ECommandType.CMD_PARAM_AREA_MUT						, "4101"},
            {ECommandType.CMD_PARAM_AREA_MUT_ZONE					, "4114"},
            {ECommandType.CMD_PARAM_AREA_FIX_BLANKING				, "411A"},
            {ECommandType.CMD_PARAM_AREA_FLT_BLANKING				, "411B"},
            {ECommandType.CMD_PARAM_AREA_SPECIFIED_BEAM			, "4119"},
            {ECommandType.CMD_PARAM_AREA_AUX_OUTPUT				, "4121"},
            {ECommandType.CMD_PARAM_AREA_RESPONSE_TIME				, "412C"},
            {ECommandType.CMD_PARAM_AREA_WARNING_ZONE				, "411D"},
            {ECommandType.CMD_PARAM_AREA_END_CAP_LAMP				, "4102"},
            {ECommandType.CMD_PARAM_AREA_EXTERNAL_DEVICE_CONN_LOG			, "4163"},
            {ECommandType.CMD_PARAM_AREA_TOTAL_SENSOR_CONN_CNT				, "416A"},
            {ECommandType.CMD_PARAM_AREA_SENSOR_STTS_INFO					, "4166"},
            {ECommandType.CMD_PARAM_AREA_LIGHT_RECEP				, "4122"},
            {ECommandType.CMD_PARAM_AREA_OPE_RANGE		          , "4127"},
            {ECommandType.CMD_PARAM_AREA_PSDI			                , "4128"},
            {ECommandType.CMD_PARAM_AREA_DIP          , "4161"},
            {ECommandType.CMD_PARAM_AREA_FIX_BLANK_FUNC		        , "4162"},
            {ECommandType.CMD_PARAM_AREA_FLT_BLANK_FUNC		        , "4164"},
            {ECommandType.CMD_PARAM_AREA_SERIAL_NUM_MON		        , "4278"},
            {ECommandType.CMD_PARAM_AREA_SENSORFORMSTRING_NUM_MON		, "4279"},
            {ECommandType.CMD_PARAM_AREA_PNPNPN		                  , "4160"},
            {ECommandType.CMD_PARAM_USER_EQUIPMENT_MON		          , "4280"},
            {ECommandType.CMD_PARAM_AREABEAM_INDICATORS_FUNC		    , "4281"},
            {ECommandType.CMD_PARAM_VIBRATION_DETECTION_FUNC		    , "4282"},
            {ECommandType.CMD_PARAM_STABLE_LIGHT_THRESHOLD		      , "4285"},
            {ECommandType.CMD_PARAM_BACKUP_RESTORE_FUNCTION		      , "4286"},
            {ECommandType.CMD_PARAM_VIBRATION_DETECTION_DATA_MON    , "4287"},
            {ECommandType.CMD_PARAM_AREA_ABI_ALLOCATION             , "428A"},
            {ECommandType.CMD_PARAM_AREA_SYNCHRONIZATION_METHOD     , "428B"},
            {ECommandType.CMD_PARAM_AREA_EXTARNAL_TEST_FUNC         , "4130"},
            {ECommandType.CMD_DIP_SWICTH_PUSH_VALUE                 , "4274"},
            {ECommandType.CMD_PARAM_AREA_RANGE_SELECTION_FUNC                 , "4129"},
            {ECommandType.CMD_PARAM_AREA_TEACH_IN_METHOD              , "412B"},
            {ECommandType.CMD_PARAM_AREA_AUTO_RESTORE_FUNC            , "4288"},
            {ECommandType.CMD_PARAM_AREA_CONNECTED_CONFIG             , "4289"},
            {ECommandType.CMD_PARAM_MOMENTARY_STOP_LOG                , "4284"},
            {ECommandType.CMD_PARAM_AREA_RESET_INPUT_SPILT_TIME       , "428D"},
            {ECommandType.CMD_PARAM_AREA_INTERFERENCE_RESISTANCE_FUNC , "4122"},
            {ECommandType.CMD_PARAM_AREA_STABLEAXIS                   , "4299"},
        };

        /// <summary>送信元:読み込み(16進数4バイト)</summary>
        protected static string CstrMrcSrcRead = "0201";

        /// <summary>送信元:書き込み(16進数4バイト)</summary>
        protected static string CstrMrcSrcWrite = "0202";

        /// 受信コマンド検索用定数
        protected static int CiMrcSrcStart = 0;
        /// <summary>
        /// Reply layout by character offset: 0–3 header, 4–7 response code, 8–11 parameter type,
        /// 12–15 start address, 16–19 item count, and data from 20 to the end. These fields are
        /// static and not readonly, so changing one at run time shifts parsing in every derived
        /// class at once.
        /// </summary>
        protected static int CiMrcSrcLen = 4;
        /// <summary>
        /// The response code offset and length are public, unlike the other offsets. Any code
        /// outside the derived classes that reads them depends on the four-character code at 4–7.
        /// </summary>
        public static int CiResCodeStart = 4;
        public static int CiResCodeLen = 4;
        /// <summary>
        /// The derived echo checks slice twelve characters starting here, covering the type,
        /// address and item count fields together.
        /// </summary>
        protected static int CiParamTypeStart = 8;
        protected static int CiParamTypeLen = 4;
        protected static int CiReadAddrStart = 12;
        protected static int CiReadAddrLen = 4;
        /// <summary>
        /// The item count follows the start address. Each derived class compares it with its own
        /// CstrItemCnt when checking the echo.
        /// </summary>
        protected static int CiItemCntStart = 16;
        protected static int CiItemCntLen = 4;
        /// <summary>
        /// Data begins right after the twelve echoed characters: 8 + 4 + 4 + 4 = 20. For example,
        /// in reply "0201" + rc + "412700008010" + data, the data starts at index 20.
        /// </summary>
        protected static int CiReadResCmdDataStart = 20;

    }
}
