/*
 * Holds the settings of one end-cap lamp color as two parallel sets, a normal set and a mute set,
 * and converts them to and from a fixed-width hexadecimal text. The constructor fills both sets
 * from that color's defaults, and the setters then change single values. GetDataText encodes the
 * normal set and then the mute set in one fixed field order. RefreshData walks a text in that same
 * order to restore every field. One IsEqual overload compares two lamps field by field; the other
 * compares the encoded text with the string CIFUData holds for a chosen color.
 */
using System;
using SDManager3.Common.Settings;

namespace SDManager3.Common.Data
{
    //-----------------------------
    // 엔드캡램프 class
    //-----------------------------
    public class CEndCapLamp : CDataAddrress
    {
        //엔드캡 램프 색상
        private EEndCapLampColorSetting DeLampColor;

        //기능 우선순위
        private EEndCapLampFunc DeEndCapLampFunc;

        //출력 논리 설정
        private EOutputLogicSetting DeOutputLogicSetting;

        //지연 설정
        private EDelaySetting DeDelaySetting;

        //출력 패턴
        private EOutputPattern DeOutputPattern;

        //출력 설비 상태
        private int DiOutputModeStts;

        //점멸주기
        private String DstrFlashingCycle;

        //지연시간
        private String DstrDelayTime;

        //기능 우선순위(뮤트)
        private EEndCapLampFunc DeMuteEndCapLampFunc;

        //출력 논리 설정(뮤트)
        private EOutputLogicSetting DeMuteOutputLogicSetting;

        //지연 설정(뮤트)
        private EDelaySetting DeMuteDelaySetting;

        //출력 패턴(뮤트)
        private EOutputPattern DeMuteOutputPattern;

        //출력 설비 상태(뮤트)
        private int DiMuteOutputModeStts;

        //점멸주기(뮤트)
        private String DstrMuteFlashingCycle;

        //지연시간(뮤트)
        private String DstrMuteDelayTime;

        //기능 우선순위 초기 설정값(Red)
        private static readonly EEndCapLampFunc CeInitEndCapLampFunc_Red = EEndCapLampFunc.ENABLE;

        //출력 패턴 초기 설정값(Red)
        private static readonly EOutputPattern CeInitOutputPattern_Red = EOutputPattern.SOLID_ON;

        //출력 논리 설정 초기 설정값(Red)
        private static readonly EOutputLogicSetting CeInitOutputLogicSetting_Red = EOutputLogicSetting.REVERSAL_ENABLED;

        //지연 설정 초기 설정값(Red)
        private static readonly EDelaySetting CeInitDelaySetting_Red = EDelaySetting.NO_DELAY;

        //설비상태 초기 설정값(Red)
        private static readonly int CiInitOutputModeStts_Red = 0;

        //점멸 주기 초기 설정값(Red)
        private static readonly String CstrInitFlashingCycle_Red = "1";

        //지연 시간 초기 설정값(Red)
        private static readonly String CstrInitDelayTime_Red = decimal.Zero.ToString("F1");

        //기능 우선순위 초기 설정값(Orange)
        private static readonly EEndCapLampFunc CeInitEndCapLampFunc_Orange = EEndCapLampFunc.ENABLE;

        //출력 논리 설정 초기 설정값(Orange)
        private static readonly EOutputLogicSetting CeInitOutputLogicSetting_Orange = EOutputLogicSetting.REVERSAL_ENABLED;

        //지연 설정 초기 설정값(Orange)
        private static readonly EDelaySetting CeInitDelaySetting_Orange = EDelaySetting.NO_DELAY;

        //출력 패턴 초기 설정값(Orange)
        private static readonly EOutputPattern CeInitOutputPattern_Orange = EOutputPattern.FLASH_1;

        //설비상태 초기 설정값(Orange)
        private static readonly int CiInitOutputModeStts_Orange = 6;

        //점멸 주기 초기 설정값(Orange)
        private static readonly String CstrInitFlashingCycle_Orange = "1";

        //지연 시간 초기 설정값(Orange)
        private static readonly String CstrInitDelayTime_Orange = decimal.Zero.ToString("F1");

        //기능 우선순위 초기 설정값(Green)
        private static readonly EEndCapLampFunc CeInitEndCapLampFunc_Green = EEndCapLampFunc.ENABLE;

