/*
 * Draws a 40-bin histogram of up to 100 values on a WPF Canvas, with a dashed grid, bars, yellow
 * lines for the set minimum and maximum, red lines at the average minus and plus a multiple of the
 * standard deviation, and axis labels in seconds. SetData trims the list and calls UpdateGraph,
 * which removes everything drawn before (all tagged with one element name), lays out the areas,
 * redraws the grid, works out the axis range and bin counts, and adds bars, lines and labels. The
 * average, standard deviation, sigma multiple and label strings are public fields that callers set
 * before drawing; only the minimum and maximum are computed here. Bar positions recorded while
 * drawing are what ShowToolTips hit-tests against.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace SDManager3.Graph
{
    internal class Histgram
    {
        public class ToolTipInformation
        {
            public double DdRangeMin { get; set; }
            public double DdRangeMax { get; set; }
            public int DiCounts { get; set; }
            public int DiBeamNo { get; set; }
            public int DiLightData { get; set; }
        }
        private struct AreaInfo
        {
            public double x;
            public double y;
            public double width;
            public double height;
        }
        /// <summary>
        /// Scales the axis label size and offsets and the heights of the red labels; stays 0 until
        /// a caller sets it.
        /// </summary>
        public double FontSize = 0;
        private const int NUM_OF_SPLIT_BASE_X = 40;
        private const int NUM_OF_SPLIT_BASE_Y = 10;
        private const int NUM_OF_SPLIT_GRAPH_X = 31;
        /// <summary>
        /// SetData keeps only the newest this many values.
        /// </summary>
        private const int MAX_NUM_OF_RETENTION_DATA = 100;
        private const int NUM_OF_NECESSARY_DATA_FOR_DRAW_GRAPH = 1;
        private const double MAX_Y_TICK_VALUE = 0.005;
        /// <summary>
        /// Every drawn element gets this name so ClearUpdated can find and remove it; canvas
        /// children with other names survive redraws.
        /// </summary>
        private const string NAME_UPDATED = "Updated";
        private double[] y = new double[NUM_OF_SPLIT_GRAPH_X];
        private AreaInfo StLeftBlankAreaInfo = new AreaInfo();
        private AreaInfo StRightBlankAreaInfo = new AreaInfo();
        private AreaInfo StGraphAreaInfo = new AreaInfo();
        private AreaInfo StAxisXAreaInfo = new AreaInfo();
        private List<double> DlstGraphData = new List<double>();
        /// <summary>
        /// Count of values per bin, rebuilt from scratch by CaluculateData.
        /// </summary>
        private int[] DlsHistData = new int[NUM_OF_SPLIT_BASE_X];
        /// <summary>
        /// Left canvas x of each bar, filled by AddGraph and read by ShowToolTips; all zero until
        /// the first draw.
        /// </summary>
        private double[] DdHistXPos = new double[NUM_OF_SPLIT_BASE_X];
        private Canvas DclCanvas = null;
        private double DdMaxY = 0;
        /// <summary>
        /// Upper end of the x axis in data units, set by InitMaximimumAndMinimumLimitation to
        /// either 4000 or the data maximum.
        /// </summary>
        private double DdMaximumLimitation = 0;
        private double DdMinimumLimitation = 0;
        public double DdMaxValue = 0;
        public double DdMinValue = 0;
        /// <summary>
        /// Width of one bin in data units, so that 40 bins span the whole axis range.
        /// </summary>
        private double DdBoxRange = 0;
        public double DdStandardDeviation = 0;
        public double DdAverage = 0;
        private double settingMaxValue = 0;
        public double SettingMaxValue
        {
            get { return settingMaxValue; }
            set { settingMaxValue = value; }
        }
        private double settingMinValue = 0;
        public double SettingMinValue
        {
            get { return settingMinValue; }
            set { settingMinValue = value; }
        }
        /// <summary>
        /// Multiplier applied to DdStandardDeviation when placing the two red lines.
        /// </summary>
        public double CalcSigmaValue = 0;
        public string strSettingMax = "";
        public string strSettingMin = "";
        public string strAssumedMax = "";
        public string strAssumedMin = "";

        /// <summary>
        /// One tooltip reused for every bin; ShowToolTips only changes its text, placement and open
        /// state.
        /// </summary>
        private ToolTip DttBeamInfo = new ToolTip();

        /// <summary>
        /// Init reads the canvas's Width and Height properties, not its rendered size, so both must
        /// hold numbers before anything is drawn.
        /// </summary>
        public Histgram(Canvas inDclCanvas)
        {
            this.DclCanvas = inDclCanvas;
        }
        /// <summary>
        /// Splits the canvas into a bottom tenth for axis labels and a graph area spanning 28/30 of
        /// the width after a 1/30 left margin. For a 600×300 canvas: axis strip from y=270 with
        /// height 30, graph at x=20, width 560, height 270.
        /// </summary>
        public void Init()
        {
            //文字列(X軸)の部分
            this.StAxisXAreaInfo.x = 0;
            this.StAxisXAreaInfo.y = this.DclCanvas.Height * 9 / 10;
            this.StAxisXAreaInfo.width = this.DclCanvas.Width;
            this.StAxisXAreaInfo.height = this.DclCanvas.Height / 10;
            //左の余白-----------------
            this.StLeftBlankAreaInfo.x = 0;
            this.StLeftBlankAreaInfo.y = 0;
            this.StLeftBlankAreaInfo.width = DclCanvas.Width / 30;
            //文字列の部分の高さを省いた高さがグラフの高さ(文字列の部分は別枠で作成している)
            this.StLeftBlankAreaInfo.height = DclCanvas.Height * 9 / 10;
            //右の余白-----------------
            this.StRightBlankAreaInfo.x = DclCanvas.Width * 9 / 10;
            this.StRightBlankAreaInfo.y = 0;
            this.StRightBlankAreaInfo.width = DclCanvas.Width / 30;
            this.StRightBlankAreaInfo.height = DclCanvas.Height * 9 / 10;
            //グラフ描画範囲---------------
            this.StGraphAreaInfo.x = DclCanvas.Width / 30; //グラフ左端位置
            this.StGraphAreaInfo.y = 0;                    //グラフ上端位置
            this.StGraphAreaInfo.width = DclCanvas.Width * 28 / 30;  //左右の余白を省いた幅
            this.StGraphAreaInfo.height = DclCanvas.Height * 9 / 10; //グラフの高さ

            //背景のBaseを描画
            AddBase();
        }

        //データをセットして、表示更新
        public void SetData(List<double> inDlstData)
        {
            // The incoming list is kept by reference, not copied, so later trimming acts on the
            // caller's list object.
            DlstGraphData.Clear();
            DlstGraphData = inDlstData;
            // Statistics are zeroed on an empty list; the count check below then routes to
            // ClearUpdated, which also removes the grid.
            if (DlstGraphData.Count() == 0)
            {
                DdMaxValue = 0;
                DdMinValue = 0;
                DdStandardDeviation = 0;
                DdAverage = 0;
            }

            //現在表示すつデータの個数の上限以上なら、超えたデータを削除
            if (MAX_NUM_OF_RETENTION_DATA < DlstGraphData.Count())
            {
                // Oldest values are dropped first; for example 130 values lose the first 30.
                int removeCount = DlstGraphData.Count() - MAX_NUM_OF_RETENTION_DATA;
                DlstGraphData.RemoveRange(0, removeCount);
            }

            //表示データが、一定数以上なら、グラフ表示更新
            if (NUM_OF_NECESSARY_DATA_FOR_DRAW_GRAPH <= DlstGraphData.Count())
            {
                UpdateGraph();
            }
            else
            {
                ClearUpdated();
            }
        }

        //グラフを再作成
        public void UpdateGraph()
        {
            // Clearing must precede Init, since Init adds a fresh grid; each AddGraph call adds a
            // complete set of bars and lines, so two sets sit on the canvas until the next clear.
            ClearUpdated();
            Init();                         //背景を作成
            InitMaximimumAndMinimumLimitation(); //表示最大値、最小値を計算
            CaluculateData();               //描画用のデータを作成
            AddGraph();                     //ヒストグラムを作成
            AddGridLabel();                 //グリッドスケールを作成
            AddGraph();                     //ヒストグラムを作成(下に隠れてしまった部分を再描画)
            AddMaximumAndMinimumLimitation();
        }

        //描画Objを再作成
        private void ClearUpdated()
        {
            // FindLogicalNode returns one matching element at a time, so the search repeats after
            // each removal until no element named "Updated" is left.
            while (LogicalTreeHelper.FindLogicalNode(this.DclCanvas, NAME_UPDATED) != null)
            {
                UIElement uIElement = LogicalTreeHelper.FindLogicalNode(this.DclCanvas, NAME_UPDATED) as UIElement;
                DclCanvas.Children.Remove(uIElement as UIElement);
            }
        }

        //表示最大値、最小値を計算
        private void InitMaximimumAndMinimumLimitation()
        {
            // With no data the previous range and bin width stay in place.
            if (DlstGraphData.Count() < 1) return;
            DdMinimumLimitation = DlstGraphData[0];
            DdMinValue = DlstGraphData[0];
            DdMaximumLimitation = DlstGraphData[0];
            DdMaxValue = DlstGraphData[0];
            foreach (double value in DlstGraphData)
            {
                if (value < DdMinimumLimitation)
                {
                    DdMinimumLimitation = value;
                    DdMinValue = value;
                }

                if (DdMaximumLimitation < value)
                {
                    DdMaximumLimitation = value;
                    DdMaxValue = value;
                }
            }
            // A maximum up to 4000 gives a fixed 0–4000 axis with 100-unit bins; above that the
            // axis runs from 0 to the data maximum, e.g. a maximum of 6000 gives bins of 150. Both
            // branches set the lower end to 0, so the data minimum is kept only in DdMinValue.
            if (DdMaximumLimitation > 4000)
            {
                DdMinimumLimitation = 0;
                DdBoxRange = (DdMaximumLimitation - DdMinimumLimitation) / 40;
            }
            else
            {
                DdBoxRange = 100;
                DdMaximumLimitation = 4000;
                DdMinimumLimitation = 0;
            }
        }
        //背景Gridを再作成
        private void AddBase()
        {
            //XBase
            for (int i = 0; i < NUM_OF_SPLIT_BASE_X + 1; i++)
            {
                // Draws 41 dashed vertical lines on the bin boundaries, from the top down to the
                // axis strip, then 11 horizontal lines.
                Line line = new Line(); ;
                line.X1 = this.StGraphAreaInfo.x + this.StGraphAreaInfo.width * i / NUM_OF_SPLIT_BASE_X;
                line.Y1 = 0;
                line.X2 = this.StGraphAreaInfo.x + this.StGraphAreaInfo.width * i / NUM_OF_SPLIT_BASE_X;
                line.Y2 = StAxisXAreaInfo.y;
                line.Name = NAME_UPDATED;
                line.Stroke = Brushes.White;
                line.StrokeThickness = 0.5;
                line.StrokeDashArray = new DoubleCollection(new double[] { 4, 2 });
                DclCanvas.Children.Add(line);
            }

            //YBase
            for (int i = 0; i < NUM_OF_SPLIT_BASE_Y + 1; i++)
            {
                Line line = new Line();
                line.X1 = 0;
                line.Y1 = this.StAxisXAreaInfo.y * i / NUM_OF_SPLIT_BASE_Y;
                line.X2 = DclCanvas.Width;
                line.Y2 = this.StAxisXAreaInfo.y * i / NUM_OF_SPLIT_BASE_Y;
                line.Name = NAME_UPDATED;
                line.Stroke = Brushes.White;
                line.StrokeThickness = 0.5;
                Canvas.SetBottom(line, (StAxisXAreaInfo.height + (StAxisXAreaInfo.y * i / NUM_OF_SPLIT_BASE_Y)));
                Canvas.SetLeft(line, 0);
                DclCanvas.Children.Add(line);
            }
        }

        /// <summary>
        /// Integer division of the offset by the bin width picks the bin; with a 0–4000 axis, 250
        /// goes to bin 2 and 200 also to bin 2. A value exactly at the upper limit would compute
        /// 40, past the last bin, so it is mapped to bin 39.
        /// </summary>
        private int GetHistDataGroup(double x)
        {
            int index = 0;
            if (x == DdMaximumLimitation)
            {
                index = NUM_OF_SPLIT_BASE_X - 1;
            }
            else
            {
                index = (int)((x - DdMinimumLimitation) / DdBoxRange);
            }
            return index;
        }

        //データを配列で描画用の値に変換
        private void CaluculateData()
        {
            // Counts are reset before each recount so repeated updates do not accumulate.
            for (int i = 0; i < NUM_OF_SPLIT_BASE_X; i++)
            {
                DlsHistData[i] = 0;
            }
            foreach (double value in DlstGraphData)
            {
                int index = GetHistDataGroup(value);
                DlsHistData[index] += 1;
            }
        }

        /// <summary>
        /// Maps a data value to canvas x in proportion to the axis range, then adds the left
        /// margin. With a 0–4000 axis and a 560-wide graph, 1000 maps to 140 + 20 = 160.
        /// </summary>
        private double getLinePos(double value)
        {
            double xPos = 0.0;
            xPos = (value + DdMinimumLimitation) * this.StGraphAreaInfo.width / (DdMaximumLimitation - DdMinimumLimitation);
            xPos += StLeftBlankAreaInfo.width;
            return xPos;
        }

        //ヒストグラムを作成
        private void AddGraph()
        {
            bool isDraw = true;                //標準正規曲線を表示するかどうか
            // The tallest bin sets the vertical scale: up to 10 counts, one count is one grid row
            // (height/10); above that, height/(max+1). With height 270 and a tallest bin of 30,
            // each count is about 8.71, so that bar reaches about 261.
            int maxValue = DlsHistData[0];
            for (int i = 0; i < NUM_OF_SPLIT_BASE_X; i++)
            {
                if (maxValue < DlsHistData[i])
                {
                    maxValue = DlsHistData[i];
                }
            }

            double graphHeightMagnification = StAxisXAreaInfo.height;
            double boxWidth = StGraphAreaInfo.width / NUM_OF_SPLIT_BASE_X;
            if (maxValue > NUM_OF_SPLIT_BASE_Y)
            {
                graphHeightMagnification = StGraphAreaInfo.height / (maxValue + 1);
            }
            else
            {
                graphHeightMagnification = StGraphAreaInfo.height / NUM_OF_SPLIT_BASE_Y;
            }

            //ヒストグラムのBox作成
            for (int i = 0; i < NUM_OF_SPLIT_BASE_X; i++)
            {
                Rectangle rectangle = new Rectangle();
                rectangle.Fill = Brushes.Aqua;
                rectangle.StrokeThickness = 1;
                rectangle.Stroke = Brushes.LightGray;
                rectangle.Height = DlsHistData[i] * graphHeightMagnification;
                rectangle.Width = boxWidth;
                // Bars are anchored at the top of the axis label strip and grow upward by their
                // count times the scale.
                Canvas.SetBottom(rectangle, this.StAxisXAreaInfo.height);
                Canvas.SetLeft(rectangle, this.StGraphAreaInfo.x + this.StGraphAreaInfo.width * i / NUM_OF_SPLIT_BASE_X);
                // Same left edge as the bar, stored for tooltip hit tests.
                DdHistXPos[i] = this.StGraphAreaInfo.x + this.StGraphAreaInfo.width * i / NUM_OF_SPLIT_BASE_X;
                rectangle.Name = NAME_UPDATED;
                DclCanvas.Children.Add(rectangle);
            }
            //Minライン表示
            Line graphLineMin = new Line();
            // The minimum line and its rotated label appear only when the line falls at or right
            // of the graph's left edge.
            graphLineMin.X1 = getLinePos(SettingMinValue);
            if (graphLineMin.X1 >= this.StGraphAreaInfo.x)//ライン表示
            {
                graphLineMin.Y1 = 0;
                graphLineMin.X2 = graphLineMin.X1;
                graphLineMin.Y2 = this.StGraphAreaInfo.height;
                graphLineMin.Stroke = Brushes.Yellow;
                graphLineMin.StrokeThickness = 2;
                graphLineMin.StrokeDashArray = new DoubleCollection(new double[] { 4, 2 });
                graphLineMin.Name = NAME_UPDATED;
                DclCanvas.Children.Add(graphLineMin);

                TextBlock text = new TextBlock();
                text.Text = strSettingMin;
                text.Foreground = Brushes.Yellow;
                text.Name = NAME_UPDATED;
                text.FontSize = 16;
                Canvas.SetLeft(text, graphLineMin.X1);
                Canvas.SetTop(text, 20);
                RotateTransform myRotateTransform = new RotateTransform();
                myRotateTransform.Angle = 90;
                text.RenderTransform = myRotateTransform;
                DclCanvas.Children.Add(text);
            }
            else
            {
                isDraw = true;
            }

            //Maxライン表示
            Line graphLineMax = new Line();
            // The maximum line and label appear only when inside the graph's right edge and
            // SettingMaxValue is nonzero, so 0 means no maximum is shown.
            graphLineMax.X1 = getLinePos(SettingMaxValue);
            graphLineMax.Y1 = 0;
            graphLineMax.X2 = graphLineMax.X1;
            graphLineMax.Y2 = this.StGraphAreaInfo.height;
            graphLineMax.Stroke = Brushes.Yellow;
            graphLineMax.StrokeThickness = 2;
            graphLineMax.StrokeDashArray = new DoubleCollection(new double[] { 4, 2 });
            graphLineMax.Name = NAME_UPDATED;
            if ((graphLineMax.X1) <= (this.StGraphAreaInfo.x + this.StGraphAreaInfo.width) && (0.0 != SettingMaxValue))
            {
                DclCanvas.Children.Add(graphLineMax);
            }
            TextBlock textMax = new TextBlock();
            textMax.Text = strSettingMax;
            textMax.Foreground = Brushes.Yellow;
            textMax.Name = NAME_UPDATED;
            textMax.FontSize = 16;
            RotateTransform myRotateTransform2 = new RotateTransform();
            myRotateTransform2.Angle = 90;
            textMax.RenderTransform = myRotateTransform2;
            if ((graphLineMax.X1) <= (this.StGraphAreaInfo.x + this.StGraphAreaInfo.width) && (0.0 != SettingMaxValue))
            {
                Canvas.SetLeft(textMax, graphLineMax.X1);
                DclCanvas.Children.Add(textMax);
            }

            // The lower red line sits at average minus CalcSigmaValue standard deviations; if that
            // falls left of the graph it is drawn at the left edge instead, and its label follows
            // it.
            double sigmaLineX = getLinePos(DdAverage - CalcSigmaValue * DdStandardDeviation);
            Line graphLine = new Line();
            if (isDraw)
            {
                if (sigmaLineX >= this.StGraphAreaInfo.x)
                {
                    graphLine.X1 = sigmaLineX;
                    graphLine.Y1 = 0;
                    graphLine.X2 = graphLine.X1;
                    graphLine.Y2 = this.StGraphAreaInfo.height;
                    graphLine.Stroke = Brushes.Red;
                    graphLine.StrokeThickness = 2;
                    graphLine.Name = NAME_UPDATED;
                    DclCanvas.Children.Add(graphLine);
                }
                else
                {
                    graphLine.X1 = this.StGraphAreaInfo.x;
                    graphLine.Y1 = 0;
                    graphLine.X2 = this.StGraphAreaInfo.x;
                    graphLine.Y2 = this.StGraphAreaInfo.height;
                    graphLine.Stroke = Brushes.Red;
                    graphLine.StrokeThickness = 2;
                    graphLine.Name = NAME_UPDATED;
                    DclCanvas.Children.Add(graphLine);
                }


                TextBlock text = new TextBlock();
                text.Text = strAssumedMin;
                text.Foreground = Brushes.Red;
                text.Name = NAME_UPDATED;
                text.FontSize = 16;
                RotateTransform myRotateTransform = new RotateTransform();
                myRotateTransform.Angle = 90;
                text.RenderTransform = myRotateTransform;
                Canvas.SetLeft(text, graphLine.X1);
                // Label height depends on FontSize: 100 + (FontSize − 10) × 40 here and × 20 for
                // the upper label, so at FontSize 12 they sit at 180 and 140, and at 10 both at
                // 100.
                Canvas.SetBottom(text, 100 + ((FontSize - 10) * 40));
                DclCanvas.Children.Add(text);
            }

            sigmaLineX = getLinePos(DdAverage + CalcSigmaValue * DdStandardDeviation);
            Line graphLine3 = new Line();
            graphLine3.X1 = sigmaLineX;
            graphLine3.Y1 = 0;
            graphLine3.X2 = graphLine3.X1;
            graphLine3.Y2 = this.StGraphAreaInfo.height;
            graphLine3.Stroke = Brushes.Red;
            graphLine3.StrokeThickness = 2;
            graphLine3.Name = NAME_UPDATED;
            // The upper red line and its label are drawn only when strictly left of the graph's
            // right edge; otherwise neither appears.
            if ((this.StGraphAreaInfo.width + this.StLeftBlankAreaInfo.width) > (sigmaLineX))
            {
                DclCanvas.Children.Add(graphLine3);

                TextBlock text = new TextBlock();
                text.Text = strAssumedMax;
                text.Foreground = Brushes.Red;
                text.Name = NAME_UPDATED;
                text.FontSize = 16;
                RotateTransform myRotateTransform = new RotateTransform();
                myRotateTransform.Angle = 90;
                text.RenderTransform = myRotateTransform;
                Canvas.SetLeft(text, graphLine3.X1);
                Canvas.SetBottom(text, 100 + ((FontSize - 10) * 20));

                DclCanvas.Children.Add(text);
            }
        }

        //グリッドの目盛りを描画
        void AddGridLabel()
        {
            //各Boxの枠線
            for (int i = 0; i < NUM_OF_SPLIT_BASE_X + 1; i++)
            {
                if (i % 5 == 0)
                {
                    Label labeltext = new Label();
                    labeltext.FontSize = FontSize;
                    labeltext.Width = 55;
                    labeltext.Height = 25 * FontSize / 10;
                    labeltext.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                    labeltext.Name = NAME_UPDATED;
                    labeltext.Foreground = Brushes.White;
                    labeltext.Content = ((DdMinimumLimitation + i * (DdBoxRange)) / 1000).ToString("F2") + "s";
                    // Shifted left by 10.5 × FontSize / 10 from the boundary so the text sits
                    // around its tick.
                    Canvas.SetLeft(labeltext, this.StGraphAreaInfo.x + (this.StGraphAreaInfo.width / NUM_OF_SPLIT_BASE_X) * i - (10.5 * FontSize / 10));
                    // Bottom offset is Canvas.Height/20 − 55/3 + 5; for a 300-high canvas that is
                    // 15 − 18.33 + 5 ≈ 1.67.
                    Canvas.SetBottom(labeltext, (DclCanvas.Height / 20 - labeltext.Width/3) + 5);
                    DclCanvas.Children.Add(labeltext);
                }
            }
        }
        void AddMaximumAndMinimumLimitation()
        {
            ;
        }
        
        /// <summary>
        /// Normal probability density at x for mean DdAverage and standard deviation
        /// DdStandardDeviation.
        /// </summary>
        private double GetStandatNormalDistribution(double x)
        {
            double db = 1 / (Math.Sqrt(2 * Math.PI) * DdStandardDeviation) * Math.Exp(-(x - DdAverage) * (x - DdAverage) / (2 * DdStandardDeviation * DdStandardDeviation));
            return db;
        }

        //ヒストグラムを○にしていする用にツールチップを作成
        public void ShowToolTips(Point DpMouse)
        {
            int iStart = 39;
            bool bDispToolTip = false;

            for (iStart = 39; iStart >= 0; iStart--)
            {
                if (DpMouse.X > DdHistXPos[iStart] && DpMouse.X <= (DdHistXPos[iStart] + StGraphAreaInfo.width / NUM_OF_SPLIT_BASE_X))
                {
                    bDispToolTip = true;
                    break;
                }
            }
            // With no data the tooltip is closed even if a bin was hit, since bar positions may be
            // left over from earlier drawing.
            if (DlstGraphData.Count() == 0) { bDispToolTip = false; }
            if (true == bDispToolTip)
            {
                string BeamNo = iStart.ToString();
                // Range bounds come from the bin index and width: with 100-unit bins, bin 3 spans
                // 300–400, shown as 0.30s to 0.40s.
                double tempMin = (DdMinimumLimitation + (DdBoxRange * iStart)) / 1000; //0.01秒から表示
                double tempMax = (DdMinimumLimitation + (DdBoxRange * (iStart + 1))) / 1000;//0.01秒から表示
                string Message;
                // Bin 0 is shown as a closed interval, the other bins as open on the left.
                if (0 == iStart)
                {
                    Message = Properties.Resources.SixSigma_Counts + " " + DlsHistData[iStart]
                            + "\n" + Properties.Resources.SixSigma_RangeMin +":" + tempMin.ToString("F2") + "s ≦x≦" + tempMax.ToString("F2") + "s";
                }
                else
                {
                    Message = Properties.Resources.SixSigma_Counts + " " + DlsHistData[iStart]
                            + "\n" + Properties.Resources.SixSigma_RangeMin +":" + tempMin.ToString("F2") + "s <x≦" + tempMax.ToString("F2") + "s";
                }
                // Closed before the new size, placement and text are set, then reopened by the
                // final assignment.
                DttBeamInfo.IsOpen = false;
                DttBeamInfo.Height = 50;
                DttBeamInfo.Width = 220;
                Rect rect = new Rect(DpMouse.X, DpMouse.Y, DttBeamInfo.Width, DttBeamInfo.Height);
                DttBeamInfo.PlacementRectangle = rect;
                DttBeamInfo.Content = Message;
            }
            // Opens when a bin was found with data present, closes otherwise.
            DttBeamInfo.IsOpen = bDispToolTip;
        }

        //ヒストグラムの上にマウスがないときには、ツールチップを閉じる
        public void CloseToolTips()
        {
            DttBeamInfo.IsOpen = false;
        }
    }
}
