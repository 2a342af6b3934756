/*
 * Holds two power-on times as decimal strings in hours, decoded by RefreshData from a hex text
 * made of two 8-character fields. The flag chooses whether all four byte pairs of each field form
 * a 32-bit little-endian count, or only the first three form a 24-bit count. Each count is in
 * quarter hours and is divided by 4 before formatting.
 */
namespace SDManager3.Common.Data
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// パワーオン時間ログ詳細データ
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class CPowerOnTimeLogDtl
    {
        /// <summary>
        /// パワーオン時間のデータサイズ
        /// </summary>
        private static int CiPowerOnTimeSize = 8;

        /// <summary>
        /// 統合パワーオン時間のデータサイズ
        /// </summary>
        private static int CiBeforePowerOnTimeSize = 8;

        /// <summary>
        /// パワーオン時間(hour) ※×0.25hour
        /// </summary>
        private string DstrPowerOnTime;

        /// <summary>
        /// 統合パワーオン時間(hour) ※×0.25hour
        /// </summary>
        private string DstrBeforePowerOnTime;

        /// <summary>
        /// CPowerOnTimeLogDtlクラスのコンストラクタ
        /// </summary>
        public CPowerOnTimeLogDtl()
        {
            // Both values stay empty strings until RefreshData is called.
            DstrPowerOnTime = string.Empty;
            DstrBeforePowerOnTime = string.Empty;
        }

        /// <summary>
        /// パワーオン時間(hour) ※×0.25hourを取得する
        /// </summary>
        /// <returns>パワーオン時間(hour) ※×0.25hour</returns>
        public string GetPowerOnTime()
        {
            return DstrPowerOnTime;
        }

        /// <summary>
        /// パワーオン時間(hour) ※×0.25hourを設定する
        /// </summary>
        /// <param name="DstrInPowerOnTime">パワーオン時間(hour) ※×0.25hour</param>
        public void SetPowerOnTime(string DstrInPowerOnTime)
        {
            // Stored as given; nothing checks the text format.
            DstrPowerOnTime = DstrInPowerOnTime;
        }

        /// <summary>
        /// 統合パワーオン時間(hour) ※×0.25hourを取得する
        /// </summary>
        /// <returns>統合パワーオン時間(hour) ※×0.25hour</returns>
        public string GetBeforePowerOnTime()
        {
            return DstrBeforePowerOnTime;
        }

        /// <summary>
        /// 統合パワーオン時間(hour) ※×0.25hourを設定する
        /// </summary>
        /// <param name="DstrInBeforePowerOnTime">統合パワーオン時間(hour) ※×0.25hour</param>
        public void SetBeforePowerOnTime(string DstrInBeforePowerOnTime)
        {
            DstrBeforePowerOnTime = DstrInBeforePowerOnTime;
        }

        /// <summary>
        /// データをリフレッシュ
        /// </summary>
        /// <param name="DbIntegrated">統括機能状態</param>
        /// <param name="DstrDataText">データ</param>
        public void RefreshData(bool DbIntegrated, string DstrDataText)
        {
            int iCursor = 0x0;

            // Both branches read the same two fields at offsets 0 and 8 and differ only in how
            // many byte pairs they use. The text must be at least 16 characters, otherwise
            // Substring throws.
            if (DbIntegrated)
            {
                // PowerOnTime
                string strData = DstrDataText.Substring(iCursor, CiPowerOnTimeSize);
                // All four pairs are reversed: "10000000" becomes 0x00000010, which is 16.
                strData = "0x" + strData.Substring(6, 2) + strData.Substring(4, 2) + strData.Substring(2, 2) + strData.Substring(0, 2);
                uint irData = Convert.ToUInt32(strData, 16);
                // Decimal division is exact, so 16 gives "4.00" and 17 gives "4.25"; F2 uses the
                // current culture's decimal separator.
                DstrPowerOnTime = ((decimal)irData / 4).ToString("F2");
                iCursor += CiPowerOnTimeSize;

                // BeforePowerOnTime
                strData = DstrDataText.Substring(iCursor, CiBeforePowerOnTimeSize);
                strData = "0x" + strData.Substring(6, 2) + strData.Substring(4, 2) + strData.Substring(2, 2) + strData.Substring(0, 2);
                irData = Convert.ToUInt32(strData, 16);
                // Same 32-bit decoding and quarter-hour scaling as the first field, applied to
                // characters 8–15.
                DstrBeforePowerOnTime = ((decimal)irData / 4).ToString("F2");
            }
            else
            {
                // PowerOnTime
                string strData = DstrDataText.Substring(iCursor, CiPowerOnTimeSize);
                // Only the first three pairs are used and the last two characters are ignored:
                // "0A0000FF" becomes 0x00000A, which is 10 and is shown as "2.50".
                strData = "0x" + strData.Substring(4, 2) + strData.Substring(2, 2) + strData.Substring(0, 2);
                uint irData = Convert.ToUInt32(strData, 16);
                DstrPowerOnTime = ((decimal)irData / 4).ToString("F2");
                iCursor += CiPowerOnTimeSize;

                // BeforePowerOnTime
                strData = DstrDataText.Substring(iCursor, CiBeforePowerOnTimeSize);
                // Same 24-bit decoding as the first field, applied to characters 8–15.
                strData = "0x" + strData.Substring(4, 2) + strData.Substring(2, 2) + strData.Substring(0, 2);
                irData = Convert.ToUInt32(strData, 16);
                DstrBeforePowerOnTime = ((decimal)irData / 4).ToString("F2");
            }
        }
    }
}
