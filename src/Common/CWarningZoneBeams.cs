using SDManager3.Common;
using SDManager3.Common.Settings;

namespace SDManager3.Common
{
    /// <summary>
    /// 警告ゾーン光軸クラス
    /// </summary>
    class CWarningZoneBeams : CZoneBeams
    {
        /// <summary>
        /// 警告ゾーン光軸配列のコンストラクタ
        /// </summary>
        /// <param name="inEType">警報ゾーン種別</param>
        /// <param name="inDiNumOfBeams">警告ゾーン光軸数</param>
        /// <param name="inDiTotalNumOfBeams">全光軸数</param>
        public CWarningZoneBeams(EWarningZoneType inEType, int inDiNumOfBeams, int inDiTotalNumOfBeams) : 
            base(inEType, inDiNumOfBeams, inDiTotalNumOfBeams)
        {
        }
    }
}
