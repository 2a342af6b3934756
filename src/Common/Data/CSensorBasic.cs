/*
 * Holds the base information for one sensor channel and converts it between field values and a hex
 * text block. RefreshData walks an offset through the block using the CDataAddrress widths, and
 * fills the fields through private helpers that map the pitch, special and remodeled model codes
 * to enums. GetDataText writes the fields back in the same order. Two-byte version fields are read
 * and written low byte first. Special and model codes that are not listed are kept as raw text so
 * they go back out unchanged.
 */
using System;

namespace SDManager3.Common.Data
{
    public class CSensorBasic : CDataAddrress
    {
        /// <summary>
        /// Every field is public, so the setters are not the only way to change state. StrPitch is
        /// filled only by GetDataText, and DeSensorEditable only by RefreshData.
        /// </summary>
        public int DiChannel;
        public int DiPh;
        public int DiBeamsNum;
        public Common.Settings.ESensorPitch DePitch;
        public string StrPitch;
        public int DiSoftwareVersion;
        public int DiSoftwareModel;
        public string StrSensorForm;
        /// <summary>
        /// DeSensorModel is MODEL_0x00 or OTHER; for OTHER, StrSensorModel holds the raw code that
        /// GetSensorModelHex sends back.
        /// </summary>
        public Common.Settings.ESensorModel DeSensorModel;
        public string StrSensorModel;
        public Common.Settings.ESensorSpecial DeSensorSpecial;
        public string StrSensorSpecial;
        public Common.Settings.ESensorParameterEditable DeSensorEditable;
        public int DiParameterVersion;

        /// <summary>
        /// 생성자
        /// </summary>
        public CSensorBasic(int DiInChannel)
        {
            DiChannel = DiInChannel;
            StrSensorForm = "00";
            DiBeamsNum = 0;
            // StrSensorModel and StrPitch are not set here. MODEL_0x00 does not need
            // StrSensorModel, and GetDataText assigns StrPitch for each listed pitch.
            DePitch = Common.Settings.ESensorPitch.MOS14;
            DeSensorSpecial = Common.Settings.ESensorSpecial.STANDARD;
            DeSensorModel = Common.Settings.ESensorModel.MODEL_0x00;
            DiSoftwareVersion = 0;
            DiSoftwareModel = 0;
            DiParameterVersion = 0;
            DiPh = 0;
            StrSensorSpecial = "00";
        }

        public void SetParameterVersion(int DiInParameterVersion)
        {
            DiParameterVersion = DiInParameterVersion;
        }
        public int GetParameterVersion()
        {
            return DiParameterVersion;
        }

        public void SetPh(int DiInPh)
        {
            DiPh = DiInPh;
        }
        public int GetPh()
        {
            return DiPh;
        }

        public int GetChannel()
        {
            return DiChannel;
        }
        public void SetChannel(int DiInChannel)
        {
            DiChannel = DiInChannel;
        }

        public string GetSensorForm()
        {
            return StrSensorForm;
        }
        public void SetSensorForm(string StrInSensorForm)
        {
            StrSensorForm = StrInSensorForm;
        }

        public int GetBeamsNum()
        {
            return DiBeamsNum;
        }
        public void SetBeamsNum(int DiInBeamsNum)
        {
            DiBeamsNum = DiInBeamsNum;
        }

