/*
 * Represents a zone over a sensor's beams as a list with one byte per beam, 0x00 for off and 0x01
 * for on, where list index i is beam number i+1. The constructors build that list in one of four
 * ways: all off, from an inclusive beam range, from a warning-zone type and size, or from a list
 * of strings. The query methods then count, locate, merge and compare the on beams. Beam numbers
 * they return are 1-based, and 0 means none. Several methods loop to DiTotalNumOfBeams and index
 * the lists directly, so zones used together need at least that many entries.
 */
using SDManager3.Common.Settings;
using System;
using System.Collections.Generic;

namespace SDManager3.Common
{
    /// <summary>
    /// セキュリティゾーン光軸クラス
    /// </summary>
    class CZoneBeams
    {
        /// <summary>
        /// ビームオフ状態
        /// </summary>
        private const byte OFF = 0x00;

        /// <summary>
        /// ビームオン状態
        /// </summary>
        private const byte ON = 0x01;

        /// <summary>
        /// 光軸配列
        /// </summary>
        protected List<byte> DlstBemas = new List<byte>();

        /// <summary>
        /// 全光軸数
        /// </summary>
        public int DiTotalNumOfBeams = 0;


        /// <summary>
        /// セキュリティゾーン光軸配列のコンストラクタ(初期化用)
        /// </summary>
        /// <param name="inDiTotalNumOfBeams">全光軸数</param>
        public CZoneBeams(int inDiTotalNumOfBeams)
        {
            DiTotalNumOfBeams = inDiTotalNumOfBeams;

            // Builds an all-off zone of the given size. A size of 0 or less leaves the list empty.
            for (int DiBeam = 0; DiBeam < DiTotalNumOfBeams; DiBeam++)
            {
                byte DbyBeam = OFF;
                DlstBemas.Add(DbyBeam);
            }
        }

        /// <summary>
        /// セキュリティゾーン光軸配列のコンストラクタ
        /// </summary>
        /// <param name="inDiBottomBeam">小さい方の光軸番号</param>
        /// <param name="inDiTopBeam">大きい方の光軸番号</param>
        /// <param name="inDiTotalNumOfBeams">全光軸数</param>
        public CZoneBeams(int inDiBottomBeam, int inDiTopBeam, int inDiTotalNumOfBeams)
        {
            DiTotalNumOfBeams = inDiTotalNumOfBeams;

            for (int DiBeam = 0; DiBeam < DiTotalNumOfBeams; DiBeam++)
            {
                byte DbyBeam = OFF;
                // Bottom and top are 1-based and inclusive. With bottom 3, top 5 and 8 beams,
                // indices 2, 3 and 4 are on, which are beams 3 to 5. Bounds outside 1 to total are
                // simply clipped by the loop.
                if ((inDiBottomBeam - 1 <= DiBeam) && (DiBeam < inDiTopBeam))
                {
                    DbyBeam = ON;
                }
                else
                {
                    DbyBeam = OFF;
                }
                DlstBemas.Add(DbyBeam);
            }
        }

        /// <summary>
        /// セキュリティゾーン光軸配列のコンストラクタ
        /// </summary>
        /// <param name="inEType">警報ゾーン種別</param>
        /// <param name="inDiNumOfBeams">警告ゾーン光軸数</param>
        /// <param name="inDiTotalNumOfBeams">全光軸数</param>
        public CZoneBeams(EWarningZoneType inEType, int inDiNumOfBeams, int inDiTotalNumOfBeams)
        {
            DiTotalNumOfBeams = inDiTotalNumOfBeams;

            for (int DiBeam = 0; DiBeam < DiTotalNumOfBeams; DiBeam++)
            {
                byte DbyBeam = OFF;
                // A zone type other than the two cases below leaves every beam off.
                switch (inEType)
                {
                    case EWarningZoneType.ENABLED_UPPER:
                        // Upper turns on the last inDiNumOfBeams entries. With 10 beams and 3
                        // warning beams, indices 7 to 9 are on, which are beams 8 to 10.
                        if (DiBeam >= (inDiTotalNumOfBeams - inDiNumOfBeams))
                        {
                            DbyBeam = ON;
                        }
                        else
                        {
                            DbyBeam = OFF;
                        }
                        break;

                    case EWarningZoneType.ENABLED_LOWER:
                        // Lower turns on the first inDiNumOfBeams entries, starting at beam 1.
                        if (DiBeam < inDiNumOfBeams)
                        {
                            DbyBeam = ON;
                        }
                        else
                        {
                            DbyBeam = OFF;
                        }
                        break;
                }
                DlstBemas.Add(DbyBeam);
            }
        }