        //출력 논리 설정 초기 설정값(Green)
        private static readonly EOutputLogicSetting CeInitOutputLogicSetting_Green = EOutputLogicSetting.REVERSAL_DISABLED;

        //지연 설정 초기 설정값(Green)
        private static readonly EDelaySetting CeInitDelaySetting_Green = EDelaySetting.NO_DELAY;

        //출력 패턴 초기 설정값(Green)
        private static readonly EOutputPattern CeInitOutputPattern_Green = EOutputPattern.SOLID_ON;

        //설비상태 초기 설정값(Green)
        private static readonly int CiInitOutputModeStts_Green = 0;

        //점멸주기 초기 설정값(Green)
        private static readonly String CstrInitFlashingCycle_Green = "1";

        //지연 시간 초기 설정값(Green)
        private static readonly String CstrInitDelayTime_Green = decimal.Zero.ToString("F1");

        //---------------------------------------
        // 함수
        // 설명 : 생성자
        //---------------------------------------
        public CEndCapLamp(EEndCapLampColorSetting DeInEndCapLampColor)
        {
            // Records the color that picked the defaults below; GetDataText does not write it,
            // RefreshData does not read it, and neither IsEqual compares it.
            DeLampColor = DeInEndCapLampColor;

            // Each branch fills the normal and the mute set from the same color constants, so a
            // new lamp's two halves start identical. A color other than GREEN, ORANGE or RED
            // matches no branch, which leaves the enums and ints at their type defaults and the
            // string fields null.
            if (DeInEndCapLampColor == EEndCapLampColorSetting.GREEN)
            {
                // Green defaults are enabled, no output reversal, no delay, solid on, mode status
                // 0, flashing cycle "1" and delay time "0.0" (F1 with no provider, so the current
                // culture picks the decimal separator).
                DeEndCapLampFunc = CeInitEndCapLampFunc_Green;
                DeOutputLogicSetting = CeInitOutputLogicSetting_Green;
                DeDelaySetting = CeInitDelaySetting_Green;
                DeOutputPattern = CeInitOutputPattern_Green;
                DiOutputModeStts = CiInitOutputModeStts_Green;
                DstrFlashingCycle = CstrInitFlashingCycle_Green;
                DstrDelayTime = CstrInitDelayTime_Green;

                // The mute set copies the same constants; changing one set later through its
                // setters leaves the other set as it is.
                DeMuteEndCapLampFunc = CeInitEndCapLampFunc_Green;
                DeMuteOutputLogicSetting = CeInitOutputLogicSetting_Green;
                DeMuteDelaySetting = CeInitDelaySetting_Green;
                DeMuteOutputPattern = CeInitOutputPattern_Green;
                DiMuteOutputModeStts = CiInitOutputModeStts_Green;
                DstrMuteFlashingCycle = CstrInitFlashingCycle_Green;
                DstrMuteDelayTime = CstrInitDelayTime_Green;
            }
            else if (DeInEndCapLampColor == EEndCapLampColorSetting.ORANGE)
            {
                // Orange differs from green by enabling output reversal, flashing with FLASH_1 and
                // starting with mode status 6, which GetDataText writes as "06".
                DeEndCapLampFunc = CeInitEndCapLampFunc_Orange;
                DeOutputLogicSetting = CeInitOutputLogicSetting_Orange;
                DeDelaySetting = CeInitDelaySetting_Orange;
                DeOutputPattern = CeInitOutputPattern_Orange;
                DiOutputModeStts = CiInitOutputModeStts_Orange;
                DstrFlashingCycle = CstrInitFlashingCycle_Orange;
                DstrDelayTime = CstrInitDelayTime_Orange;

                DeMuteEndCapLampFunc = CeInitEndCapLampFunc_Orange;
                DeMuteOutputLogicSetting = CeInitOutputLogicSetting_Orange;
                DeMuteDelaySetting = CeInitDelaySetting_Orange;
                DeMuteOutputPattern = CeInitOutputPattern_Orange;
                DiMuteOutputModeStts = CiInitOutputModeStts_Orange;
                DstrMuteFlashingCycle = CstrInitFlashingCycle_Orange;
                DstrMuteDelayTime = CstrInitDelayTime_Orange;
            }
            else if (DeInEndCapLampColor == EEndCapLampColorSetting.RED)
            {
                // Red matches green except that output reversal is enabled.
                DeEndCapLampFunc = CeInitEndCapLampFunc_Red;
                DeOutputLogicSetting = CeInitOutputLogicSetting_Red;
                DeDelaySetting = CeInitDelaySetting_Red;
                DeOutputPattern = CeInitOutputPattern_Red;
                DiOutputModeStts = CiInitOutputModeStts_Red;
                DstrFlashingCycle = CstrInitFlashingCycle_Red;
                DstrDelayTime = CstrInitDelayTime_Red;

                DeMuteEndCapLampFunc = CeInitEndCapLampFunc_Red;
                DeMuteOutputLogicSetting = CeInitOutputLogicSetting_Red;
                DeMuteDelaySetting = CeInitDelaySetting_Red;
                DeMuteOutputPattern = CeInitOutputPattern_Red;
                DiMuteOutputModeStts = CiInitOutputModeStts_Red;
                DstrMuteFlashingCycle = CstrInitFlashingCycle_Red;
                DstrMuteDelayTime = CstrInitDelayTime_Red;
            }
        }