        public Common.Settings.ESensorPitch GetPitch()
        {
            return DePitch;
        }
        /// <summary>
        /// 피치 정보를 바이트 문자열로 조회 한다.
        /// </summary>
        /// <returns></returns>
        public string GetPitchHex()
        {
            // An unlisted pitch value returns an empty string. The codes here must stay the same
            // as in SetPitch, getPitchWithData and GetDataText, which carry the same table.
            string StrReturn = "";
            if (DePitch == Common.Settings.ESensorPitch.MOS14)
            {
                StrReturn = "00";
            }
            else if (DePitch == Common.Settings.ESensorPitch.MOS25)
            {
                StrReturn = "18";
            }
            else if (DePitch == Common.Settings.ESensorPitch.MOS45)
            {
                StrReturn = "19";
            }
            else if (DePitch == Common.Settings.ESensorPitch.MOS85)
            {
                StrReturn = "1B";
            }
            else if( DePitch == Common.Settings.ESensorPitch.BODY300 )
            {
                StrReturn = "70";
            }
            else if (DePitch == Common.Settings.ESensorPitch.BODY400)
            {
                StrReturn = "71";
            }
            else if (DePitch == Common.Settings.ESensorPitch.BODY500)
            {
                StrReturn = "72";
            }
            else if (DePitch == Common.Settings.ESensorPitch.BODY600)
            {
                StrReturn = "73";            
            }

            return StrReturn;
        }
        public void SetPitch(string DeInPitch)
        {
            // A code that is not listed leaves the current pitch unchanged.
            switch (DeInPitch)
            {
                case "00":
                    DePitch = Common.Settings.ESensorPitch.MOS14;
                    break;
                case "18":
                    DePitch = Common.Settings.ESensorPitch.MOS25;
                    break;
                case "19" :
                    DePitch = Common.Settings.ESensorPitch.MOS45;
                    break;
                case "1B" :
                    DePitch = Common.Settings.ESensorPitch.MOS85;
                    break;
                case "70":
                    DePitch = Common.Settings.ESensorPitch.BODY300;
                    break;
                case "71":
                    DePitch = Common.Settings.ESensorPitch.BODY400;
                    break;
                case "72":
                    DePitch = Common.Settings.ESensorPitch.BODY500;
                    break;
                case "73":
                    DePitch = Common.Settings.ESensorPitch.BODY600;
                    break;
            }
        }
        public Common.Settings.ESensorSpecial GetSensorSpecial()
        {
            return DeSensorSpecial;
        }
        public void SetSensorSpecial(Common.Settings.ESensorSpecial StrInSensorSpecial)
        {
            DeSensorSpecial = StrInSensorSpecial;
        }

        public Common.Settings.ESensorModel GetSensorModel()
        {
            return DeSensorModel;
        }
        public void SetSensorModel(Common.Settings.ESensorModel DeInSensorModel)
        {
            DeSensorModel = DeInSensorModel;
        }

        public int GetSoftwareVersion()
        {
            return DiSoftwareVersion;
        }
        public void SetSoftwareVersion(int DiInSoftwareVersion)
        {
            DiSoftwareVersion = DiInSoftwareVersion;
        }

        public int GetSoftwareModel()
        {
            return DiSoftwareModel;
        }
        public void SetSoftwareModel(int DiInSoftwareModel)
        {
            DiSoftwareModel = DiInSoftwareModel;
        }

        /// <summary>
        /// Gives the pitch as a number: 14, 25, 45 or 85 for the MOS values, 300 to 600 for the
        /// BODY values, and 0 for any other.
        /// </summary>
        public int GetPitchInteger()
        {
            int DiReturn = 0;

            if (DePitch == Common.Settings.ESensorPitch.MOS14)
            {
                DiReturn = 14;
            }
            else if (DePitch == Common.Settings.ESensorPitch.MOS25)
            {
                DiReturn = 25;
            }
            else if (DePitch == Common.Settings.ESensorPitch.MOS45)
            {
                DiReturn = 45;
            }
            else if (DePitch == Common.Settings.ESensorPitch.MOS85)
            {
                DiReturn = 85;
            }
            else if (DePitch == Common.Settings.ESensorPitch.BODY300)
            {
                DiReturn = 300;
            }
            else if (DePitch == Common.Settings.ESensorPitch.BODY400)
            {
                DiReturn = 400;
            }
            else if (DePitch == Common.Settings.ESensorPitch.BODY500)
            {
                DiReturn = 500;
            }
            else if (DePitch == Common.Settings.ESensorPitch.BODY600)
            {
                DiReturn = 600;
            }
            return DiReturn;
        }

