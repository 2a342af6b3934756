/*
 * Builds read and write requests for the power-on count and time threshold area and checks the
 * replies, per channel number. GetRequestCommand uses the same header in both modes (MRC/SRC
 * prefix, type code, start address, ItemCnt) and adds CPowerOnTime payload text when writing.
 * AnalyzeResCommand creates a fresh info object and stores parsed data with SetPowerOnTime.
 * AnalyzeResCommandAnother instead fills an info object supplied by the caller, using
 * SetPowerOnTimeEmt. Both run the MRC/SRC, response-code and echoed-header checks in order, parse
 * only read replies that pass all three, and copy the raw data text into a per-channel slot of a
 * static CIFUData field (DstrPowerOnTime or DstrPowerOnTimeEmt).
 */
using System;

using SDManager3.Common.Settings;
using SDManager3.Common.Data;

namespace SDManager3.IFU.Command
{
    /// <summary>
    /// [GL-TYPE] 電源投入回数積算値・積算時間積算値しきい値取得・書き込み・退避コマンドクラスの定義を行う。
    /// </summary>
    public class CPowerONTimeThreshold : CParamAreaCmd
    {
        /// <summary>ItemCntデータ</summary>
        private static string CstrItemCnt = "8004";

        /// <summary>リード開始アドレスデータ</summary>
        private static string CstrReadStartAddr = "0000";

        /// <summary>
        /// 電源投入回数積算値・積算時間積算値しきい値取得・書き込み・退避コマンドを取得する。
        /// </summary>
        /// <param name="DbWMode">書き込みの場合True/取得・退避の場合False</param>
        /// <param name="DeCommandType">パラメータ領域コマンド種別</param>
        /// <param name="DclPowerOnTime">電源投入回数積算値・積算時間積算値</param>
        /// <param name="DiChannel">チャンネル番号</param>
        /// <returns>コマンド文字列</returns>
        public static string GetRequestCommand(bool DbWMode, ECommandType DeCommandType, CPowerOnTime DclPowerOnTime, int DiChannel)
        {
            // In read mode neither DclPowerOnTime nor DiChannel affects the result; with read
            // prefix R and type code T it is R + T + "0000" + "8004".
            if (!DbWMode)
            {
                return (CstrMrcSrcRead +
                        CdicParameterType[DeCommandType] +
                        CstrReadStartAddr +
                        CstrItemCnt);
            }
            else
            {
                // Write mode calls GetDataText on DclPowerOnTime, so that argument must be
                // non-null; there is no try here, so exceptions reach the caller.
                return (CstrMrcSrcWrite +
                        CdicParameterType[DeCommandType] +
                        CstrReadStartAddr +
                        CstrItemCnt +
                        DclPowerOnTime.GetDataText());
            }
        }

        /// <summary>
        /// 電源投入回数積算値・積算時間積算値しきい値取得・書き込み・退避コマンドの応答電文を解析する。
        /// </summary>
        /// <param name="DbWMode">書き込みの場合True/取得・退避の場合False</param>
        /// <param name="DsResCommand">収集IFU受信データ</param>
        /// <param name="DeCommandType">パラメータ領域のコマンド種別</param>
        /// <param name="DiChannel">チャンネル番号</param>
        /// <returns>電源投入回数積算値・積算時間積算値情報</returns>
        public static CPowerOnTimeInfo AnalyzeResCommand(bool DbWMode, string DsResCommand, ECommandType DeCommandType, int DiChannel)
        {
            // Starts from the info's own defaults; each check below replaces its error code, so
            // the final value is NORMAL or the first failure.
            CPowerOnTimeInfo clPowerOnTimeInfo = new CPowerOnTimeInfo();
            // The channel is given to the CPowerOnTime constructor here, and DataAnalyze then
            // fills this object from the reply.
            CPowerOnTime clPowerOnTime = new CPowerOnTime(DiChannel);

            // Only read replies carry threshold data, so only this branch checks the echoed header
            // and parses data; write replies get two checks and no SetPowerOnTime call.
            if (!DbWMode)
            {
                // A null or too-short reply makes a Substring in a check or in DataAnalyze throw;
                // any exception in this block becomes EX_ERROR.
                try
                {
                    // MRC/SRC判定を行う
                    clPowerOnTimeInfo.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));

                    // MRC/SRC判定が正常終了していれば
                    if (clPowerOnTimeInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        // 応答コードの判定を行う
                        clPowerOnTimeInfo.SetErrorCode(CheckResponseCode(DsResCommand));

                        // 応答コードの判定が正常終了していれば
                        if (clPowerOnTimeInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                        {
                            // コマンドの判定を行う
                            clPowerOnTimeInfo.SetErrorCode(CheckResCommand(DsResCommand, DeCommandType));

                            // コマンドの判定が正常終了していれば
                            if (clPowerOnTimeInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                            {
                                // DiChannel also picks the CIFUData.DstrPowerOnTime slot that
                                // receives the raw copy, so an index that throws there ends as
                                // EX_ERROR rather than escaping.
                                DataAnalyze(DsResCommand, ref clPowerOnTime, DiChannel);
                                // Called only after parsing finished without an exception, so the
                                // info never holds a partly handled read.
                                clPowerOnTimeInfo.SetPowerOnTime(clPowerOnTime);
                            }
                        }
                    }
                }
                catch
                {
                    // 上記以外の例外が発生した場合
                    clPowerOnTimeInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }
            else
            {
                // The write branch expects the write prefix and then only the response code.
                try
                {
                    // MRC/SRC判定を行う
                    clPowerOnTimeInfo.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));

                    // MRC/SRC判定が正常終了していれば
                    if (clPowerOnTimeInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        // 応答コードの判定を行う
                        clPowerOnTimeInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                    }
                }
                catch
                {
                    // 上記以外の例外が発生した場合
                    clPowerOnTimeInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }

            // Callers always get an info object back, even on failure, and must read its error
            // code before using its data.
            return clPowerOnTimeInfo;
        }