        //---------------------------------------
        // 함수
        // 설명 : 기능 우선순위 반환함수
        //---------------------------------------
        public EEndCapLampFunc GetEndCapLampFunc()
        {
            return DeEndCapLampFunc;
        }

        //---------------------------------------
        // 함수
        // 설명 : 비교함수
        //---------------------------------------
        public bool IsEqual(CEndCapLamp DclCheckObj)
        {
            // Starts true and is cleared by any mismatch; nothing returns early, so every check
            // runs even after one has failed.
            bool blnIsEqual = true;

            // A null argument throws here, and so does a numeric string that double.Parse cannot
            // read; the catch below turns either into false, so no exception leaves the method.
            try
            {
                // The lamp color is not compared, so two lamps of different colors with the same
                // settings count as equal.
                if (DeEndCapLampFunc != DclCheckObj.GetEndCapLampFunc())
                {
                    blnIsEqual = false;
                }
                if (DeOutputLogicSetting != DclCheckObj.GetOutputLogicSetting())
                {
                    blnIsEqual = false;
                }
                if (DeDelaySetting != DclCheckObj.GetDelaySetting())
                {
                    blnIsEqual = false;
                }
                if (DeOutputPattern != DclCheckObj.GetOutputPattern())
                {
                    blnIsEqual = false;
                }
                if (DiOutputModeStts != DclCheckObj.GetOutputModeStts())
                {
                    blnIsEqual = false;
                }
                // Flashing cycle and delay time are stored as text, so they are compared as parsed
                // numbers: "0" and "0.0" are equal here although their strings differ.
                if (double.Parse(DstrFlashingCycle) != double.Parse(DclCheckObj.GetFlashingCycle()))
                {
                    blnIsEqual = false;
                }
                if (double.Parse(DstrDelayTime) != double.Parse(DclCheckObj.GetDelayTime()))
                {
                    blnIsEqual = false;
                }

                // The mute set goes through the same seven checks as the normal set.
                if (DeMuteEndCapLampFunc != DclCheckObj.GetMuteEndCapLampFunc())
                {
                    blnIsEqual = false;
                }
                if (DeMuteOutputLogicSetting != DclCheckObj.GetMuteOutputLogicSetting())
                {
                    blnIsEqual = false;
                }
                if (DeMuteDelaySetting != DclCheckObj.GetMuteDelaySetting())
                {
                    blnIsEqual = false;
                }
                if (DeMuteOutputPattern != DclCheckObj.GetMuteOutputPattern())
                {
                    blnIsEqual = false;
                }
                if (DiMuteOutputModeStts != DclCheckObj.GetMuteOutputModeStts())
                {
                    blnIsEqual = false;
                }
                if (double.Parse(DstrMuteFlashingCycle) != double.Parse(DclCheckObj.GetMuteFlashingCycle()))
                {
                    blnIsEqual = false;
                }
                if (double.Parse(DstrMuteDelayTime) != double.Parse(DclCheckObj.GetMuteDelayTime()))
                {
                    blnIsEqual = false;
                }
            }
            catch
            {
                blnIsEqual = false;
            }

            return blnIsEqual;
        }

