/*
 * Stores the eight DIP switch positions and one push switch state as booleans and fills them from
 * a received text string. RefreshData reads a hexadecimal field at the start of the text, maps
 * each of its low eight bits to one DIP switch, then reads the following field for the push
 * switch. All nine values start false and can also be set one at a time through the paired get and
 * set methods.
 */
namespace SDManager3.Common.Data
{
    /// <summary>
    /// CDipSWPushSWValueクラス This class is to store Dipsw and Push sw value.
    /// </summary>
    public class CDipSWPushSWValue : CDataAddrress
    {
        /// <summary>
        /// DeDipSW1 to DeDipSW8 follow bit order: DeDipSW1 is bit 0x01 of the received hex value
        /// and DeDipSW8 is bit 0x80.
        /// </summary>
        private bool DeDipSW1;
        private bool DeDipSW2;
        private bool DeDipSW3;
        private bool DeDipSW4;
        private bool DeDipSW5;
        private bool DeDipSW6;
        private bool DeDipSW7;
        private bool DeDipSW8;
        private bool DePushSW;

        ///--------------------------------------------------------------------------
        ///<summary>constructor</summary>
        ///--------------------------------------------------------------------------
        public CDipSWPushSWValue()
        {
            // DbInitSWPushValue is a static field already false before this runs, so a new object
            // reports every switch off until RefreshData or a setter changes it.
            this.DeDipSW1 = DbInitSWPushValue;
            this.DeDipSW2 = DbInitSWPushValue;
            this.DeDipSW3 = DbInitSWPushValue;
            this.DeDipSW4 = DbInitSWPushValue;
            this.DeDipSW5 = DbInitSWPushValue;
            this.DeDipSW6 = DbInitSWPushValue;
            this.DeDipSW7 = DbInitSWPushValue;
            this.DeDipSW8 = DbInitSWPushValue;
            this.DePushSW = DbInitSWPushValue;
        }
        ///<summary>DipSW1</summary>
        ///<returns>DeDipSW1</returns>
        public bool GetDipSW1()
        {
            return this.DeDipSW1;
        }

        ///<summary>DipSW1</summary>
        ///<param name="DeInDipSW1">DeInDipSW1</param>
        public void SetDipSW1(bool DeInDipSW1)
        {
            this.DeDipSW1 = DeInDipSW1;
        }
        ///<summary>DipSW2</summary>
        ///<returns>DeDipSW2</returns>
        public bool GetDipSW2()
        {
            return this.DeDipSW2;
        }

        ///<summary>DipSW2</summary>
        ///<param name="DeInDipSW2">DeInDipSW2</param>
        public void SetDipSW2(bool DeInDipSW2)
        {
            this.DeDipSW2 = DeInDipSW2;
        }
        ///<summary>DipSW3</summary>
        ///<returns>DeDipSW3</returns>
        public bool GetDipSW3()
        {
            return this.DeDipSW3;
        }

        ///<summary>DipSW3</summary>
        ///<param name="DeInDipSW3">DeInDipSW3</param>
        public void SetDipSW3(bool DeInDipSW3)
        {
            this.DeDipSW3 = DeInDipSW3;
        }
        ///<summary>DipSW4</summary>
        ///<returns>DeDipSW4</returns>
        public bool GetDipSW4()
        {
            return this.DeDipSW4;
        }

        ///<summary>DipSW4</summary>
        ///<param name="DeInDipSW4">DeInDipSW4</param>
        public void SetDipSW4(bool DeInDipSW4)
        {
            this.DeDipSW4 = DeInDipSW4;
        }
        ///<summary>DipSW5</summary>
        ///<returns>DeDipSW5</returns>
        public bool GetDipSW5()
        {
            return this.DeDipSW5;
        }

