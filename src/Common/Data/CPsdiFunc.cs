/*
 * Holds one PSDI function setting and converts it to and from an eight-character hex text. The
 * first byte of that text is the setting code and the other three bytes are written as zeros.
 * RefreshData reads only the first field, and IsEqual compares the current encoding with
 * CIFUData.DstrPsdiFunc.
 */
using System;

namespace SDManager3.Common.Data
{
    public class CPsdiFunc : CDataAddrress
    {
        private Common.Settings.EPsdiFuncSetting DePsdiFunc;

        private static Common.Settings.EPsdiFuncSetting CeInitPsdiFunc = Common.Settings.EPsdiFuncSetting.DISABLE;

        /// <summary>
        /// 생성자
        /// </summary>
        public CPsdiFunc()
        {
            // New objects start disabled, which GetDataText encodes as "00000000".
            DePsdiFunc = CPsdiFunc.CeInitPsdiFunc;
        }

        public Common.Settings.EPsdiFuncSetting GetPsdiFunc()
        {
            return DePsdiFunc;
        }
        public void SetPsdiFunc(Common.Settings.EPsdiFuncSetting DeInPsdiFunc)
        {
            DePsdiFunc = DeInPsdiFunc;
        }

        /// <summary>
        /// PSDI 기능 정보를 조회 한다.
        /// </summary>
        /// <returns></returns>
        public string GetDataText()
        {
            string DstrData;

            if (Common.Settings.EPsdiFuncSetting.DISABLE == DePsdiFunc)
            {
                DstrData = "00";
            }
            else if (Common.Settings.EPsdiFuncSetting.SINGLE_BREAK == DePsdiFunc)
            {
                DstrData = "01";
            }
            else
            {
                // Every value other than DISABLE and SINGLE_BREAK, including DOUBLE_BREAK, is
                // written as "02".
                DstrData = "02";
            }

            // Pads with three zero bytes so the text always has eight characters.
            DstrData = DstrData + "000000";

            return DstrData;
        }
        /// <summary>
        /// PSDI 기능 설정이 일치 하는지 확인 한다.
        /// </summary>
        /// <returns></returns>
        public bool IsEqual()
        {
            return CIFUData.DstrPsdiFunc.Equals(GetDataText());
        }
        /// <summary>
        /// PSDI 기능 정보를 갱신 한다.
        /// </summary>
        /// <param name="DstrDataText"></param>
        public void RefreshData(string DstrDataText)
        {
            int IdxAddr = 0;

            // PSDI(Reset) 기능 설정
            string DstrTemp;
            DstrTemp = DstrDataText.Substring(IdxAddr, CDataAddrress.CiPsdiFuncSetting);
            // This is an exact text match. Only "00" and "01" are recognised, and any other code,
            // not only "02", reads as DOUBLE_BREAK.
            if (DstrTemp == "00")
            {
                DePsdiFunc = Common.Settings.EPsdiFuncSetting.DISABLE;
            }
            else if (DstrTemp == "01")
            {
                DePsdiFunc = Common.Settings.EPsdiFuncSetting.SINGLE_BREAK;
            }
            else
            {
                DePsdiFunc = Common.Settings.EPsdiFuncSetting.DOUBLE_BREAK;
            }
            IdxAddr += CDataAddrress.CiPsdiFuncSetting;
        }
    }
}