        /// <summary>
        /// 기본 정보를 조회 한다.
        /// </summary>
        /// <returns></returns>
        public string GetDataText()
        {
            string DstrData;

            // The base model field is rebuilt from the two characters RefreshData kept, followed
            // by "00".
            DstrData = StrSensorForm;
            DstrData = DstrData + "00";
            // The beam count is written as two hex characters, so 16 gives "10"; a count above 255
            // would make the text longer.
            DstrData = DstrData + DiBeamsNum.ToString("X2");

            // For a pitch outside this list StrPitch keeps whatever an earlier call left in it.
            switch (DePitch)
            {
                case Common.Settings.ESensorPitch.BODY300 : StrPitch = "70"; break;
                case Common.Settings.ESensorPitch.BODY400 : StrPitch = "71"; break;
                case Common.Settings.ESensorPitch.BODY500 : StrPitch = "72"; break;
                case Common.Settings.ESensorPitch.BODY600 : StrPitch = "73"; break;
                case Common.Settings.ESensorPitch.MOS14 : StrPitch = "00"; break;
                case Common.Settings.ESensorPitch.MOS25: StrPitch = "18"; break;
                case Common.Settings.ESensorPitch.MOS45: StrPitch = "19"; break;
                case Common.Settings.ESensorPitch.MOS85: StrPitch = "1B"; break;
            }

            DstrData = DstrData + StrPitch;
            // For OTHER this writes the raw special code kept by RefreshData or
            // SetSensorSpecialHex.
            DstrData = DstrData + GetSensorSpecialHex();
            // For a model other than MODEL_0x00 this uses the raw code kept by RefreshData or
            // SetSensorModelHex. It is null if neither has run.
            DstrData = DstrData + GetSensorModelHex();
            DstrData = DstrData + "00";                                   // 조정 플래그
            // The parameter version is written as two hex characters, which RefreshData reads back
            // with base 16.
            DstrData = DstrData + DiParameterVersion.ToString("X2");   // 파라미터 버전

            // Software version 258 (0x0102) gives "0102" and is sent as "0201".
            string DstrDataTemp = DiSoftwareVersion.ToString("X4");       // 소프트웨어 버전
            DstrData = DstrData + DstrDataTemp.Substring(2, 2);
            DstrData = DstrData + DstrDataTemp.Substring(0, 2);

            // Sent low byte first, as RefreshData reads it.
            DstrDataTemp = DiSoftwareModel.ToString("X4");              // 소프트웨어 모델
            DstrData = DstrData + DstrDataTemp.Substring(2, 2);
            DstrData = DstrData + DstrDataTemp.Substring(0, 2);

            return DstrData;
        }
        /// <summary>
        /// 특수 사양 입력
        /// </summary>
        /// <param name="strInSensorSpecialHex"></param>
        public void SetSensorSpecialHex(string strInSensorSpecialHex)
        {
            // Any code that is not listed becomes OTHER; the code itself is kept, and OTHER is
            // written back with it.
            StrSensorSpecial = strInSensorSpecialHex;
            // Uses the same code table as getSpecialWithData and GetSensorSpecialHex, so a listed
            // code comes back out as the same text.
            switch (strInSensorSpecialHex)
            {
                case "00":
                    DeSensorSpecial = Common.Settings.ESensorSpecial.STANDARD;
                    break;
                case "82":
                    DeSensorSpecial = Common.Settings.ESensorSpecial.SELROZO;
                    break;
                case "01":
                    DeSensorSpecial = Common.Settings.ESensorSpecial.KOREA_S_MAEK;
                    break;
                case "81":
                    DeSensorSpecial = Common.Settings.ESensorSpecial.BRASATRO;
                    break;
                default:
                    DeSensorSpecial = Common.Settings.ESensorSpecial.OTHER;
                    break;
            }
        }
        public string GetSensorSpecialHex()
        {
            string StrReturn = "";
            // An enum value not listed here returns an empty string, which makes GetDataText's
            // text two characters shorter.
            switch (DeSensorSpecial)
            {
                case Common.Settings.ESensorSpecial.STANDARD:
                    StrReturn = "00";
                    break;
                case Common.Settings.ESensorSpecial.SELROZO:
                    StrReturn = "82";
                    break;
                case Common.Settings.ESensorSpecial.KOREA_S_MAEK:
                    StrReturn = "01";
                    break;
                case Common.Settings.ESensorSpecial.BRASATRO:
                    StrReturn = "81";
                    break;
                // OTHER gives back the code that was read.
                case Common.Settings.ESensorSpecial.OTHER:
                    StrReturn = StrSensorSpecial;
                    break;
            }

            return StrReturn;
        }
        /// <summary>
        /// Like getRemodelWithData, this keeps the raw code so that GetSensorModelHex can send it
        /// back unchanged.
        /// </summary>
        public void SetSensorModelHex(string strInSensorModelHex)
        {
            StrSensorModel = strInSensorModelHex;
            // Only "00" is a known model; any other code becomes OTHER.
            if (strInSensorModelHex == "00")
            {
                DeSensorModel = Common.Settings.ESensorModel.MODEL_0x00;
            }
            else
            {
                DeSensorModel = Common.Settings.ESensorModel.OTHER;
            }
        }
        public string GetSensorModelHex()
        {
            string StrReturn = "";
            if (DeSensorModel == Common.Settings.ESensorModel.MODEL_0x00)
            {
                StrReturn = StrReturn + "00";
            }
            else
            {
                StrReturn = StrReturn + StrSensorModel;
            }
            return StrReturn;
        }

