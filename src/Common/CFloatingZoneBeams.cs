/*
 * Represents a floating zone of beams with a floating count and an allowable count, on top of the
 * bottom and top beams kept by CZoneBeams. Its two checks compare these values.
 */
using System;

namespace SDManager3.Common
{
    class CFloatingZoneBeams : CZoneBeams
    {
        private Int32 DiFltBeams = 0;

        private Int32 DiAllowableBeams = 0;

        public CFloatingZoneBeams( Int32 inDiBottomBeam,
                                   Int32 inDiTopBeam,
                                   Int32 inDiFltBeams,
                                   Int32 inDiAllowableBeams,
                                   Int32 inDiNumOfBeams )
            : base( inDiBottomBeam,
                    inDiTopBeam,
                    inDiNumOfBeams )
        {
            DiFltBeams = inDiFltBeams;
            DiAllowableBeams = inDiAllowableBeams;
        }

        /// <summary>
        /// 遮光可能数が設定値を超えているかを確認
        /// </summary>
        /// <returns>true:超えている false:超えていない</returns>
        public Boolean IsFltBeamsLargeThanAllowableBeams()
        {
            Boolean BiRet = false;

            // The comparison is strictly greater, so equal counts such as 3 and 3 return false.
            if( DiFltBeams > DiAllowableBeams )
            {
                BiRet = true;
            }
            return BiRet;
        }

        /// <summary>
        /// 光軸幅が浮動遮光可能数以下か
        /// </summary>
        /// <returns>true:超えていない false:超えている</returns>
        public Boolean IsFltAreaBeamsLargeThanFltBeams()
        {
            Boolean BiRet = false;

            // The width is top minus bottom, so bottom 5 and top 8 gives 3. A floating count of 3
            // then returns true, and 4 returns false.
            Int32 DiRealInterferenceBeams = ( GetTopBeam() - GetBottomBeam() );
            if( DiRealInterferenceBeams >= DiFltBeams )
            {
                BiRet = true;
            }
            return BiRet;
        }
    }
}