        /// <summary>
        /// MRC/SRC判定を行う
        /// </summary>
        /// <param name="DbWMode">書き込みの場合True/取得・退避の場合False</param>
        /// <param name="DstrCommand">応答コマンド</param>
        /// <returns>エラーコード</returns>
        private static EErrorCode CheckMrcSrc(bool DbWMode, string DstrCommand)
        {
            EErrorCode eErrorCode = EErrorCode.NORMAL;

            // 応答内容判定処理（MRC/SRC判定）
            string wstrCpr;

            // Picks the expected prefix from the mode, so a read reply checked with DbWMode true
            // fails with ANA_ERROR.
            if (!DbWMode)
            {
                wstrCpr = CstrMrcSrcRead;
            }
            else
            {
                wstrCpr = CstrMrcSrcWrite;
            }

            // Reads CiMrcSrcLen characters from CiMrcSrcStart; a reply shorter than that throws
            // into the caller's catch.
            string wstrMrc = DstrCommand.Substring(CiMrcSrcStart, CiMrcSrcLen);

            // MRC/SRCの判定
            if (!wstrMrc.Equals(wstrCpr))
            {
                eErrorCode = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }

            return eErrorCode;
        }

        /// <summary>
        /// 応答コードの判定を行う
        /// </summary>
        /// <param name="DstrCommand">応答コマンド</param>
        /// <returns>エラーコード</returns>
        private static EErrorCode CheckResponseCode(string DstrCommand)
        {
            // AnalyezResCode turns the response-code slice into the error code that the caller
            // stores.
            string wstrRes = DstrCommand.Substring(CiResCodeStart, CiResCodeLen);

            return CAnalyzeResCode.AnalyezResCode(wstrRes);
        }

        /// <summary>
        /// コマンドの判定を行う
        /// </summary>
        /// <param name="DstrCommand">応答コマンド</param>
        /// <param name="DeCommandType">パラメータ領域のコマンド種別</param>
        /// <returns>エラーコード</returns>
        private static EErrorCode CheckResCommand(string DstrCommand, ECommandType DeCommandType)
        {
            EErrorCode eErrorCode = EErrorCode.NORMAL;

            // 応答内容判定処理（コマンド判定）
            string wstrCmd = DstrCommand.Substring(CiParamTypeStart, CiParamTypeLen + CiParamTypeLen + CiItemCntLen);
            // The expected echo is the request header minus its prefix, which ties the reply to
            // this command type and ItemCnt.
            string wstrCpr = (CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt);

            // コマンドの判定
            if (!wstrCmd.Equals(wstrCpr))
            {
                eErrorCode = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }

            return eErrorCode;
        }

        /// <summary>
        /// コマンドに対してデータ解析を行う。
        /// </summary>
        /// <param name="DstrCommand">取得したコマンド</param>
        /// <param name="DclPowerOnTime">電源投入回数積算値・積算時間積算値</param>
        /// <param name="DiChannel">チャンネル番号</param>
        private static void DataAnalyze(string DstrCommand, ref CPowerOnTime DclPowerOnTime, int DiChannel)
        {
            // All text from CiReadResCmdDataStart onward is taken as data, with no length limit.
            string wstrData = DstrCommand.Substring(CiReadResCmdDataStart);

            // After the object is refreshed, the following lines store a copy of the same text in
            // the channel's slot of CIFUData.DstrPowerOnTime, replacing what the last read for
            // that channel left there.
            DclPowerOnTime.RefreshData(wstrData);

            /* ###742 RCD/IFU/重度ヘキサ読出し異常の調査(1.10.5修正) Add Start */
            CIFUData.DstrPowerOnTime[DiChannel] = string.Copy(wstrData);
            /* ###742 RCD/IFU/重度ヘキサ読出し異常の調査(1.10.5修正) Add End */
        }

