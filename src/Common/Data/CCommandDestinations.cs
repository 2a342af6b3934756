/*
 * Maps each command type to the fixed set of destination values it is addressed to, as one static
 * lookup table built once when the type is first used. Callers read the table by command type and
 * get back an array of destinations, which can be empty of surprises only if the command is
 * listed: unlisted commands have no entry at all. The table is shared process-wide, so every
 * reader sees the same arrays and any change made through the public field. No call order is
 * needed beyond touching the type, which runs the static initializer before the first read.
 */
using System.Collections.Generic;
using SDManager3.Common.Settings;


namespace SDManager3.Common.Data
{
    /// <summary>
    /// Holds its data only in the static table, so instances carry no state and reading the table
    /// never requires creating one; any instance method added later would still see the single
    /// shared dictionary.
    /// </summary>
    public class CCommandDestinations
    {
        /// <summary>
        /// Each key maps to an array of one or more destinations, e.g. CMD_ECHO_BACK yields the
        /// one-element array {IFU}, CMD_PARAM_AREA_INTERLOCK yields two entries {PRIMARY_RECEIVER,
        /// ITP_PRM_RECEIVER_BKUP}, and CMD_PARAM_AREA_SENSOR_BASIC_INFO yields thirteen: six
        /// receivers and emitters, INTELLIGENT_TAP, and six ITP backups. Reading an unlisted
        /// command with the indexer throws KeyNotFoundException, while TryGetValue returns false,
        /// so callers must pick one of these behaviours. Adding a key twice in this initializer
        /// throws during static initialization, surfacing as TypeInitializationException on first
        /// use of the class. The field is public static and not readonly, and the arrays are shared
        /// rather than copied, so an assignment or element change here affects every caller.
        /// </summary>
        public static Dictionary<ECommandType, EDestination[]> DestinationList = new Dictionary<ECommandType, EDestination[]>()
        {
            { ECommandType.CMD_CTRL_STTS_READ, new EDestination[] { EDestination.IFU } },
            { ECommandType.CMD_CTRL_INFORMATION_READ, new EDestination[] { EDestination.IFU } },
            { ECommandType.CMD_ECHO_BACK, new EDestination[] { EDestination.IFU } },
            { ECommandType.CMD_OPE_C_OPE_MODE_CHG_NORMAL, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.PRIMARY_EMITTER, EDestination.INTELLIGENT_TAP } },
            { ECommandType.CMD_OPE_C_OPE_MODE_CHG_DOWNLOAD, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.SECOND_RECEIVER, EDestination.THIRD_RECEIVER, EDestination.INTELLIGENT_TAP, EDestination.PRIMARY_EMITTER, EDestination.SECOND_EMITTER, EDestination.THIRD_EMITTER } },
            { ECommandType.CMD_OPE_C_OPE_MODE_CHG_SET_USER, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.PRIMARY_EMITTER, EDestination.INTELLIGENT_TAP } },
            { ECommandType.CMD_OPE_C_OPE_MODE_CHG_TEACHING, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.PRIMARY_EMITTER } },
            { ECommandType.CMD_OPE_C_OPE_MODE_CHG_SET_ADMIN, new EDestination[] { EDestination.INTELLIGENT_TAP } },
            { ECommandType.CMD_OPE_C_OPE_MODE_CHG_DEVELOP, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.PRIMARY_EMITTER, EDestination.INTELLIGENT_TAP } },
            { ECommandType.CMD_OPE_C_OPE_MODE_CHG_FACTORY, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.INTELLIGENT_TAP } },
            { ECommandType.CMD_OPE_C_OPE_MODE_CHG_HARD_CHECK, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.SECOND_RECEIVER, EDestination.THIRD_RECEIVER, EDestination.INTELLIGENT_TAP, EDestination.PRIMARY_EMITTER, EDestination.SECOND_EMITTER, EDestination.THIRD_EMITTER } },
            { ECommandType.CMD_OPE_C_STTS_OUTPUT_STOP, new EDestination[] { EDestination.PRIMARY_RECEIVER } },
            { ECommandType.CMD_OPE_C_STTS_OUTPUT_INCIDENT_LIGHT, new EDestination[] { EDestination.PRIMARY_RECEIVER } },
            { ECommandType.CMD_PARAM_AREA_INCIDENT_LIGHT_LV_MON, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.SECOND_RECEIVER, EDestination.THIRD_RECEIVER } },
            { ECommandType.CMD_OPE_C_STTS_OUTPUT_INTERFERENCE_LIGHT, new EDestination[] { EDestination.PRIMARY_RECEIVER } },
            { ECommandType.CMD_PARAM_AREA_INTERFERENCE_LIGHT_LV_MON, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.SECOND_RECEIVER, EDestination.THIRD_RECEIVER } },
            { ECommandType.CMD_OPE_C_STTS_OUTPUT_SERIAL_NUM, new EDestination[] { EDestination.PRIMARY_RECEIVER } },
            { ECommandType.CMD_PARAM_AREA_SERIAL_NUM_MON, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.SECOND_RECEIVER, EDestination.THIRD_RECEIVER } },
            { ECommandType.CMD_OPE_C_STTS_OUTPUT_LOCAL_PARAM_1ST, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.SECOND_RECEIVER, EDestination.THIRD_RECEIVER, EDestination.PRIMARY_EMITTER, EDestination.SECOND_EMITTER, EDestination.THIRD_EMITTER } },
            { ECommandType.CMD_PARAM_AREA_LOCAL_PARAM_1ST_MON, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.SECOND_RECEIVER, EDestination.THIRD_RECEIVER, EDestination.PRIMARY_EMITTER, EDestination.SECOND_EMITTER, EDestination.THIRD_EMITTER } },
            { ECommandType.CMD_OPE_C_STTS_OUTPUT_LOCAL_PARAM_2ND, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.SECOND_RECEIVER, EDestination.THIRD_RECEIVER, EDestination.PRIMARY_EMITTER, EDestination.SECOND_EMITTER, EDestination.THIRD_EMITTER } },
            { ECommandType.CMD_PARAM_AREA_LOCAL_PARAM_2ND_MON, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.SECOND_RECEIVER, EDestination.THIRD_RECEIVER, EDestination.PRIMARY_EMITTER, EDestination.SECOND_EMITTER, EDestination.THIRD_EMITTER } },
            { ECommandType.CMD_OPE_C_STTS_OUTPUT_GLOBAL_PARAM_1ST, new EDestination[] { EDestination.PRIMARY_RECEIVER } },
            { ECommandType.CMD_PARAM_AREA_GLOBAL_PARAM_1ST_MON, new EDestination[] { EDestination.PRIMARY_RECEIVER } },
            { ECommandType.CMD_OPE_C_STTS_OUTPUT_GLOBAL_PARAM_2ND, new EDestination[] { EDestination.PRIMARY_RECEIVER } },
            { ECommandType.CMD_PARAM_AREA_GLOBAL_PARAM_2ND_MON, new EDestination[] { EDestination.PRIMARY_RECEIVER } },
            { ECommandType.CMD_OPE_C_STTS_OUTPUT_GLOBAL_PARAM_3RD, new EDestination[] { EDestination.PRIMARY_RECEIVER } },
            { ECommandType.CMD_PARAM_AREA_GLOBAL_PARAM_3RD_MON, new EDestination[] { EDestination.PRIMARY_RECEIVER } },
            { ECommandType.CMD_OPE_C_STTS_OUTPUT_ERROR_LOG, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.SECOND_RECEIVER, EDestination.THIRD_RECEIVER, EDestination.PRIMARY_EMITTER, EDestination.SECOND_EMITTER, EDestination.THIRD_EMITTER } },
            { ECommandType.CMD_PARAM_AREA_ERROR_LOG_MON, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.SECOND_RECEIVER, EDestination.THIRD_RECEIVER, EDestination.PRIMARY_EMITTER, EDestination.SECOND_EMITTER, EDestination.THIRD_EMITTER } },
            { ECommandType.CMD_OPE_C_STTS_OUTPUT_WERNING_LOG, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.SECOND_RECEIVER, EDestination.THIRD_RECEIVER, EDestination.PRIMARY_EMITTER, EDestination.SECOND_EMITTER, EDestination.THIRD_EMITTER } },
            { ECommandType.CMD_PARAM_AREA_WARNING_LOG_MON, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.SECOND_RECEIVER, EDestination.THIRD_RECEIVER, EDestination.PRIMARY_EMITTER, EDestination.SECOND_EMITTER, EDestination.THIRD_EMITTER } },
            { ECommandType.CMD_OPE_C_STTS_OUTPUT_MUT_DATA, new EDestination[] { EDestination.PRIMARY_RECEIVER } },
            { ECommandType.CMD_PARAM_AREA_MUT_DATA_MON, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.SECOND_RECEIVER, EDestination.THIRD_RECEIVER } },
            { ECommandType.CMD_OPE_C_STTS_OUTPUT_SENSOR_STTS, new EDestination[] { EDestination.PRIMARY_RECEIVER } },
            { ECommandType.CMD_PARAM_AREA_SENSOR_STTS_INFO, new EDestination[] { EDestination.PRIMARY_RECEIVER } },
            { ECommandType.CMD_PARAM_AREA_SENSOR_BASIC_INFO, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.SECOND_RECEIVER, EDestination.THIRD_RECEIVER, EDestination.PRIMARY_EMITTER, EDestination.SECOND_EMITTER, EDestination.THIRD_EMITTER, EDestination.INTELLIGENT_TAP, EDestination.ITP_PRM_RECEIVER_BKUP, EDestination.ITP_2ND_RECEIVER_BKUP, EDestination.ITP_3RD_RECEIVER_BKUP, EDestination.ITP_PRM_EMITTER_BKUP, EDestination.ITP_2ND_EMITTER_BKUP, EDestination.ITP_3RD_EMITTER_BKUP } },
            { ECommandType.CMD_PARAM_AREA_TOTAL_SENSOR_CONN_CNT, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.PRIMARY_EMITTER } },
            { ECommandType.CMD_PARAM_AREA_ERROR_LOG, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.SECOND_RECEIVER, EDestination.THIRD_RECEIVER, EDestination.INTELLIGENT_TAP, EDestination.PRIMARY_EMITTER, EDestination.SECOND_EMITTER, EDestination.THIRD_EMITTER } },
            { ECommandType.CMD_PARAM_AREA_WARNING_LOG, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.SECOND_RECEIVER, EDestination.THIRD_RECEIVER, EDestination.PRIMARY_EMITTER, EDestination.SECOND_EMITTER, EDestination.THIRD_EMITTER } },
            { ECommandType.CMD_PARAM_AREA_POWER_ON_TIME_LOG, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.SECOND_RECEIVER, EDestination.THIRD_RECEIVER, EDestination.INTELLIGENT_TAP, EDestination.PRIMARY_EMITTER, EDestination.SECOND_EMITTER, EDestination.THIRD_EMITTER } },
            { ECommandType.CMD_PARAM_AREA_INTG_POWER_ON_TIME_LOG, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.SECOND_RECEIVER, EDestination.THIRD_RECEIVER, EDestination.INTELLIGENT_TAP, EDestination.PRIMARY_EMITTER, EDestination.SECOND_EMITTER, EDestination.THIRD_EMITTER } },
            { ECommandType.CMD_PARAM_AREA_LOAD_OPEN_CLOSE_CNT_LOG, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.SECOND_RECEIVER, EDestination.THIRD_RECEIVER, EDestination.ITP_PRM_RECEIVER_BKUP, EDestination.ITP_2ND_RECEIVER_BKUP, EDestination.ITP_3RD_RECEIVER_BKUP } },
            { ECommandType.CMD_PARAM_AREA_INTG_LOAD_OPEN_CLOSE_CNT_LOG, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.SECOND_RECEIVER, EDestination.THIRD_RECEIVER } },
            { ECommandType.CMD_PARAM_AREA_RATED_RESPONSE_TIME, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.SECOND_RECEIVER, EDestination.THIRD_RECEIVER, EDestination.PRIMARY_EMITTER, EDestination.SECOND_EMITTER, EDestination.THIRD_EMITTER } },
            { ECommandType.CMD_PARAM_AREA_EXTERNAL_DEVICE_CONN_LOG, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.SECOND_RECEIVER, EDestination.THIRD_RECEIVER, EDestination.INTELLIGENT_TAP, EDestination.PRIMARY_EMITTER, EDestination.SECOND_EMITTER, EDestination.THIRD_EMITTER } },
            { ECommandType.CMD_PARAM_AREA_MUT_DATA_COUNT, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.SECOND_RECEIVER, EDestination.THIRD_RECEIVER } },
            { ECommandType.CMD_PARAM_AREA_MUT_DATA, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.SECOND_RECEIVER, EDestination.THIRD_RECEIVER } },
            { ECommandType.CMD_STR_WRITE_ADMIN_PASS, new EDestination[] { EDestination.INTELLIGENT_TAP } },
            { ECommandType.CMD_OPE_C_DATA_CLEAR_ADMIN_PASS, new EDestination[] { EDestination.INTELLIGENT_TAP } },
            { ECommandType.CMD_OPE_C_MUTING_STATISTICS, new EDestination[] { EDestination.PRIMARY_RECEIVER } },
            { ECommandType.CMD_OPE_C_DATA_CLEAR_POWER_ON_TIME, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.SECOND_RECEIVER, EDestination.THIRD_RECEIVER, EDestination.INTELLIGENT_TAP } },
            { ECommandType.CMD_OPE_C_DATA_CLEAR_POWER_ON_TIME_EMT, new EDestination[] { EDestination.INTELLIGENT_TAP, EDestination.PRIMARY_EMITTER, EDestination.SECOND_EMITTER, EDestination.THIRD_EMITTER } },
            { ECommandType.CMD_OPE_C_DATA_CLEAR_LOAD_OPEN_CLOSE, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.SECOND_RECEIVER, EDestination.THIRD_RECEIVER } },
            { ECommandType.CMD_OPE_C_RECOVERY_SHIP_STTS, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.SECOND_RECEIVER, EDestination.THIRD_RECEIVER, EDestination.PRIMARY_EMITTER, EDestination.SECOND_EMITTER, EDestination.THIRD_EMITTER } },
            { ECommandType.CMD_OPE_C_RECOVERY_SHIP_STTS_ITAP, new EDestination[] { EDestination.INTELLIGENT_TAP } },
            { ECommandType.CMD_OPE_C_DATA_ENABLE, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.SECOND_RECEIVER, EDestination.THIRD_RECEIVER, EDestination.INTELLIGENT_TAP, EDestination.PRIMARY_EMITTER, EDestination.SECOND_EMITTER, EDestination.THIRD_EMITTER } },
            { ECommandType.CMD_OPE_C_DATA_ENABLE_ITAP, new EDestination[] { EDestination.INTELLIGENT_TAP } },
            { ECommandType.CMD_OPE_C_DATA_ENABLE_SENSOR, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.SECOND_RECEIVER, EDestination.THIRD_RECEIVER, EDestination.PRIMARY_EMITTER, EDestination.SECOND_EMITTER, EDestination.THIRD_EMITTER } },
            { ECommandType.CMD_OPE_C_ADMIN_PASS_ENABLE, new EDestination[] { EDestination.INTELLIGENT_TAP } },
            { ECommandType.CMD_PARAM_AREA_POWER_ON_TIME_THRESHOLD, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.SECOND_RECEIVER, EDestination.THIRD_RECEIVER, EDestination.PRIMARY_EMITTER, EDestination.SECOND_EMITTER, EDestination.THIRD_EMITTER, EDestination.ITP_PRM_RECEIVER_BKUP, EDestination.ITP_2ND_RECEIVER_BKUP, EDestination.ITP_3RD_RECEIVER_BKUP, EDestination.ITP_PRM_EMITTER_BKUP, EDestination.ITP_2ND_EMITTER_BKUP, EDestination.ITP_3RD_EMITTER_BKUP } },
            { ECommandType.CMD_PARAM_AREA_MUT_ZONE, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.SECOND_RECEIVER, EDestination.THIRD_RECEIVER, EDestination.ITP_PRM_RECEIVER_BKUP, EDestination.ITP_2ND_RECEIVER_BKUP, EDestination.ITP_3RD_RECEIVER_BKUP } },
            { ECommandType.CMD_PARAM_AREA_FIX_BLANKING, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.SECOND_RECEIVER, EDestination.THIRD_RECEIVER, EDestination.ITP_PRM_RECEIVER_BKUP, EDestination.ITP_2ND_RECEIVER_BKUP, EDestination.ITP_3RD_RECEIVER_BKUP } },
            { ECommandType.CMD_PARAM_AREA_FLT_BLANKING, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.SECOND_RECEIVER, EDestination.THIRD_RECEIVER, EDestination.ITP_PRM_RECEIVER_BKUP, EDestination.ITP_2ND_RECEIVER_BKUP, EDestination.ITP_3RD_RECEIVER_BKUP } },
            { ECommandType.CMD_PARAM_AREA_WARNING_ZONE, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.SECOND_RECEIVER, EDestination.THIRD_RECEIVER, EDestination.ITP_PRM_RECEIVER_BKUP, EDestination.ITP_2ND_RECEIVER_BKUP, EDestination.ITP_3RD_RECEIVER_BKUP } },
            { ECommandType.CMD_PARAM_AREA_SPECIFIED_BEAM, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.SECOND_RECEIVER, EDestination.THIRD_RECEIVER, EDestination.ITP_PRM_RECEIVER_BKUP, EDestination.ITP_2ND_RECEIVER_BKUP, EDestination.ITP_3RD_RECEIVER_BKUP } },
            { ECommandType.CMD_PARAM_AREA_INTERLOCK, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.ITP_PRM_RECEIVER_BKUP } },
            { ECommandType.CMD_PARAM_AREA_PRERESET, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.ITP_PRM_RECEIVER_BKUP } },
            { ECommandType.CMD_PARAM_AREA_PSDI, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.ITP_PRM_RECEIVER_BKUP } },
            { ECommandType.CMD_PARAM_AREA_EDM, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.ITP_PRM_RECEIVER_BKUP } },
            { ECommandType.CMD_PARAM_AREA_LOAD_OPEN_CLOSE_CNT_THRESHOLD, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.ITP_PRM_RECEIVER_BKUP } },
            { ECommandType.CMD_PARAM_AREA_OPE_RANGE, new EDestination[] { EDestination.PRIMARY_RECEIVER } },
            { ECommandType.CMD_PARAM_AREA_MUT, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.ITP_PRM_RECEIVER_BKUP } },
            { ECommandType.CMD_PARAM_AREA_AUX_OUTPUT, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.ITP_PRM_RECEIVER_BKUP } },
            { ECommandType.CMD_PARAM_AREA_END_CAP_LAMP, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.ITP_PRM_RECEIVER_BKUP } },
            { ECommandType.CMD_PARAM_AREA_FIX_BLANK_FUNC, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.ITP_PRM_RECEIVER_BKUP } },
            { ECommandType.CMD_PARAM_AREA_FLT_BLANK_FUNC, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.ITP_PRM_RECEIVER_BKUP } },
            { ECommandType.CMD_PARAM_AREA_RESPONSE_TIME, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.ITP_PRM_RECEIVER_BKUP } },
            { ECommandType.CMD_PARAM_AREA_PNPNPN, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.SECOND_RECEIVER, EDestination.THIRD_RECEIVER, EDestination.PRIMARY_EMITTER, EDestination.SECOND_EMITTER, EDestination.THIRD_EMITTER, EDestination.ITP_PRM_RECEIVER_BKUP, EDestination.ITP_2ND_RECEIVER_BKUP, EDestination.ITP_3RD_RECEIVER_BKUP, EDestination.ITP_PRM_EMITTER_BKUP, EDestination.ITP_2ND_EMITTER_BKUP, EDestination.ITP_3RD_EMITTER_BKUP } },
            { ECommandType.CMD_PARAM_AREABEAM_INDICATORS_FUNC, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.ITP_PRM_RECEIVER_BKUP } },
            { ECommandType.CMD_PARAM_VIBRATION_DETECTION_FUNC, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.PRIMARY_EMITTER, EDestination.ITP_PRM_RECEIVER_BKUP, EDestination.ITP_PRM_EMITTER_BKUP } },
            { ECommandType.CMD_PARAM_STABLE_LIGHT_THRESHOLD, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.ITP_PRM_RECEIVER_BKUP } },
            { ECommandType.CMD_STR_READ_MODEL, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.SECOND_RECEIVER, EDestination.THIRD_RECEIVER, EDestination.PRIMARY_EMITTER, EDestination.SECOND_EMITTER, EDestination.THIRD_EMITTER, EDestination.ITP_PRM_RECEIVER_BKUP, EDestination.ITP_2ND_RECEIVER_BKUP, EDestination.ITP_3RD_RECEIVER_BKUP, EDestination.ITP_PRM_EMITTER_BKUP, EDestination.ITP_2ND_EMITTER_BKUP, EDestination.ITP_3RD_EMITTER_BKUP } },
            { ECommandType.CMD_STR_READ_SOFT_MODEL, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.SECOND_RECEIVER, EDestination.THIRD_RECEIVER, EDestination.PRIMARY_EMITTER, EDestination.SECOND_EMITTER, EDestination.THIRD_EMITTER, EDestination.ITP_PRM_RECEIVER_BKUP, EDestination.ITP_2ND_RECEIVER_BKUP, EDestination.ITP_3RD_RECEIVER_BKUP, EDestination.ITP_PRM_EMITTER_BKUP, EDestination.ITP_2ND_EMITTER_BKUP, EDestination.ITP_3RD_EMITTER_BKUP } },
            { ECommandType.CMD_STR_READ_SOFT_VER, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.SECOND_RECEIVER, EDestination.THIRD_RECEIVER, EDestination.PRIMARY_EMITTER, EDestination.SECOND_EMITTER, EDestination.THIRD_EMITTER, EDestination.ITP_PRM_RECEIVER_BKUP, EDestination.ITP_2ND_RECEIVER_BKUP, EDestination.ITP_3RD_RECEIVER_BKUP, EDestination.ITP_PRM_EMITTER_BKUP, EDestination.ITP_2ND_EMITTER_BKUP, EDestination.ITP_3RD_EMITTER_BKUP } },
            { ECommandType.CMD_STR_READ_SERIAL_NUM, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.SECOND_RECEIVER, EDestination.THIRD_RECEIVER, EDestination.PRIMARY_EMITTER, EDestination.SECOND_EMITTER, EDestination.THIRD_EMITTER, EDestination.ITP_PRM_RECEIVER_BKUP, EDestination.ITP_2ND_RECEIVER_BKUP, EDestination.ITP_3RD_RECEIVER_BKUP, EDestination.ITP_PRM_EMITTER_BKUP, EDestination.ITP_2ND_EMITTER_BKUP, EDestination.ITP_3RD_EMITTER_BKUP } },
            { ECommandType.CMD_PARAM_AREA_DIP, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.ITP_PRM_RECEIVER_BKUP } },
            { ECommandType.CMD_OPE_C_STTS_OUTPUT_SENSORFORMSTRING_NUM, new EDestination[] { EDestination.PRIMARY_RECEIVER } },
            { ECommandType.CMD_PARAM_AREA_SENSORFORMSTRING_NUM_MON, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.SECOND_RECEIVER, EDestination.THIRD_RECEIVER } },
            { ECommandType.CMD_PARAM_USER_EQUIPMENT_MON, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.SECOND_RECEIVER, EDestination.THIRD_RECEIVER, EDestination.PRIMARY_EMITTER, EDestination.SECOND_EMITTER, EDestination.THIRD_EMITTER, EDestination.INTELLIGENT_TAP, EDestination.ITP_PRM_RECEIVER_BKUP, EDestination.ITP_2ND_RECEIVER_BKUP, EDestination.ITP_3RD_RECEIVER_BKUP, EDestination.ITP_PRM_EMITTER_BKUP, EDestination.ITP_2ND_EMITTER_BKUP, EDestination.ITP_3RD_EMITTER_BKUP } },
            { ECommandType.CMD_PARAM_BACKUP_RESTORE_FUNCTION, new EDestination[] { EDestination.INTELLIGENT_TAP } },
            { ECommandType.CMD_PARAM_VIBRATION_DETECTION_DATA_MON, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.SECOND_RECEIVER, EDestination.THIRD_RECEIVER, EDestination.PRIMARY_EMITTER, EDestination.SECOND_EMITTER, EDestination.THIRD_EMITTER } },
            { ECommandType.CMD_PARAM_AREA_LIGHT_RECEP, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.SECOND_RECEIVER, EDestination.THIRD_RECEIVER, EDestination.ITP_PRM_RECEIVER_BKUP, EDestination.ITP_2ND_RECEIVER_BKUP, EDestination.ITP_3RD_RECEIVER_BKUP } },
            { ECommandType.CMD_PARAM_AREA_EXTARNAL_TEST_FUNC, new EDestination[] { EDestination.PRIMARY_EMITTER, EDestination.ITP_PRM_EMITTER_BKUP } },
            { ECommandType.CMD_STR_READ_USR_EQIP_NAME, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.SECOND_RECEIVER, EDestination.THIRD_RECEIVER, EDestination.PRIMARY_EMITTER, EDestination.SECOND_EMITTER, EDestination.THIRD_EMITTER, EDestination.INTELLIGENT_TAP } },
            { ECommandType.CMD_STR_WRITE_USR_EQIP_NAME, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.SECOND_RECEIVER, EDestination.THIRD_RECEIVER, EDestination.PRIMARY_EMITTER, EDestination.SECOND_EMITTER, EDestination.THIRD_EMITTER, EDestination.INTELLIGENT_TAP } },
            { ECommandType.CMD_PARAM_AREA_SYNCHRONIZATION_METHOD, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.PRIMARY_EMITTER, EDestination.ITP_PRM_RECEIVER_BKUP, EDestination.ITP_PRM_EMITTER_BKUP } },
            { ECommandType.CMD_PARAM_AREA_ABI_ALLOCATION, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.ITP_PRM_RECEIVER_BKUP } },
            { ECommandType.CMD_DIP_SWICTH_PUSH_VALUE, new EDestination[] { EDestination.INTELLIGENT_TAP } },
            { ECommandType.CMD_OPE_C_STTS_OUTPUT_USER_EQUIPMENT_NM, new EDestination[] { EDestination.PRIMARY_RECEIVER } },
            { ECommandType.CMD_OPE_C_STTS_OUTPUT_MOMENTARY_STOP_OCCURRENCE_PRED, new EDestination[] { EDestination.PRIMARY_RECEIVER } },
            { ECommandType.CMD_OPE_C_STTS_OUTPUT_VIBRATION_DETECTION, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.SECOND_RECEIVER, EDestination.THIRD_RECEIVER, EDestination.PRIMARY_EMITTER, EDestination.SECOND_EMITTER, EDestination.THIRD_EMITTER } },
            { ECommandType.CMD_PARAM_AREA_RANGE_SELECTION_FUNC, new EDestination[] { EDestination.PRIMARY_EMITTER, EDestination.ITP_PRM_EMITTER_BKUP } },
            { ECommandType.CMD_PARAM_AREA_TEACH_IN_METHOD, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.ITP_PRM_RECEIVER_BKUP } },
            { ECommandType.CMD_PARAM_AREA_CONNECTED_CONFIG, new EDestination[] { EDestination.INTELLIGENT_TAP } },
            { ECommandType.CMD_PARAM_AREA_AUTO_RESTORE_FUNC, new EDestination[] { EDestination.INTELLIGENT_TAP } },
            { ECommandType.CMD_PARAM_MOMENTARY_STOP_LOG, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.SECOND_RECEIVER, EDestination.THIRD_RECEIVER } },
            { ECommandType.CMD_PARAM_AREA_RESET_INPUT_SPILT_TIME, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.ITP_PRM_RECEIVER_BKUP } },
            { ECommandType.CMD_PARAM_AREA_INTERFERENCE_RESISTANCE_FUNC, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.PRIMARY_EMITTER, EDestination.ITP_PRM_RECEIVER_BKUP, EDestination.ITP_PRM_EMITTER_BKUP } },
            { ECommandType.CMD_PARAM_AREA_STABLEAXIS, new EDestination[] { EDestination.PRIMARY_RECEIVER, EDestination.ITP_PRM_RECEIVER_BKUP } }
        };

        /// <summary>
        /// Does nothing because all data lives in the static field, which the runtime initializes
        /// before any static member access or the first instance is created.
        /// </summary>
        public CCommandDestinations()
        {

        }
    }
}
