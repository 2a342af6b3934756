/*
 * Supplies Y-axis display items, pairing each EGraphYAxisType value with its Resources label. The
 * two mapped kinds are level and percent.
 */
using System.Collections.Generic;
using SDManager3.Common.Settings;
using SDManager3.Properties;

namespace SDManager3.ViewModel.Parameter
{
    /// <summary>
    /// Y軸レベル表示情報保持クラス
    /// </summary>
    public class CGraphYAxisTypeInfo
    {
        /// <summary>
        /// Y軸タイプ
        /// </summary>
        private static Dictionary<EGraphYAxisType, string> DdicGraphYAxisTypeLabelMap;

        /// <summary>
        /// Y軸タイプ
        /// </summary>
        public EGraphYAxisType DeGraphYAxisType { get; private set; }

        /// <summary>
        /// 表示用文字列
        /// </summary>
        public string DstrViewName { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="DeInGraphYAxisType">レベルタイプ</param>
        /// <param name="DstrInViewName">表示用文字列</param>
        public CGraphYAxisTypeInfo(EGraphYAxisType DeInGraphYAxisType, string DstrInViewName)
        {
            // This public constructor takes any pair, so a label passed here is not checked
            // against the map.
            DeGraphYAxisType = DeInGraphYAxisType;
            DstrViewName = DstrInViewName;
        }

        /// <summary>
        /// 単体インスタンス生成
        /// </summary>
        /// <param name="DeGraphYAxisType">レベルタイプ</param>
        /// <returns>要素</returns>
        public static CGraphYAxisTypeInfo Create(EGraphYAxisType DeGraphYAxisType)
        {
            // The map is rebuilt on each call with two keys, YAXIS_LEVEL and YAXIS_PERCENT. Any
            // other value throws KeyNotFoundException.
            DdicGraphYAxisTypeLabelMap = new Dictionary<EGraphYAxisType, string>() {
                { EGraphYAxisType.YAXIS_LEVEL,   Resources.GraphYAxisType_Level },
                { EGraphYAxisType.YAXIS_PERCENT, Resources.GraphYAxisType_Percent },
            };

            // Each call returns a new instance. For example, YAXIS_PERCENT gives DstrViewName =
            // Resources.GraphYAxisType_Percent.
            return new CGraphYAxisTypeInfo(DeGraphYAxisType, DdicGraphYAxisTypeLabelMap[DeGraphYAxisType]);
        }

        /// <summary>
        /// 複数インスタンス生成
        /// </summary>
        /// <returns>要素のコレクション</returns>
        public static IEnumerable<CGraphYAxisTypeInfo> Create()
        {
            // Yields one item per enum value, ordered by underlying value. Every EGraphYAxisType
            // value needs a map key, or enumeration stops with KeyNotFoundException. Items are
            // created lazily as the sequence is read.
            foreach (var DeType in System.Enum.GetValues(typeof(EGraphYAxisType))) { yield return Create((EGraphYAxisType)DeType); }
        }
    }
}
