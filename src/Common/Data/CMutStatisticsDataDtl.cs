/*
 * Holds one mute-time statistics log record and fills it from a raw buffer of ASCII hex text.
 * RefreshData walks the buffer with a running offset. It first reads five 8-character time fields,
 * reversing each field's two-character byte pairs before hex parsing, then reads four 2-character
 * fields parsed as they are. GetMuteState derives a single mute figure from three of the parsed
 * times. DuiDataSeq is the only public field and RefreshData never writes it, so it keeps whatever
 * a caller sets through SetDataSeq or directly.
 */
namespace SDManager3.Common.Data
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using SDManager3.Common.Settings;

    /// <summary>
    /// 抑制時間統計情報ログ詳細データクラス
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class CMutStatisticsDataDtl
    {
        /// <summary>
        /// DuiDataSeq
        /// </summary>
        public UInt32 DuiDataSeq;

        /// <summary>
        /// DuiTime1
        /// </summary>
        private UInt32 DuiTime1;

        /// <summary>
        /// DuiTime2
        /// </summary>
        private UInt32 DuiTime2;

        /// <summary>
        /// DuiTime3
        /// </summary>
        private UInt32 DuiTime3;

        /// <summary>
        /// DuiTime4
        /// </summary>
        private UInt32 DuiTime4;

        /// <summary>
        /// DuiTime5
        /// </summary>
        private UInt32 DuiTime5;

        /// <summary>
        /// DuiBlockedChannel
        /// </summary>
        private UInt32 DuiBlockedChannel;

        /// <summary>
        /// DuiBlockedBottomAxisNum
        /// </summary>
        private UInt32 DuiBlockedBottomAxisNum;

        /// <summary>
        /// DuiBlockedTopAxisNum
        /// </summary>
        private UInt32 DuiBlockedTopAxisNum;

        /// <summary>
        /// DuiSeqErrorFlag
        /// </summary>
        private UInt32 DuiSeqErrorFlag;

        // 制御情報
        /// <summary>
        /// CuiSizeofTime1
        /// </summary>
        private static UInt32 CuiSizeofTime1 = 8;

        /// <summary>
        /// CuiSizeofTime2
        /// </summary>
        private static UInt32 CuiSizeofTime2 = 8;

        /// <summary>
        /// CuiSizeofTime3
        /// </summary>
        private static UInt32 CuiSizeofTime3 = 8;

        /// <summary>
        /// CuiSizeofTime4
        /// </summary>
        private static UInt32 CuiSizeofTime4 = 8;

        /// <summary>
        /// CuiSizeofTime5
        /// </summary>
        private static UInt32 CuiSizeofTime5 = 8;
        
        /// <summary>
        /// CuiSizeofBlockedChannel
        /// </summary>
        private static UInt32 CuiSizeofBlockedChannel = 2;

        /// <summary>
        /// CuiSizeofBlockedBottomAxisNum
        /// </summary>
        private static UInt32 CuiSizeofBlockedBottomAxisNum = 2;

        /// <summary>
        /// CuiSizeofBlockedTopAxisNum
        /// </summary>
        private static UInt32 CuiSizeofBlockedTopAxisNum = 2;

        /// <summary>
        /// CuiSizeofSeqErrorFlag
        /// </summary>
        private static UInt32 CuiSizeofSeqErrorFlag = 2;

        /// <summary>
        /// CMutStatisticsDataDtlクラスのコンストラクタ
        /// </summary>
        public CMutStatisticsDataDtl()
        {
            // Every field starts at zero, so GetMuteState on a fresh instance returns 0, because
            // the Time2 term is clamped from -80 up to 0.
            DuiDataSeq = 0x0;
            DuiTime1 = 0x0;
            DuiTime2 = 0x0;
            DuiTime3 = 0x0;
            DuiTime4 = 0x0;
            DuiTime5 = 0x0;
            DuiBlockedChannel = 0x0;
            DuiBlockedBottomAxisNum = 0x0;
            DuiBlockedTopAxisNum = 0x0;
            DuiSeqErrorFlag = 0x0;
        }

        /// <summary>
        /// DuiDataSeqを取得する
        /// </summary>
        /// <returns>DuiDataSeq</returns>
        public UInt32 GetDataSeq()
        {
            // RefreshData does not fill this value; it is zero until set through SetDataSeq or the
            // public field.
            return DuiDataSeq;
        }

        /// <summary>
        /// DuiDataSeqを設定する
        /// </summary>
        /// <param name="DuiInDataSeq">DuiDataSeq</param>
        public void SetDataSeq(UInt32 DuiInDataSeq)
        {
            // Stores the value as given, with no range check.
            DuiDataSeq = DuiInDataSeq;
        }

        /// <summary>
        /// DuiTime1を取得する
        /// </summary>
        /// <returns>DuiTime1</returns>
        public UInt32 GetTime1()
        {
            // Parsed from buffer bytes 0–7; GetMuteState does not use it.
            return DuiTime1;
        }

        /// <summary>
        /// DuiTime1を設定する
        /// </summary>
        /// <param name="DuiInTime1">DuiTime1</param>
        public void SetTime1(UInt32 DuiInTime1)
        {
            DuiTime1 = DuiInTime1;
        }

        /// <summary>
        /// DuiTime2を取得する
        /// </summary>
        /// <returns>DuiTime2</returns>
        public UInt32 GetTime2()
        {
            // Parsed from buffer bytes 8–15; GetMuteState subtracts 80 from it and clamps the
            // result at zero.
            return DuiTime2;
        }

        /// <summary>
        /// DuiTime2を設定する
        /// </summary>
        /// <param name="DuiInTime2">DuiTime2</param>
        public void SetTime2(UInt32 DuiInTime2)
        {
            DuiTime2 = DuiInTime2;
        }

        /// <summary>
        /// DuiTime3を取得する
        /// </summary>
        /// <returns>DuiTime3</returns>
        public UInt32 GetTime3()
        {
            // Parsed from buffer bytes 16–23; GetMuteState adds it unchanged.
            return DuiTime3;
        }

        /// <summary>
        /// DuiTime3を設定する
        /// </summary>
        /// <param name="DuiInTime3">DuiTime3</param>
        public void SetTime3(UInt32 DuiInTime3)
        {
            DuiTime3 = DuiInTime3;
        }

        /// <summary>
        /// DuiTime4を取得する
        /// </summary>
        /// <returns>DuiTime4</returns>
        public UInt32 GetTime4()
        {
            // Parsed from buffer bytes 24–31; GetMuteState does not use it.
            return DuiTime4;
        }

        /// <summary>
        /// DuiTime4を設定する
        /// </summary>
        /// <param name="DuiInTime4">DuiTime4</param>
        public void SetTime4(UInt32 DuiInTime4)
        {
            DuiTime4 = DuiInTime4;
        }

        /// <summary>
        /// DuiTime5を取得する
        /// </summary>
        /// <returns>DuiTime5</returns>
        public UInt32 GetTime5()
        {
            // Parsed from buffer bytes 32–39; GetMuteState adds it unchanged.
            return DuiTime5;
        }

        /// <summary>
        /// DuiTime5を設定する
        /// </summary>
        /// <param name="DuiInTime5">DuiTime5</param>
        public void SetTime5(UInt32 DuiInTime5)
        {
            DuiTime5 = DuiInTime5;
        }

        /// <summary>
        /// DuiBlockedChannelを取得する
        /// </summary>
        /// <returns>DuiBlockedChannel</returns>
        public UInt32 GetBlockedChannel()
        {
            // Read from buffer bytes 40–41 as plain two-digit hex, so the value is 0–255.
            return DuiBlockedChannel;
        }

        /// <summary>
        /// DuiBlockedChannelを設定する
        /// </summary>
        /// <param name="DuiInBlockedChannel">DuiBlockedChannel</param>
        public void SetBlockedChannel(UInt32 DuiInBlockedChannel)
        {
            DuiBlockedChannel = DuiInBlockedChannel;
        }

        /// <summary>
        /// DuiBlockedBottomAxisNumを取得する
        /// </summary>
        /// <returns>DuiBlockedBottomAxisNum</returns>
        public UInt32 GetBlockedBottomAxisNum()
        {
            // Read from buffer bytes 42–43 as two-digit hex, range 0–255.
            return DuiBlockedBottomAxisNum;
        }

        /// <summary>
        /// DuiBlockedBottomAxisNumを設定する
        /// </summary>
        /// <param name="DuiInBlockedBottomAxisNum">DuiBlockedBottomAxisNum</param>
        public void SetBlockedBottomAxisNum(UInt32 DuiInBlockedBottomAxisNum)
        {
            DuiBlockedBottomAxisNum = DuiInBlockedBottomAxisNum;
        }

        /// <summary>
        /// DuiBlockedTopAxisNumを取得する
        /// </summary>
        /// <returns>DuiBlockedTopAxisNum</returns>
        public UInt32 GetBlockedTopAxisNum()
        {
            // Read from buffer bytes 44–45 as two-digit hex, range 0–255.
            return DuiBlockedTopAxisNum;
        }

        /// <summary>
        /// DuiBlockedTopAxisNumを設定する
        /// </summary>
        /// <param name="DuiInBlockedTopAxisNum">DuiBlockedTopAxisNum</param>
        public void SetBlockedTopAxisNum(UInt32 DuiInBlockedTopAxisNum)
        {
            DuiBlockedTopAxisNum = DuiInBlockedTopAxisNum;
        }

        /// <summary>
        /// DuiSeqErrorFlagを取得する
        /// </summary>
        /// <returns>DuiSeqErrorFlag</returns>
        public UInt32 GetSeqErrorFlag()
        {
            // Read from buffer bytes 46–47, the last field RefreshData parses.
            return DuiSeqErrorFlag;
        }

        /// <summary>
        /// DuiSeqErrorFlagを設定する
        /// </summary>
        /// <param name="DuiInSeqErrorFlag">DuiSeqErrorFlag</param>
        public void SetSeqErrorFlag(UInt32 DuiInSeqErrorFlag)
        {
            DuiSeqErrorFlag = DuiInSeqErrorFlag;
        }

        /// <summary>
        /// ミュート稼働時間を取得する
        /// </summary>
        /// <returns>dbMuteState</returns>
        public double GetMuteState()
        {
            double dbMuteState = 0;

            // DuiTime2 is widened to double before the subtraction, so a value below 80 gives a
            // negative result instead of wrapping around as unsigned arithmetic would.
            double intg = (DuiTime2 - 80.0);

            // The Time2 term contributes nothing when Time2 is 80 or less, e.g. Time2 = 50 gives
            // -30, which is set to 0.
            if (intg < 0)
            {
                intg = 0;
            }

            // Example: Time2 = 200, Time5 = 10, Time3 = 5 gives 120 + 10 + 5 = 135; Time1 and
            // Time4 take no part in the result.
            dbMuteState = intg + DuiTime5 + DuiTime3;

            return dbMuteState;
        }

        /// <summary>
        /// データをリフレッシュ
        /// </summary>
        /// <param name="DbyBytes">データ</param>
        public void RefreshData(byte[] DbyBytes)
        {
            // Each field gets a fresh array sized to that field's width, so the decoding of one
            // field cannot see another field's bytes.
            byte[] dbyTmp;

            // Running byte offset into DbyBytes that advances by each field's width; fields must
            // appear in this order and the buffer must hold at least 48 bytes, otherwise
            // Array.Copy throws.
            UInt32 uiStart = 0x0;

            // Time1
            dbyTmp = new byte[CuiSizeofTime1];
            // Fields are assigned as soon as they are parsed, so an exception part-way leaves
            // earlier fields updated and later ones holding their previous values.
            Array.Copy(DbyBytes, uiStart, dbyTmp, 0x00, dbyTmp.Length);
            string strTime1 = System.Text.Encoding.ASCII.GetString(dbyTmp);
            // Reverses the four two-character pairs, reading the text as a little-endian 32-bit
            // value: "78563412" becomes "12345678", parsed as 0x12345678.
            strTime1 = strTime1.Substring(6, 2) + strTime1.Substring(4, 2) + strTime1.Substring(2, 2) + strTime1.Substring(0, 2);
            // Convert.ToUInt32 with base 16 throws FormatException if the eight characters are not
            // hex digits.
            DuiTime1 = Convert.ToUInt32(strTime1, 16);
            uiStart += CuiSizeofTime1;

            // Time2
            dbyTmp = new byte[CuiSizeofTime2];
            Array.Copy(DbyBytes, uiStart, dbyTmp, 0x00, dbyTmp.Length);
            string strTime2 = System.Text.Encoding.ASCII.GetString(dbyTmp);
            strTime2 = strTime2.Substring(6, 2) + strTime2.Substring(4, 2) + strTime2.Substring(2, 2) + strTime2.Substring(0, 2);
            // Same little-endian decoding as Time1, applied to the next eight bytes.
            DuiTime2 = Convert.ToUInt32(strTime2, 16);
            uiStart += CuiSizeofTime2;

            // Time3
            dbyTmp = new byte[CuiSizeofTime3];
            Array.Copy(DbyBytes, uiStart, dbyTmp, 0x00, dbyTmp.Length);
            string strTime3 = System.Text.Encoding.ASCII.GetString(dbyTmp);
            strTime3 = strTime3.Substring(6, 2) + strTime3.Substring(4, 2) + strTime3.Substring(2, 2) + strTime3.Substring(0, 2);
            DuiTime3 = Convert.ToUInt32(strTime3, 16);
            uiStart += CuiSizeofTime3;

            // Time4
            dbyTmp = new byte[CuiSizeofTime4];
            Array.Copy(DbyBytes, uiStart, dbyTmp, 0x00, dbyTmp.Length);
            string strTime4 = System.Text.Encoding.ASCII.GetString(dbyTmp);
            strTime4 = strTime4.Substring(6, 2) + strTime4.Substring(4, 2) + strTime4.Substring(2, 2) + strTime4.Substring(0, 2);
            DuiTime4 = Convert.ToUInt32(strTime4, 16);
            uiStart += CuiSizeofTime4;

            // Time5
            dbyTmp = new byte[CuiSizeofTime5];
            Array.Copy(DbyBytes, uiStart, dbyTmp, 0x00, dbyTmp.Length);
            string strTime5 = System.Text.Encoding.ASCII.GetString(dbyTmp);
            strTime5 = strTime5.Substring(6, 2) + strTime5.Substring(4, 2) + strTime5.Substring(2, 2) + strTime5.Substring(0, 2);
            // After this field the offset is 40, where the single-byte fields begin.
            DuiTime5 = Convert.ToUInt32(strTime5, 16);
            uiStart += CuiSizeofTime5;

            // BlockedChannel
            dbyTmp = new byte[CuiSizeofBlockedChannel];
            Array.Copy(DbyBytes, uiStart, dbyTmp, 0x00, dbyTmp.Length);
            string strBlockedChannel = System.Text.Encoding.ASCII.GetString(dbyTmp);
            // Two-character fields hold one byte, so no pair reordering is needed: "1F" gives 31.
            DuiBlockedChannel = Convert.ToUInt32(strBlockedChannel, 16);
            uiStart += CuiSizeofBlockedChannel;

            // BlockedBottomAxisNum
            dbyTmp = new byte[CuiSizeofBlockedBottomAxisNum];
            Array.Copy(DbyBytes, uiStart, dbyTmp, 0x00, dbyTmp.Length);
            string strBlockedBottomAxisNum = System.Text.Encoding.ASCII.GetString(dbyTmp);
            DuiBlockedBottomAxisNum = Convert.ToUInt32(strBlockedBottomAxisNum, 16);
            uiStart += CuiSizeofBlockedBottomAxisNum;

            // BlockedTopAxisNum
            dbyTmp = new byte[CuiSizeofBlockedTopAxisNum];
            Array.Copy(DbyBytes, uiStart, dbyTmp, 0x00, dbyTmp.Length);
            string strBlockedTopAxisNum = System.Text.Encoding.ASCII.GetString(dbyTmp);
            DuiBlockedTopAxisNum = Convert.ToUInt32(strBlockedTopAxisNum, 16);
            uiStart += CuiSizeofBlockedTopAxisNum;

            // SeqErrorFlag
            dbyTmp = new byte[CuiSizeofSeqErrorFlag];
            Array.Copy(DbyBytes, uiStart, dbyTmp, 0x00, dbyTmp.Length);
            string strSeqErrorFlag = System.Text.Encoding.ASCII.GetString(dbyTmp);
            // The offset is not advanced after the last field; any bytes past offset 48 are
            // ignored.
            DuiSeqErrorFlag = Convert.ToUInt32(strSeqErrorFlag, 16);
        }
    }
}
