/*
 * Holds the area beam indicator output operation mode and converts it to and from the hex text of
 * its area. GetDataText encodes the held mode, and GetDataTextForStandard sends a fixed all-zero
 * text instead. IsEqual compares the held mode's text with the text stored in CIFUData.
 * RefreshData decodes a received text and turns unknown codes into DISABLE.
 */
using System;
using SDManager3.Common.Settings;

namespace SDManager3.Common.Data
{
    /// <summary>
    /// CABIFuncクラス (エリアビームインジケータ機能設定, area 4281: 4 bytes)
    /// </summary>
    public class CABIFunc : CDataAddrress
    {
        ///<summary>ABI出力動作モード</summary>
        private EABIOutputOpeMode DeABIOutputOpeMode;

        ///<summary>ABI出力動作モード初期値</summary>
        private static EABIOutputOpeMode CeInitABIOutputOpeMode = EABIOutputOpeMode.DISABLE;

        ///--------------------------------------------------------------------------
        ///<summary>Construction</summary>
        ///--------------------------------------------------------------------------
        public CABIFunc()
        {
            // A new object reports DISABLE until a setter or RefreshData changes it.
            DeABIOutputOpeMode = CeInitABIOutputOpeMode;
        }

        ///--------------------------------------------------------------------------
        ///<summary>ABI出力動作モード取得</summary>
        ///--------------------------------------------------------------------------
        public EABIOutputOpeMode GetABIOutputOpeMode()
        {
            return DeABIOutputOpeMode;
        }

        ///--------------------------------------------------------------------------
        ///<summary>ABI出力動作モード設定</summary>
        ///--------------------------------------------------------------------------
        public void SetABIOutputOpeMode(EABIOutputOpeMode DeInABIOutputOpeMode)
        {
            DeABIOutputOpeMode = DeInABIOutputOpeMode;
        }

        ///--------------------------------------------------------------------------
        ///<summary>データ文字列取得: mode byte, then three reserved bytes</summary>
        ///--------------------------------------------------------------------------
        public string GetDataText()
        {
            // Example: a mode whose enum value is 2 gives 02000000; the mode fills only the first
            // byte.
            return ((int)DeABIOutputOpeMode).ToString("X2") + "000000";
        }

        ///--------------------------------------------------------------------------
        ///<summary>標準タイプ用データ文字列取得 (the function is not available: disabled)</summary>
        ///--------------------------------------------------------------------------
        public string GetDataTextForStandard()
        {
            // The held mode is ignored here, so this text is the same whatever a setter or
            // RefreshData stored.
            return "00000000";
        }

        ///--------------------------------------------------------------------------
        ///<summary>IIFのデータ文字列と一致するか判定</summary>
        ///--------------------------------------------------------------------------
        public bool IsEqual()
        {
            // Ordinal, case-sensitive comparison with GetDataText, so the stored text must use
            // upper-case hex to match.
            return CIFUData.DstrABIFunc.Equals(GetDataText());
        }

        ///--------------------------------------------------------------------------
        ///<summary>IIFからReceiveした データ文字列でデータ更新</summary>
        ///--------------------------------------------------------------------------
        public void RefreshData(string DstrDataText)
        {
            // Only the first CiABIFuncSelect characters, a width inherited from the base class,
            // are read as hex and the rest is ignored; a prefix that is not hex throws
            // FormatException before the mode changes.
            int DiMode = Convert.ToInt32(DstrDataText.Substring(0, CiABIFuncSelect), 16);

            // A code outside the enum is read as DISABLE.
            if (Enum.IsDefined(typeof(EABIOutputOpeMode), DiMode))
            {
                DeABIOutputOpeMode = (EABIOutputOpeMode)DiMode;
            }
            else
            {
                DeABIOutputOpeMode = EABIOutputOpeMode.DISABLE;
            }
        }
    }
}