        /// <summary>
        /// ミュート要求光軸設定配列のコンストラクタ
        /// </summary>
        /// <param name="inDlstBeams">ミュート要求部分光軸の番号リスト</param>
        /// <param name="inDiTotalNumOfBeams">センサの最大光軸数</param>
        public CZoneBeams(List<String> inDlstBeams, int inDiTotalNumOfBeams)
        {
            DiTotalNumOfBeams = inDiTotalNumOfBeams;
            int DiTotalNum = 0;

            // Input entries beyond the total count are dropped. A shorter input leaves the list
            // shorter than DiTotalNumOfBeams.
            foreach (String Beam in inDlstBeams)
            {
                if (DiTotalNum >= DiTotalNumOfBeams)
                {
                    // センサ光軸数を超えていたら、ループを抜ける
                    // ミュート要求光軸数 < センサ光軸数であることによって実現可能
                    break;
                }
                byte inBeam = OFF;
                // Only the exact string "0" means off. "00", " 0" or an empty string all count as
                // on.
                if (Beam.Equals("0"))
                {
                    inBeam = OFF;
                }
                else
                {
                    inBeam = ON;
                }

                DlstBemas.Add(inBeam);
                DiTotalNum++;
            }
        }

        /// <summary>
        /// 小さい方の光軸
        /// </summary>
        /// <returns>小さい方の光軸</returns>
        protected int GetBottomBeam()
        {
            // Scans upward from index 0 and returns the 1-based number of the first on beam, or 0
            // if none. For example, [0,0,1,1] gives 3.
            int DiBottomBeam = 0;
            for (int DiIndex = 0; DiIndex < DiTotalNumOfBeams; DiIndex++)
            {
                if (DlstBemas[DiIndex] == ON)
                {
                    DiBottomBeam = DiIndex + 1;
                    break;
                }
            }
            return DiBottomBeam;
        }

        /// <summary>
        /// 上の光軸
        /// </summary>
        /// <returns>上の光軸</returns>
        protected int GetTopBeam()
        {
            int DiTopBeam = 0;
            // Scans downward from the last index. [0,1,1,0] gives 3, and a zone with no beam on
            // gives 0.
            for (int DiIndex = (DiTotalNumOfBeams - 1); DiIndex >= 0; DiIndex--)
            {
                if (DlstBemas[DiIndex] == ON)
                {
                    DiTopBeam = DiIndex + 1;
                    break;
                }
            }
            return DiTopBeam;
        }

        /// <summary>
        /// 設定された光軸数
        /// </summary>
        /// <returns>設定された光軸数</returns>
        protected int GetSettingBeams()
        {
            int DiBeams = 0;
            // Counts the on entries over the whole list, not only up to DiTotalNumOfBeams.
            foreach (int DiBeam in DlstBemas)
            {
                if (DiBeam == ON)
                {
                    DiBeams++;
                }
            }
            return DiBeams;
        }

        /// <summary>
        /// セキュリティゾーンをマージする
        /// </summary>
        /// <param name="inDclMerge">マージしたセキュリティゾーン</param>
        public void Merge(CZoneBeams inDclMerge)
        {
            // Bitwise OR per beam, so a beam that is on in either zone is on afterwards. This zone
            // is changed in place and the other zone is only read.
            for (int DiIndex = 0; DiIndex < DiTotalNumOfBeams; DiIndex++)
            {
                DlstBemas[DiIndex] |= inDclMerge.DlstBemas[DiIndex];
            }
        }

        /// <summary>
        /// 全光軸設定
        /// </summary>
        /// <returns>true:全光軸設定 false:全光軸設定ではない</returns>
        public bool IsAllBeamsArea()
        {
            bool BlAllBeamsArea = true; // 全光軸

            // An empty list counts as all beams set.
            foreach (int DiBeam in DlstBemas)
            {
                if (DiBeam == OFF)
                {
                    BlAllBeamsArea = false; // 光軸が0の場合
                }
            }
            return BlAllBeamsArea;
        }