        //---------------------------------------
        // Setter & Getter
        //---------------------------------------
        public void SetEndCapLampFunc(EEndCapLampFunc DeInEndCapLampFunc)
        {
            DeEndCapLampFunc = DeInEndCapLampFunc;
        }

        public EOutputLogicSetting GetOutputLogicSetting()
        {
            return DeOutputLogicSetting;
        }

        public void SetOutputLogicSetting(EOutputLogicSetting DeInOutputLogicSetting)
        {
            DeOutputLogicSetting = DeInOutputLogicSetting;
        }

        public EDelaySetting GetDelaySetting()
        {
            return DeDelaySetting;
        }

        public void SetDelaySetting(EDelaySetting DeInDelaySetting)
        {
            DeDelaySetting = DeInDelaySetting;
        }

        public EOutputPattern GetOutputPattern()
        {
            return DeOutputPattern;
        }

        public void SetOutputPattern(EOutputPattern DeInOutputPattern)
        {
            DeOutputPattern = DeInOutputPattern;
        }

        public int GetOutputModeStts()
        {
            return DiOutputModeStts;
        }

        /// <summary>
        /// Stored as given; GetDataText writes it with X2, so 6 becomes "06" and 255 becomes "FF".
        /// </summary>
        public void SetOutputModeStts(int DiInOutputModeStts)
        {
            DiOutputModeStts = DiInOutputModeStts;
        }

        public String GetFlashingCycle()
        {
            return DstrFlashingCycle;
        }

        /// <summary>
        /// No check is made here. GetDataText passes this text to int.Parse, so it must be a whole
        /// number such as "3"; "1.5" would throw there.
        /// </summary>
        public void SetFlashingCycle(String DstrInFlashingCycle)
        {
            DstrFlashingCycle = DstrInFlashingCycle;
        }

        public String GetDelayTime()
        {
            return DstrDelayTime;
        }

        /// <summary>
        /// The text must parse as a decimal. GetDataText multiplies it by 100 and keeps only the
        /// whole part, so "1.234" gives 123.4 and is sent as 123.
        /// </summary>
        public void SetDelayTime(String DstrInDelayTime)
        {
            DstrDelayTime = DstrInDelayTime;
        }

        public EEndCapLampFunc GetMuteEndCapLampFunc()
        {
            return DeMuteEndCapLampFunc;
        }

        public void SetMuteEndCapLampFunc(EEndCapLampFunc DeInEndCapLampFunc)
        {
            DeMuteEndCapLampFunc = DeInEndCapLampFunc;
        }

        public EOutputLogicSetting GetMuteOutputLogicSetting()
        {
            return DeMuteOutputLogicSetting;
        }

        public void SetMuteOutputLogicSetting(EOutputLogicSetting DeInOutputLogicSetting)
        {
            DeMuteOutputLogicSetting = DeInOutputLogicSetting;
        }

        public EDelaySetting GetMuteDelaySetting()
        {
            return DeMuteDelaySetting;
        }

        public void SetMuteDelaySetting(EDelaySetting DeInDelaySetting)
        {
            DeMuteDelaySetting = DeInDelaySetting;
        }

        public EOutputPattern GetMuteOutputPattern()
        {
            return DeMuteOutputPattern;
        }

        public void SetMuteOutputPattern(EOutputPattern DeInOutputPattern)
        {
            DeMuteOutputPattern = DeInOutputPattern;
        }

        public int GetMuteOutputModeStts()
        {
            return DiMuteOutputModeStts;
        }

        public void SetMuteOutputModeStts(int DiInOutputModeStts)
        {
            DiMuteOutputModeStts = DiInOutputModeStts;
        }

        public String GetMuteFlashingCycle()
        {
            return DstrMuteFlashingCycle;
        }

        public void SetMuteFlashingCycle(String DstrInFlashingCycle)
        {
            DstrMuteFlashingCycle = DstrInFlashingCycle;
        }

        public String GetMuteDelayTime()
        {
            return DstrMuteDelayTime;
        }

        public void SetMuteDelayTime(String DstrInDelayTime)
        {
            DstrMuteDelayTime = DstrInDelayTime;
        }

