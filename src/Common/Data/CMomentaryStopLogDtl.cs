/*
 * Decodes one momentary-stop log record from bytes that hold ASCII hex digits. Each field is
 * copied out, turned into a hex number and stored as text in the fields the getters return.
 * Multi-byte fields arrive with the low byte first, and RefreshData reverses them before parsing.
 * A new instance holds empty strings and no vibration until RefreshData or the setters fill it.
 */
using System;
using System.Text;
using SDManager3.Common.Settings;

namespace SDManager3.Common.Data
{
    public class CMomentaryStopLogDtl
    {
        /// <summary>
        /// Character offsets and widths of the fields in the record: axis at 0 to 1, vibration at 2
        /// to 3, off time at 4 to 7, power-on time at 8 to 15, so at least 16 bytes are needed.
        /// </summary>
        static int CiAxisNoStart = 0;
        static int CiVibrationStart = 2;
        static int CiOfftimeStart = 4;
        static int CiTgPowerOnTimeStart = 8;

        static int CiAxisNoSize = 2;
        static int CiVibrationSize = 2;
        static int CiOfftimeSize = 4;
        static int CiTgPowerOnTimeSize = 8;

        private string DstrAxisNo;
        private EPresenceOfVibration DePresenceOfVibration;
        private string DstrOfftime;
        private string DstrTgPowerOnTime;

        public CMomentaryStopLogDtl()
        {
            DstrAxisNo = "";
            DstrTgPowerOnTime = "";
            DePresenceOfVibration = EPresenceOfVibration.NOT_DETECTED_VIBRATION;
            DstrOfftime = "";
        }

        public string GetAxisNo()
        {
            return DstrAxisNo;
        }

        public void SetAxisNo(string DstrAxisNo)
        {
            this.DstrAxisNo = DstrAxisNo;
        }

        public EPresenceOfVibration GetPresenceOfVibration()
        {
            return DePresenceOfVibration;
        }

        public void SetPresenceOfVibration(EPresenceOfVibration DeInPresenceOfVibration)
        {
            DePresenceOfVibration = DeInPresenceOfVibration;
        }

        public string GetOfftime()
        {
            return DstrOfftime;
        }

        public void SetOfftime(string DstrInOfftime)
        {
            DstrOfftime = DstrInOfftime;
        }

        public string GetIntgPowerOnTime()
        {
            return DstrTgPowerOnTime;
        }

        public void SetIntgPowerOnTime(string DstrInIntgPowerOnTime)
        {
            DstrTgPowerOnTime = DstrInIntgPowerOnTime;
        }

        /// <summary>
        /// Each Array.Copy throws if DbyBytes holds fewer bytes than the field needs, and Convert
        /// throws FormatException on characters that are not hex digits.
        /// </summary>
        public void RefreshData(byte[] DbyBytes)
        {
            byte[] DbyTmpBytes = new byte[CiAxisNoSize];
            Array.Copy(DbyBytes, CiAxisNoStart, DbyTmpBytes, 0, DbyTmpBytes.Length);
            string DbyStrBytes = "0x" + System.Text.Encoding.ASCII.GetString(DbyTmpBytes);
            int DiTmpValue;
            DiTmpValue = System.Convert.ToInt16(DbyStrBytes, 16);
            // Re-formatted rather than kept as read, so "0a" and "A" both come out as "0A".
            DstrAxisNo = DiTmpValue.ToString("X2");

            DbyTmpBytes = new byte[CiVibrationSize];
            Array.Copy(DbyBytes, CiVibrationStart, DbyTmpBytes, 0, DbyTmpBytes.Length);
            DbyStrBytes = "0x" + System.Text.Encoding.ASCII.GetString(DbyTmpBytes);
            DiTmpValue = System.Convert.ToInt16(DbyStrBytes, 16);
            // Reset first so that any value other than exactly 1 leaves no vibration detected.
            DePresenceOfVibration = EPresenceOfVibration.NOT_DETECTED_VIBRATION;
            if(DiTmpValue == 1)
            {
                DePresenceOfVibration = EPresenceOfVibration.DETECTED_VIBRATION;
            }

            DbyTmpBytes = new byte[CiOfftimeSize];
            Array.Copy(DbyBytes, CiOfftimeStart, DbyTmpBytes, 0, DbyTmpBytes.Length);
            // The two byte pairs are swapped: "3412" becomes "0x1234". The result is kept as four
            // uppercase hex digits, not converted to decimal.
            DbyStrBytes = "0x" + System.Text.Encoding.ASCII.GetString(DbyTmpBytes,2,2) 
                + System.Text.Encoding.ASCII.GetString(DbyTmpBytes, 0, 2);
            DiTmpValue = System.Convert.ToInt32(DbyStrBytes, 16);
            DstrOfftime = DiTmpValue.ToString("X4"); ;


            DbyTmpBytes = new byte[CiTgPowerOnTimeSize];
            Array.Copy(DbyBytes, CiTgPowerOnTimeStart, DbyTmpBytes, 0, DbyTmpBytes.Length);
            // All four byte pairs are reversed: "0A000000" becomes "0x0000000A", which is 10.
            DbyStrBytes = "0x" + System.Text.Encoding.ASCII.GetString(DbyTmpBytes, 6, 2)
                         + System.Text.Encoding.ASCII.GetString(DbyTmpBytes, 4, 2)
                         + System.Text.Encoding.ASCII.GetString(DbyTmpBytes, 2, 2)
                         + System.Text.Encoding.ASCII.GetString(DbyTmpBytes, 0, 2);
            // Convert.ToInt32 reads eight hex digits as a two's-complement int, so a value with
            // the top bit set comes out negative.
            DiTmpValue = System.Convert.ToInt32(DbyStrBytes, 16);
            // The raw count is divided by 4 and shown with two decimals: 10 becomes 2.5 and then
            // "2.50". F2 uses the current culture's decimal separator.
            decimal DeTmpValue = (decimal)DiTmpValue / 4;
            DstrTgPowerOnTime = DeTmpValue.ToString("F2");
        }
    }
}
