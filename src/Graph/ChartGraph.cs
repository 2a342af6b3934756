/*
 * Draws a beam-by-beam light level chart on a WPF Canvas. Each beam gets one bar above a baseline
 * 130 units up from the bottom, and below it five rows of coloured strips mark which beams belong
 * to each configured zone. The Set methods turn device settings into lists of 1-based beam numbers
 * and raise bIsAreaChanged. CreateGraph then sizes the canvas from the total and visible beam
 * counts and either rebuilds everything or, when only the data changed, redraws just the bars
 * inside the child canvas lights. Light data, per-beam peak/bottom history and the shared slot
 * width DdOneWidth persist between calls, and two vertical marker lines can be snapped to beam
 * slots or read back through GetToolTipInfo.
 */
using SDManager3.Common.Data;
using SDManager3.Common.Settings;
using SDManager3.Properties;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace SDManager3.Graph
{
    public class ChartGraph
    {
        //高さ
        private const double RATIO_HEIGHT = 300.0;
        /// <summary>
        /// Gap below the lowest zone row; also the downward offset of x-axis ticks from the graph
        /// baseline and part of the threshold label height.
        /// </summary>
        private const double UNDER_MARGIN = 5.0;
        /// <summary>
        /// Height of one zone row; row n starts at UNDER_MARGIN + n × 18 from the bottom, so the
        /// five rows reach 95 units up.
        /// </summary>
        private const double ONE_AREA_HEIGHT = 18.0;
        /// <summary>
        /// Number of zone rows drawn by DrawSettingArea; DrawAxisY also divides the graph height by
        /// it to get the height of 100 % (5 × 100 % = MAX_PERCENT).
        /// </summary>
        private const double MAX_AREA = 5.0;
        /// <summary>
        /// Distance from the canvas bottom to the bar baseline; the bar area spans from the top
        /// down to DdDefaultHeight − 130, and the 35 units between it and the zone rows hold the
        /// x-axis ticks and labels.
        /// </summary>
        private const double GRAPH_BOTTOM = 130;
        /// <summary>
        /// Percentage of OnThreshold that fills the whole bar area in percent mode.
        /// </summary>
        private const double MAX_PERCENT = 500.0;
        /// <summary>
        /// Level that fills the whole bar area in level mode; also the starting value of each
        /// beam's bottom, so the first sample always replaces it.
        /// </summary>
        private const double MAX_LEVEL = 3000.0;

        /// <summary>
        /// Target canvas; every element except the bars and peak/bottom lines is its direct child
        /// and is removed together on a full redraw.
        /// </summary>
        private Canvas canvas;
        public double DdDefaultWidth; //該当するビーム本数を画面内に表示したときの画面サイズ
        /// <summary>
        /// Total canvas height, including the zone rows below the bar area.
        /// </summary>
        public double DdDefaultHeight;
        /// <summary>
        /// One light value per beam, index = beam number − 1; null until a data setter runs, which
        /// gives zero-height bars. DrawBar reads DiBeamsNum entries, so the array must be at least
        /// that long.
        /// </summary>
        private int[] LightData;
        /// <summary>
        /// Child canvas holding only the bars and peak/bottom lines, so a data refresh can clear
        /// and refill it without rebuilding zones, frame and axes.
        /// </summary>
        private Canvas lights;
        /// <summary>
        /// Switches zone row 3 from the turquoise floating-blanking colour and label to plum and
        /// the reduced-resolution label.
        /// </summary>
        private bool bIsReducedResolution = false;

        /// <summary>
        /// Position in mm shown for the first beam when the x axis shows lengths; each following
        /// beam adds DiPitch_mm.
        /// </summary>
        public int CiLengthOffset_mm { get; set; }

        /// <summary>
        /// True scales bars and grid as a percentage of OnThreshold; false scales them in raw level
        /// units up to MAX_LEVEL.
        /// </summary>
        public bool IsParcent { get; set; }

        /// <summary>
        /// True labels the x axis with beam numbers and draws a grid line per beam; false labels it
        /// with positions in mm.
        /// </summary>
        public bool IsBeams { get; set; }

        public bool IsFromGraph { get; set; }

        public int OneBeamWidth { get; set; }

        /// <summary>
        /// Bars at or above this value are green. In percent mode it is the 100 % reference, and
        /// DrawBar overwrites a value of 0 with 352.
        /// </summary>
        public int OnThreshold { get; set; }
        /// <summary>
        /// Bars below OnThreshold but at or above this value are yellow; lower ones are red.
        /// </summary>
        public int OffThreshold { get; set; }

        /// <summary>
        /// Spacing in mm between neighbouring beams, used for the length labels.
        /// </summary>
        public int DiPitch_mm { get; set; }

        /// <summary>
        /// When true, DrawBar adds a turquoise peak line and a pink bottom line to each bar.
        /// </summary>
        private bool IsPeakBottom { get; set; }

        //ラインの識別番号
        private int LINE1 = 1;
        private int LINE2 = 2;

        //黛面情報を表示するライン
        public Line m_DclChartLine1 = new Line();
        /// <summary>
        /// Both marker lines are single reused Line objects that are detached and re-added each
        /// time they move.
        /// </summary>
        public Line m_DclChartLine2 = new Line();
        //各ラインのビーム番号
        private int m_DiBeamLine1 = 0;
        /// <summary>
        /// Zero-based slot index where each marker line was last snapped; reset to 0 when the line
        /// is removed.
        /// </summary>
        private int m_DiBeamLine2 = 0;

        //Y軸
        private List<double> YAsixParcent = new List<double> { 50, 100, 200, 300, 400 };
        /// <summary>
        /// Level-mode grid values; the percent-mode values above are percentages of OnThreshold.
        /// </summary>
        private List<double> YAsixLevel = new List<double> { 400, 800, 1600, 2400 };

        //X軸
        private List<double> XBeamsMemory = new List<double> { 1, 1, 2, 5, 5, 5, 10, 10, 20 };

        //動体エリア情報
        private List<int> FixBlankZone = new List<int> { };
        /// <summary>
        /// These lists, like FixBlankZone above, hold 1-based beam numbers. Their Set methods clear
        /// and refill them, and they are read through List.Exists, so a number listed twice has no
        /// extra effect.
        /// </summary>
        private List<int> FixBlankingAllowable = new List<int> { };
        private List<int> FltBlankZone = new List<int> { };
        private List<int> FltBlankingAllowable = new List<int> { };
        private List<int> WarningZone = new List<int> { };

        //非検出エリア情報
        private List<int> MutZone = new List<int> { };

        //スポット機能
        private List<int> DesignatedBeamOutZone = new List<int> { };

        // ピーク・ボトムタラインを作成するための最大値/最小値
        private double[] DiMaxHeight = new double[] { 0 };
        /// <summary>
        /// Per-beam highest and lowest light values seen since the arrays were last created; they
        /// are updated on every DrawBar call and recreated by InitPeakBottom or when the beam count
        /// changes.
        /// </summary>
        private double[] DiMinHeight = new double[] { 500 };

        //ビームの本数
        private int DiBeamsNum = 0;
        //1ビームの横幅
        private double DdOneWidth = 0;

        //描画領域の状態（指定ビーム機能などでグラフ描画中なら真）
        public bool bIsAreaChanged = false;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inCanvas"></param>
        /// <param name="inDefaultWidth"></param>
        /// <param name="inDefaultHeight"></param>
        public ChartGraph(Canvas inCanvas, double inDefaultWidth, double inDefaultHeight)
        {
            //初期化
            this.canvas = inCanvas;
            this.DdDefaultWidth = inDefaultWidth;
            this.DdDefaultHeight = inDefaultHeight;
            // lights starts at the canvas size and is the first child, so elements added later sit
            // above it in z-order.
            lights = new Canvas();
            lights.Width = this.canvas.Width;
            lights.Height = this.canvas.Height;
            this.canvas.Children.Add(lights);
            // Defaults: percent scale, length labels on the x axis, and a 10 mm pitch starting at
            // 43 mm.
            IsParcent = true;
            IsBeams = false;
            IsFromGraph = false;
            OneBeamWidth = 14;
            LightData = null;
            this.DiPitch_mm = 10;
            this.CiLengthOffset_mm = 43;
        }

        //入光レベルのデータをセットする
        public void SetIncidentLightData(CIncidentLightLv DclIncidentLightLv)
        {
            // Replaces any interference data set earlier, so only the latest of the two setters is
            // drawn. The area flag is not raised, so on its own this leads to a bar-only redraw in
            // the next CreateGraph.
            LightData = DclIncidentLightLv.GetIncidentLightLv();
        }

        //干渉光レベルのデータをセットする
        public void SetInterferenceLightData(CInterferenceLightLv DclInterferenceLightLv)
        {
            // Shares LightData with the incident-light setter; whichever runs last wins.
            LightData = DclInterferenceLightLv.GetInterferenceLightLv();
        }

        /// <summary>
        /// Rebuilds the fixed-blanking beam list from up to three zone settings, each spanning its
        /// lowest to highest beam inclusive. The first lower-allowance beams and the last
        /// upper-allowance beams of a zone also go to FixBlankingAllowable. Example: lowest 3,
        /// highest 10, lower 2, upper 1 gives zone 3–10 and allowable beams 3, 4 and 10. int.Parse
        /// throws on a non-numeric beam string.
        /// </summary>
        public void SetFixBlankZone(CFixBlankingFunc DclFixBlankingFunc, CFixBlanking DclFixBlankZone1, CFixBlanking DclFixBlankZone2, CFixBlanking DclFixBlankZone3)
        {
            // Cleared even when the function is off, so disabling it empties the row on the next
            // full redraw.
            FixBlankZone.Clear();
            FixBlankingAllowable.Clear();
            if (DclFixBlankingFunc.GetFixBlankingFunc())
            {
                if (DclFixBlankZone1.GetFuncSetting() == true)
                {
                    int lowest = int.Parse(DclFixBlankZone1.GetLowestLvBeam());
                    int high = int.Parse(DclFixBlankZone1.GetHighestLvBeam());
                    int lowerAllowable = (int)DclFixBlankZone1.GetLowerLvAllowBeamSetting();
                    int upperAllowable = (int)DclFixBlankZone1.GetUpperLvAllowBeamSetting();

                    //動体ビーム
                    for (int cnt = lowest; cnt <= high; cnt++)
                    {
                        FixBlankZone.Add(cnt);

                        //低レベル側の動体可能ビーム
                        if ((int)DclFixBlankZone1.GetLowerLvAllowBeamSetting() != 0)
                        {
                            // Counts down, so only the first lowerAllowable beams of the zone
                            // qualify.
                            if (lowerAllowable != 0)//１回に１ずつ減らす
                            {
                                FixBlankingAllowable.Add(cnt);
                                lowerAllowable--;
                            }
                        }

                        //高レベル側の動体可能ビーム
                        if ((int)DclFixBlankZone1.GetUpperLvAllowBeamSetting() != 0)
                        {
                            // True for the last upperAllowable beams: with high 10 and upper 3,
                            // that is beams 8, 9 and 10. If both allowances together exceed the
                            // zone width, a beam is added twice.
                            if (cnt > high - upperAllowable)//1行が均等に減らせないケースのエラー補完
                            {
                                FixBlankingAllowable.Add(cnt);
                            }
                        }
                    }
                }

                //2行目
                if (DclFixBlankZone2.GetFuncSetting() == true)
                {
                    // The second and third zones follow the same rules and append to the same
                    // lists, so overlapping zones produce duplicate entries.
                    int lowest = int.Parse(DclFixBlankZone2.GetLowestLvBeam());
                    int high = int.Parse(DclFixBlankZone2.GetHighestLvBeam());
                    int lowerAllowable = (int)DclFixBlankZone2.GetLowerLvAllowBeamSetting();
                    int upperAllowable = (int)DclFixBlankZone2.GetUpperLvAllowBeamSetting();

                    //動体ビーム
                    for (int cnt = lowest; cnt <= high; cnt++)
                    {
                        FixBlankZone.Add(cnt);

                        //低レベル側の動体可能ビーム
                        if ((int)DclFixBlankZone2.GetLowerLvAllowBeamSetting() != 0)
                        {
                            if (lowerAllowable != 0)//１回に１ずつ減らす
                            {
                                FixBlankingAllowable.Add(cnt);
                                lowerAllowable--;
                            }
                        }

                        //高レベル側の動体可能ビーム
                        if ((int)DclFixBlankZone2.GetUpperLvAllowBeamSetting() != 0)
                        {
                            if (cnt > high - upperAllowable)//1行が均等に減らせないケースのエラー補完
                            {
                                FixBlankingAllowable.Add(cnt);
                            }
                        }
                    }
                }

                //3行目
                if (DclFixBlankZone3.GetFuncSetting() == true)
                {
                    int lowest = int.Parse(DclFixBlankZone3.GetLowestLvBeam());
                    int high = int.Parse(DclFixBlankZone3.GetHighestLvBeam());
                    int lowerAllowable = (int)DclFixBlankZone3.GetLowerLvAllowBeamSetting();
                    int upperAllowable = (int)DclFixBlankZone3.GetUpperLvAllowBeamSetting();

                    //動体ビーム
                    for (int cnt = lowest; cnt <= high; cnt++)
                    {
                        FixBlankZone.Add(cnt);

                        //低レベル側の動体可能ビーム
                        if ((int)DclFixBlankZone3.GetLowerLvAllowBeamSetting() != 0)
                        {
                            if (lowerAllowable != 0)//１回に１ずつ減らす
                            {
                                FixBlankingAllowable.Add(cnt);
                                lowerAllowable--;
                            }
                        }

                        //高レベル側の動体可能ビーム
                        if ((int)DclFixBlankZone3.GetUpperLvAllowBeamSetting() != 0)
                        {
                            if (cnt > high - upperAllowable)//1行が均等に減らせないケースのエラー補完
                            {
                                FixBlankingAllowable.Add(cnt);
                            }
                        }
                    }
                }
            }
            // Raised unconditionally so CreateGraph repaints the zone rows.
            bIsAreaChanged = true;
        }

        /// <summary>
        /// Builds the floating-blanking beam list from one zone. A single allowance count applies
        /// to both ends: lowest 1, highest 6 and 2 allowed give zone 1–6 with beams 1, 2, 5 and 6
        /// allowable. An allowance of 0 adds none.
        /// </summary>
        public void SetFltBlankZone(CFltBlankingFunc DclFltBlankingFunc, CFltBlanking DclFltBlankZone1)
        {
            FltBlankZone.Clear();
            FltBlankingAllowable.Clear();
            if (DclFltBlankingFunc.GetFltBlankingFunc())
            {
                if (DclFltBlankZone1.GetFuncSetting() == true)
                {
                    int lowest = int.Parse(DclFltBlankZone1.GetLowestLvBeam());
                    int high = int.Parse(DclFltBlankZone1.GetHighestLvBeam());
                    int AllowableTotal = int.Parse(DclFltBlankZone1.GetAllowBeamsNum());
                    int lowerAllowable = AllowableTotal;
                    int upperAllowable = AllowableTotal;

                    //動体ビーム
                    for (int cnt = lowest; cnt <= high; cnt++)
                    {
                        FltBlankZone.Add(cnt);

                        //ビーム減らす
                        if (AllowableTotal != 0)
                        {
                            //動体可能
                            if (lowerAllowable != 0)//１回に１ずつ減らす
                            {
                                FltBlankingAllowable.Add(cnt);
                                lowerAllowable--;
                            }
                            // Uses the same end-of-zone rule as fixed blanking. When the allowance
                            // covers the whole zone, every beam is listed twice.
                            if (cnt > high - upperAllowable)
                            {
                                FltBlankingAllowable.Add(cnt);
                            }
                        }
                    }
                }
            }
            bIsAreaChanged = true;
        }

        /// <summary>
        /// Changes only the colour and label of zone row 3; the raised flag makes the change show
        /// on the next CreateGraph.
        /// </summary>
        public void SetReducedResolutionZone(bool bReducedFunc)
        {
            bIsReducedResolution = bReducedFunc;
            bIsAreaChanged = true;
        }

        /// <summary>
        /// Builds the warning zone from a beam count N read from the setting. Lower type covers
        /// beams 0 to N; 0 never matches, because rows use 1-based numbers, so beams 1–N are
        /// marked. Upper type covers the last N beams, e.g. BeamsNum 40 and N 5 give 36–40. Any
        /// other enabled type keeps the whole range 0–BeamsNum.
        /// </summary>
        public void SetWarningZone(CWarningZoneFunc DclWarningZone, int BeamsNum)
        {
            WarningZone.Clear();
            if (!DclWarningZone.GetWarningZoneType().Equals(EWarningZoneType.DISABLED))
            {
                int lowest = 0; //デフォルトで0から
                int high = BeamsNum; //デフォルトで全部
                if (DclWarningZone.GetWarningZoneType().Equals(EWarningZoneType.ENABLED_LOWER))
                {//高い側を指定するので、低い側は増やす
                    high = lowest + int.Parse(DclWarningZone.GetWarningZoneBeamNum());
                }
                if (DclWarningZone.GetWarningZoneType().Equals(EWarningZoneType.ENABLED_UPPER))
                {//低い側を指定するので、高い側は減らす
                    lowest = high - int.Parse(DclWarningZone.GetWarningZoneBeamNum()) + 1;
                }
                //動体ビーム
                for (int cnt = lowest; cnt <= high; cnt++)
                {
                    WarningZone.Add(cnt);
                }
            }
            bIsAreaChanged = true;
        }

        /// <summary>
        /// Marks each beam whose entry in the per-beam setting list is exactly "1". The list
        /// position gives the 1-based beam number, so ["0","1","1"] marks beams 2 and 3.
        /// </summary>
        public void SetMutZone(CMutFunc DclMutFunc, CMutZone DclMutZone)
        {
            MutZone.Clear();
            if (DclMutFunc.DbMutSetting)
            {
                List<string> strBeamMutFunc = DclMutZone.GetSettingBeamMutFunc();
                int beamCount = 1;
                foreach (string strMut in strBeamMutFunc)
                {
                    if (strMut.Equals("1"))
                    {
                        MutZone.Add(beamCount);
                    }
                    beamCount++;
                }
            }
            bIsAreaChanged = true;
        }

        /// <summary>
        /// Uses the same parsing as SetMutZone, for the designated-beam row (row 0).
        /// </summary>
        public void SetDesignatedBeam(CSpecifiedBeamSetting DclSpecifiedBeam)
        {
            DesignatedBeamOutZone.Clear();
            if (DclSpecifiedBeam.GetFuncSetting())
            {
                List<string> strBeamSpot = DclSpecifiedBeam.GetBeamSpecified();
                int beamCount = 1;
                foreach (string strDesignBeam in strBeamSpot)
                {
                    if (strDesignBeam.Equals("1"))
                    {
                        DesignatedBeamOutZone.Add(beamCount);
                    }
                    beamCount++;
                }
            }
            bIsAreaChanged = true;
        }

        /// <summary>
        /// Takes effect on the next DrawBar, including the bar-only redraw, since no area flag is
        /// needed.
        /// </summary>
        public void SetPeakBottom(bool DbPeakBottom)
        {
            IsPeakBottom = DbPeakBottom;
        }

        /// <summary>
        /// Restarts peak/bottom tracking with arrays sized to DiInBeams: maxima 0, minima
        /// MAX_LEVEL. If DiInBeams differs from the beam count of the next CreateGraph, DrawBar
        /// recreates the arrays at that count anyway.
        /// </summary>
        public void InitPeakBottom(int DiInBeams)
        {
            DiMaxHeight = new double[DiInBeams];
            DiMinHeight = new double[DiInBeams];
            //値の初期化
            for (int DiIdxBeamsMinMax = 0; DiIdxBeamsMinMax < DiMinHeight.Length; DiIdxBeamsMinMax++)
            {
                DiMaxHeight[0] = 0;
                DiMinHeight[DiIdxBeamsMinMax] = MAX_LEVEL;
            }
        }

        /// <summary>
        /// Beams is the total beam count and ViewBeams the number that fit in DdDefaultWidth; each
        /// slot is DdDefaultWidth / ViewBeams wide, and the canvas widens to hold all beams.
        /// Example: width 700, 50 viewed and 100 total give 14 per beam and a 1400-wide canvas;
        /// with 30 total it stays 700 wide and the bars fill 420. A full redraw runs when the beam
        /// count or canvas size changed or a Set method raised the flag.
        /// </summary>
        public void CreateGraph(int Beams, int ViewBeams)
        {
            double ViewWidth = 0;

            //線を引いていないときの描画をクリアするか
            if (Beams != DiBeamsNum)
            {
                bIsAreaChanged = true;
            }

            DiBeamsNum = Beams;
            //ビューモードが0のときにエラーが出るので補完
            if (ViewBeams <= 0)
            {
                // Keeps the width division finite; a view count of 0 or less acts as 1.
                ViewBeams = 1;
            }

            //1ビームの横幅
            DdOneWidth = DdDefaultWidth / ViewBeams;

            ViewWidth = DdOneWidth * Beams;

            canvas.Width = DdDefaultWidth;
            if (ViewWidth > DdDefaultWidth)
            {
                //ビューモードを変更しても、横幅が変わらない問題対処
                canvas.Width = ViewWidth;
            }
            canvas.Height = DdDefaultHeight;

            // lights still has its previous size here, so a mismatch means the canvas was resized.
            if (canvas.Width != lights.Width || (canvas.Height != lights.Height))
            {
                bIsAreaChanged = true;
            }

            // A full redraw clears every canvas child, including any marker lines, which must be
            // recreated afterwards; lights is re-added first to stay lowest in z-order.
            // DrawSettingArea clears the flag, so the next call with unchanged sizes takes the
            // bar-only path.
            if (bIsAreaChanged)
            {
                //前回の描画を削除する
                canvas.Children.Clear();

                lights.Width = canvas.Width;
                lights.Height = canvas.Height;
                this.canvas.Children.Add(lights);

                //動体・非検出エリアを描画
                DrawSettingArea();

                //四角枠の描画
                DrawFrame();

                //棒グラフを描画
                DrawBar();

                //x軸の目盛と数値を描画
                DrawAxisX(ViewBeams);

                //y軸の目盛と数値を描画
                DrawAxisY();

                //入－切しきい値を描画
                DrawThreshold();
            }
            else
            {
                // Partial path: zones, frame, axes and thresholds stay as they are, and only the
                // bars and peak/bottom lines are rebuilt from LightData.
                lights.Width = canvas.Width;
                lights.Height = canvas.Height;
                DrawBar();
            }
        }

        //集光レベルのエリア設定を描画
        private void DrawSettingArea()
        {
            // Runs only while the area flag is set and clears it, so a second call does not draw
            // the rows again.
            if (bIsAreaChanged)
            {
                bIsAreaChanged = false;
            }
            else
            {
                return;
            }

            //色を着けるエリアの下からの位置で分ける
            for (int DiIdxArea = 0; DiIdxArea < MAX_AREA; DiIdxArea++)
            {
                //ビーム本数分描画
                for (int DiIdxBeam = 0; DiIdxBeam < DiBeamsNum; DiIdxBeam++)
                {
                    //各ビームの矩形描画
                    Rectangle DclRectArea = new Rectangle();
                    // Row r, beam b is a cell one slot wide at left b × width and bottom 5 + r ×
                    // 18. It stays grey unless IsFillColor puts beam b + 1 in that row's zone.
                    // Rows from the bottom: 0 designated beam, 1 mut, 2 warning, 3 floating
                    // blanking, 4 fixed blanking.
                    DclRectArea.Width = DdOneWidth;
                    DclRectArea.Height = ONE_AREA_HEIGHT;
                    Canvas.SetBottom(DclRectArea, UNDER_MARGIN + DiIdxArea * ONE_AREA_HEIGHT);
                    Canvas.SetLeft(DclRectArea, DiIdxBeam * DdOneWidth);
                    DclRectArea.Stroke = Brushes.LightGray;
                    DclRectArea.Fill = Brushes.DarkGray;

                    DclRectArea.StrokeThickness = 1;

                    //エリアごとに色を塗る
                    if (IsFillColor(DiIdxArea, DiIdxBeam))
                    {
                        switch (DiIdxArea)
                        {
                            case 0:
                                DclRectArea.Fill = Brushes.Orange;
                                break;
                            case 1:
                                DclRectArea.Fill = Brushes.Chartreuse;
                                break;
                            case 2:
                                DclRectArea.Fill = Brushes.Red;
                                break;
                            case 3:
                                DclRectArea.Fill = Brushes.Turquoise;
                                if (bIsReducedResolution)
                                {
                                    DclRectArea.Fill = Brushes.Plum;
                                }
                                break;
                            case 4:
                                DclRectArea.Fill = Brushes.Yellow;
                                // In the fixed-blanking row, beams that are also allowable are
                                // tinted instead of yellow.
                                if (FixBlankingAllowable.Exists(target => target == DiIdxBeam + 1))
                                {
                                    DclRectArea.Fill = Brushes.MistyRose;
                                }
                                break;
                            default:
                                break;
                        }
                    }
                    canvas.Children.Add(DclRectArea);
                }
                //エリア名表示
                TextBlock DtxbArea = new TextBlock();
                TextBlock DtxbArea2 = new TextBlock();
                // The row name is placed at the left edge, at the same bottom offset as its row.
                DtxbArea.Foreground = Brushes.Black;
                DtxbArea.FontSize = 14;
                switch (DiIdxArea)
                {
                    case 0:
                        DtxbArea.Text = Resources.IncidentLight_Color5;
                        DtxbArea2.Text = Resources.IncidentLight_Color5;
                        break;
                    case 1:
                        DtxbArea.Text = Resources.IncidentLight_Color4;
                        break;
                    case 2:
                        DtxbArea.Text = Resources.IncidentLight_Color3;
                        break;
                    case 3:
                        DtxbArea.Text = Resources.IncidentLight_Color2;
                        if (bIsReducedResolution)
                        {
                            DtxbArea.Text = Resources.IncidentLight_Color6;
                        }
                        break;
                    default:
                        // Row 4, the fixed-blanking row, takes the default label.
                        DtxbArea.Text = Resources.IncidentLight_Color1;
                        break;
                }
                Canvas.SetBottom(DtxbArea, UNDER_MARGIN + DiIdxArea * ONE_AREA_HEIGHT);
                Canvas.SetLeft(DtxbArea, 0);
                canvas.Children.Add(DtxbArea);
            }
        }

        //グラフ部分の枠を描画
        private void DrawFrame()
        {
            // Outlines the bar area: bottom edge on the baseline, height DdDefaultHeight − 130.
            // Its width covers all beams, which is less than the canvas width when there are fewer
            // beams than the view count.
            Rectangle framing = new Rectangle();
            Canvas.SetBottom(framing, GRAPH_BOTTOM);
            Canvas.SetLeft(framing, 0);

            framing.Width = DdOneWidth * DiBeamsNum;
            framing.Height = DdDefaultHeight - GRAPH_BOTTOM;
            framing.Stroke = Brushes.Black;
            framing.StrokeThickness = 0.5;

            canvas.Children.Add(framing);
        }

        //入光の棒グラフを表示
        private void DrawBar()
        {
            // Only the lights child is cleared, so the rest of the chart survives this call.
            lights.Children.Clear();

            //棒の高さを指定
            if (DiBeamsNum != DiMaxHeight.Length)
            {
                // A change in beam count discards the peak/bottom history and restarts it at
                // maxima 0 and minima MAX_LEVEL.
                DiMaxHeight = new double[DiBeamsNum];
                DiMinHeight = new double[DiBeamsNum];
                for (int DiIdxBeamsMinMax = 0; DiIdxBeamsMinMax < DiBeamsNum; DiIdxBeamsMinMax++)
                {
                    DiMaxHeight[DiIdxBeamsMinMax] = 0;
                    DiMinHeight[DiIdxBeamsMinMax] = MAX_LEVEL;
                }
            }

            for (int DiCnt = 0; DiCnt < DiBeamsNum; DiCnt++)
            {
                Rectangle DclRect = new Rectangle();
                DclRect.Width = DdOneWidth;
                // Each bar grows upward from the baseline at bottom 130 and is one slot wide.
                Canvas.SetBottom(DclRect, GRAPH_BOTTOM);
                Canvas.SetLeft(DclRect, DiCnt * DdOneWidth);
                if (LightData == null)
                {
                    DclRect.Height = 0;
                }
                else
                {
                    //入光を調整棒で棒グラフの高さを変える
                    if (IsParcent)
                    {
                        // Writes 352 back into the property, so the colouring and the peak lines
                        // below use it too.
                        if (OnThreshold == 0)
                        {
                            OnThreshold = 352;
                        }
                        // The percentage is truncated to an integer before scaling, and 500 %
                        // fills the graph. Example: graph height 300, OnThreshold 352 and value
                        // 704 give 200 %, and 300 / 500 × 200 = 120 units.
                        int DiParcent = (int)(LightData[DiCnt] * 100 / (OnThreshold * 1.0));
                        double DdTimes = ((DdDefaultHeight - GRAPH_BOTTOM) / MAX_PERCENT);//出力できる割合の倍率
                        DclRect.Height = (DdTimes * DiParcent);
                    }
                    else
                    {
                        // Level mode is linear up to MAX_LEVEL: a graph height of 300 and a value
                        // of 1500 give 150 units.
                        double DdTimesR = ((DdDefaultHeight - GRAPH_BOTTOM) / MAX_LEVEL);//出力できるＲＶｅｌの倍率
                        DclRect.Height = DdTimesR * LightData[DiCnt];
                    }

                    // それぞれピークとボトムのを更新
                    if (DiMaxHeight[DiCnt] < LightData[DiCnt])
                    {
                        // History tracks raw values across calls regardless of display mode; only
                        // recreating the arrays resets it.
                        DiMaxHeight[DiCnt] = LightData[DiCnt];
                    }
                    if (DiMinHeight[DiCnt] > LightData[DiCnt])
                    {
                        DiMinHeight[DiCnt] = LightData[DiCnt];
                    }
                }

                DclRect.Stroke = Brushes.White;
                DclRect.StrokeThickness = 1;

                //色の変更
                if (LightData == null)
                {
                    // With no data yet, bars have zero height and are coloured green.
                    DclRect.Fill = Brushes.LimeGreen;
                }
                else if (LightData[DiCnt] >= OnThreshold)
                {
                    // Checked in order: at or above OnThreshold is green, else at or above
                    // OffThreshold is yellow, else red. In level mode with both thresholds at 0,
                    // every bar is green.
                    DclRect.Fill = Brushes.LimeGreen;
                }
                else if (LightData[DiCnt] >= OffThreshold)
                {
                    DclRect.Fill = Brushes.Yellow;
                }
                else
                {
                    DclRect.Fill = Brushes.Red;
                }

                //棒グラフの描画
                lights.Children.Add(DclRect);

                // ピークボトムをONの時だけ、それぞれピークボトムをグラフに追加
                if (this.IsPeakBottom)
                {
                    // Lines use top-based Y inside lights, so a value v maps to DdDefaultHeight −
                    // 130 − scaled(v), the top of a bar of that value.
                    Line DclPeakLine = new Line();
                    Line DclBottomLine = new Line();

                    if (IsParcent)
                    {
                        if (OnThreshold == 0)
                        {
                            OnThreshold = 352;
                        }
                        // Uses the same percent truncation and scale as the bar height. Before any
                        // data arrives, with OnThreshold 352, the bottom of MAX_LEVEL works out to
                        // 852 % and lands above the canvas top.
                        int DiPeakParcent = (int)(DiMaxHeight[DiCnt] * 100.0 / (OnThreshold * 1.0));
                        double DdPeakTimes = ((DdDefaultHeight - GRAPH_BOTTOM) / MAX_PERCENT);//出力できる割合の倍率
                        DclPeakLine.Y1 = DdDefaultHeight - GRAPH_BOTTOM - (DdPeakTimes * DiPeakParcent);
                        DclPeakLine.Y2 = DdDefaultHeight - GRAPH_BOTTOM - (DdPeakTimes * DiPeakParcent);
                        int DiBottomParcent = (int)(DiMinHeight[DiCnt] * 100.0 / (OnThreshold * 1.0));
                        DclBottomLine.Y1 = DdDefaultHeight - GRAPH_BOTTOM - (DdPeakTimes * DiBottomParcent);
                        DclBottomLine.Y2 = DdDefaultHeight - GRAPH_BOTTOM - (DdPeakTimes * DiBottomParcent);
                    }
                    else
                    {
                        //Rvelで計算するバージョン
                        double DdPeakTimesR = ((DdDefaultHeight - GRAPH_BOTTOM) / MAX_LEVEL);//出力できるＲＶｅｌの倍率
                        // In level mode an untouched bottom of MAX_LEVEL sits exactly on the top
                        // edge, and an untouched peak of 0 sits on the baseline.
                        DclPeakLine.Y1 = DdDefaultHeight - GRAPH_BOTTOM - (DdPeakTimesR * DiMaxHeight[DiCnt]);
                        DclPeakLine.Y2 = DdDefaultHeight - GRAPH_BOTTOM - (DdPeakTimesR * DiMaxHeight[DiCnt]);
                        DclBottomLine.Y1 = DdDefaultHeight - GRAPH_BOTTOM - (DdPeakTimesR * DiMinHeight[DiCnt]);
                        DclBottomLine.Y2 = DdDefaultHeight - GRAPH_BOTTOM - (DdPeakTimesR * DiMinHeight[DiCnt]);

                    }
                    DclPeakLine.X1 = DiCnt * DdOneWidth;
                    DclPeakLine.X2 = DiCnt * DdOneWidth + DdOneWidth;
                    DclPeakLine.Stroke = Brushes.Turquoise;

                    DclPeakLine.StrokeThickness = 3;

                    //一番上にいくとピークラインが消えてしまうので、・・・
                    if (DclPeakLine.Y1 < 0)
                    {
                        // A peak above the graph top is pinned to y = 1 so the 3-unit line stays
                        // visible; bottom lines are not pinned.
                        DclPeakLine.Y1 = 1;
                        DclPeakLine.Y2 = 1;
                    }

                    lights.Children.Add(DclPeakLine);

                    DclBottomLine.X1 = DiCnt * DdOneWidth;
                    DclBottomLine.X2 = DiCnt * DdOneWidth + DdOneWidth;
                    DclBottomLine.Stroke = Brushes.Pink;

                    DclBottomLine.StrokeThickness = 3;

                    lights.Children.Add(DclBottomLine);
                }
            }
        }

        //X軸の目盛を作る
        public void DrawAxisX(int ViewBeams)
        {
            // The tick and label step comes from the view count, not the total beam count.
            double adjustVbeam = 0;

            //x軸のビームの数値の表示間隔(1,2,5,10,20)
            adjustVbeam = GetBeamXAsix(ViewBeams);

            //ビームの数値表示
            if (IsBeams)
            {
                // Beam-number mode draws a light grey grid line on every beam's left edge. Every
                // step-th beam gets a tick at its right edge, labelled with its 1-based number,
                // except the last beam, whose right edge is the frame.
                for (int DiCnt = 0; DiCnt < DiBeamsNum; DiCnt++)
                {
                    //x軸を作成
                    canvas.Children.Add(GetGraphXAsix(DiCnt, DdOneWidth));
                    //x軸の数値も同時に作る
                    if ((DiCnt + 1) % adjustVbeam == 0 && (DiCnt + 1) != DiBeamsNum)
                    {
                        Line xLine = new Line();
                        // Ticks hang 5 to 10 units below the baseline, and labels start 2 units
                        // lower and are 14 tall. They end 104 units above the canvas bottom, clear
                        // of the zone rows that end at 95.
                        xLine.Y1 = DdDefaultHeight - GRAPH_BOTTOM + UNDER_MARGIN;
                        xLine.Y2 = DdDefaultHeight - GRAPH_BOTTOM + UNDER_MARGIN + 5.0;
                        xLine.X1 = (DiCnt + 1) * DdOneWidth;
                        xLine.X2 = (DiCnt + 1) * DdOneWidth;

                        xLine.Stroke = Brushes.White;
                        xLine.StrokeThickness = 0.5;

                        canvas.Children.Add(xLine);

                        TextBlock tx = new TextBlock();
                        tx.Text = (DiCnt + 1).ToString();
                        tx.FontSize = 12;
                        tx.Foreground = Brushes.White;
                        ContentControl contXAxiz = new ContentControl();
                        // Label width is the canvas width per beam times the step; it equals slot
                        // width × step only when the canvas was widened to hold all beams.
                        tx.Width = canvas.Width / DiBeamsNum * adjustVbeam;
                        contXAxiz.Width = canvas.Width / DiBeamsNum * adjustVbeam;
                        Canvas.SetLeft(contXAxiz, DiCnt * DdOneWidth + DdOneWidth);
                        Canvas.SetTop(contXAxiz, DdDefaultHeight - GRAPH_BOTTOM + UNDER_MARGIN + 7.0);
                        contXAxiz.Height = 14;
                        contXAxiz.Content = tx;

                        canvas.Children.Add(contXAxiz);
                    }
                }
            }
            else
            {
                //表示間隔と表示開始値を代入
                for (int DiCnt = 0; DiCnt < DiBeamsNum; DiCnt++)
                {
                    //x軸のposの数値も同時に作る
                    if ((DiCnt + 1) % adjustVbeam == 0)
                    {
                        Line xLine = new Line();
                        xLine.Y1 = DdDefaultHeight - GRAPH_BOTTOM + UNDER_MARGIN;
                        xLine.Y2 = DdDefaultHeight - GRAPH_BOTTOM + UNDER_MARGIN + 5.0;
                        // Length mode places ticks at the slot centres of every step-th beam.
                        xLine.X1 = DiCnt * DdOneWidth + DdOneWidth / 2;
                        xLine.X2 = DiCnt * DdOneWidth + DdOneWidth / 2;

                        xLine.Stroke = Brushes.White;
                        xLine.StrokeThickness = 0.5;

                        canvas.Children.Add(xLine);

                        TextBlock tx = new TextBlock();
                        // The label is the beam's position in mm: with offset 43 and pitch 10,
                        // index 4 (the fifth beam) reads 83.
                        tx.Text = (CiLengthOffset_mm + (DiCnt * DiPitch_mm)).ToString();
                        tx.FontSize = 12;
                        tx.Foreground = Brushes.White;
                        ContentControl contXAxiz = new ContentControl();
                        tx.Width = canvas.Width / DiBeamsNum * adjustVbeam;
                        contXAxiz.Width = canvas.Width / DiBeamsNum * adjustVbeam;
                        // Shifted 4 units left of the slot centre.
                        Canvas.SetLeft(contXAxiz, DiCnt * DdOneWidth + DdOneWidth / 2 - 4);
                        Canvas.SetTop(contXAxiz, DdDefaultHeight - GRAPH_BOTTOM + UNDER_MARGIN + 7.0);
                        contXAxiz.Height = 14;
                        contXAxiz.Content = tx;

                        canvas.Children.Add(contXAxiz);
                    }
                }
            }
        }

        //Y軸の目盛を作る
        public void DrawAxisY()
        {
            // Dash pattern of 5 on and 2 off, in stroke-thickness units, shared by all grid lines.
            DoubleCollection lineFormat = new DoubleCollection();
            lineFormat.Add(5);
            lineFormat.Add(2);

            if (IsParcent)
            {
                // The height of 100 % is the graph height / 5, so these lines match the bar scale:
                // on a 300-unit graph, 200 % sits 120 above the baseline, level with a 200 % bar.
                double height = (DdDefaultHeight - GRAPH_BOTTOM) / MAX_AREA;

                foreach (double d in YAsixParcent)
                {
                    Line yLine = new Line();
                    yLine.Y1 = DdDefaultHeight - GRAPH_BOTTOM - ((d / 100.0) * height);
                    yLine.Y2 = DdDefaultHeight - GRAPH_BOTTOM - ((d / 100.0) * height);
                    yLine.X1 = 0;
                    yLine.X2 = DdOneWidth * DiBeamsNum;

                    yLine.Stroke = Brushes.Black;
                    yLine.StrokeThickness = 0.5;
                    yLine.StrokeDashArray = lineFormat;

                    canvas.Children.Add(yLine);
                }
            }
            else
            {
                // The height per 50 level units is the graph height / 60, so level d sits d ×
                // graph / 3000 above the baseline, the same scale as the bars; 800 on a 300-unit
                // graph sits at 80.
                double height = (DdDefaultHeight - GRAPH_BOTTOM) / (MAX_LEVEL / 50.0);

                //Y軸の数値：LVL Native
                foreach (double d in YAsixLevel)
                {
                    Line yLine = new Line();
                    yLine.Y1 = DdDefaultHeight - GRAPH_BOTTOM - ((d / 50.0) * height);
                    yLine.Y2 = DdDefaultHeight - GRAPH_BOTTOM - ((d / 50.0) * height);
                    yLine.X1 = 0;
                    yLine.X2 = DdOneWidth * DiBeamsNum;

                    yLine.Stroke = Brushes.Black;

                    yLine.StrokeThickness = 0.5;
                    yLine.StrokeDashArray = lineFormat;

                    canvas.Children.Add(yLine);
                }
            }
        }

        //調整棒のしきい値を表示
        private void DrawThreshold()
        {
            // Threshold lines are drawn only in level mode; percent mode adds nothing here.
            DoubleCollection lineFormat = new DoubleCollection();
            lineFormat.Add(5);
            lineFormat.Add(2);

            double height = 0;
            double graphHeight = 0;
            graphHeight = (DdDefaultHeight - GRAPH_BOTTOM);
            if (!IsParcent)
            {
                height = graphHeight / (MAX_LEVEL / 50.0);

                //入りしきい値
                Line yLine = new Line();
                // Uses the same per-50-unit scale as DrawAxisY, measured from the top of the bar
                // area.
                yLine.Y1 = graphHeight - ((OnThreshold / 50.0) * height);
                yLine.Y2 = graphHeight - ((OnThreshold / 50.0) * height);
                yLine.X1 = 0;
                yLine.X2 = DdOneWidth * DiBeamsNum;

                yLine.Stroke = Brushes.Red;

                yLine.StrokeThickness = 0.5;
                yLine.StrokeDashArray = lineFormat;

                canvas.Children.Add(yLine);

                //切りしきい値
                Line yOffLine = new Line();
                yOffLine.Y1 = graphHeight - ((OffThreshold / 50.0) * height);
                yOffLine.Y2 = graphHeight - ((OffThreshold / 50.0) * height);
                yOffLine.X1 = 0;
                yOffLine.X2 = DdOneWidth * DiBeamsNum;

                yOffLine.Stroke = Brushes.Red;

                yOffLine.StrokeThickness = 0.5;
                yOffLine.StrokeDashArray = lineFormat;

                canvas.Children.Add(yOffLine);

                //入りしきい値の名前
                TextBlock tx = new TextBlock();
                tx.Text = Resources.IncidentLight_OnThreshold.ToString();
                tx.FontSize = 10;
                tx.Foreground = Brushes.Red;
                tx.TextAlignment = TextAlignment.Center;

                ContentControl contentOn = new ContentControl();
                contentOn.Height = UNDER_MARGIN + 7;
                contentOn.Content = tx;
                Canvas.SetLeft(contentOn, UNDER_MARGIN * 2);
                // The label box, 12 units tall, sits just above its line, 10 units from the left
                // edge.
                Canvas.SetTop(contentOn, graphHeight - ((OnThreshold / 50.0) * height) - contentOn.Height);

                canvas.Children.Add(contentOn);

                //切りしきい値の名前
                TextBlock tx2 = new TextBlock();
                tx2.Text = Resources.IncidentLight_OffThreshold.ToString();
                tx2.FontSize = 10;
                tx2.Foreground = Brushes.Red;
                tx2.TextAlignment = TextAlignment.Center;

                ContentControl contentOff = new ContentControl();
                contentOff.Height = UNDER_MARGIN + 7;
                contentOff.Content = tx2;
                Canvas.SetLeft(contentOff, UNDER_MARGIN * 2);
                Canvas.SetTop(contentOff, graphHeight - ((OffThreshold / 50.0) * height) - contentOff.Height);

                canvas.Children.Add(contentOff);
            }
        }

        /// <summary>
        /// Moves marker line DiLineNum to the left edge of the slot containing DdLineX and returns
        /// that snapped x. Example: canvas 700 with 50 viewed gives 14 per slot; x 100 falls in
        /// slot 7 (98–112) and snaps to 98. Only slots within the view count are searched; x at or
        /// past their end clamps to DiViewBeams × width, and x at or below 0 clamps to 0.
        /// </summary>
        public double CreateLineForChart(double DdLineX, int DiLineNum, int DiViewBeams)
        {
            int DiBeamCnt = 0;
            int DiBeamNum = 0;

            // The old line must leave the canvas first, because a WPF element that is already a
            // child of a panel cannot be added again.
            RemoveLineForChart(DiLineNum);

            //ビューモードが0のときにエラーが出るので補完
            if (DiViewBeams <= 0)
            {
                DiViewBeams = 1;
            }

            //１ビームサイズ再計算
            DdOneWidth = canvas.Width / DiViewBeams;

            for (DiBeamCnt = 0; DiBeamCnt < DiViewBeams; DiBeamCnt++)
            {
                if (DdLineX >= DdOneWidth * DiBeamCnt && DdLineX < DdOneWidth * (DiBeamCnt + 1))
                {
                    DdLineX = DdOneWidth * DiBeamCnt;
                    DiBeamNum = DiBeamCnt;
                    break;
                }
            }

            // Catches x values the loop did not match: the right end of the view and beyond, or
            // anything at or below 0.
            if (DdLineX >= DdOneWidth * DiViewBeams)
            {
                DdLineX = DdOneWidth * DiViewBeams;
                DiBeamNum = DiViewBeams;
            }
            else if (DdLineX <= DdOneWidth * 0)
            {
                DdLineX = (DdOneWidth * 0);
                DiBeamNum = 0;
            }

            DoubleCollection lineFormat = new DoubleCollection();
            lineFormat.Add(5);
            lineFormat.Add(2);

            if (DiLineNum == LINE1)
            {
                m_DclChartLine1.Y1 = 0;
                m_DclChartLine1.Y2 = DdDefaultHeight - GRAPH_BOTTOM;
                m_DclChartLine1.X1 = DdLineX;
                m_DclChartLine1.X2 = DdLineX;
                m_DclChartLine1.Stroke = Brushes.Red;
                m_DclChartLine1.StrokeThickness = 5;

                m_DclChartLine1.StrokeDashArray = lineFormat;

                canvas.Children.Add(m_DclChartLine1);

                m_DiBeamLine1 = DiBeamNum;
            }
            else if (DiLineNum == LINE2)
            {
                lineFormat.Add(5);
                lineFormat.Add(2);

                m_DclChartLine2.Y1 = 0;
                m_DclChartLine2.Y2 = DdDefaultHeight - GRAPH_BOTTOM;
                m_DclChartLine2.X1 = DdLineX;
                m_DclChartLine2.X2 = DdLineX;
                m_DclChartLine2.Stroke = Brushes.Red;
                m_DclChartLine2.StrokeThickness = 5;

                canvas.Children.Add(m_DclChartLine2);

                m_DiBeamLine2 = DiBeamNum;
            }

            return DdLineX;
        }

        /// <summary>
        /// Detaches the chosen marker line and resets its stored slot to 0; the Line object itself
        /// is kept for CreateLineForChart to reuse.
        /// </summary>
        public void RemoveLineForChart(int DiLineNum)
        {

            if ((m_DclChartLine1 != null) || (m_DclChartLine2 != null))
            {
                if (DiLineNum == LINE1)
                {
                    canvas.Children.Remove(m_DclChartLine1);
                    m_DiBeamLine1 = 0;
                }
                else if (DiLineNum == LINE2)
                {
                    canvas.Children.Remove(m_DclChartLine2);
                    m_DiBeamLine2 = 0;
                }
            }
        }

        /// <summary>
        /// Returns the zero-based slot stored by the last CreateLineForChart for that line. It
        /// returns 0 for an unknown line number or after removal.
        /// </summary>
        public int GetBeamLine(int DiLineNum)
        {
            int DiBeamNumber = 0;

            if (DiLineNum == LINE1)
            {
                DiBeamNumber = m_DiBeamLine1;
            }
            else if (DiLineNum == LINE2)
            {
                DiBeamNumber = m_DiBeamLine2;
            }

            return DiBeamNumber;
        }

        /// <summary>
        /// Filled by GetToolTipInfo with a 1-based beam number and that beam's light value.
        /// </summary>
        public class ToolTipInfo
        {

            public int DiBeamNo { get; set; } //ビーム番号

            public int DiLightData { get; set; } //入光データ
        }

        ///<summary>
        ///示すビームの本数によって表示するビーム番号の密度を変更する
        ///</summary>
        ///<param name="ViewBeams">ビームの本数</param>
        private double GetBeamXAsix(int ViewBeams)
        {
            // Looks up the step by the tens of the view count in XBeamsMemory: under 20 gives 1,
            // 20–29 gives 2, 30–59 gives 5, 60–79 gives 10, and 80 and up gives 20. Example: 45
            // viewed → tens 4 → every fifth beam. CreateGraph passes at least 1, which stays
            // within the table.
            double corActX;
            int DiBeamTens = ViewBeams / 10;
            if (DiBeamTens > 8)
            {
                corActX = 20;
            }
            else
            {
                corActX = XBeamsMemory[DiBeamTens];
            }
            return corActX;
        }

        ///<summary>
        ///示すビームの本数によってスケールで表示する本数を変更する
        ///</summary>
        ///<param name="ViewBeams">ビームの本数</param>
        private double GetLengthXAsix(int ViewBeams)
        {
            // Maps a view count to a step: 1 → 1, 2 → 2, 3–9 → 5, 10–13 → 10, 14–27 → 20, 28–34 →
            // 25, 35–69 → 50, 70–119 → 100, otherwise 200. Counts of 0 or below fall into the 5
            // branch.
            double corActX;
            if (ViewBeams == 1)
            {
                corActX = 1;
            }
            else if (ViewBeams == 2)
            {
                corActX = 2;
            }
            else if (ViewBeams < 10)
            {
                corActX = 5;
            }
            else if (ViewBeams < 14)
            {
                corActX = 10;
            }
            else if (ViewBeams < 28)
            {
                corActX = 20;
            }
            else if (ViewBeams < 35)
            {
                corActX = 25;
            }
            else if (ViewBeams < 70)
            {
                corActX = 50;
            }
            else if (ViewBeams < 120)
            {
                corActX = 100;
            }
            else
            {
                corActX = 200;
            }

            return corActX;
        }

        //X軸（ビームの目盛）
        private Line GetGraphXAsix(int Asix, double OneWidth)
        {
            // Draws a vertical grid line across the whole bar area at the left edge of slot Asix.
            Line xLine = new Line();
            xLine.Y1 = 0;
            xLine.Y2 = DdDefaultHeight - GRAPH_BOTTOM;
            xLine.X1 = Asix * OneWidth;
            xLine.X2 = xLine.X1;

            xLine.Stroke = Brushes.LightGray;
            xLine.StrokeThickness = 0.5;

            return xLine;
        }

        /// <summary>
        /// Maps a zone row to its beam list and checks beam DiBeamCnt + 1, because the lists hold
        /// 1-based numbers and the drawing loop is zero-based. Rows outside 0–4 are never filled.
        /// </summary>
        private bool IsFillColor(int DiAreCnt, int DiBeamCnt)
        {
            bool DbOutArea = false;

            switch (DiAreCnt)
            {
                case 0:
                    if (DesignatedBeamOutZone.Exists(target => target == DiBeamCnt + 1))
                    {
                        DbOutArea = true;
                    }
                    break;
                case 1:
                    if (MutZone.Exists(target => target == DiBeamCnt + 1))
                    {
                        DbOutArea = true;
                    }
                    break;
                case 2:
                    if (WarningZone.Exists(target => target == DiBeamCnt + 1))
                    {
                        DbOutArea = true;
                    }
                    break;
                case 3:
                    if (FltBlankZone.Exists(target => target == DiBeamCnt + 1))
                    {
                        DbOutArea = true;
                    }
                    break;
                case 4:
                    if (FixBlankZone.Exists(target => target == DiBeamCnt + 1))
                    {
                        DbOutArea = true;
                    }
                    break;
                default:
                    break;
            }

            return DbOutArea;
        }

        /// <summary>
        /// Places a marker on a 1-based beam number: beam 8 with 14-unit slots gives x 98, the left
        /// edge of slot 7, which CreateLineForChart then snaps and draws. Beam 0 or less gives x ≤
        /// 0 and clamps to slot 0.
        /// </summary>
        public double CreateLineForChartOfBeamNum(int DiBeamNum, int DiLineNum, int DiViewBeams)
        {
            //ビューモードが0のときにエラーが出るので補完
            if (DiViewBeams <= 0)
            {
                DiViewBeams = 1;
            }

            //１ビームサイズ再計算
            DdOneWidth = canvas.Width / DiViewBeams;

            double DdLineX = DdOneWidth * (DiBeamNum - 1);

            return CreateLineForChart(DdLineX, DiLineNum, DiViewBeams);
        }

        ///<summary>
        ///ツールチップの情報を取得する
        ///</summary>
        ///<remarks></remarks>
        public bool GetToolTipInfo(double DdXPos, ToolTipInfo DclToolTipInfo)
        {
            // Turns an x position into a 1-based beam number and its light value. Returns false if
            // the info object is null or any step throws, for example on a beam index past the end
            // of LightData.
            bool DbImplementationOk = false;

            try
            {
                //座標から何番目のビームにいるか調べる
                int i = 1;
                // Before any CreateGraph the slot width is 0, and beam 1 is reported.
                if (DdOneWidth != 0)
                {
                    // Takes the floor of x / width and adds one unless x lies exactly on a slot
                    // boundary or past the last beam. Width 14, x 100 → 7 → 8; x 98 → 7, so a
                    // boundary belongs to the beam on its left; x 0 → 0, raised to 1.
                    i = (int)(DdXPos / DdOneWidth);
                    if ((DdXPos % DdOneWidth) != 0 && DiBeamsNum > i)
                    {
                        i = i + 1;
                    }
                    if (i == 0)
                    {
                        i = 1;
                    }
                }
                int iAveData = 0;
                if (LightData != null)
                {
                    // Without data the value is reported as 0.
                    iAveData = LightData[i - 1];
                }

                if (DclToolTipInfo != null)
                {
                    DclToolTipInfo.DiBeamNo = i;
                    DclToolTipInfo.DiLightData = iAveData;

                    DbImplementationOk = true;
                }
            }
            catch
            {
                DbImplementationOk = false;
            }
            return DbImplementationOk;
        }


        /// <summary>
        /// Applies the same slot snapping as CreateLineForChart but only returns the zero-based
        /// slot index. It reuses the current DdOneWidth instead of recomputing it and draws
        /// nothing. With a width of 0, any x of 0 or more gives DiViewBeams.
        /// </summary>
        public int GetCreateLineForChartNum(double DdLineX, int DiViewBeams)
        {
            int DiBeamCnt = 0;
            int DiBeamNum = 0;

            //ビューモードが0のときにエラーが出るので補完
            if (DiViewBeams <= 0)
            {
                DiViewBeams = 1;
            }

            for (DiBeamCnt = 0; DiBeamCnt < DiViewBeams; DiBeamCnt++)
            {
                if (DdLineX >= DdOneWidth * DiBeamCnt && DdLineX < DdOneWidth * (DiBeamCnt + 1))
                {
                    DdLineX = DdOneWidth * DiBeamCnt;
                    DiBeamNum = DiBeamCnt;
                    break;
                }
            }

            if (DdLineX >= DdOneWidth * DiViewBeams)
            {
                DdLineX = DdOneWidth * DiViewBeams;
                DiBeamNum = DiViewBeams;
            }
            else if (DdLineX <= DdOneWidth * 0)
            {
                DdLineX = (DdOneWidth * 0);
                DiBeamNum = 0;
            }

            return DiBeamNum;
        }
    }
}
