/*
 * Pairs each AUX output pattern with its display label taken from Resources, for use as list
 * items. Only SOLID_ON and FLASH_1 are offered.
 */
using System.Collections.Generic;
using SDManager3.Common.Settings;
using SDManager3.Properties;

namespace SDManager3.ViewModel.Parameter
{
    /// <summary>
    /// AUX出力パターンラベル用クラス
    /// </summary>
    public class CAuxOutPatternInfo
    {
        /// <summary>
        /// ラベルMap
        /// </summary>
        private static Dictionary<EOutputPattern, string> DdicOutputPatternLabelMap;

        /// <summary>
        /// AUX出力パターン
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
        public CAuxOutPatternInfo(EOutputPattern DeInOutputPattern, string DstrInViewName)
        {
            // This public constructor accepts any pattern and label pair and does not consult the
            // map.
            DeOutputPattern = DeInOutputPattern;
            DstrViewName = DstrInViewName;
        }

        /// <summary>
        /// 単体インスタンス生成
        /// </summary>
        /// <param name="DeOutOpeMode">出力パターン</param>
        /// <returns>要素</returns>
        public static CAuxOutPatternInfo Create(EOutputPattern DeOutOpeMode)
        {
            // The static map is shared by all callers and is rebuilt on every call, so labels are
            // read from Resources at call time. Only SOLID_ON and FLASH_1 are keys, and any other
            // EOutputPattern throws KeyNotFoundException at the indexer below.
            DdicOutputPatternLabelMap = new Dictionary<EOutputPattern, string>() {
                { EOutputPattern.SOLID_ON,       Resources.OutPattern_On },
                { EOutputPattern.FLASH_1,        Resources.OutPattern_Flash1 }
            };


            return new CAuxOutPatternInfo(DeOutOpeMode, DdicOutputPatternLabelMap[DeOutOpeMode]);
        }

        /// <summary>
        /// 複数インスタンス生成
        /// </summary>
        /// <returns>要素のコレクション</returns>
        public static IEnumerable<CAuxOutPatternInfo> Create()
        {
            // The two mapped patterns are named explicitly instead of walking the whole enum, so
            // every yielded value has a label. Being an iterator, nothing is created until the
            // result is enumerated, and each enumeration creates fresh items.
            yield return Create(EOutputPattern.SOLID_ON);
            yield return Create(EOutputPattern.FLASH_1);
        }
    }
}
