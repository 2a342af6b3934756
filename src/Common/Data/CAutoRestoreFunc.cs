/*
 * Keeps one enable flag, false at first, and converts it to and from its hex text; in this class
 * only RefreshData changes the flag.
 */
namespace SDManager3.Common.Data
{
    /// <summary>
    /// CAutoRestoreFuncクラス (自動移行機能設定, area 4288: 4 bytes)
    /// </summary>
    public class CAutoRestoreFunc : CDataAddrress
    {
        ///<summary>自動移行機能 有効/無効</summary>
        private bool DbAutoRestoreFunc = false;

        ///--------------------------------------------------------------------------
        ///<summary>データ文字列取得: "01" enabled or "00" disabled, then three reserved bytes</summary>
        ///--------------------------------------------------------------------------
        public string GetDataText()
        {
            return (DbAutoRestoreFunc ? "01" : "00") + "000000";
        }

        ///--------------------------------------------------------------------------
        ///<summary>IIFからReceiveした データ文字列でデータ更新</summary>
        ///--------------------------------------------------------------------------
        public void RefreshData(string DstrDataText)
        {
            // Only an exact 01 enables the function; 00 or any other code, such as 02, reads as
            // disabled.
            DbAutoRestoreFunc = DstrDataText.Substring(0, CiFunctionSetting) == "01";
        }
    }
}
