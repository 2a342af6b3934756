/*
 * Draws a per-beam table onto a WPF Canvas. The table has a five-column title row, then one row
 * per beam showing the beam number, a length value, the numeric light level, five coloured zone
 * cells and a horizontal level bar. Callers first feed state through the Set methods: light
 * levels, 1-based beam lists for each zone kind, thresholds and peak/bottom mode. They then call
 * CreateGraph to rebuild the whole canvas, or RefreshGraph to replace only the bars, markers and
 * level text. Zone cells, beam text, level text and bars are stacked bottom-up, so row 0 sits
 * lowest. Peak and bottom widths per row persist between redraws in two arrays, so the markers
 * track the widest and narrowest bar seen.
 */
using Microsoft.CSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using SDManager3.ViewModel;

namespace SDManager3.Graph
{
    /// <summary>
    /// Owns one canvas; CreateGraph clears all of its children and fills it again, so nothing else
    /// should place elements on the same canvas.
    /// </summary>
    public class ListGraph
    {
        /// <summary>
        /// Title-row height. Every data row starts below this offset, and it is left out of the
        /// vertical scale ratio so the title band does not count as stretchable space.
        /// </summary>
        private double COL_TITLE_HEIGHT = 35;
        private double COL_HEIGHT = 15;

        /// <summary>
        /// Column widths in drawing order: beam, length, level, zone, incident. The first three sum
        /// to 75+125+55 = 255, the hard-coded left edge of the zone cells. Adding the zone column
        /// gives 355, where the level bar starts and the value used as Reserve in the width ratio.
        /// </summary>
        private const double COL_BEAM_WIDTH = 75;
        private const double COL_LENGTH_WIDTH = 125;
        private const double COL_LV_WIDTH = 55;
        /// <summary>
        /// Five zone cells of 20 each give 100, which matches COL_ZONE_WIDTH, so the cells exactly
        /// fill the zone column.
        /// </summary>
        private const double ONE_AREA_WIDTH = 20;
        /// <summary>
        /// Number of zone cells per row, used as the loop bound in CreateArea; the index also
        /// selects which zone list and colour a cell shows.
        /// </summary>
        private const double MAX_AREA = 5;
        private const double COL_ZONE_WIDTH = 100;
        private const double COL_INCIDENT_WIDTH = 190;

        /// <summary>
        /// Column captions, index-aligned with ColWidthTitle; reloaded from resources on every
        /// CreateTitle call.
        /// </summary>
        private List<string> DlstTitle;
        private Canvas canvas;

        /// <summary>
        /// Same values as ColWidth; one list sizes the title cells and the other sizes the row
        /// frames, each indexed by column number.
        /// </summary>
        private List<double> ColWidthTitle  = new List<double> { COL_BEAM_WIDTH,
                                                                 COL_LENGTH_WIDTH,
                                                                 COL_LV_WIDTH,
                                                                 COL_ZONE_WIDTH,
                                                                 COL_INCIDENT_WIDTH };
        private List<double> ColWidth = new List<double> { COL_BEAM_WIDTH,
                                                           COL_LENGTH_WIDTH,
                                                           COL_LV_WIDTH,
                                                           COL_ZONE_WIDTH,
                                                           COL_INCIDENT_WIDTH };

        /// <summary>
        /// InitialWidth/InitialHeight keep the size given to the constructor, while
        /// DdDefaultWidth/DdDefaultHeight hold the current size set from outside. Scale ratios are
        /// computed only when the current size exceeds the initial one.
        /// </summary>
        public double InitialWidth;
        public double InitialHeight;
        public double DdDefaultWidth;
        public double DdDefaultHeight;

        /// <summary>
        /// Twenty-five rows fit the default height before the canvas has to grow. Element caches
        /// below are sized 25*10 = 250, which caps how many rows can be drawn.
        /// </summary>
        private const int DEFAULT_ROW_NUM = 25;
        private const int COL_NUM = 5;
        private const int TITLE_COL_NUM = 5;
        /// <summary>
        /// Full-scale light level: a level of 3500 fills the whole incident column. It is also the
        /// starting bottom value, so any real width replaces it.
        /// </summary>
        private const double MAX_LEVEL = 3500;

        /// <summary>
        /// Each zone list holds 1-based beam numbers, compared with row + 1 when cells are
        /// coloured. Overlapping settings can add a beam more than once, which is harmless because
        /// lookups only test for existence.
        /// </summary>
        private List<int> FixBlankZone = new List<int>();
        /// <summary>
        /// Beams inside a fixed-blanking zone that are allowed to interrupt; CreateArea paints
        /// their fixed-blank cell MistyRose instead of Yellow.
        /// </summary>
        private List<int> FixBlankingAllowable = new List<int>();
        private List<int> FltBlankZone = new List<int>();
        private List<int> FltBlankingAllowable = new List<int>();
        /// <summary>
        /// When true, the floating-blank cell is painted Plum instead of Turquoise.
        /// </summary>
        private bool bIsReducedResolution = false;
        private List<int> WarningZone = new List<int>();
        private List<int> MutZone = new List<int>();
        private List<int> DesignatedBeamOutZone = new List<int>();

        public bool IsParcent
        {
            get;
            set;
        }

        public bool IsBeams
        {
            get;
            set;
        }

        /// <summary>
        /// Spacing added per row to the length column. With the constructor defaults, row 0 shows
        /// 43 and row 3 shows 43 + 14*3 = 85.
        /// </summary>
        public int BeamWidth
        {
            get;
            set;
        }

        public int CiLengthOffset_mm
        {
            get;
            set;
        }

        /// <summary>
        /// Light level per beam, indexed by 0-based row. Null until one of the two setters runs;
        /// while null, bars have zero width and level text is empty. Once set, it must have at
        /// least as many entries as the beam count passed to CreateGraph or RefreshGraph.
        /// </summary>
        private int[] LightData;