        //---------------------------------------
        // 함수
        // 설명 : 전송을 위한 Text 생성 함수
        //---------------------------------------
        public String GetDataText()
        {
            // Builds the text in the exact order RefreshData reads it. Each half, normal then
            // mute, holds function, output logic, delay setting and output pattern as two-digit
            // codes, then mode status and flashing cycle as two hex digits, then delay time as
            // four. With the orange defaults each half is "01010001060A0000", 16 characters.
            String strResult;

            //기능 우선순위
            if (DeEndCapLampFunc == EEndCapLampFunc.ENABLE)
            {
                // Only ENABLE is sent as "01"; every other value is sent as "00".
                strResult = "01";
            }
            else
            {
                strResult = "00";
            }

            //출력 논리 설정
            if (DeOutputLogicSetting == EOutputLogicSetting.REVERSAL_DISABLED)
            {
                // Only REVERSAL_DISABLED is sent as "00"; any other value is sent as "01".
                strResult += "00";
            }
            else
            {
                strResult += "01";
            }

            //지연 설정
            if (DeDelaySetting == EDelaySetting.NO_DELAY)
            {
                strResult += "00";
            }
            else if (DeDelaySetting == EDelaySetting.ON_DELAY)
            {
                strResult += "01";
            }
            else
            {
                // Any delay setting other than NO_DELAY and ON_DELAY, such as OFF_DELAY, is sent
                // as "02", and RefreshData reads "02" back as OFF_DELAY.
                strResult += "02";
            }

            //출력 패턴
            if (DeOutputPattern == EOutputPattern.SOLID_ON)
            {
                strResult += "00";
            }
            else if (DeOutputPattern == EOutputPattern.FLASH_1)
            {
                strResult += "01";
            }
            else if (DeOutputPattern == EOutputPattern.FLASH_2)
            {
                strResult += "02";
            }
            else
            {
                // Every pattern other than the first three is sent as "03", which reads back as
                // FLASH_3.
                strResult += "03";
            }

            //출력 설비 상태
            strResult += DiOutputModeStts.ToString("X2");

            //점멸 주기
            strResult += (int.Parse(DstrFlashingCycle) * 10).ToString("X2");

            //지연 시간
            String strTmp = ((int)(decimal.Parse(DstrDelayTime) * new decimal(100))).ToString("X4");

            // Above, the flashing cycle is sent as ten times its value in two hex digits ("3"
            // gives 30, "1E"). The delay time is scaled by 100 and truncated into four hex digits.
            // These two lines put the low byte first, so "2.5" gives 250, "00FA", sent as "FA00".
            strResult += strTmp.Substring(2, 2);
            strResult += strTmp.Substring(0, 2);

            //기능 우선순위
            if (DeMuteEndCapLampFunc == EEndCapLampFunc.ENABLE)
            {
                // The mute half repeats the same encoding on the mute fields and starts at
                // character 16 of the result.
                strResult += "01";
            }
            else
            {
                strResult += "00";
            }

            //출력 논리 설정
            if (DeMuteOutputLogicSetting == EOutputLogicSetting.REVERSAL_DISABLED)
            {
                strResult += "00";
            }
            else
            {
                strResult += "01";
            }

            //지연 설정
            if (DeMuteDelaySetting == EDelaySetting.NO_DELAY)
            {
                strResult += "00";
            }
            else if (DeMuteDelaySetting == EDelaySetting.ON_DELAY)
            {
                strResult += "01";
            }
            else
            {
                strResult += "02";
            }

            //출력 패턴
            if (DeMuteOutputPattern == EOutputPattern.SOLID_ON)
            {
                strResult += "00";
            }
            else if (DeMuteOutputPattern == EOutputPattern.FLASH_1)
            {
                strResult += "01";
            }
            else if (DeMuteOutputPattern == EOutputPattern.FLASH_2)
            {
                strResult += "02";
            }
            else
            {
                strResult += "03";
            }

            //출력 설비 상태
            strResult += DiMuteOutputModeStts.ToString("X2");

            //점멸 주기
            strResult += (int.Parse(DstrMuteFlashingCycle) * 10).ToString("X2");

            //지연 시간

            strTmp = ((int)(decimal.Parse(DstrMuteDelayTime) * new decimal(100))).ToString("X4");

            // Uses the same low-byte-first swap as the normal delay time.
            strResult += strTmp.Substring(2, 2);
            strResult += strTmp.Substring(0, 2);


            // When the mode status and ten times the flashing cycle are below 256 and the scaled
            // delay is below 65536, the text is 32 characters, the layout RefreshData expects.
            return strResult;
        }

