/*
 * Pairs each emergency output pattern with its Resources label. Create() offers every value of
 * EOutputPattern, unlike the AUX list, which offers two.
 */
using System.Collections.Generic;
using SDManager3.Common.Settings;
using SDManager3.Properties;

namespace SDManager3.ViewModel.Parameter
{
    /// <summary>
    /// 非常出力パターンラベル用クラス
    /// </summary>
    public class CEcrOutPatternInfo
    {
        /// <summary>
        /// ラベルMap
        /// </summary>
        private static Dictionary<EOutputPattern, string> DdicOutputPatternLabelMap;

        /// <summary>
        /// 非常出力パターン
        /// </summary>
        public EOutputPattern DeOutputPattern { get; private set; }

        /// <summary>
        /// ビュー用名称
        /// </summary>
        public string DstrViewName { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="DeInOutputPattern">出力パターン</param>
        /// <param name="DstrInViewName">ビュー用名称</param>
        public CEcrOutPatternInfo(EOutputPattern DeInOutputPattern, string DstrInViewName)
        {
            DeOutputPattern = DeInOutputPattern;
            DstrViewName = DstrInViewName;
        }

        /// <summary>
        /// 単体インスタンス生成
        /// </summary>
        /// <param name="DeOutOpeMode">出力パターン</param>
        /// <returns>要素</returns>
        public static CEcrOutPatternInfo Create(EOutputPattern DeOutOpeMode)
        {
            // The map is rebuilt on every call and has four keys: SOLID_ON and FLASH_1 to FLASH_3.
            // Passing a pattern outside these keys throws KeyNotFoundException.
            DdicOutputPatternLabelMap = new Dictionary<EOutputPattern, string>() {
                { EOutputPattern.SOLID_ON,       Resources.OutPattern_On },
                { EOutputPattern.FLASH_1,        Resources.OutPattern_Flash1 },
                { EOutputPattern.FLASH_2,        Resources.OutPattern_Flash2 },
                { EOutputPattern.FLASH_3,        Resources.OutPattern_Flash3 },
            };


            // A new item is returned on every call, so callers comparing items should compare
            // DeOutputPattern and not the item references.
            return new CEcrOutPatternInfo(DeOutOpeMode, DdicOutputPatternLabelMap[DeOutOpeMode]);
        }

        /// <summary>
        /// 複数インスタンス生成
        /// </summary>
        /// <returns>要素のコレクション</returns>
        public static IEnumerable<CEcrOutPatternInfo> Create()
        {
            // Walks every EOutputPattern value, sorted by underlying value as Enum.GetValues
            // returns them. Each value must be one of the four map keys, or the enumeration stops
            // with KeyNotFoundException partway through.
            foreach (var DeMode in System.Enum.GetValues(typeof(EOutputPattern))) { yield return Create((EOutputPattern)DeMode); }
        }
    }
}
