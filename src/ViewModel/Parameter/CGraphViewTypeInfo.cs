/*
 * Supplies graph display-type items whose choices depend on the sensor. The pitch setting of the
 * channel selected in the shared CAppInfo is read through CMainWindowViewModel. When that pitch's
 * enum name contains "BODY", only WIDTH_BEAM is offered; otherwise every EGraphViewType value is
 * offered with its Resources label.
 */
using System.Collections.Generic;
using SDManager3.Common.Settings;
using SDManager3.Properties;

namespace SDManager3.ViewModel.Parameter
{
    /// <summary>
    /// グラフ表示タイプ情報保持クラス
    /// </summary>
    public class CGraphViewTypeInfo
    {
        /// <summary>
        /// グラフ表示タイプ
        /// </summary>
        private static Dictionary<EGraphViewType, string> DdicGraphViewTypeLabelMap;

        /// <summary>
        /// グラフ表示タイプ
        /// </summary>
        public EGraphViewType DeGraphViewType { get; private set; }

        /// <summary>
        /// 表示用文字列
        /// </summary>
        public string DstrViewName { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="DeInGraphViewType">グラフ表示タイプ</param>
        /// <param name="DstrInViewName">表示用文字列</param>
        public CGraphViewTypeInfo(EGraphViewType DeInGraphViewType, string DstrInViewName)
        {
            DeGraphViewType = DeInGraphViewType;
            DstrViewName = DstrInViewName;
        }

        /// <summary>
        /// 単体インスタンス生成
        /// </summary>
        /// <param name="DeGraphViewType">グラフ表示タイプ</param>
        /// <returns>要素</returns>
        public static CGraphViewTypeInfo Create(EGraphViewType DeGraphViewType)
        {

            // The test is on the enum name's text, so any pitch whose name contains "BODY" counts.
            // In that case the map holds only WIDTH_BEAM, and asking for WIDTH_LENGTH then throws
            // KeyNotFoundException. The map is rebuilt and the setting is re-read on every call.
            if (!CMainWindowViewModel.DclSettingParameter.GetSensorBasic(CMainWindowViewModel.DclAppInfo.DISelectChannel).DePitch.ToString().Contains("BODY"))
            {
                DdicGraphViewTypeLabelMap = new Dictionary<EGraphViewType, string>() {
                    { EGraphViewType.WIDTH_BEAM,   Resources.GraphViewType_Beams },
                    { EGraphViewType.WIDTH_LENGTH, Resources.GraphViewType_Length },
                };
            }
            else
            {
                DdicGraphViewTypeLabelMap = new Dictionary<EGraphViewType, string>() {
                    { EGraphViewType.WIDTH_BEAM,   Resources.GraphViewType_Beams },
                };
            }
            

            // The lookup uses whichever map the branch above just built, so the same type can
            // succeed or throw depending on the selected channel's pitch.
            return new CGraphViewTypeInfo(DeGraphViewType, DdicGraphViewTypeLabelMap[DeGraphViewType]);
        }

        /// <summary>
        /// 複数インスタンス生成
        /// </summary>
        /// <returns>要素のコレクション</returns>
        public static IEnumerable<CGraphViewTypeInfo> Create()
        {

            // This is the same pitch test as in the single-item Create. Because this is an
            // iterator, the test runs when enumeration starts, not when Create() returns. Each
            // item's Create call evaluates the test again.
            if (!CMainWindowViewModel.DclSettingParameter.GetSensorBasic(CMainWindowViewModel.DclAppInfo.DISelectChannel).DePitch.ToString().Contains("BODY"))
            {
                // For pitches without "BODY", every EGraphViewType value is yielded in order of
                // underlying value. Each one must be WIDTH_BEAM or WIDTH_LENGTH, the two mapped
                // keys.
                foreach (var DeType in System.Enum.GetValues(typeof(EGraphViewType))) { yield return Create((EGraphViewType)DeType); }
            }
            else
            {
                // Only WIDTH_BEAM is yielded for BODY pitches, which matches the one-key map built
                // in that case.
                yield return Create(EGraphViewType.WIDTH_BEAM);
            }
            
        }
    }
}
