/*
 * Builds fixed string-read requests and extracts the returned text. Unlike the parameter-area
 * commands, this class holds its own MRC/SRC and offsets: reply characters 0–3 are the MRC/SRC,
 * 4–7 the response code, and the data starts at 8. GetRequestCommand appends the CdicSendCommand
 * text for the command type. DataAnalyze cuts exactly the CdicElmNum length for that type, so both
 * tables need an entry for any type that is used. Each request entry ends with the same count as
 * that type's CdicElmNum value, "1E" with 0x1E and so on, so the two tables must change together.
 */
using System;
using System.Collections.Generic;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;

namespace SDManager3.IFU.Command
{
    /// <summary>
    /// 【イーサ通信】\n
    /// 文字列読込コマンド処理に関するクラスです。
    /// </summary>
    public class CStringReadCmd
    {
        /// <summary>
        /// 【イーサ通信】\n
        /// 現在の通信コマンドを返却します。
        /// </summary>
        /// <param name="DeCommandType">コマンド種別</param>
        /// <returns>送信コマンド</returns>
        public static string GetRequestCommand(
            ECommandType DeCommandType)
        {
            // 送信文字列を作成する
            string lstr =
                CstrMrcSrc +
                CdicSendCommand[DeCommandType];

            // For example, CMD_STR_READ_SOFT_VER gives "4101" + "26000004".
            return lstr;
        }

        /// <summary>
        /// 【イーサ通信】\n
        /// 通信結果から対象データを抜き出し、文字列を返します。
        /// </summary>
        /// <param name="DsResCommand">応答コマンド</param>
        /// <param name="DeCommandType">コマンド種別</param>
        /// <param name="DstrReadData">文字列</param>
        /// <returns>正常時:NORMAL、異常時:通信結果解析結果</returns>
        public static EErrorCode AnalyzeResCommand(
            string DsResCommand,
            ECommandType DeCommandType,
            ref string DstrReadData)
        {
            // 返却値
            var leResult = EErrorCode.NORMAL;

            try
            {
                leResult = CheckMrcSrc(DsResCommand);

                if (leResult.Equals(EErrorCode.NORMAL))
                {
                    // The response-code result becomes the return value, but the extraction on the
                    // next line runs whatever that result is. Callers must check the returned code
                    // before using DstrReadData.
                    leResult = CheckResCommand(DsResCommand);
                    DataAnalyze(DsResCommand, DeCommandType, ref DstrReadData);
                }
            }
            catch
            {
                // Reached when the reply is shorter than an offset being read, or when the command
                // type has no table entry. DstrReadData keeps its incoming value here, because its
                // assignment is the last step of DataAnalyze.
                leResult = EErrorCode.IFU_STRING_WRITE_EX_ERROR;
            }

            return leResult;
        }

        /// <summary>
        /// 【イーサ通信】\n
        /// 応答MRC／SRCから返却値を判別し返却します。
        /// </summary>
        /// <param name="DstrCommand">応答コマンド</param>
        /// <returns>エラーコード</returns>
        private static EErrorCode CheckMrcSrc(
            string DstrCommand)
        {
            // 返却値
            EErrorCode leResMrcSrc = EErrorCode.NORMAL;

            // MRC／SRC取り出し
            string lstrMrcSrc = DstrCommand.Substring(CiMrcSrcStart, CiMrcSrcLen);

            // MRC／SRCチェック
            if (!lstrMrcSrc.Equals(CstrMrcSrc))
            {
                // 文字列読込以外のMRC／SRC
                leResMrcSrc = EErrorCode.IFU_STRING_WRITE_ANA_ERROR;
            }

            // NORMAL only when the first four reply characters equal CstrMrcSrc.
            return leResMrcSrc;
        }

        /// <summary>
        /// 【イーサ通信】\n
        /// 応答結果チェックを行い、異常時は異常コードを返します。
        /// </summary>
        /// <param name="DstrCommand">応答コマンド</param>
        /// <returns>正常時 : NORMAL、異常時 : IFU_RESPONSE_*</returns>
        private static EErrorCode CheckResCommand(
            string DstrCommand)
        {
            // 返却値
            EErrorCode leResult = EErrorCode.NORMAL;

            // IFU応答結果のチェック
            string lstrResCode = DstrCommand.Substring(CiResCodeStart, CiResCodeSize);

            // IFU通信エラーチェック
            leResult = CAnalyzeResCode.AnalyezResCode(lstrResCode);

            return leResult;
        }

        /// <summary>
        /// 【イーサ通信】\n
        /// 相手パラメータ領域文字リードの解析
        /// </summary>
        /// <param name="DstrCommand">応答コマンド</param>
        /// <param name="DstrReadData">文字列</param>
        private static void DataAnalyze(string DstrCommand, ECommandType DeCommandType,
            ref string DstrReadData)
        {
            // 応答文字列から実データを抜き出し
            string lstrResData = DstrCommand.Substring(CiReadResCmdDataStart, CdicElmNum[DeCommandType]);

            // CMD_STR_READ_MODEL, for example, takes 0x1E = 30 characters starting at offset 8, so
            // the reply must be at least 38 characters long. Any characters after those are
            // ignored.
            DstrReadData = lstrResData;

        }

        //　送信文字リスト(通信定義書「7.2.3.6 相手パラメータ領域文字リード(CmdID=24H～2GH)」から抜粋)
        private static Dictionary<ECommandType, string> CdicSendCommand = new Dictionary<ECommandType, string>()
        {
            { ECommandType.CMD_STR_READ_MODEL        ,"2400001E" },
            { ECommandType.CMD_STR_READ_SOFT_MODEL   ,"25000014" },
            { ECommandType.CMD_STR_READ_SOFT_VER     ,"26000004" },
            { ECommandType.CMD_STR_READ_SERIAL_NUM   ,"2700000A" },
            { ECommandType.CMD_STR_READ_USR_EQIP_NAME,"28000014" }
        };

        // レスポンス要素数リスト(通信定義書「7.2.3.6 相手パラメータ領域文字リード(CmdID=24H～2GH)」から抜粋)
        private static Dictionary<ECommandType, int> CdicElmNum = new Dictionary<ECommandType, int>()
        {
            { ECommandType.CMD_STR_READ_MODEL        ,0x1E },
            { ECommandType.CMD_STR_READ_SOFT_MODEL   ,0x14 },
            { ECommandType.CMD_STR_READ_SOFT_VER     ,0x04 },
            { ECommandType.CMD_STR_READ_SERIAL_NUM   ,0x0A },
            { ECommandType.CMD_STR_READ_USR_EQIP_NAME,0x14 }
        };

        /// <summary>
        /// Prefix of every string-read request, and the value CheckMrcSrc requires at the start of
        /// the reply.
        /// </summary>
        private static string CstrMrcSrc = "4101";

        /// <summary>
        /// These are character offsets and lengths within the reply. The data offset 8 equals the
        /// MRC/SRC length plus the response-code length, so changing either length means moving
        /// CiReadResCmdDataStart too.
        /// </summary>
        private static int CiMrcSrcStart = 0x00;
        private static int CiMrcSrcLen = 0x04;
        private static int CiResCodeStart = 0x04;
        private static int CiResCodeSize = 0x04;
        private static int CiReadResCmdDataStart = 8;
    }
}
