/*
 * Represents a fixed zone of beams that holds allowance counts for its bottom and top edges, on
 * top of the bottom, top and beam-count values kept by CZoneBeams. Both checks read those base
 * values through GetTopBeam, GetBottomBeam and GetSettingBeams and compare them with the allowance
 * counts.
 */
using System;

namespace SDManager3.Common
{
    class CFixZoneBeams : CZoneBeams
    {
        /// <summary>
        /// Allowance count at the bottom edge. A value of zero or less disables the bottom side in
        /// the adjacency check.
        /// </summary>
        private Int32 DiAllowanceBemas = 0;
        private Int32 DiUpperAllowanceBeams = 0;

        public CFixZoneBeams( Int32 inDiBottomBeam,
                              Int32 inDiTopBeam,
                              Int32 inDiNumOfBeams,
                              Int32 inDiAllowanceBemas,
                              Int32 inDiUpperAllowanceBeams )
            : base( inDiBottomBeam,
                    inDiTopBeam,
                    inDiNumOfBeams )
        {
            DiAllowanceBemas = inDiAllowanceBemas;
            DiUpperAllowanceBeams = inDiUpperAllowanceBeams;
        }

        /// <summary>
        /// 上許容光軸数と、下許容光軸数が隣合って存在するゾーンか
        /// </summary>
        /// <param name="inDclAdjacent">隣のゾーン</param>
        /// <returns>true:隣合っている false:隣合っていない</returns>
        public Boolean IsAdjacentAllowanceBemas( CFixZoneBeams inDclAdjacent )
        {
            Boolean BiRet = false;

            //上を精査
            if( 0 < DiUpperAllowanceBeams && // 上許容光軸数が０以上 
                0 < inDclAdjacent.DiAllowanceBemas ) // 隣のゾーンの下許容光軸数が０以上
            {
                Int32 DiUpperBeam = GetTopBeam(); // このゾーンの上光軸
                Int32 DiLocalBeam = inDclAdjacent.GetBottomBeam(); // 隣ゾーンの下光軸
                if( ( DiUpperBeam + 1 ) == DiLocalBeam ) // 光軸が隣合っているか
                {
                    BiRet = true;
                }
            }

            // 下を精査
            if( 0 < inDclAdjacent.DiUpperAllowanceBeams && // 上ゾーンの上光軸数が０以上の場合
                0 < DiAllowanceBemas ) // 下ゾーンの下光軸数が０以上の場合
            {
                Int32 DiLocalBeam = GetBottomBeam(); // このゾーンの下光軸
                Int32 DiLowerBeam = inDclAdjacent.GetTopBeam(); // 上ゾーンの上光軸
                if( ( DiLocalBeam - 1 ) == DiLowerBeam ) // 光軸が隣合っているか
                {
                    BiRet = true;
                }
            }
            return BiRet;
        }

        /// <summary>
        /// ゾーン内のすべての光軸が許容光軸数機能に関わっていないか判定
        /// </summary>
        /// <returns>true:すべての光軸が関わっていないのでNG false:少なくても1光軸は関わっている</returns>
        public Boolean IsAllAllowanceBeams()
        {
            Boolean BiRet = false;

            Int32 DiBeamNum = GetSettingBeams();
            // For example, 4 setting beams with allowances of 2 and 2 gives true, while 5 setting
            // beams gives false.
            if( DiBeamNum <= ( DiAllowanceBemas + DiUpperAllowanceBeams ) )
            {
                BiRet = true;
            }
            return BiRet;
        }
    }
}
