/*
 * Maps an IFU command type, and for some commands a receiver channel number, to the two-character
 * destination ID placed in an outgoing command. Command types fall into three groups: those
 * addressed to the IFU itself, those sent to the primary receiver whatever the channel, and those
 * whose destination follows the channel number. GetDestinationId is a pure lookup over the four
 * static ID strings and keeps no state between calls.
 */
using System;

using SDManager3.Common.Settings;
namespace SDManager3.IFU
{
    /// <summary>
    /// IFU通信の時の送信先IDを管理するクラス
    /// </summary>
    public class CDestinationId
    {
        /// <summary>
        /// IFU宛のID
        /// </summary>
        private static String CstrIFU = "01";

        /// <summary>
        /// プライマリ受光器のID
        /// </summary>
        private static String CstrPrimReceiver = "11";

        /// <summary>
        /// セカンダリ受光器のID
        /// </summary>
        private static String CstrSecondReceiver = "12";

        /// <summary>
        /// サード受光器のID
        /// </summary>
        private static String CstrThirdReceiver = "13";

        /// <summary>
        /// 送信先IDを取得する
        /// </summary>
        /// <param name="DeCommandType">[In]コマンド種別</param>
        /// <param name="DiChannel">[In]受光器Ch番号</param>
        /// <returns>送信先ID</returns>
        public static String GetDestinationId(ECommandType DeCommandType, Int32 DiChannel)
        {
            // Starts empty because the switch has no default branch. A command type not listed in
            // any case below matches nothing, and the caller gets an empty string rather than an
            // exception.
            String rstrDestId = "";
            switch (DeCommandType)
            {
                // Control status read, echo back and information read go to the IFU ID "01".
                // DiChannel is ignored for them.
                case ECommandType.CMD_CTRL_STTS_READ:
                case ECommandType.CMD_ECHO_BACK:
                case ECommandType.CMD_CTRL_INFORMATION_READ:
                    {
                        rstrDestId = CstrIFU;
                        break;
                    }

                // This group is routed to the primary receiver "11" whatever DiChannel holds. A
                // request for one of these commands with channel 1 or 2 still goes to the primary
                // unit.
                case ECommandType.CMD_OPE_C_STTS_OUTPUT_SENSOR_BASIC:
                case ECommandType.CMD_OPE_C_STTS_OUTPUT_INCIDENT_LIGHT:
                case ECommandType.CMD_OPE_C_STTS_OUTPUT_INTERFERENCE_LIGHT:
                case ECommandType.CMD_OPE_C_STTS_OUTPUT_SENSOR_STTS:
                case ECommandType.CMD_OPE_C_STTS_OUTPUT_LOCAL_PARAM_1ST:
                case ECommandType.CMD_OPE_C_STTS_OUTPUT_LOCAL_PARAM_2ND:
                case ECommandType.CMD_OPE_C_STTS_OUTPUT_GLOBAL_PARAM_1ST:
                case ECommandType.CMD_OPE_C_STTS_OUTPUT_GLOBAL_PARAM_2ND:
                case ECommandType.CMD_OPE_C_STTS_OUTPUT_GLOBAL_PARAM_3RD:
                case ECommandType.CMD_OPE_C_STTS_OUTPUT_ERROR_LOG:
                case ECommandType.CMD_OPE_C_STTS_OUTPUT_WERNING_LOG:
                case ECommandType.CMD_OPE_C_STTS_OUTPUT_MUT_DATA:
                case ECommandType.CMD_OPE_C_STTS_OUTPUT_SERIAL_NUM:
                case ECommandType.CMD_OPE_C_STTS_OUTPUT_STOP:
                case ECommandType.CMD_OPE_C_OPE_MODE_CHG_NORMAL:
                case ECommandType.CMD_OPE_C_OPE_MODE_CHG_DOWNLOAD:
                case ECommandType.CMD_OPE_C_OPE_MODE_CHG_SET_USER:
                case ECommandType.CMD_OPE_C_OPE_MODE_CHG_SET_ADMIN:
                case ECommandType.CMD_OPE_C_OPE_MODE_CHG_TEACHING:
                case ECommandType.CMD_OPE_C_OPE_MODE_CHG_DEVELOP:
                case ECommandType.CMD_OPE_C_OPE_MODE_CHG_FACTORY:
                case ECommandType.CMD_OPE_C_OPE_MODE_CHG_HARD_CHECK:
                case ECommandType.CMD_OPE_C_ADMIN_PASS_ENABLE:
                case ECommandType.CMD_STR_WRITE_ADMIN_PASS:
                case ECommandType.CMD_PARAM_AREA_SENSOR_BASIC_INFO_MON:
                case ECommandType.CMD_PARAM_AREA_GLOBAL_PARAM_1ST_MON:
                case ECommandType.CMD_PARAM_AREA_GLOBAL_PARAM_2ND_MON:
                case ECommandType.CMD_PARAM_AREA_GLOBAL_PARAM_3RD_MON:
                case ECommandType.CMD_PARAM_AREA_MUT_DATA_MON:
                case ECommandType.CMD_PARAM_AREA_MUT_DATA:
                case ECommandType.CMD_PARAM_AREA_MUT_DATA_COUNT:
                case ECommandType.CMD_PARAM_AREA_RATED_RESPONSE_TIME:
                case ECommandType.CMD_PARAM_AREA_PRERESET:
                case ECommandType.CMD_PARAM_AREA_EDM:
                case ECommandType.CMD_PARAM_AREA_INTERLOCK:
                case ECommandType.CMD_PARAM_AREA_MUT:
                case ECommandType.CMD_PARAM_AREA_AUX_OUTPUT:
                case ECommandType.CMD_PARAM_AREA_RESPONSE_TIME:
                case ECommandType.CMD_PARAM_AREA_END_CAP_LAMP:
                case ECommandType.CMD_PARAM_AREA_EXTERNAL_DEVICE_CONN_LOG:
                case ECommandType.CMD_PARAM_AREA_TOTAL_SENSOR_CONN_CNT:
                case ECommandType.CMD_PARAM_AREA_SENSOR_STTS_INFO:
                case ECommandType.CMD_PARAM_AREA_LIGHT_RECEP:
                case ECommandType.CMD_PARAM_AREA_OPE_RANGE:
                case ECommandType.CMD_PARAM_AREA_PSDI:
                case ECommandType.CMD_PARAM_AREA_DIP:
                case ECommandType.CMD_PARAM_AREA_FIX_BLANK_FUNC:
                case ECommandType.CMD_PARAM_AREA_FLT_BLANK_FUNC:
                case ECommandType.CMD_OPE_C_STTS_OUTPUT_SENSORFORMSTRING_NUM:
                case ECommandType.CMD_PARAM_AREA_PNPNPN:
                    {
                        rstrDestId = CstrPrimReceiver;
                        break;
                    }

                // For this group the destination follows DiChannel, which is treated as a
                // zero-based receiver index.
                case ECommandType.CMD_OPE_C_DATA_ENABLE:
                case ECommandType.CMD_OPE_C_DATA_CLEAR_POWER_ON_TIME:
                case ECommandType.CMD_OPE_C_DATA_CLEAR_LOAD_OPEN_CLOSE:
                case ECommandType.CMD_OPE_C_DATA_CLEAR_ADMIN_PASS:
                case ECommandType.CMD_OPE_C_MUTING_STATISTICS:
                case ECommandType.CMD_OPE_C_RECOVERY_SHIP_STTS:
                case ECommandType.CMD_STR_READ_MODEL:
                case ECommandType.CMD_STR_READ_SOFT_MODEL:
                case ECommandType.CMD_STR_READ_SOFT_VER:
                case ECommandType.CMD_STR_READ_SERIAL_NUM:
                case ECommandType.CMD_PARAM_AREA_SENSOR_BASIC_INFO:
                case ECommandType.CMD_PARAM_AREA_INCIDENT_LIGHT_LV_MON:
                case ECommandType.CMD_PARAM_AREA_INTERFERENCE_LIGHT_LV_MON:
                case ECommandType.CMD_PARAM_AREA_LOCAL_PARAM_1ST_MON:
                case ECommandType.CMD_PARAM_AREA_LOCAL_PARAM_2ND_MON:
                case ECommandType.CMD_PARAM_AREA_ERROR_LOG_MON:
                case ECommandType.CMD_PARAM_AREA_WARNING_LOG_MON:
                case ECommandType.CMD_PARAM_AREA_ERROR_LOG:
                case ECommandType.CMD_PARAM_AREA_WARNING_LOG:
                case ECommandType.CMD_PARAM_AREA_POWER_ON_TIME_THRESHOLD:
                case ECommandType.CMD_PARAM_AREA_POWER_ON_TIME_LOG:
                case ECommandType.CMD_PARAM_AREA_INTG_POWER_ON_TIME_LOG:
                case ECommandType.CMD_PARAM_AREA_LOAD_OPEN_CLOSE_CNT_THRESHOLD:
                case ECommandType.CMD_PARAM_AREA_LOAD_OPEN_CLOSE_CNT_LOG:
                case ECommandType.CMD_PARAM_AREA_INTG_LOAD_OPEN_CLOSE_CNT_LOG:
                case ECommandType.CMD_PARAM_AREA_MUT_ZONE:
                case ECommandType.CMD_PARAM_AREA_FIX_BLANKING:
                case ECommandType.CMD_PARAM_AREA_FLT_BLANKING:
                case ECommandType.CMD_PARAM_AREA_SPECIFIED_BEAM:
                case ECommandType.CMD_PARAM_AREA_WARNING_ZONE:
                case ECommandType.CMD_PARAM_AREA_SERIAL_NUM_MON:
                case ECommandType.CMD_PARAM_AREA_SENSORFORMSTRING_NUM_MON:
                    {
                        // Channel 0 gives "11" and channel 1 gives "12". Every other value,
                        // including 2, negative numbers and indices such as 5, falls into the else
                        // branch and yields the third receiver "13", so an out-of-range channel is
                        // not rejected here.
                        if (DiChannel == 0)
                        {
                            rstrDestId = CstrPrimReceiver;
                        }
                        else if (DiChannel == 1)
                        {
                            rstrDestId = CstrSecondReceiver;
                        }
                        else
                        {
                            rstrDestId = CstrThirdReceiver;
                        }

                        break;
                    }
            }

            return rstrDestId;
        }

    }
}
