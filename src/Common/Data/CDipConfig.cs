/*
 * Holds one operating parameter, DIP or CONFIG, and converts it to and from a hex-style data text.
 * GetDataText writes the parameter as a two-character code followed by six zero characters.
 * RefreshData reads the code back from offset 0, using the field width CiDipConfigActiveParam from
 * the base class CDataAddrress.
 */
using SDManager3.Common.Settings;

namespace SDManager3.Common.Data
{
    /// <summary>
    /// DIPコンフィグクラス
    /// </summary>
    public class CDipConfig : CDataAddrress
    {
        /// <summary>
        /// New instances start as CONFIG, which GetDataText encodes as "01000000".
        /// </summary>
        private static readonly EDipConfigSetting CeInitActiveParam =
            EDipConfigSetting.CONFIG;

        private EDipConfigSetting DeActiveParam;            // 動作パラメータ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CDipConfig()
        {
            DeActiveParam = CeInitActiveParam;
        }

        /// <summary>
        /// 動作パラメータ取得
        /// </summary>
        /// <returns>動作パラメータ</returns>
        public EDipConfigSetting GetActiveParam()
        {
            return DeActiveParam;
        }

        /// <summary>
        /// 動作パラメータ設定
        /// </summary>
        /// <param name="DeInActiveParam">動作パラメータ</param>
        public void SetActiveParam(EDipConfigSetting DeInActiveParam)
        {
            DeActiveParam = DeInActiveParam;
        }

        /// <summary>
        /// データ文字列取得
        /// </summary>
        /// <returns>データ文字列</returns>
        public string GetDataText()
        {
            string DstrDataText;

            // Only DIP gives "00"; CONFIG and any other value give "01".
            if (DeActiveParam == EDipConfigSetting.DIP)
            {
                DstrDataText = "00";
            }
            else
            {
                DstrDataText = "01";
            }

            // Pads the text to eight characters, so DIP becomes "00000000".
            DstrDataText += "000000";

            return DstrDataText;
        }

        // ============================================================
        //   メンバ関数
        // ============================================================
        /// <summary>
        /// データ再取得
        /// </summary>
        /// <param name="DstrDataText">データ文字列</param>
        public void RefreshData(string DstrDataText)
        {
            int DiAddress = 0;
            string DstrTmp;

            // Substring throws if the text is shorter than CiDipConfigActiveParam characters.
            DstrTmp =
                DstrDataText.Substring(DiAddress, CiDipConfigActiveParam);
            // Any code other than exactly "00" is read as CONFIG, so unknown values fall back to
            // CONFIG rather than failing.
            if (DstrTmp == "00")
            {
                DeActiveParam = EDipConfigSetting.DIP;
            }
            else
            {
                DeActiveParam = EDipConfigSetting.CONFIG;
            }
        }
    }
}
