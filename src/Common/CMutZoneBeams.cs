using SDManager3.Common;
using System.Collections.Generic;

namespace SDManager3.Common
{
    /// <summary>
    /// ミューティングゾーン光軸クラス
    /// </summary>
    class CMutZoneBeams : CZoneBeams
    {
        /// <summary>
        /// ミューティングゾーン光軸配列のコンストラクタ
        /// </summary>
        /// <param name="inDlstBeams">全光軸リスト</param>
        /// <param name="inDiTotalNumOfBeams">全光軸数</param>
        public CMutZoneBeams(List<string> inDlstBeams, int inDiTotalNumOfBeams) : base(inDlstBeams, inDiTotalNumOfBeams)
        {
        }
    }
}
