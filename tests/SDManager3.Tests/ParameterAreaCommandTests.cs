/*
 * Checks that the fixed-blanking parameter area survives a full round trip. A read request is
 * built with no area data, and a canned response holding three 8-byte area blocks is parsed into
 * per-area objects. Those objects are then encoded into a write request that must carry the same
 * data bytes. A theory test sends other response codes through the same parser.
 */
using SDManager3.Common.Data;
using SDManager3.Common.Settings;
using SDManager3.IFU.Command;
using Xunit;

namespace SDManager3.Tests
{
    /// <summary>
    /// Parameter-area read and write through the program's command and data classes (fixed blanking, area 411A).
    /// </summary>
    public class ParameterAreaCommandTests
    {
        // Three 8-byte blocks: area 1 enabled with lockout, beams 3..7, allow-beam 1/2; areas 2 and 3 default.
        private const string Data = "0101030701020000" + "0001010100000000" + "0001010100000000";

        [Fact]
        public void ReadRequestAndResponseParseIntoFixBlankingAndWriteBackSameBytes()
        {
            // The read request carries no data, so the three area arguments are null. The write
            // request at the end differs from this one only in its second byte pair and the
            // appended data.
            string request = CFixedBlankingCmd.GetRequestCommand(false, ECommandType.CMD_PARAM_AREA_FIX_BLANKING, null, null, null, 0);
            Assert.Equal("0201411A00008018", request);

            // The four characters after the echoed "0201" are the response code; the theory below
            // swaps in other codes at this same spot.
            CFixBlankingInfo[] info = CFixedBlankingCmd.AnalyzeResCommand(false, "02010000" + "411A00008018" + Data, ECommandType.CMD_PARAM_AREA_FIX_BLANKING, 0);

            Assert.Equal(EErrorCode.NORMAL, info[0].GetErrorCode());
            CFixBlanking area1 = info[0].GetFixBlanking(0);
            Assert.True(area1.GetFuncSetting());
            Assert.Equal(EFixMonFuncSetting.LOCKOUT, area1.GetFixMonFuncSetting());
            Assert.Equal("3", area1.GetLowestLvBeam());
            Assert.Equal("7", area1.GetHighestLvBeam());
            Assert.Equal(EAllowBeamSetting.ALLOW_BEAM_1, area1.GetLowerLvAllowBeamSetting());
            Assert.False(info[1].GetFixBlanking(0).GetFuncSetting());

            // The parser gives one info per area, each read back with index 0, and the write call
            // takes the three areas in order; if any byte were lost in parsing, the expected
            // string below would not match.
            string write = CFixedBlankingCmd.GetRequestCommand(true, ECommandType.CMD_PARAM_AREA_FIX_BLANKING,
                info[0].GetFixBlanking(0), info[1].GetFixBlanking(0), info[2].GetFixBlanking(0), 0);
            Assert.Equal("0202411A00008018" + Data, write);
        }

        [Theory]
        [InlineData("1103", EErrorCode.IFU_RES_CD_START_ADDR_OUT_RANGE)]
        [InlineData("9999", EErrorCode.IFU_RES_CD_NONE)]
        public void ErrorResponseCodeGivesMappedErrorCode(string responseCode, EErrorCode expected)
        {
            CFixBlankingInfo[] info = CFixedBlankingCmd.AnalyzeResCommand(false, "0201" + responseCode + "411A00008018" + Data, ECommandType.CMD_PARAM_AREA_FIX_BLANKING, 0);

            Assert.Equal(expected, info[0].GetErrorCode());
        }
    }
}