        /// <summary>
        /// 電源投入回数積算値・積算時間積算値しきい値取得・書き込み・退避コマンドの応答電文を解析する。
        /// </summary>
        /// <param name="DbWMode">書き込みの場合True/取得・退避の場合False</param>
        /// <param name="DsResCommand">収集IFU受信データ</param>
        /// <param name="DeCommandType">パラメータ領域のコマンド種別</param>
        /// <param name="DiChannel">チャンネル番号</param>
        /// <param name="DclPowerOnTimeInfo">電源投入回数積算値・積算時間積算値情報</param>
        public static void AnalyzeResCommandAnother(bool DbWMode, string DsResCommand, ECommandType DeCommandType, int DiChannel, ref CPowerOnTimeInfo DclPowerOnTimeInfo)
        {
            // A new CPowerOnTime is built for the channel on every call, while the info object
            // belongs to the caller and is changed in place.
            CPowerOnTime clPowerOnTime = new CPowerOnTime(DiChannel);

            // Read and write are handled as in AnalyzeResCommand, but every result is written into
            // DclPowerOnTimeInfo.
            if (!DbWMode)
            {
                // Each check overwrites whatever error code the caller's info already held, so the
                // prior value is lost even when the first check fails.
                try
                {
                    // MRC/SRC判定を行う
                    DclPowerOnTimeInfo.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));

                    // MRC/SRC判定が正常終了していれば
                    if (DclPowerOnTimeInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        // 応答コードの判定を行う
                        DclPowerOnTimeInfo.SetErrorCode(CheckResponseCode(DsResCommand));

                        // 応答コードの判定が正常終了していれば
                        if (DclPowerOnTimeInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                        {
                            // コマンドの判定を行う
                            DclPowerOnTimeInfo.SetErrorCode(CheckResCommand(DsResCommand, DeCommandType));

                            // コマンドの判定が正常終了していれば
                            if (DclPowerOnTimeInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                            {
                                // The raw copy goes to CIFUData.DstrPowerOnTimeEmt rather than
                                // DstrPowerOnTime, so the two analyze methods keep separate
                                // per-channel copies.
                                DataAnalyzeAnother(DsResCommand, ref clPowerOnTime, DiChannel);
                                // The parsed data goes in through SetPowerOnTimeEmt, not
                                // SetPowerOnTime, so on the same info the two methods fill
                                // different members.
                                DclPowerOnTimeInfo.SetPowerOnTimeEmt(clPowerOnTime);
                            }
                        }
                    }
                }
                catch
                {
                    // 上記以外の例外が発生した場合
                    DclPowerOnTimeInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }
            else
            {
                // The write branch checks only the MRC/SRC prefix and the response code, and
                // leaves the caller's data members unchanged.
                try
                {
                    // MRC/SRC判定を行う
                    DclPowerOnTimeInfo.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));

                    // MRC/SRC判定が正常終了していれば
                    if (DclPowerOnTimeInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        // 応答コードの判定を行う
                        DclPowerOnTimeInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                    }
                }
                catch
                {
                    // 上記以外の例外が発生した場合
                    DclPowerOnTimeInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }
        }

        /// <summary>
        /// コマンドに対してデータ解析を行う。
        /// </summary>
        /// <param name="DstrCommand">取得したコマンド</param>
        /// <param name="DclPowerOnTime">電源投入回数積算値・積算時間積算値</param>
        /// <param name="DiChannel">チャンネル番号</param>
        private static void DataAnalyzeAnother(string DstrCommand, ref CPowerOnTime DclPowerOnTime, int DiChannel)
        {
            // Same data slice as DataAnalyze: everything from CiReadResCmdDataStart to the end of
            // the reply.
            string wstrData = DstrCommand.Substring(CiReadResCmdDataStart);

            // After RefreshData, the same text is copied into the channel's slot of
            // CIFUData.DstrPowerOnTimeEmt.
            DclPowerOnTime.RefreshData(wstrData);

            /* ###742 RCD/IFU/重度ヘキサ読出し異常の調査(1.10.5修正) Add Start */
            CIFUData.DstrPowerOnTimeEmt[DiChannel] = string.Copy(wstrData);
            /* ###742 RCD/IFU/重度ヘキサ読出し異常の調査(1.10.5修正) Add End */
        }
    }
}