        /// <summary>
        /// Widest and narrowest bar width per row, stored in unscaled units. The initial
        /// one-element arrays make PreCreateIncidentLevel reallocate on the first draw whenever the
        /// beam count is not 1.
        /// </summary>
        private double[] DiMaxWidth = new double[]{0};
        private double[] DiMinWidth = new double[] { 3000 };
        /// <summary>
        /// Turns the peak and bottom marker lines on or off; the stored widths are still updated
        /// while it is off.
        /// </summary>
        private bool IsPeakBottom
        {
            get;
            set;
        }

        /// <summary>
        /// Bar colour rule: a level &gt;= OnThreshold is LimeGreen, &gt;= OffThreshold is Yellow,
        /// and anything lower is Red. With On 1000 and Off 500, a level of 700 is Yellow.
        /// </summary>
        public int OnThreshold
        {
            get;
            set;
        }

        public int OffThreshold
        {
            get;
            set;
        }

        /// <summary>
        /// Last elements created for each row, kept so the next redraw can remove them from the
        /// canvas before adding new ones instead of stacking copies.
        /// </summary>
        private Rectangle[] DclLevel = new Rectangle[DEFAULT_ROW_NUM * 10];
        private ContentControl[] DcontLevelText = new ContentControl[DEFAULT_ROW_NUM * 10];
        private Line[] peak = new Line[DEFAULT_ROW_NUM * 10];
        private Line[] bottom = new Line[DEFAULT_ROW_NUM * 10];
        /// <summary>
        /// Passed as the width ratio for zone cells and beam text, and as the height ratio for the
        /// title row in CreateGraph; at its default of 1 those parts do not scale.
        /// </summary>
        public double defaultRatio = 1;

        /// <summary>
        /// Default and initial sizes start equal, so both scale ratios stay 1 until DdDefaultWidth
        /// or DdDefaultHeight is raised above them.
        /// </summary>
        public ListGraph(Canvas inCanvas, double inDefaultWidth, double inDefaultHeight)
        {
            this.canvas = inCanvas;
            this.DdDefaultWidth = inDefaultWidth;
            this.DdDefaultHeight = inDefaultHeight;

            this.InitialWidth = inDefaultWidth;
            this.InitialHeight = inDefaultHeight;

            this.BeamWidth = 14;
            this.CiLengthOffset_mm = 43;

            this.LightData = null;

            this.DlstTitle = new List<string>
            {
                Properties.Resources.GraphViewType_Beams,
                Properties.Resources.GraphViewType_Length,
                Properties.Resources.GraphYAxisType_Level,
                Properties.Resources.GraphVew_Zone,
                Properties.Resources.GraphView_LevelIncident
            };
        }

        /// <summary>
        /// Set new incident light data
        /// </summary>
        /// <param name="DclIncidentLightLv">ret CIncidentLightLv</param>
        public void SetIncidentLightData(Common.Data.CIncidentLightLv DclIncidentLightLv)
        {
            // Replaces the array reference; the new levels appear only on the next CreateGraph or
            // RefreshGraph.
            int[] DiLightData = DclIncidentLightLv.GetIncidentLightLv();

            LightData = DiLightData;
        }

        /// <summary>
        /// Set new interference light data
        /// </summary>
        /// <param name="DclInterferenceLightLv">ret InterferenceLightLv</param>
        public void SetInterferenceLightData(Common.Data.CInterferenceLightLv DclInterferenceLightLv)
        {
            // Shares LightData with the incident setter, so whichever setter ran last decides what
            // is drawn.
            int[] DiLightData = DclInterferenceLightLv.GetInterferenceLightLv();

            LightData = DiLightData;
        }