        ///<summary>DipSW5</summary>
        ///<param name="DeInDipSW5">DeInDipSW5</param>
        public void SetDipSW5(bool DeInDipSW5)
        {
            this.DeDipSW5 = DeInDipSW5;
        }
        ///<summary>DipSW6</summary>
        ///<returns>DeDipSW6</returns>
        public bool GetDipSW6()
        {
            return this.DeDipSW6;
        }

        ///<summary>DipSW6</summary>
        ///<param name="DeInDipSW6">DeInDipSW6</param>
        public void SetDipSW6(bool DeInDipSW6)
        {
            this.DeDipSW6 = DeInDipSW6;
        }
        ///<summary>DipSW7</summary>
        ///<returns>DeDipSW7</returns>
        public bool GetDipSW7()
        {
            return this.DeDipSW7;
        }

        ///<summary>DipSW7</summary>
        ///<param name="DeInDipSW7">DeInDipSW7</param>
        public void SetDipSW7(bool DeInDipSW7)
        {
            this.DeDipSW7 = DeInDipSW7;
        }
        ///<summary>DipSW8</summary>
        ///<returns>DeDipSW8</returns>
        public bool GetDipSW8()
        {
            return this.DeDipSW8;
        }

        ///<summary>DipSW8</summary>
        ///<param name="DeInDipSW8">DeInDipSW8</param>
        public void SetDipSW8(bool DeInDipSW8)
        {
            this.DeDipSW8 = DeInDipSW8;
        }
        ///<summary>PushSW</summary>
        ///<returns>DePushSW</returns>
        public bool GetPushSW()
        {
            return this.DePushSW;
        }

        ///<summary>PushSW</summary>
        ///<param name="DeInPushSW">DeInPushSW</param>
        public void SetPushSW(bool DeInPushSW)
        {
            this.DePushSW = DeInPushSW;
        }
        //---------------------------------------------------------------------------
        ///<summary>RefreshData</summary>
        ///<param name="DstrDataText">DstrDataText</param>
        //-------------------------------------------------------------------------------
        public void RefreshData(string DstrDataText)
        {
            int DiStaNumber = 0;
            // Takes CiDipSW characters from the start of the text; a null argument or text that is
            // too short throws here, leaving every switch unchanged.
            string DstrWork = DstrDataText.Substring(DiStaNumber, CiDipSW);
            // Parses the field as hexadecimal; a character that is not a hex digit throws a
            // FormatException, still before any switch is updated.
            int DiValue = System.Convert.ToInt32(DstrWork, 16);
            // Each switch takes one bit, lowest first; for example a field of "A5" parses to 165,
            // binary 10100101, so switches 1, 3, 6 and 8 turn on and the rest turn off. Bits above
            // 0x80 are ignored.
            this.DeDipSW1 = (DiValue & 0x01) != 0;
            this.DeDipSW2 = (DiValue & 0x02) != 0;
            this.DeDipSW3 = (DiValue & 0x04) != 0;
            this.DeDipSW4 = (DiValue & 0x08) != 0;
            this.DeDipSW5 = (DiValue & 0x10) != 0;
            this.DeDipSW6 = (DiValue & 0x20) != 0;
            this.DeDipSW7 = (DiValue & 0x40) != 0;
            this.DeDipSW8 = (DiValue & 0x80) != 0;
            // The push switch field begins right after the DIP field, so its offset depends on
            // CiDipSW.
            DiStaNumber += CiDipSW;
            // If this read throws because the text is too short, the DIP switches above have
            // already been updated while the push switch keeps its old value.
            DstrWork = DstrDataText.Substring(DiStaNumber, CiPushSW);
            if (DstrWork == "00")
            {
                this.SetPushSW(false);
            }
            else
            {
                // Any field other than exactly "00" counts as pressed, so "01" and "FF" both give
                // true; this is the reverse of CBackupRestoreFunc.RefreshData, which treats only
                // "01" as on.
                this.SetPushSW(true);
            }
        }
        private static bool DbInitSWPushValue = false; //Initialize for DipSW and PushSW to false

    }
}