        //---------------------------------------
        // 함수
        // 설명 : 비교 함수
        //---------------------------------------
        public bool IsEqual(EEndCapLampColorSetting DeIdx)
        {
            // Stays false for a color other than RED, ORANGE or GREEN, since no branch then runs.
            bool blnIsEqual = false;

            if (DeIdx == EEndCapLampColorSetting.RED)
            {
                // Compares the whole encoded text, both halves, with the string CIFUData holds for
                // the requested color. The requested color, not this lamp's own color, chooses
                // that string. The comparison is ordinal and case-sensitive, so a stored "0a"
                // would not match the "0A" that X2 produces.
                blnIsEqual = CIFUData.DstrEndCapLampRed.Equals(GetDataText());
            }
            else if (DeIdx == EEndCapLampColorSetting.ORANGE)
            {
                blnIsEqual = CIFUData.DstrEndCapLampOrange.Equals(GetDataText());
            }
            else if (DeIdx == EEndCapLampColorSetting.GREEN)
            {
                blnIsEqual = CIFUData.DstrEndCapLampGreen.Equals(GetDataText());
            }

            return blnIsEqual;
        }

        //---------------------------------------
        // 함수
        // 설명 : Text 기반으로 데이터 갱신
        //---------------------------------------
        public void RefreshData(String DstrDataText)
        {
            // iIdx is a cursor that moves forward by each field's width, so the fields must be
            // read in the order GetDataText writes them. The CiSizeof widths must match the two or
            // four characters written there. A text shorter than the layout makes Substring throw
            // ArgumentOutOfRangeException, and any fields read before that point stay updated.
            int iIdx = 0;
            String strTmp = DstrDataText.Substring(iIdx, CiSizeofFuncPriority);

            //기능 우선순위
            if (strTmp == "00")
            {
                // Only "00" disables; any other code enables, not just "01".
                DeEndCapLampFunc = EEndCapLampFunc.DISABLED;
            }
            else
            {
                DeEndCapLampFunc = EEndCapLampFunc.ENABLE;
            }

            //출력 논리 설정
            iIdx += CiSizeofFuncPriority;
            strTmp = DstrDataText.Substring(iIdx, CiSizeofOutputLogicSetting);

            if (strTmp == "00")
            {
                // Only "00" turns reversal off; any other code turns it on.
                DeOutputLogicSetting = EOutputLogicSetting.REVERSAL_DISABLED;
            }
            else
            {
                DeOutputLogicSetting = EOutputLogicSetting.REVERSAL_ENABLED;
            }

            //지연 설정
            iIdx += CiSizeofOutputLogicSetting;
            strTmp = DstrDataText.Substring(iIdx, CiSizeofDelaySetting);

            if (strTmp == "00")
            {
                DeDelaySetting = EDelaySetting.NO_DELAY;
            }
            else if (strTmp == "01")
            {
                DeDelaySetting = EDelaySetting.ON_DELAY;
            }
            else
            {
                // Any code other than "00" or "01" is taken as OFF_DELAY.
                DeDelaySetting = EDelaySetting.OFF_DELAY;
            }

            //출력 패턴
            iIdx += CiSizeofDelaySetting;
            strTmp = DstrDataText.Substring(iIdx, CiSizeofOutputPattern);

            if (strTmp == "00")
            {
                DeOutputPattern = EOutputPattern.SOLID_ON;
            }
            else if (strTmp == "01")
            {
                DeOutputPattern = EOutputPattern.FLASH_1;
            }
            else if (strTmp == "02")
            {
                DeOutputPattern = EOutputPattern.FLASH_2;
            }
            else
            {
                // Any code other than "00", "01" or "02" becomes FLASH_3.
                DeOutputPattern = EOutputPattern.FLASH_3;
            }

            //출력 설비 상태
            iIdx += CiSizeofOutputPattern;
            // Convert accepts the "0x" prefix when the base is 16, so "0x06" gives 6; two hex
            // digits cover 0 to 255.
            strTmp = "0x" + DstrDataText.Substring(iIdx, CiSizeofOutputMode);

            DiOutputModeStts = Convert.ToInt16(strTmp, 16);

            //점멸 주기
            iIdx += CiSizeofOutputMode;
            strTmp = "0x" + DstrDataText.Substring(iIdx, CiSizeofFlashingCycleTime);

            int iFlashingCycle = Convert.ToInt32(strTmp, 16);

            // Integer division undoes the factor of ten, so "1E" (30) gives "3", and an uneven
            // "25" (37) also gives "3".
            DstrFlashingCycle = (iFlashingCycle / 10).ToString("D");

            //지연 시간
            iIdx += CiSizeofFlashingCycleTime;
            strTmp = DstrDataText.Substring(iIdx, CiSizeofDelayTime);

            // Swaps the byte pairs back so the high byte comes first: "FA00" becomes "0x00FA",
            // which is 250.
            strTmp = "0x" + strTmp.Substring(2, 2) + strTmp.Substring(0, 2);

            int iDelayTime = Convert.ToInt16(strTmp, 16);

            // 250 divided by 100 is 2.5, formatted with one decimal in the current culture as
            // "2.5"; F1 does not keep a second decimal place.
            DstrDelayTime = ((decimal)iDelayTime / new decimal(100)).ToString("F1");



            //기능 우선순위
            iIdx += CiSizeofDelayTime;
            // The mute half starts right after the normal delay time and is decoded by the same
            // rules.
            strTmp = DstrDataText.Substring(iIdx, CiSizeofFuncPriority);
            if (strTmp == "00")
            {
                DeMuteEndCapLampFunc = EEndCapLampFunc.DISABLED;
            }
            else
            {
                DeMuteEndCapLampFunc = EEndCapLampFunc.ENABLE;
            }

            //출력 논리 설정
            iIdx += CiSizeofFuncPriority;
            strTmp = DstrDataText.Substring(iIdx, CiSizeofOutputLogicSetting);

            if (strTmp == "00")
            {
                DeMuteOutputLogicSetting = EOutputLogicSetting.REVERSAL_DISABLED;
            }
            else
            {
                DeMuteOutputLogicSetting = EOutputLogicSetting.REVERSAL_ENABLED;
            }

            //지연 설정
            iIdx += CiSizeofOutputLogicSetting;
            strTmp = DstrDataText.Substring(iIdx, CiSizeofDelaySetting);

            if (strTmp == "00")
            {
                DeMuteDelaySetting = EDelaySetting.NO_DELAY;
            }
            else if (strTmp == "01")
            {
                DeMuteDelaySetting = EDelaySetting.ON_DELAY;
            }
            else
            {
                DeMuteDelaySetting = EDelaySetting.OFF_DELAY;
            }

            //출력 패턴
            iIdx += CiSizeofDelaySetting;
            strTmp = DstrDataText.Substring(iIdx, CiSizeofOutputPattern);

            if (strTmp == "00")
            {
                DeMuteOutputPattern = EOutputPattern.SOLID_ON;
            }
            else if (strTmp == "01")
            {
                DeMuteOutputPattern = EOutputPattern.FLASH_1;
            }
            else if (strTmp == "02")
            {
                DeMuteOutputPattern = EOutputPattern.FLASH_2;
            }
            else
            {
                DeMuteOutputPattern = EOutputPattern.FLASH_3;
            }

            //출력 설비 상태
            iIdx += CiSizeofOutputPattern;
            strTmp = "0x" + DstrDataText.Substring(iIdx, CiSizeofOutputMode);

            DiMuteOutputModeStts = Convert.ToInt16(strTmp, 16);

            //점멸 주기
            iIdx += CiSizeofOutputMode;
            strTmp = "0x" + DstrDataText.Substring(iIdx, CiSizeofFlashingCycleTime);

            iFlashingCycle = Convert.ToInt32(strTmp, 16);

            DstrMuteFlashingCycle = (iFlashingCycle / 10).ToString("D");

            //지연 시간
            iIdx += CiSizeofFlashingCycleTime;
            strTmp = DstrDataText.Substring(iIdx, CiSizeofDelayTime);

            strTmp = "0x" + strTmp.Substring(2, 2) + strTmp.Substring(0, 2);

            // Uses the same byte swap and parse as the normal delay time.
            iDelayTime = Convert.ToInt16(strTmp, 16);

            // Unlike the constructor, this method never touches DeLampColor, so the lamp keeps its
            // color whatever text is loaded.
            DstrMuteDelayTime = ((decimal)iDelayTime / new decimal(100)).ToString("F1");
        }
    }
}
