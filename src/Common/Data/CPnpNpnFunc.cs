/*
 * Holds the PNP/NPN output type and converts it to and from a short hex text, which IsEqual
 * compares with CIFUData.DstrPnpNpnFunc. New instances start as PNP.
 */
namespace SDManager3.Common.Data
{
    using System.Diagnostics.CodeAnalysis;
    using SDManager3.Common.Settings;

    /// <summary>
    /// PNP/NPNFuncデータ情報クラス
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class CPnpnpnFunc : CDataAddrress
    {
        /// <summary>
        /// PNP/NPN機能のステータス
        /// </summary>
        public EPnpNpnType DbPnpNpnFunc { get; set; }

        /// <summary>
        /// 初期値
        /// </summary>
        public static EPnpNpnType CbInitPnpNpnFunc = EPnpNpnType.PNPTYPE;

        /// <summary>
        /// CPnpnpnFuncクラスのコンストラクタ
        /// </summary>
        public CPnpnpnFunc()
        {
            // The default comes from the public static CbInitPnpNpnFunc, so changing that field
            // changes the type of instances created afterwards.
            DbPnpNpnFunc = CbInitPnpNpnFunc;
        }

        /// <summary>
        /// 格納してあるPNP/NPNFuncの値を取得
        /// </summary>
        /// <returns>PNP/NPNFuncの値</returns>
        public EPnpNpnType GetPnpnpnSetting()
        {
            return DbPnpNpnFunc;
        }

        /// <summary>
        /// 格納してあるPNP/NPNFuncの値を設定
        /// </summary>
        /// <param name="DclData">PNP/NPNFunc機能</param>
        public void SetPnpnpnSetting(EPnpNpnType DclData)
        {
            DbPnpNpnFunc = DclData;
        }

        /// <summary>
        /// PNP/NPN機能のデータ文字列を計算する
        /// </summary>
        /// <returns>PNP/NPN機能のデータ文字列</returns>
        public string GetDataText()
        {
            string strTmp;

            // Any value other than PNPTYPE is written as "01".
            if (DbPnpNpnFunc == EPnpNpnType.PNPTYPE)
            {
                strTmp = "00";
            }
            else
            {
                strTmp = "01";
            }

            // Pads with three zero bytes, so the text is always 8 characters, e.g. "01000000" for
            // NPN.
            strTmp += "000000";

            return strTmp;
        }

        /// <summary>
        /// PNP/NPN機能の値と格納したデータが一致するか確認
        /// </summary>
        /// <returns>true:一致 false:不一致</returns>
        public bool IsEqual()
        {
            // Ordinal comparison of the full 8-character text.
            return CIFUData.DstrPnpNpnFunc.Equals(GetDataText());
        }

        /// <summary>
        /// データをリフレッシュ
        /// </summary>
        /// <param name="DstrDataText">データ</param>
        public void RefreshData(string DstrDataText)
        {
            int iCursor = 0x0;
            string strData = string.Empty;

            // PNP/NPN機能選択
            strData = DstrDataText.Substring(iCursor, CiPnpNpnSelect);

            // Only an exact "00" in the selector, whose width comes from the inherited
            // CiPnpNpnSelect, maps to PNP; any other selector text reads as NPN.
            if (strData == "00")
            {
                DbPnpNpnFunc = EPnpNpnType.PNPTYPE;
            }
            else
            {
                DbPnpNpnFunc = EPnpNpnType.NPNTYPE;
            }
        }
    }
}