        /// <summary>
        /// Fields are read in a fixed order, and each step adds its field width to IdxAddr.
        /// Changing a width or dropping a step shifts every field after it.
        /// </summary>
        public void RefreshData(string DataText)
        {
            string DstrTemp;
            int IdxAddr = 0;

            // 1.기본센서 모델
            DstrTemp = getSensorFormWithData(DataText, IdxAddr);
            IdxAddr += CDataAddrress.CiBaseBaseModel;
            // 2.광선 개수
            DstrTemp = "0x" + DataText.Substring(IdxAddr, CDataAddrress.CiBaseNumberofBeams);
            // "0x10" gives 16 beams.
            DiBeamsNum = Convert.ToInt16(DstrTemp, 16);
            IdxAddr += CDataAddrress.CiBaseNumberofBeams;

            // 3.광피치
            DstrTemp = getPitchWithData(DataText, IdxAddr, DstrTemp);
            // The pitch helper reads its field from the current offset itself, so the offset moves
            // only after the call. An unlisted pitch code leaves DePitch as it was.
            IdxAddr += CDataAddrress.CiBaseGap;

            // 4.특수사양
            DstrTemp = getSpecialWithData(DataText, IdxAddr, DstrTemp);
            // The special code is also read as a bit field: when bit 0x08 is set the parameters
            // are read-only. For example "0A" gives read-only, while "81" and "82" give writable.
            getEditableFlagWithData(DstrTemp);
            IdxAddr += CDataAddrress.CiBaseSpecialCustomer;

            // 5.개조된 모델
            DstrTemp = getRemodelWithData(DataText, IdxAddr, DstrTemp);
            // After this step IdxAddr points at the reserved field.
            IdxAddr += CDataAddrress.CiBaseRemodeledModel;

            // Skips the reserved field between the remodeled model and the parameter version.
            IdxAddr += CDataAddrress.CiBaseReserved1;

            // 6.파라미터 버전
            DstrTemp = "0x" + DataText.Substring(IdxAddr, CDataAddrress.CiBaseParameterVersion);
            // "0x05" gives parameter version 5.
            DiParameterVersion = Convert.ToInt16(DstrTemp, 16);
            IdxAddr += CDataAddrress.CiBaseParameterVersion;

            // 7.소프트 버전
            DstrTemp = DataText.Substring(IdxAddr, CDataAddrress.CiBaseSoftwareVersion);
            string DstrTempValue = "0x" + DstrTemp.Substring(2, 2) + DstrTemp.Substring(0, 2);
            // Low byte first: "0201" becomes 0x0102 = 258, which matches what GetDataText writes.
            DiSoftwareVersion = Convert.ToInt16(DstrTempValue, 16);
            IdxAddr += CDataAddrress.CiBaseSoftwareVersion;

            // 8.소프트 모델
            DstrTemp = DataText.Substring(IdxAddr, CDataAddrress.CiBaseSoftwareModel);
            string DstrTempValue2 = "0x" + DstrTemp.Substring(2, 2) + DstrTemp.Substring(0, 2);
            // Parsed as byte-swapped hex, as GetDataText writes this field.
            DiSoftwareModel = Convert.ToInt16(DstrTempValue2, 16);
            IdxAddr += CDataAddrress.CiBaseSoftwareModel;
        }

