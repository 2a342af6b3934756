/*
 * Runs a connection echo test. The request is the MRC-SRC code followed by a fixed test string,
 * and the reply must return that same string. AnalyzeResCommand checks the MRC-SRC, then the
 * response code, then the echoed data, and sets the connection status to true only when all three
 * pass. Otherwise the result carries the first failing error code, or IFU_ECHO_BACK_TEST_EX_ERROR
 * if an exception is thrown.
 */
using SDManager3.Common.Data;
using SDManager3.Common.Settings;

namespace SDManager3.IFU.Command
{
    public class CEchoBackTestCmd
    {
        // General
        public static string CstrMrcSrc = "0801";
        private static int CiMrcSrcStart = 0;
        private static int CiMrcSrcLen = 4;

        private static int CiResCodeStart = 4;
        private static int CiResCodeLen = 4;

        private static int CiDataStart = 8;

        // Custom
        private static string CstrTestData = "SKYWALKER";

        // リクエストコマンドの取得
        public static string GetRequestCommand()
        {
            return CstrMrcSrc + CstrTestData;
        }

        // エコーバックテスト
        public static CEchoBackTest AnalyzeResCommand(
            string DsResCommand
        )
        {
            CEchoBackTest dclEchoBackTest = new CEchoBackTest();

            try
            {
                // コマンド種別チェック
                dclEchoBackTest.SetErrorCode(CheckMrcSrc(DsResCommand));
                if (dclEchoBackTest.GetErrorCode().Equals(EErrorCode.NORMAL))
                {
                    // ReschCode返却
                    dclEchoBackTest.SetErrorCode(CheckResponseCode(DsResCommand));
                    if (dclEchoBackTest.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        dclEchoBackTest.SetErrorCode(CheckResCommand(DsResCommand, CstrTestData));
                        if (dclEchoBackTest.GetErrorCode().Equals(EErrorCode.NORMAL))
                        {
                            // The connection status is only ever set to true here. A failed test
                            // leaves it at the CEchoBackTest default.
                            dclEchoBackTest.SetConnStts(true);
                        }
                    }
                }
            }
            catch
            {
                dclEchoBackTest.SetErrorCode(EErrorCode.IFU_ECHO_BACK_TEST_EX_ERROR);
            }

            return dclEchoBackTest;
        }

        // コマンド認識チェック
        private static EErrorCode CheckMrcSrc(string DstrCommand)
        {
            EErrorCode deErrorCode = EErrorCode.NORMAL;

            string strMrcSrc = DstrCommand.Substring(CiMrcSrcStart, CiMrcSrcLen);
            if (!strMrcSrc.Equals(CstrMrcSrc))
            {
                deErrorCode = EErrorCode.IFU_ECHO_BACK_TEST_ANA_ERROR;
            }
            return deErrorCode;
        }

        private static EErrorCode CheckResponseCode(string DstrCommand)
        {
            string strResCode = DstrCommand.Substring(CiResCodeStart, CiResCodeLen);
            return CAnalyzeResCode.AnalyezResCode(strResCode);
        }


        // 取得データチェック
        private static EErrorCode CheckResCommand(string DstrCommand, string DstrTestData)
        {
            EErrorCode deErrorCode = EErrorCode.NORMAL;

            // テストデータ部分
            string strResCommand = DstrCommand.Substring(CiDataStart);

            if (!strResCommand.Equals(DstrTestData))
            {
                deErrorCode = EErrorCode.IFU_ECHO_BACK_TEST_DATA_MISMATCH;
            }

            return deErrorCode;
        }

    }
}