        /// <summary>
        /// 無光軸設定
        /// </summary>
        /// <returns>true:無光軸設定 false:無光軸設定ではない</returns>
        public bool IsNonBeamsArea()
        {
            bool BlAllZurenBeansArea = true; // 無光軸

            // An empty list counts as no beams set.
            foreach (int DiBeam in DlstBemas)
            {
                if (DiBeam == ON)
                {
                    BlAllZurenBeansArea = false; // 光軸が1の場合
                }
            }

            return BlAllZurenBeansArea;
        }

        /// <summary>
        /// セキュリティゾーンの連続性チェック
        /// </summary>
        /// <param name="TopBeam">上の光軸</param>
        /// <param name="BottomBeam">小さい方の光軸</param>
        /// <returns>true:OFF光軸が連続 false:OFF光軸が連続していない</returns>
        public bool IsOffBeamsSequential(ref int TopBeam, ref int BottomBeam)
        {
            // Walks the beams from 1 upward. BottomBeam becomes the first off beam, and TopBeam
            // the beam just before the first on beam that follows it. Any off beam after that on
            // beam makes the result false. For example, [1,0,0,1,0] gives bottom 2, top 3 and
            // false, while [1,0,0] gives bottom 2, top 3 and true.
            bool BlOffBeamsSequential = true;           // 連続性チェック状態
            bool BlCheckBeamsStart = false;             // 連続性チェック開始
            bool BlCheckBeamsEnd = false;               // 連続性チェック終了
            TopBeam = 0;
            BottomBeam = 0;

            int DiBeam = 0;
            foreach (int Beam in DlstBemas)
            {
                DiBeam++;
                if (Beam == OFF)
                {
                    if (BlCheckBeamsStart == false)
                    {
                        BlCheckBeamsStart = true;
                        BottomBeam = DiBeam;
                    }
                }
                if (BlCheckBeamsStart == true)
                {
                    if (Beam == ON)
                    {
                        if (BlCheckBeamsEnd == false)
                        {
                            BlCheckBeamsEnd = true;
                            TopBeam = DiBeam - 1;
                        }
                    }
                }

                if (BlCheckBeamsEnd == true)
                {
                    if (Beam == OFF)
                    {
                        BlOffBeamsSequential = false;
                    }
                }
            }

            // No on beam followed the off run, so the run reaches the last beam.
            if (BlCheckBeamsEnd == false)
            {
                TopBeam = DiBeam;
            }

            // No off beam was found at all, as when every beam is on. Both outputs stay 0 and the
            // result is true.
            if (BlCheckBeamsStart == false)
            {
                TopBeam = 0;
            }

            return BlOffBeamsSequential;
        }

        /// <summary>
        /// 重複確認
        /// </summary>
        /// <param name="inDclOver">重複セキュリティゾーン</param>
        /// <returns>true:重複あり false:重複なし</returns>
        public bool IsOverlapping(CZoneBeams inDclOver)
        {
            bool BlOverlapping = false; // 重複

            // Checks every index without stopping at the first overlap, and returns true if any
            // beam is on in both zones.
            for (int DiIndex = 0; DiIndex < DiTotalNumOfBeams; DiIndex++)
            {
                if ((DlstBemas[DiIndex] == ON) && (inDclOver.DlstBemas[DiIndex] == ON))
                {
                    BlOverlapping = true; // 重複あり
                }
            }
            return BlOverlapping;
        }

        /// <summary>
        /// 上下光軸設定の確認
        /// </summary>
        /// <returns>true:最上部と最下部の光軸が設定済み false:最上部または最下部の光軸が未設定</returns>
        public bool IsSettingAtBothEnds()
        {
            bool BlSettingAtBothEnds = false; // 上下光軸設定
            // Both the first and the last beam must be on. An empty list or a DiTotalNumOfBeams of
            // 0 makes the index lookup throw.
            if ((DlstBemas[0] == ON) && (DlstBemas[DiTotalNumOfBeams - 1] == ON))
            {
                BlSettingAtBothEnds = true; // 上下光軸設定
            }
            return BlSettingAtBothEnds;
        }
    }
}