        /// <summary>
        /// The DstrTemp argument is overwritten at once, and only the returned field text matters.
        /// The raw code is stored so that OTHER can be sent back unchanged.
        /// </summary>
        private string getRemodelWithData(string DataText, int IdxAddr, string DstrTemp)
        {
            DstrTemp = DataText.Substring(IdxAddr, CDataAddrress.CiBaseRemodeledModel);
            if (DstrTemp == "00")
            {
                DeSensorModel = Common.Settings.ESensorModel.MODEL_0x00;
            }
            else
            {
                DeSensorModel = Common.Settings.ESensorModel.OTHER;
            }

            StrSensorModel = DstrTemp;
            return DstrTemp;
        }

        /// <summary>
        /// This is the only place DeSensorEditable is assigned, so it reflects the last RefreshData
        /// call.
        /// </summary>
        private void getEditableFlagWithData(string DstrTemp)
        {
            // Convert.ToUInt32 with base 16 throws on text that is not hex.
            int i32Temp = (int)Convert.ToUInt32(DstrTemp, 16);
            if ((i32Temp & 0x08) == 0x08)
            {
                DeSensorEditable = Common.Settings.ESensorParameterEditable.PARAMETER_READONLY;
            }
            else
            {
                DeSensorEditable = Common.Settings.ESensorParameterEditable.PARAMETER_WRITE;
            }
        }

        private string getSpecialWithData(string DataText, int IdxAddr,string DstrTemp)
        {
            // The listed codes match SetSensorSpecialHex; any other code becomes OTHER.
            DstrTemp = DataText.Substring(IdxAddr, CDataAddrress.CiBaseSpecialCustomer);
            if (DstrTemp == "00")
            {
                DeSensorSpecial = Common.Settings.ESensorSpecial.STANDARD;
            }
            else if (DstrTemp == "01")
            {
                DeSensorSpecial = Common.Settings.ESensorSpecial.KOREA_S_MAEK;
            }
            else if (DstrTemp == "81")
            {
                DeSensorSpecial = Common.Settings.ESensorSpecial.BRASATRO;
            }
            else if (DstrTemp == "82")
            {
                DeSensorSpecial = Common.Settings.ESensorSpecial.SELROZO;
            }
            else
            {
                DeSensorSpecial = Common.Settings.ESensorSpecial.OTHER;
            }

            // The raw code is kept in every case, so GetSensorSpecialHex can return it when the
            // value is OTHER.
            StrSensorSpecial = DstrTemp;

            return DstrTemp;
        }

        /// <summary>
        /// Returns the field text even for an unlisted code, but such a code does not change
        /// DePitch.
        /// </summary>
        private string getPitchWithData(string DataText, int IdxAddr, string DstrTemp)
        {
            DstrTemp = DataText.Substring(IdxAddr, CDataAddrress.CiBaseGap);
            if (DstrTemp == "00")
            {
                DePitch = Common.Settings.ESensorPitch.MOS14;
            }
            else if (DstrTemp == "18")
            {
                DePitch = Common.Settings.ESensorPitch.MOS25;
            }
            else if (DstrTemp == "19")
            {
                DePitch = Common.Settings.ESensorPitch.MOS45;
            }
            else if (DstrTemp == "1B")
            {
                DePitch = Common.Settings.ESensorPitch.MOS85;
            }
            else if (DstrTemp == "70")
            {
                DePitch = Common.Settings.ESensorPitch.BODY300;
            }
            else if (DstrTemp == "71")
            {
                DePitch = Common.Settings.ESensorPitch.BODY400;
            }
            else if (DstrTemp == "72")
            {
                DePitch = Common.Settings.ESensorPitch.BODY500;
            }
            else if (DstrTemp == "73")
            {
                DePitch = Common.Settings.ESensorPitch.BODY600;
            }

            return DstrTemp;
        }

        private string getSensorFormWithData(string DataText, int IdxAddr)
        {
            string DstrTemp = DataText.Substring(IdxAddr, CDataAddrress.CiBaseBaseModel);
            // Only the first two characters of the base model field are kept, and GetDataText
            // appends "00" after them.
            StrSensorForm = DstrTemp.Substring(0, 2); ;

            return DstrTemp;
        }
    }
}