        /// <summary>
        /// Set Fixed Blanking (FB) zone
        /// </summary>
        /// <param name="DclFixBlankingFunc"> CFixBlankingFunc</param>
        /// <param name="DclFixBlankZone1">CFixBlanking</param>
        /// <param name="DclFixBlankZone2">CFixBlanking</param>
        /// <param name="DclFixBlankZone3">CFixBlanking</param>
        public void SetFixBlankZone(Common.Data.CFixBlankingFunc DclFixBlankingFunc,
                                    Common.Data.CFixBlanking DclFixBlankZone1,
                                    Common.Data.CFixBlanking DclFixBlankZone2,
                                    Common.Data.CFixBlanking DclFixBlankZone3)
        {
            // Both lists are emptied first, so when the function or every zone is disabled, no
            // fixed-blank cells are coloured.
            this.FixBlankZone.Clear();
            this.FixBlankingAllowable.Clear();

            if (DclFixBlankingFunc.GetFixBlankingFunc())
            {
                if (DclFixBlankZone1.GetFuncSetting())
                {
                    // int.Parse throws on a non-numeric beam string. Any zone already processed in
                    // this call stays in the lists.
                    int lowestZone = int.Parse(DclFixBlankZone1.GetLowestLvBeam());
                    int highestZone = int.Parse(DclFixBlankZone1.GetHighestLvBeam());
                    int upSettingNum = (int)DclFixBlankZone1.GetUpperLvAllowBeamSetting();
                    int lowSettingNum = (int)DclFixBlankZone1.GetLowerLvAllowBeamSetting();
                    // Example: lowest 5, highest 10, lower allowance 2, upper allowance 1 gives
                    // zone beams 5..10. The allowable beams are 5 and 6 from the bottom and 10
                    // from the top. If lowest is greater than highest, nothing is added.
                    for (int iZoneBeam = lowestZone; iZoneBeam <= highestZone; iZoneBeam++)
                    {
                        FixBlankZone.Add(iZoneBeam);

                        // for Lower
                        if ((int)DclFixBlankZone1.GetLowerLvAllowBeamSetting() != 0)
                        {
                            // The countdown marks only the first lowSettingNum beams of the zone,
                            // counting up from its lowest beam.
                            if (lowSettingNum != 0)
                            {
                                FixBlankingAllowable.Add(iZoneBeam);
                                lowSettingNum--;
                            }
                        }
                        // for Upper
                        if ((int)DclFixBlankZone1.GetUpperLvAllowBeamSetting() != 0)
                        {
                            // Marks the last upSettingNum beams. When the two allowances overlap,
                            // a beam is added twice.
                            if (iZoneBeam > highestZone - upSettingNum)
                            {
                                FixBlankingAllowable.Add(iZoneBeam);
                            }
                        }
                    }
                }

                // Second fixed zone; same rules, appended to the same lists, so all three zones
                // are combined in one set of beam numbers.
                if (DclFixBlankZone2.GetFuncSetting())
                {
                    int lowestZone = int.Parse(DclFixBlankZone2.GetLowestLvBeam());
                    int highestZone = int.Parse(DclFixBlankZone2.GetHighestLvBeam());
                    int upSettingNum = (int)DclFixBlankZone2.GetUpperLvAllowBeamSetting();
                    int lowSettingNum = (int)DclFixBlankZone2.GetLowerLvAllowBeamSetting();
                    for (int iZoneBeam = lowestZone; iZoneBeam <= highestZone; iZoneBeam++)
                    {
                        FixBlankZone.Add(iZoneBeam);

                        // for Lower
                        if ((int)DclFixBlankZone2.GetLowerLvAllowBeamSetting() != 0)
                        {
                            if (lowSettingNum != 0)
                            {
                                FixBlankingAllowable.Add(iZoneBeam);
                                lowSettingNum--;
                            }
                        }
                        // for Upper
                        if ((int)DclFixBlankZone2.GetUpperLvAllowBeamSetting() != 0)
                        {
                            if (iZoneBeam > highestZone - upSettingNum)
                            {
                                FixBlankingAllowable.Add(iZoneBeam);
                            }
                        }
                    }
                }

                // Third fixed zone, handled the same way as the first two.
                if (DclFixBlankZone3.GetFuncSetting())
                {
                    int lowestZone = int.Parse(DclFixBlankZone3.GetLowestLvBeam());
                    int highestZone = int.Parse(DclFixBlankZone3.GetHighestLvBeam());
                    int upSettingNum = (int)DclFixBlankZone3.GetUpperLvAllowBeamSetting();
                    int lowSettingNum = (int)DclFixBlankZone3.GetLowerLvAllowBeamSetting();
                    for (int iZoneBeam = lowestZone; iZoneBeam <= highestZone; iZoneBeam++)
                    {
                        FixBlankZone.Add(iZoneBeam);

                        // for Lower
                        if ((int)DclFixBlankZone3.GetLowerLvAllowBeamSetting() != 0)
                        {
                            if (lowSettingNum != 0)
                            {
                                FixBlankingAllowable.Add(iZoneBeam);
                                lowSettingNum--;
                            }
                        }
                        // for Upper
                        if ((int)DclFixBlankZone3.GetUpperLvAllowBeamSetting() != 0)
                        {
                            if (iZoneBeam > highestZone - upSettingNum)
                            {
                                FixBlankingAllowable.Add(iZoneBeam);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Set float blanking (FLT) zone
        /// </summary>
        /// <param name="DclFltBlankingFunc">CFltBlankingFunc</param>
        /// <param name="DclFltBlankZone1">CFltBlanking</param>
        public void SetFltBlankZone(Common.Data.CFltBlankingFunc DclFltBlankingFunc,
                                    Common.Data.CFltBlanking DclFltBlankZone1)
        {
            // Cleared first so a disabled floating-blanking function leaves no floating-blank
            // cells coloured.
            this.FltBlankZone.Clear();
            this.FltBlankingAllowable.Clear();

            if (DclFltBlankingFunc.GetFltBlankingFunc())
            {
                if (DclFltBlankZone1.GetFuncSetting())
                {
                    int lowestZone = int.Parse(DclFltBlankZone1.GetLowestLvBeam());
                    int highestZone = int.Parse(DclFltBlankZone1.GetHighestLvBeam());
                    // One allowance count serves both ends. For a zone of 3..8 with an allowance
                    // of 2, the beams 3, 4, 7 and 8 become allowable.
                    int upSettingNum = int.Parse(DclFltBlankZone1.GetAllowBeamsNum());
                    int lowSettingNum = int.Parse(DclFltBlankZone1.GetAllowBeamsNum());
                    for (int iZoneBeam = lowestZone; iZoneBeam <= highestZone; iZoneBeam++)
                    {
                        FltBlankZone.Add(iZoneBeam);

                        // for Lower
                        if (int.Parse(DclFltBlankZone1.GetAllowBeamsNum()) != 0)
                        {
                            if (lowSettingNum != 0)
                            {
                                FltBlankingAllowable.Add(iZoneBeam);
                                lowSettingNum--;
                            }
                        }
                        // for Upper
                        if (int.Parse(DclFltBlankZone1.GetAllowBeamsNum()) != 0)
                        {
                            if (iZoneBeam > highestZone - upSettingNum)
                            {
                                FltBlankingAllowable.Add(iZoneBeam);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only stored; it takes effect in CreateArea on the next CreateGraph.
        /// </summary>
        public void SetReducedResolutionZone(bool bReducedFunc)
        {
            this.bIsReducedResolution = bReducedFunc;
        }

        /// <summary>
        /// Set Warning zone
        /// </summary>
        /// <param name="DclWarningZone"></param>
        /// <param name="BeamsNum"></param>
        public void SetWarningZone(Common.Data.CWarningZoneFunc DclWarningZone, int BeamsNum)
        {
            // Cleared first, so the DISABLED type leaves no warning cells coloured.
            this.WarningZone.Clear();

            if (!DclWarningZone.GetWarningZoneType().Equals(Common.Settings.EWarningZoneType.DISABLED))
            {
                // Starts as the full range 1..BeamsNum, which stays in force for any enabled type
                // other than lower or upper.
                int lowestZone = 1;
                int highestZone = BeamsNum;

                if (DclWarningZone.GetWarningZoneType().Equals(Common.Settings.EWarningZoneType.ENABLED_LOWER))
                {
                    // Lower warning zone counts up from beam 1; a count of 4 gives beams 1..4.
                    highestZone = lowestZone + int.Parse(DclWarningZone.GetWarningZoneBeamNum()) - 1;
                }
                if (DclWarningZone.GetWarningZoneType().Equals(Common.Settings.EWarningZoneType.ENABLED_UPPER))
                {
                    // Upper warning zone counts down from the top; with 20 beams and a count of 4,
                    // it gives beams 17..20.
                    lowestZone = highestZone - int.Parse(DclWarningZone.GetWarningZoneBeamNum()) + 1;
                }

                // A count larger than BeamsNum yields numbers outside 1..BeamsNum; those match no
                // drawn row.
                for (int iZoneBeam = lowestZone; iZoneBeam <= highestZone; iZoneBeam++)
                {
                    WarningZone.Add(iZoneBeam);
                }
            }
        }

        /// <summary>
        /// Set Mute zone
        /// </summary>
        /// <param name="DclMutFunc"></param>
        /// <param name="DclMutZone"></param>
        public void SetMutZone(Common.Data.CMutFunc DclMutFunc,
                               Common.Data.CMutZone DclMutZone)
        {
            this.MutZone.Clear();

            if (DclMutFunc.DbMutSetting)
            {
                // One flag string per beam in order: index 0 is beam 1, and only the exact string
                // "1" marks that beam as muted.
                List<string> strBeamMutFunc = DclMutZone.GetSettingBeamMutFunc();

                int iZoneBeam = 1;
                foreach (string strMut in strBeamMutFunc)
                {
                    if (strMut.Equals("1"))
                    {
                        MutZone.Add(iZoneBeam);
                    }

                    iZoneBeam++;
                }
            }
        }

        /// <summary>
        /// Set Designated beam
        /// </summary>
        /// <param name="DclSpecifiedBeam"></param>
        public void SetDesignatedBeam(Common.Data.CSpecifiedBeamSetting DclSpecifiedBeam)
        {
            // Cleared first so a disabled function leaves no designated-beam cells coloured.
            this.DesignatedBeamOutZone.Clear();

            if (DclSpecifiedBeam.GetFuncSetting())
            {
                // Per-beam flags using the same scheme as the mute list: position n-1 is beam n,
                // and "1" marks it.
                List<string> strBeamSpot = DclSpecifiedBeam.GetBeamSpecified();

                int iZoneBeam = 1;
                foreach (string strDesignBeam in strBeamSpot)
                {
                    if (strDesignBeam.Equals("1"))
                    {
                        DesignatedBeamOutZone.Add(iZoneBeam);
                    }

                    iZoneBeam++;
                }
            }
        }

        /// <summary>
        /// Only stored; it controls whether CreateIncidentLevel adds marker lines on the next draw.
        /// </summary>
        public void SetPeakBottom(bool DbPeakBottom)
        {
            IsPeakBottom = DbPeakBottom;
        }

        /// <summary>
        /// Allocating new arrays discards the peak and bottom history. New doubles start at zero,
        /// and the loop sets every bottom to MAX_LEVEL so the next drawn width replaces it.
        /// </summary>
        public void InitPeakBottom(int DiInBeams)
        {
            DiMaxWidth = new double[DiInBeams];
            DiMinWidth = new double[DiInBeams];

            for(int ii = 0; ii < DiMinWidth.Length; ii++)
            {
                DiMaxWidth[0] = 0;
                DiMinWidth[ii] = MAX_LEVEL;
            }
        }

        /// <summary>
        /// Create graph figure
        /// </summary>
        /// <param name="DiInBeams">incident beam number</param>
        public void CreateGraph(int DiInBeams)
        {
            // Removes every element, including those cached per row, so the table is rebuilt from
            // scratch.
            canvas.Children.Clear();            

            double newWidthRatio = 1;

            // window width has been updated
            if (Math.Truncate(DdDefaultWidth) > InitialWidth)
            {
                // 355 is the combined width of the first four columns, so only the remaining
                // incident column scales. Initial 900 and current 1200 give 845/545 = 1.5504…,
                // truncated to three decimals as 1.550.
                double Reserve = 355;
                newWidthRatio = Math.Truncate((DdDefaultWidth - Reserve) / (InitialWidth - Reserve) * 1000) / 1000;
                // Guards against a zero or negative ratio, for example when the initial width is
                // below the 355 reserve.
                if (newWidthRatio <= 0)
                {
                    newWidthRatio = 1;
                }
            }

            double newHightRatio = 1;
            // window height has been updated
            if (Math.Truncate(DdDefaultHeight) > InitialHeight)
            {
                // The title height is excluded on both sides. Initial 410 and current 785 give
                // 750/375 = 2.000.
                newHightRatio = Math.Truncate((DdDefaultHeight - COL_TITLE_HEIGHT) / (InitialHeight - COL_TITLE_HEIGHT) * 1000) / 1000;
                if (newHightRatio <= 0)
                {
                    newHightRatio = 1;
                }
            }

            // Only the last (incident) column gets the width ratio; the other four frame columns
            // keep a ratio of 1.
            List<double> defaultWidthRatio = new List<double>();
            for (int iCol = 0; iCol < COL_NUM; iCol++)
            {
                if (iCol < COL_NUM - 1)
                {
                    defaultWidthRatio.Add(1);
                }

                else
                {
                    defaultWidthRatio.Add(newWidthRatio);
                }
            }


            // create title
            CreateTitle(defaultWidthRatio, defaultRatio);

            // With 25 or fewer beams, the canvas keeps the default height unscaled. With 40 beams
            // and a default of 410, it becomes 410 + 15*15 = 635, then multiplied by the height
            // ratio.
            double newHeight = DdDefaultHeight;
            if (DiInBeams > DEFAULT_ROW_NUM)
            {
                newHeight = DdDefaultHeight + (DiInBeams - DEFAULT_ROW_NUM) * COL_HEIGHT;
                newHeight = newHeight * newHightRatio;
            }

            canvas.Height = newHeight;

            // Must run before the row loop so the peak and bottom arrays match the beam count
            // before CreateIncidentLevel indexes them.
            PreCreateIncidentLevel(DiInBeams);

            // Each row adds five zone cells, two text controls, five frame borders, one bar, an
            // optional pair of marker lines and one level text.
            for (int rowcnt = 0; rowcnt < DiInBeams; rowcnt++)
            {
                // create enable interrupt component
                CreateArea(DiInBeams, rowcnt, defaultRatio, newHightRatio);

                // create beam text
                CreateText(DiInBeams, rowcnt, defaultRatio, newHightRatio);

                // create boder
                CreateFrame(rowcnt, DiInBeams, defaultWidthRatio, newHightRatio);

                // create level
                CreateIncidentLevel(DiInBeams, rowcnt, newWidthRatio, newHightRatio);
                // Level text gets defaultRatio as its width ratio, so it does not follow the
                // incident column's stretch.
                CreateLevelText(DiInBeams, rowcnt, defaultRatio, newHightRatio);

            }
        }

        /// <summary>
        /// Create new graph figure
        /// </summary>
        /// <param name="DiInBeams">incident beam number</param>
        public void RefreshGraph(int DiInBeams)
        {

            // Recomputes the same ratios as CreateGraph. The title, frames, zone cells and beam
            // text from the last CreateGraph stay untouched, so changes to zones or the beam count
            // need a CreateGraph.
            double newWidthRatio = 1;
            double newHightRatio = 1;

            // window width has been updated
            if (Math.Truncate(DdDefaultWidth) > InitialWidth)
            {
                double Reserve = 355;
                newWidthRatio = Math.Truncate((DdDefaultWidth - Reserve) / (InitialWidth - Reserve) * 1000) / 1000;
                if (newWidthRatio <= 0)
                {
                    newWidthRatio = 1;
                }
            }

            // window height has been updated
            if (Math.Truncate(DdDefaultHeight) > InitialHeight)
            {
                newHightRatio = Math.Truncate((DdDefaultHeight - COL_TITLE_HEIGHT) / (InitialHeight - COL_TITLE_HEIGHT) * 1000) / 1000;
                if (newHightRatio <= 0)
                {
                    newHightRatio = 1;
                }
            }

            // Keeps the peak and bottom history if the beam count is unchanged, and resets it
            // otherwise.
            PreCreateIncidentLevel(DiInBeams);

            // Every row is redrawn here.
            for (int rowcnt = 0; rowcnt < DiInBeams; rowcnt++)
            {
                CreateIncidentLevel(DiInBeams, rowcnt, newWidthRatio, newHightRatio);
                // Width ratio 1 here equals the default defaultRatio that CreateGraph passes.
                CreateLevelText(DiInBeams, rowcnt, 1, newHightRatio);
            }
        }

        /// <summary>
        /// Create Title
        /// </summary>
        private void CreateTitle(List<double> widthRatios, double newHightRatio)
        {
            // Running left edge; each column's scaled width is added after it is drawn.
            double offset = 0f;

            // Captions are reloaded from resources on each call, so the current resource values
            // are shown.
            this.DlstTitle = new List<string> {
                Properties.Resources.GraphViewType_Beams,
                Properties.Resources.GraphViewType_Length,
                Properties.Resources.GraphYAxisType_Level,
                Properties.Resources.GraphVew_Zone,
                Properties.Resources.GraphView_LevelIncident};

            for (int iTitle = 0; iTitle < TITLE_COL_NUM; iTitle++)
            {
                // rect area
                Border area = new Border();
                Canvas.SetTop(area, 0);
                Canvas.SetLeft(area, offset);
                area.Width = ColWidthTitle[iTitle] * widthRatios[iTitle];
                area.Height = COL_TITLE_HEIGHT * newHightRatio;
                area.BorderBrush = Brushes.White;
                // Only the first column draws a left edge; the rest rely on their neighbour's
                // right edge, so adjacent cells share one line.
                if (iTitle == 0)
                {
                    area.BorderThickness = new Thickness(1, 1, 1, 1);
                }
                else if (iTitle < 5)
                {
                    area.BorderThickness = new Thickness(0, 1, 1, 1);
                }

                // Grey background for the title band.
                area.Background = new SolidColorBrush(Color.FromRgb(128, 128, 128));
                canvas.Children.Add(area);

                // text area
                ContentControl Parea = new ContentControl();
                Label text = new Label();
                Canvas.SetTop(Parea, 0);
                Canvas.SetLeft(Parea, offset);
                Parea.Width = ColWidthTitle[iTitle] * widthRatios[iTitle];
                Parea.Height = COL_TITLE_HEIGHT * newHightRatio;
                Parea.Foreground = Brushes.White;
                text.Content = DlstTitle[iTitle];
                text.HorizontalAlignment = HorizontalAlignment.Center;
                text.VerticalAlignment = VerticalAlignment.Center;
                text.Padding = new Thickness(0);

                Parea.Content = text;
                Canvas.SetTop(Parea, 0);
                Canvas.SetLeft(Parea, offset);
                canvas.Children.Add(Parea);

                // Advances by the scaled width so the next title cell starts right after this one.
                offset += Parea.Width;
            }
        }

        /// <summary>
        /// Create Frame
        /// </summary>
        /// <param name="rowcnt"></param>
        private void CreateFrame(int rowcnt, int DiInBeams, List<double> defaultWidthRatio, double newHightRatio)
        {
            // Frames run top-down, unlike the content rows, but every row has the same height and
            // width, so only the border edges differ by row.
            double offset = 0f;

            for (int iTitle = 0; iTitle < TITLE_COL_NUM; iTitle++)
            {
                // rect area
                Border area = new Border();
                // Uses the same row pitch as the content rows, so each frame lines up with a drawn
                // row.
                double y = COL_TITLE_HEIGHT + COL_HEIGHT * rowcnt * newHightRatio;
                Canvas.SetTop(area, y);
                Canvas.SetLeft(area, 0 + offset);
                area.Width = ColWidth[iTitle] * defaultWidthRatio[iTitle];
                area.Height = COL_HEIGHT * newHightRatio;
                area.BorderBrush = Brushes.LightGray;
                // The first row has no top edge because the title's bottom edge is already there.
                // With a single beam, it also closes its bottom edge.
                if (rowcnt == 0)
                {
                    if (iTitle == 0)
                    {
                        if (DiInBeams == 1)
                        {
                            area.BorderThickness = new Thickness(1, 0, 1, 1);
                        }
                        else
                        {
                            area.BorderThickness = new Thickness(1, 0, 1, 0);
                        }
                    }
                    else if (iTitle < 5)
                    {
                        if (DiInBeams == 1)
                        {
                            area.BorderThickness = new Thickness(1, 0, 1, 1);
                        }
                        else
                        {
                            area.BorderThickness = new Thickness(0, 0, 1, 0);
                        }
                    }
                }
                else if ((rowcnt + 1) == DiInBeams)
                {
                    if (iTitle == 0)
                    {
                        area.BorderThickness = new Thickness(1, 1, 1, 1);
                    }
                    else if (iTitle < 5)
                    {
                        area.BorderThickness = new Thickness(0, 1, 1, 1);
                    }
                }
                else
                {
                    // Middle rows draw only a top edge; the row below supplies the line
                    // underneath.
                    if (iTitle == 0)
                    {
                        area.BorderThickness = new Thickness(1, 1, 1, 0);
                    }
                    else if (iTitle < 5)
                    {
                        area.BorderThickness = new Thickness(0, 1, 1, 0);
                    }
                }

                // Frames are added after the zone cells and text of the same row, so they sit
                // above them in drawing order.
                canvas.Children.Add(area);

                // offset
                offset += area.Width;
            }
        }

        /// <summary>
        /// Reallocates only when the beam count changes, so the peak and bottom history survives
        /// refreshes with the same count.
        /// </summary>
        private void PreCreateIncidentLevel(int DiInBeams)
        {
            if (DiMaxWidth.Length != DiInBeams)
            {
                DiMaxWidth = new double[DiInBeams];
                DiMinWidth = new double[DiInBeams];

                for(int ii = 0; ii < DiMinWidth.Length; ii++)
                {
                    DiMaxWidth[0] = 0;
                    DiMinWidth[ii] = MAX_LEVEL;
                }
            }
        }

        /// <summary>
        /// Create Level
        /// </summary>
        /// <param name="DiInBeamNum"></param>
        /// <param name="DiRowCnt"></param>
        private void CreateIncidentLevel(int DiInBeamNum, int DiRowCnt, double newWidthRatio, double newHightRatio)
        {
            // level area
            canvas.Children.Remove(DclLevel[DiRowCnt]);
            // Together with the removal above, takes this row's previous bar and marker lines off
            // the canvas. On the first draw the cache entries are null.
            canvas.Children.Remove(peak[DiRowCnt]);
            canvas.Children.Remove(bottom[DiRowCnt]);

            // 255 + 100 = 355, the left edge of the incident column; this start point is not
            // scaled.
            double iStartX = 255 + COL_ZONE_WIDTH;
            double iStartY = COL_TITLE_HEIGHT;

            DclLevel[DiRowCnt] = new Rectangle();
            // Row 0 lands at the bottom: with 10 beams, row 0 sits 9 rows below the title and row
            // 9 sits directly under it.
            double y = iStartY + COL_HEIGHT * newHightRatio * (DiInBeamNum - 1 - DiRowCnt);
            Canvas.SetTop(DclLevel[DiRowCnt], y);
            double x = iStartX;
            Canvas.SetLeft(DclLevel[DiRowCnt], x);
            DclLevel[DiRowCnt].Height = COL_HEIGHT * newHightRatio;

            if (LightData == null)
            {
                // Without data, a zero-width bar is still added so the cache entry refers to a
                // canvas child.
                DclLevel[DiRowCnt].Width = 0;
            }
            else
            {
                double ratio_width_max = COL_INCIDENT_WIDTH * newWidthRatio;
                // Level 1750 at ratio 1 gives 1750*190/3500 = 95; at ratio 1.5 it gives 142.5.
                // Levels above 3500 extend past the column.
                DclLevel[DiRowCnt].Width = LightData[DiRowCnt] * ratio_width_max / MAX_LEVEL;
                DclLevel[DiRowCnt].Stroke = Brushes.LightGray;
                DclLevel[DiRowCnt].StrokeThickness = 0.5;
                DclLevel[DiRowCnt].Fill = Brushes.LimeGreen;

                // Widths are stored divided by the current ratio, so the history stays comparable
                // when the window is resized; drawing multiplies them back.
                if (DiMaxWidth[DiRowCnt] < (DclLevel[DiRowCnt].Width / newWidthRatio))
                {
                    DiMaxWidth[DiRowCnt] = (DclLevel[DiRowCnt].Width / newWidthRatio);
                }

                // Same unscaled comparison, keeping the narrowest width seen for this row.
                if (DiMinWidth[DiRowCnt] > (DclLevel[DiRowCnt].Width / newWidthRatio))
                {
                    DiMinWidth[DiRowCnt] = (DclLevel[DiRowCnt].Width / newWidthRatio);
                }

                // The threshold checks run after the peak and bottom updates and only pick the
                // colour; OnThreshold is meant to be at least OffThreshold for the three bands to
                // appear.
                if (LightData[DiRowCnt] >= OnThreshold)
                {
                    DclLevel[DiRowCnt].Fill = Brushes.LimeGreen;
                }
                else if (LightData[DiRowCnt] >= OffThreshold)
                {
                    DclLevel[DiRowCnt].Fill = Brushes.Yellow;
                }
                else if (LightData[DiRowCnt] < OffThreshold)
                {
                    DclLevel[DiRowCnt].Fill = Brushes.Red;
                }
            }

            canvas.Children.Add(DclLevel[DiRowCnt]);

            // Markers are drawn only in peak/bottom mode; the stored widths above are updated
            // either way.
            if (IsPeakBottom)
            {
                // peak Line
                peak[DiRowCnt] = new Line();
                // A vertical line at the scaled peak width, spanning the full row height.
                peak[DiRowCnt].X1 = x + DiMaxWidth[DiRowCnt] * newWidthRatio;
                peak[DiRowCnt].X2 = x + DiMaxWidth[DiRowCnt] * newWidthRatio;
                double iPeakStartx = iStartY + COL_HEIGHT * newHightRatio * (DiInBeamNum - 1 - DiRowCnt);
                peak[DiRowCnt].Y1 = iPeakStartx;
                peak[DiRowCnt].Y2 = iPeakStartx + COL_HEIGHT * newHightRatio;
                peak[DiRowCnt].Stroke = Brushes.Turquoise;
                peak[DiRowCnt].StrokeThickness = 3;
                canvas.Children.Add(peak[DiRowCnt]);

                // bottom Line
                bottom[DiRowCnt] = new Line();
                // A vertical line at the narrowest stored width, drawn in Pink next to the
                // Turquoise peak line.
                bottom[DiRowCnt].X1 = (iStartX + DiMinWidth[DiRowCnt] * newWidthRatio);
                bottom[DiRowCnt].X2 = (iStartX + DiMinWidth[DiRowCnt] * newWidthRatio);
                double iPeakEndx = iStartY + COL_HEIGHT * newHightRatio * (DiInBeamNum - 1 - DiRowCnt);
                bottom[DiRowCnt].Y1 = iPeakEndx;
                bottom[DiRowCnt].Y2 = iPeakEndx + COL_HEIGHT * newHightRatio;
                bottom[DiRowCnt].Stroke = Brushes.Pink;
                bottom[DiRowCnt].StrokeThickness = 3;
                canvas.Children.Add(bottom[DiRowCnt]);
            }
        }

        /// <summary>
        /// Create Area
        /// </summary>
        private void CreateArea(int DiInBeamNum, int beamCnt, double newWidthRatio, double newHightRatio)
        {
            // One cell per zone kind across the zone column; the cell index decides which zone
            // list is checked.
            for (int iAreCnt = 0; iAreCnt < MAX_AREA; iAreCnt++)
            {
                // rect area
                Rectangle area = new Rectangle();
                double y = COL_TITLE_HEIGHT + COL_HEIGHT * (DiInBeamNum - 1 - beamCnt) * newHightRatio;
                Canvas.SetTop(area, y);
                // The whole x position, including the 255 start, is multiplied by the width ratio,
                // and CreateGraph passes defaultRatio here.
                double x = (255 + ONE_AREA_WIDTH * iAreCnt) * newWidthRatio;
                Canvas.SetLeft(area, x);
                area.Width = ONE_AREA_WIDTH * newWidthRatio;
                area.Height = COL_HEIGHT * newHightRatio;
                area.Stroke = Brushes.LightGray;
                area.StrokeThickness = 0.5;

                // A cell is filled only when this row's beam is in the matching zone list;
                // otherwise it shows just its stroke.
                if (IsFillColor(iAreCnt, beamCnt))
                {
                    // Cell order and colours: 0 designated beam Orange, 1 mute Chartreuse, 2
                    // warning Red, 3 floating blank Turquoise, 4 fixed blank Yellow.
                    switch (iAreCnt)
                    {
                        case 0:
                            area.Fill = Brushes.Orange;
                            break;
                        case 1:
                            area.Fill = Brushes.Chartreuse;
                            break;
                        case 2:
                            area.Fill = Brushes.Red;
                            break;
                        case 3:
                            area.Fill = Brushes.Turquoise;
                            // The reduced-resolution flag recolours every floating-blank cell, not
                            // single beams.
                            if(this.bIsReducedResolution)
                            {                                
                                area.Fill = Brushes.Plum;
                            }
                            break;
                        case 4:
                            area.Fill = Brushes.Yellow;
                            // Fixed-blank beams that are allowed to interrupt show MistyRose
                            // instead of Yellow; the list holds 1-based beam numbers.
                            if (FixBlankingAllowable.Exists(target => target == (beamCnt + 1)))
                            {
                                area.Fill = Brushes.MistyRose;
                            }
                            break;
                        default:
                            break;
                    }
                }

                canvas.Children.Add(area);
            }
        }

        /// <summary>
        /// Create Beams text
        /// </summary>
        private void CreateText(int DiInBeamNum, int rowcnt, double newWidthRatio, double newHightRatio)
        {
            // Beam-number cell in the first column; these elements are not cached, so only
            // CreateGraph's full clear removes them.
            ContentControl area = new ContentControl();
            Label text = new Label();

            area.Width = COL_BEAM_WIDTH * newWidthRatio;
            area.Height = COL_HEIGHT * newHightRatio;
            // The 1-based beam number, with a leading space.
            text.Content = " " + (rowcnt + 1).ToString("D");
            text.HorizontalAlignment = HorizontalAlignment.Center;
            text.VerticalAlignment = VerticalAlignment.Center;
            text.Padding = new Thickness(0);

            area.Content = text;

            double y = COL_TITLE_HEIGHT + COL_HEIGHT * (DiInBeamNum - 1 - rowcnt) * newHightRatio;
            Canvas.SetTop(area, y);
            Canvas.SetLeft(area, 0);
            canvas.Children.Add(area);

            ContentControl Parea = new ContentControl();
            Label Ptext = new Label();

            Parea.Width = COL_LENGTH_WIDTH * newWidthRatio;
            Parea.Height = COL_HEIGHT * newHightRatio;
            // Shows "N/A" when the selected channel's pitch setting, as text, contains "BODY".
            // Otherwise it shows offset + pitch*row; row 2 with the defaults gives 43 + 28 = 71.
            if (!CMainWindowViewModel.DclSettingParameter.GetSensorBasic
    (CMainWindowViewModel.DclAppInfo.DISelectChannel).DePitch.ToString().Contains("BODY"))
            {
                Ptext.Content = (CiLengthOffset_mm + BeamWidth * rowcnt).ToString("D");
            }
            else
            {
                Ptext.Content = "N/A";
            }
            Ptext.HorizontalAlignment = HorizontalAlignment.Center;
            Ptext.VerticalAlignment = VerticalAlignment.Center;
            Ptext.Padding = new Thickness(0);

            Parea.Content = Ptext;

            y = COL_TITLE_HEIGHT + COL_HEIGHT * (DiInBeamNum - 1 - rowcnt) * newHightRatio;
            Canvas.SetTop(Parea, y);
            // Placed right after the beam column, so the length column starts at 75 at ratio 1.
            double x = COL_BEAM_WIDTH * newWidthRatio;
            Canvas.SetLeft(Parea, x);
            canvas.Children.Add(Parea);
        }

        private void CreateLevelText(int DiInBeamNum, int rowcnt, double newWidthRatio, double newHightRatio)
        {
            // Removes this row's previous level text, so a refresh replaces it instead of stacking
            // another.
            canvas.Children.Remove(DcontLevelText[rowcnt]);

            DcontLevelText[rowcnt] = new ContentControl();
            Label text = new Label();

            DcontLevelText[rowcnt].Width = COL_LV_WIDTH * newWidthRatio;
            DcontLevelText[rowcnt].Height = COL_HEIGHT * newHightRatio;
            if (LightData == null)
            {
                // An empty label keeps the cell present while there is no data.
                text.Content = "";
            }
            else
            {
                // Indexes LightData by row, so the array must cover every drawn row.
                text.Content = LightData[rowcnt].ToString("D");
            }
            text.HorizontalAlignment = HorizontalAlignment.Center;
            text.VerticalAlignment = VerticalAlignment.Center;
            text.Padding = new Thickness(0);

            DcontLevelText[rowcnt].Content = text;

            double y = COL_TITLE_HEIGHT + COL_HEIGHT * (DiInBeamNum - 1 - rowcnt) * newHightRatio;
            Canvas.SetTop(DcontLevelText[rowcnt], y);
            // 200 = 75 + 125, the left edge of the level column.
            double x = 200 * newWidthRatio;
            Canvas.SetLeft(DcontLevelText[rowcnt], x);
            canvas.Children.Add(DcontLevelText[rowcnt]);
        }

        /// <summary>
        /// Maps a zone-cell index to its zone list and tests whether beam row+1 is in it; an index
        /// outside 0..4 returns false.
        /// </summary>
        private bool IsFillColor(int DiAreCnt, int DiBeamCnt)
        {
            bool bIsFillColor = false;

            switch (DiAreCnt)
            {
                case 0:
                    if (DesignatedBeamOutZone.Exists(target => target == (DiBeamCnt + 1)))
                    {
                        bIsFillColor = true;
                    }
                    break;
                case 1:
                    if (MutZone.Exists(target => target == (DiBeamCnt + 1)))
                    {
                        bIsFillColor = true;
                    }
                    break;
                case 2:
                    if (WarningZone.Exists(target => target == (DiBeamCnt + 1)))
                    {
                        bIsFillColor = true;
                    }
                    break;
                case 3:
                    if (FltBlankZone.Exists(target => target == (DiBeamCnt + 1)))
                    {
                        bIsFillColor = true;
                    }
                    break;
                case 4:
                    if (FixBlankZone.Exists(target => target == (DiBeamCnt + 1)))
                    {
                        bIsFillColor = true;
                    }
                    break;
                default:
                    break;
            }

            return bIsFillColor;
        }

        /// <summary>
        /// Replaces every zone list with an empty one. LightData, the thresholds, the
        /// reduced-resolution flag and the peak/bottom history are left as they are, and nothing
        /// changes on screen until the next CreateGraph.
        /// </summary>
        public void ClearData()
        {
            FixBlankZone = new List<int>();
            FixBlankingAllowable = new List<int>();
            FltBlankZone = new List<int>();
            FltBlankingAllowable = new List<int>();
            WarningZone = new List<int>();
            MutZone = new List<int>();
            DesignatedBeamOutZone = new List<int>();
        }
    }
}
