/*
 * Holds one on/off flag for the backup/restore function and converts it to and from the text form
 * exchanged with the IIF. GetDataText builds the outgoing string, IsEqual compares that string
 * with the copy kept in CIFUData, and RefreshData overwrites the flag from received text. The flag
 * starts false and changes only through SetBackupRestoreFunc or RefreshData.
 */
namespace SDManager3.Common.Data
{
    /// <summary>
    /// CBackupRestoreFuncクラス
    /// </summary>
    public class CBackupRestoreFunc : CDataAddrress
    {
        ///<summary>Backup Restore機能接点</summary>
        private bool DbBackupRestoreFunc;

        ///--------------------------------------------------------------------------
        ///<summary>Construction</summary>
        ///--------------------------------------------------------------------------
        public CBackupRestoreFunc()
        {
            // CbInitBackupRestoreFunc is static and already false before any instance is built, so
            // every new object starts disabled.
            DbBackupRestoreFunc = CbInitBackupRestoreFunc;
        }

        ///--------------------------------------------------------------------------
        ///<summary>BackupRestore function get</summary>
        ///<returns>bool DbBackupRestoreFunc</returns>
        ///--------------------------------------------------------------------------
        public bool GetBackupRestoreFunc()
        {
            return DbBackupRestoreFunc;
        }

        ///--------------------------------------------------------------------------
        ///<summary>BackupRestore function set</summary>
        ///<param name="DclData"> BackupRestore function有効/無効</param>
        ///--------------------------------------------------------------------------
        public void SetBackupRestoreFunc(bool DclData)
        {
            DbBackupRestoreFunc = DclData;
        }

        ///--------------------------------------------------------------------------
        ///<summary>データ文字列取得</summary>
        ///<returns>string</returns>
        ///--------------------------------------------------------------------------
        public string GetDataText()
        {
            string DstrDataString;

            // Backup単独かRestore単独で動作。BackupとRestoreの同時動作はしない
            // If it is true, Enabled will be 01
            if (DbBackupRestoreFunc == true)
            {
                // Only the first two characters carry the flag; true gives "01" and, with the
                // reserved tail added below, the full text "01000000".
                DstrDataString = "01";
            }
            else
            {
                // false gives "00000000", so the text is eight characters in both cases.
                DstrDataString = "00";
            }

            // Split usage area which is reserved
            DstrDataString += "000000";

            return DstrDataString;
        }

        ///--------------------------------------------------------------------------
        ///<summary>IIFのデータ文字列と一致するか判定</summary>
        ///<returns>bool</returns>
        ///--------------------------------------------------------------------------
        public bool IsEqual()
        {
            // string.Equals is ordinal and case-sensitive, so this is true only when the text held
            // in CIFUData matches the eight characters built by GetDataText exactly.
            return CIFUData.DstrBackupRestoreFunc.Equals(this.GetDataText());
        }

        ///--------------------------------------------------------------------------
        ///<summary>IIFからReceiveした データ文字列でデータ更新</summary>
        ///<param name="DstrDataText">データ文字列</param>
        ///--------------------------------------------------------------------------
        public void RefreshData(string DstrDataText)
        {
            int DiStaNumber = 0;
            // Reads the flag field from the start of the text; a null argument or text shorter
            // than CiBackupRestoreFuncSelect throws before the flag changes.
            string DstrWork = DstrDataText.Substring(DiStaNumber, CiBackupRestoreFuncSelect);

            if (DstrWork == "01")
            {
                DbBackupRestoreFunc = true;
            }
            else
            {
                // Any field other than exactly "01", such as "02" or "  ", clears the flag rather
                // than being rejected.
                DbBackupRestoreFunc = false;
            }

            return;
        }
        private static bool CbInitBackupRestoreFunc = false;
    }
}
