/*
 * Builds display items for the allowed-beam setting, pairing each EAllowBeamSetting value with a
 * Resources label. Six values are mapped: DISABLED and one to five beams.
 */
using System.Collections.Generic;
using SDManager3.Common.Settings;
using SDManager3.Properties;

namespace SDManager3.ViewModel.Parameter
{
    /// <summary>
    /// 不達判定ビード数表示用クラス
    /// </summary>
    public class CFixAllowBeamInfo
    {
        /// <summary>
        /// 判定ビード数Map
        /// </summary>
        private static Dictionary<EAllowBeamSetting, string> DdicAllowBeamsLabelMap;

        /// <summary>
        ///判定ビード数
        /// </summary>
        public EAllowBeamSetting DeAllowBeam { get; private set; }

        /// <summary>
        /// 表示用文字列
        /// </summary>
        public string DstrViewName { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="DeInAllowBeams">判定ビート数</param>
        /// <param name="DstrInViewName">表示用ラベル</param>
        public CFixAllowBeamInfo(EAllowBeamSetting DeInAllowBeams, string DstrInViewName)
        {
            // This public constructor stores the pair as given, so a label passed here need not
            // match the map.
            DeAllowBeam = DeInAllowBeams;
            DstrViewName = DstrInViewName;
        }

        /// <summary>
        /// 単体インスタンス生成
        /// </summary>
        /// <param name="DeAllowBeams">判定ビード数</param>
        /// <returns>要素</returns>
        public static CFixAllowBeamInfo Create(EAllowBeamSetting DeAllowBeams)
        {
            // The static map is rebuilt on every call, so labels come from Resources at call time.
            // A value outside the six keys throws KeyNotFoundException at the indexer below.
            DdicAllowBeamsLabelMap = new Dictionary<EAllowBeamSetting, string>() {
                { EAllowBeamSetting.DISABLED,        Resources.FixAllowBeam_Disabled },
                { EAllowBeamSetting.ALLOW_BEAM_1,    Resources.FixAllowBeam_1Beam },
                { EAllowBeamSetting.ALLOW_BEAM_2,    Resources.FixAllowBeam_2Beams },
                { EAllowBeamSetting.ALLOW_BEAM_3,    Resources.FixAllowBeam_3Beams },
                { EAllowBeamSetting.ALLOW_BEAM_4,    Resources.FixAllowBeam_4Beams },
                { EAllowBeamSetting.ALLOW_BEAM_5,    Resources.FixAllowBeam_5Beams },
            };

            // Each call returns a new item. For example, ALLOW_BEAM_2 gives an item whose
            // DstrViewName is Resources.FixAllowBeam_2Beams.
            return new CFixAllowBeamInfo(DeAllowBeams, DdicAllowBeamsLabelMap[DeAllowBeams]);
        }

        /// <summary>
        /// 複数インスタンス生成
        /// </summary>
        /// <returns>要素のコレクション</returns>
        public static IEnumerable<CFixAllowBeamInfo> Create()
        {
            // Yields one item per enum value, ordered by underlying value. Every value of
            // EAllowBeamSetting must be one of the six keys, or enumeration throws
            // KeyNotFoundException. The iterator is lazy and creates new items on each
            // enumeration.
            foreach (var DeType in System.Enum.GetValues(typeof(EAllowBeamSetting))) { yield return Create((EAllowBeamSetting)DeType); }
        }
    }
}
