/*
 * Draws a normal-distribution curve fitted to a list of values onto a WPF Canvas. Init lays out
 * the canvas regions from the canvas Width and Height and draws a fixed background grid once.
 * SetData then keeps the newest 100 values and, when at least 5 remain, recomputes the mean and
 * population standard deviation and redraws the curve and the optional limit lines. Every element
 * added after Init is named "Updated", which is how ClearUpdated finds and removes the previous
 * drawing before each redraw while the base grid stays. Init must run first, because the layout
 * rectangles stay zero until it does.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace SDManager3.Graph
{
  class NormalDistributionGraph
  {
    /// <summary>
    /// The base grid has 8 columns and 5 rows. The curve spans mean ± 4σ, so each of the 8 columns
    /// is exactly one standard deviation wide.
    /// </summary>
    private const Int32 NUM_OF_SPLIT_BASE_X = 8;
    private const Int32 NUM_OF_SPLIT_BASE_Y = 5;
    /// <summary>
    /// The curve is sampled at 31 points joined by 30 segments; the literal 30.0 used in
    /// CaluculateData and AddGraph is this count minus one.
    /// </summary>
    private const Int32 NUM_OF_SPLIT_GRAPH_X = 31;
    //グラフに表示できる最大値
    private const Int32 MAX_NUM_OF_RETENTION_DATA = 100;
    //最低限描画するのに必要なデータ
    private const Int32 NUM_OF_NECESSARY_DATA_FOR_DRAW_GRAPH = 5;
    //Y軸の目盛りの値
    private const double MAX_Y_TICK_VALUE = 0.005;
    //動的作成物の名前(これでUpdate時にクリアするので変更不可)
    private const String NAME_UPDATED = "Updated";
    //Grid上の文字列
    private const String MINUS_THREE_SIGMA = "-3Σ";
    private const String PLUS_THREE_SIGMA = "+3Σ";

    //Area情報の構造体(小さい四角形を表す)
    private struct AreaInfo
    {
      /// <summary>
      /// All four values are canvas pixel coordinates, with x and y at the rectangle's top-left
      /// corner.
      /// </summary>
      public Double x;
      public Double y;
      public Double width;
      public Double height;
    }

    /// <summary>
    /// These rectangles stay all zero until Init fills them, so drawing before Init places
    /// everything at the canvas origin.
    /// </summary>
    private AreaInfo StLeftBlankAreaInfo;        //左側の空白部分
    private AreaInfo StRightBlankAreaInfo;       //右側の空白部分
    private AreaInfo StGraphAreaInfo;            //Grid部分
    private AreaInfo StAxisXAreaInfo;            //X軸の値表示部分

    //描画するキャンバス
    private Canvas DclCanvas;
    //描画設定用プロパティ
    public Double SettingMaxValue
    {
      set { settingMaxValue = value; }
      get { return settingMaxValue; }
    }

    public Double SettingMinValue
    {
      set { settingMinValue = value; }
      get { return settingMinValue; }
    }

    public String SettingMinValueDisplayString { get; set; }
    public String SettingMaxValueDisplayString { get; set; }
    //Y軸の値
    private Double[] y = new Double[NUM_OF_SPLIT_GRAPH_X];
    //表示するデータ
    private List<Double> DlstGraphData = new List<Double>();
    //描画するY軸最大値(実際描画する値:この値以上の見えない部分を含む)
    private Double DdMaxY = 0;

    /// <summary>
    /// These hold the limit values read by AddMaximumAndMinimumLimitation; a negative value means
    /// that limit line is not drawn.
    /// </summary>
    private Double settingMaxValue = 0;
    private Double settingMinValue = 0;
    /// <summary>
    /// Both are public results of the last CaluculateData call. A standard deviation of 0 tells
    /// UpdateGraph to skip drawing.
    /// </summary>
    public Double DdStandardDeviation = 0;
    public Double DdAverage = 0;

    /// <summary>
    /// 初期化関数
    /// </summary>
    /// <param name="inDclCanvas"></param>
    public NormalDistributionGraph(Canvas inDclCanvas)
    {
      //描画先Canvas格納
      DclCanvas = inDclCanvas;
    }
    /// <summary>
    /// Canvasの初期サイズを格納する
    /// </summary>
    public void Init()
    {
      //X軸表示領域の情報を格納
      StAxisXAreaInfo.x = 0;
      // Example for a 600×300 canvas: the axis strip starts at y=270 and is 30 high, and the grid
      // area runs from x=20 with width 560 and height 270, leaving 20 pixels on each side.
      StAxisXAreaInfo.y = DclCanvas.Height * 9 / 10;
      StAxisXAreaInfo.width = DclCanvas.Width;
      StAxisXAreaInfo.height = DclCanvas.Height / 10;
      //左側空白領域の情報を格納
      StLeftBlankAreaInfo.x = 0;
      StLeftBlankAreaInfo.y = 0;
      StLeftBlankAreaInfo.width = DclCanvas.Width / 30;
      StLeftBlankAreaInfo.height = DclCanvas.Height * 9 / 10;
      //右側空白領域の情報を格納
      StRightBlankAreaInfo.x = DclCanvas.Width * 9 / 10;
      StRightBlankAreaInfo.y = 0;
      StRightBlankAreaInfo.width = DclCanvas.Width / 30;
      StRightBlankAreaInfo.height = DclCanvas.Height * 9 / 10;
      //Grid部分領域の情報を格納
      StGraphAreaInfo.x = DclCanvas.Width / 30;
      StGraphAreaInfo.y = 0;
      StGraphAreaInfo.width = DclCanvas.Width * 28 / 30;
      StGraphAreaInfo.height = DclCanvas.Height * 9 / 10;
      //エリアのベース部分作成
      AddBase();
    }
    /// <summary>
    /// 表示するデータをセットする
    /// </summary>
    /// <param name="inDlstData"></param>
    public void SetData(List<Double> inDlstData)
    {
      // The class keeps a reference to the caller's list rather than a copy. Clear empties the
      // previously passed list, and the trimming below shortens the caller's new list in place.
      DlstGraphData.Clear();
      DlstGraphData = inDlstData;
      //最大表示可能データ数を超えていたら
      if (MAX_NUM_OF_RETENTION_DATA < DlstGraphData.Count())
      {
        //古いデータから消す
        Int32 IntDataDiff = DlstGraphData.Count() - MAX_NUM_OF_RETENTION_DATA;
        // Example: with 130 values, the first 30 are removed, leaving the last 100 entries.
        DlstGraphData.RemoveRange(0, IntDataDiff);
      }
      //最低限描画するのに必要なデータ数はそろっているか
      if (NUM_OF_NECESSARY_DATA_FOR_DRAW_GRAPH <= DlstGraphData.Count())
      {
        //データ更新
        UpdateGraph();
      }
      else
      {
        //古く、更新されていないデータを削除
        ClearUpdated();
      }
    }
    /// <summary>
    /// キャンバスを更新する
    /// </summary>
    public void UpdateGraph()
    {
      //古いデータを削除
      ClearUpdated();
      //最大値・最小値線を初期化
      InitMaximimumAndMinimumLimitation();
      //描画するデータを計算
      CaluculateData();
      //データを格納していなかったら描画しない
      if (DdStandardDeviation != 0)
      {
        //Grid部分のラベル作成
        AddGridLabel();
        //グラフのデータ作成
        AddGraph();
        //最大値・最小値線を作成
        AddMaximumAndMinimumLimitation();
      }
    }
    /// <summary>
    /// 更新前のデータを削除する
    /// </summary>
    private void ClearUpdated()
    {
      // Several children share the name "Updated", and FindLogicalNode returns one at a time, so
      // the loop removes nodes until the search finds none. Unnamed base-grid elements are never
      // matched.
      while (LogicalTreeHelper.FindLogicalNode(DclCanvas, NAME_UPDATED) != null)
      {
        UIElement element = (UIElement)LogicalTreeHelper.FindLogicalNode(DclCanvas, NAME_UPDATED);
        DclCanvas.Children.Remove(element);
      }
    }
    /// <summary>
    /// 最大値・最小値線を格納するエリアの初期化
    /// </summary>
    private void InitMaximimumAndMinimumLimitation()
    {
      if (DlstGraphData.Count() < 1)
      {
      }
    }

    /// <summary>
    /// グラフのベースを作成する
    /// </summary>
    private void AddBase()
    {
      //@格子小長方形の縦線を追加する
      for (int i = 0; i < NUM_OF_SPLIT_BASE_X + 1; i++)
      {
        //縦線を作成
        Line LineGrid = new Line();
        // Column i sits at i/8 of the grid width. With a 600-wide canvas the lines fall at x=20,
        // 90, 160, … up to 580.
        LineGrid.X1 = (StGraphAreaInfo.x) + (((StGraphAreaInfo.width)) * i / NUM_OF_SPLIT_BASE_X);
        LineGrid.Y1 = 0;
        LineGrid.X2 = (StGraphAreaInfo.x) + ((StGraphAreaInfo.width)) * i / NUM_OF_SPLIT_BASE_X;
        LineGrid.Y2 = StAxisXAreaInfo.y;
        // The curve spans mean−4σ to mean+4σ over the 8 columns, so columns 1 and 7 are exactly
        // mean−3σ and mean+3σ; these are drawn solid red and labelled below.
        if (i == 1 || i == NUM_OF_SPLIT_BASE_X - 1)
        {
          LineGrid.Stroke = System.Windows.Media.Brushes.Red;
          LineGrid.StrokeThickness = 2;
        }
        else
        {
          LineGrid.Stroke = System.Windows.Media.Brushes.White;
          LineGrid.StrokeThickness = 1;
          LineGrid.StrokeDashArray = new DoubleCollection() { 4, 2 };
        }
        //描画
        DclCanvas.Children.Add(LineGrid);
      }
      //中央の線を描画
      Line line = new Line();
      // The canvas midpoint equals the middle of the grid area because the margins are equal, so
      // this line marks the mean.
      line.X1 = DclCanvas.Width / 2;
      line.Y1 = 0;
      line.X2 = DclCanvas.Width / 2;
      line.Y2 = StGraphAreaInfo.height;
      line.Stroke = System.Windows.Media.Brushes.LightGreen;
      line.StrokeThickness = 3;
      DclCanvas.Children.Add(line);
      //グラフ上の文字列を作成
      Label Labe1 = new Label();
      Labe1.FontSize = 12;
      Labe1.Foreground = Brushes.White;
      Labe1.Width = 45;
      Labe1.Height = 25;
      Labe1.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
      Labe1.Content = MINUS_THREE_SIGMA;
      // The label is centred on the −3σ column by subtracting half its 45-pixel width and then
      // shifted right by a fixed offset. Example with width 600: 90 − 22.5 + 25 = 92.5. It is
      // placed at the grid's bottom edge, inside the axis strip.
      Canvas.SetLeft(Labe1, ((StGraphAreaInfo.x) + ((StGraphAreaInfo.width)) * (1) / NUM_OF_SPLIT_BASE_X - Labe1.Width / 2) + 25);
      Canvas.SetTop(Labe1, StGraphAreaInfo.height);
      DclCanvas.Children.Add(Labe1);

      Label Labe2 = new Label();
      Labe2.FontSize = 12;
      Labe2.Foreground = Brushes.White;
      Labe2.Width = 45;
      Labe2.Height = 25;
      Labe2.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
      Labe2.Content = PLUS_THREE_SIGMA;
      // The label is centred on the +3σ column and then shifted left by a fixed offset. Example
      // with width 600: 510 − 22.5 − 14 = 473.5.
      Canvas.SetLeft(Labe2, (StGraphAreaInfo.x + (StGraphAreaInfo.width) * (NUM_OF_SPLIT_BASE_X - 1) / NUM_OF_SPLIT_BASE_X - Labe2.Width / 2) - 14);
      Canvas.SetTop(Labe2, StGraphAreaInfo.height);
      DclCanvas.Children.Add(Labe2);
      //@X軸表示領域に横線を書く
      for (int i = 0; i < NUM_OF_SPLIT_BASE_Y + 1; i++)
      {
        //横線を作成
        Line LineGrid = new Line();
        LineGrid.X1 = 0;
        // The six horizontal lines split the grid height into 5 equal bands. With a canvas height
        // of 300, they fall at y=0, 54, 108, 162, 216 and 270.
        LineGrid.Y1 = StAxisXAreaInfo.y * i / NUM_OF_SPLIT_BASE_Y;
        LineGrid.X2 = DclCanvas.Width;
        LineGrid.Y2 = StAxisXAreaInfo.y * i / NUM_OF_SPLIT_BASE_Y;
        LineGrid.Stroke = System.Windows.Media.Brushes.White;
        LineGrid.StrokeThickness = 0.5;
        //描画
        DclCanvas.Children.Add(LineGrid);
      }
    }
    /// <summary>
    /// 描画するデータを計算する
    /// </summary>
    private void CaluculateData()
    {
      // Computes the population variance as E[x²] − mean². Example: for {1,2,3,4,5}, the mean is
      // 3, the mean of squares is 11, the variance is 2 and σ≈1.414.
      DdAverage = 0;
      Double DdWork = 0;
      //平均を求める
      foreach (var item in DlstGraphData)
      {
        DdAverage += item;
        DdWork += item * item;
      }
      DdAverage /= DlstGraphData.Count;
      DdWork /= DlstGraphData.Count;

      Double DdSigma = DdWork - (DdAverage * DdAverage);
      DdStandardDeviation = Math.Sqrt(DdSigma);

      // Rounding can make the variance slightly negative for near-identical values; Sqrt then
      // returns NaN, which is reset to 0 so UpdateGraph skips drawing.
      if (DdStandardDeviation < 0 || Double.IsNaN(DdStandardDeviation))
      {
        DdStandardDeviation = 0;
      }
      Double DdMinimumOfDistribution = DdAverage + (-4 * DdStandardDeviation);
      Double DdMaximumOfDistribution = DdAverage + (+4 * DdStandardDeviation);
      Double DdDiffOfDistribution = DdMaximumOfDistribution - DdMinimumOfDistribution;

      //Y軸の値を作成
      for (int i = 0; i < NUM_OF_SPLIT_GRAPH_X; i++)
      {
        // The density is sampled at evenly spaced points from mean−4σ to mean+4σ. For the example
        // above, that range is −2.657 to 8.657.
        y[i] = GetStandatNormalDistribution(DdMinimumOfDistribution + DdDiffOfDistribution * (i / 30.0));
      }

      // Index 15 is the midpoint, i.e. the mean, where the density peaks. Example:
      // 0.3989/1.414≈0.282 → 56.4 ticks → truncated to 56, plus 1 → DdMaxY = 0.285, so the peak
      // always stays below the top of the scale.
      Double DdYvalueOfMedian = y[15];
      Double DdDividedValue = DdYvalueOfMedian / MAX_Y_TICK_VALUE;
      Int32 IntMaxValue = (Int32)DdDividedValue + 1;
      DdMaxY = MAX_Y_TICK_VALUE * IntMaxValue;

      //描画しやすいように最大値を0としたデータに直す
      for (int i = 0; i < NUM_OF_SPLIT_GRAPH_X; i++)
      {
        // Canvas y grows downward, so each value becomes its distance below DdMaxY. The peak then
        // lands near y=0 at the top, and the tails land near DdMaxY at the bottom.
        y[i] = -y[i] + DdMaxY;
      }

    }
    /// <summary>
    /// グラフを作成する
    /// </summary>
    private void AddGraph()
    {
      //データ数分回す
      for (int i = 1; i < NUM_OF_SPLIT_GRAPH_X; i++)
      {
        //一個前のデータと現在のデータを直線で結ぶ
        Line dataLine = new Line();
        // Each point's y is its fraction of DdMaxY times the grid height. In the example, the peak
        // is drawn at about (0.285−0.282)/0.285 of the height, close to the top.
        dataLine.X1 = StGraphAreaInfo.x + (StGraphAreaInfo.width) * ((i - 1) / 30.0);
        dataLine.Y1 = (StGraphAreaInfo.height) * y[i - 1] / DdMaxY;
        dataLine.X2 = StGraphAreaInfo.x + (StGraphAreaInfo.width) * (i / 30.0);
        dataLine.Y2 = (StGraphAreaInfo.height) * y[i] / DdMaxY;
        dataLine.Stroke = System.Windows.Media.Brushes.LightBlue;
        dataLine.StrokeThickness = 2;
        dataLine.Name = NAME_UPDATED;
        DclCanvas.Children.Add(dataLine);
      }
    }
    /// <summary>
    /// グラフのラベルを作成する
    /// </summary>
    private void AddGridLabel()
    {
    }

    /// <summary>
    /// 最大値・最小値線を追加する
    /// </summary>
    private void AddMaximumAndMinimumLimitation()
    {
      //最大値は描画する
      if ((SettingMaxValue < (DdAverage + 4 * DdStandardDeviation)) && SettingMaxValue >= 0)
      {
        //線を引く
        Line lLine = new Line();
        // The denominator simplifies to 8σ, the width of the plotted range. Example: a limit of 6
        // with mean 3 and σ 1.414 gives (6+2.657)/11.31≈0.765 of the grid width.
        lLine.X1 = StGraphAreaInfo.x + StGraphAreaInfo.width * (SettingMaxValue - (DdAverage - 4 * DdStandardDeviation)) /
                      ((DdAverage + (4 * DdStandardDeviation - (DdAverage - 4 * DdStandardDeviation))));
        //試しに限度値を表す縦線を表示
        lLine.Y1 = 0;
        lLine.X2 = StGraphAreaInfo.x + StGraphAreaInfo.width * (SettingMaxValue - (DdAverage - 4 * DdStandardDeviation)) /
                      ((DdAverage + (4 * DdStandardDeviation - (DdAverage - 4 * DdStandardDeviation))));
        lLine.Y2 = StGraphAreaInfo.height;
        lLine.Stroke = System.Windows.Media.Brushes.Yellow;
        lLine.StrokeThickness = 1;
        lLine.StrokeDashArray = new DoubleCollection() { 4, 2 };
        lLine.Name = NAME_UPDATED;
        DclCanvas.Children.Add(lLine);

        //最大値のラベルを線の上部左に表示
        Label lLabe1 = new Label();
        lLabe1.Content = SettingMaxValueDisplayString;
        lLabe1.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
        lLabe1.FontSize = 12;
        lLabe1.Width = 65;
        lLabe1.Height = 25;
        lLabe1.Name = NAME_UPDATED;
        lLabe1.Foreground = Brushes.White;
        //ラベルの横座標を計算する
        Double marginX = lLine.X1 - lLabe1.Width;
        if (DclCanvas.Width < marginX + lLabe1.Width)
        {
          marginX = DclCanvas.Width - lLabe1.Width;
        }
        Canvas.SetLeft(lLabe1, marginX);
        DclCanvas.Children.Add(lLabe1);

        //最大値の実際値のデータを線の横に表示
        //表示名はNAME_UPDATED
        Label lLabe2 = new Label();
        //100未満かつ-100より大きい値は小数点第1位までの値を表示する
        if ((SettingMaxValue < 100) && (SettingMaxValue > -100))
        {
          // Values strictly between −100 and 100 get one decimal, e.g. 12.34 → "12.3ms"; values
          // outside that range get none, e.g. 250 → "250ms".
          lLabe2.Content = SettingMaxValue.ToString("f1") + "ms";
        }
        else
        {
          lLabe2.Content = SettingMaxValue.ToString("f0") + "ms";
        }
        lLabe2.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
        lLabe2.FontSize = 12;
        lLabe2.Width = 80;
        lLabe2.Height = 25;
        lLabe2.Name = NAME_UPDATED;
        lLabe2.Foreground = Brushes.White;
        //ラベルの横座標を計算する
        Canvas.SetLeft(lLabe2, marginX);
        // Setting the top to the label's own height stacks the value label directly under the name
        // label.
        Canvas.SetTop(lLabe2, lLabe2.Height);
        DclCanvas.Children.Add(lLabe2);
      }
      //最小値は指定した値がある場合描画する
      if ((DdAverage - 4 * DdStandardDeviation) < SettingMinValue && (SettingMinValue >= 0))
      {
        //線を引く
        Line lLine = new Line();
        lLine.X1 = StGraphAreaInfo.x + StGraphAreaInfo.width * (SettingMinValue - (DdAverage - 4 * DdStandardDeviation)) /
                      ((DdAverage + (4 * DdStandardDeviation - (DdAverage - 4 * DdStandardDeviation))));
        //試しに限度値を表す縦線を表示
        lLine.Y1 = 0;
        lLine.X2 = StGraphAreaInfo.x + StGraphAreaInfo.width * (SettingMinValue - (DdAverage - 4 * DdStandardDeviation)) /
                      ((DdAverage + (4 * DdStandardDeviation - (DdAverage - 4 * DdStandardDeviation))));
        lLine.Y2 = StGraphAreaInfo.height;
        lLine.Stroke = System.Windows.Media.Brushes.Yellow;
        lLine.StrokeThickness = 1;
        lLine.StrokeDashArray = new DoubleCollection() { 4, 2 };
        lLine.Name = NAME_UPDATED;
        DclCanvas.Children.Add(lLine);
        //最小値のラベルを線の横に表示
        Label lLabe1 = new Label();
        lLabe1.Content = SettingMinValueDisplayString;
        lLabe1.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
        lLabe1.FontSize = 12;
        lLabe1.Width = 65;
        lLabe1.Height = 25;
        lLabe1.Name = NAME_UPDATED;
        lLabe1.Foreground = Brushes.White;
        //ラベルの横座標を計算する
        Double test = lLine.X1;
        // Unlike the maximum label, the minimum label starts at the line and is only clamped at
        // the canvas left edge.
        if (test < 0)
        {
          test = 0;
        }
        Canvas.SetTop(lLabe1, 100);
        Canvas.SetLeft(lLabe1, test);
        DclCanvas.Children.Add(lLabe1);

        //最小値の実際値のデータを線の横に表示
        //表示名はNAME_UPDATED
        Label lLabe2 = new Label();
        //100未満かつ-100より大きい値は小数点第1位までの値を表示する
        if ((SettingMinValue < 100) && (SettingMinValue > -100))
        {
          lLabe2.Content = SettingMinValue.ToString("f1") + "ms";
        }
        else
        {
          lLabe2.Content = SettingMinValue.ToString("f0") + "ms";
        }
        lLabe2.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
        lLabe2.FontSize = 12;
        lLabe2.Width = 80;
        lLabe2.Height = 25;
        lLabe2.Foreground = Brushes.White;
        lLabe2.Name = NAME_UPDATED;
        //ラベルの横座標を計算する
        Canvas.SetLeft(lLabe2, test);
        Canvas.SetTop(lLabe2, 130);
        DclCanvas.Children.Add(lLabe2);
      }
    }
    /// <summary>
    /// 標準正規分布を計算する
    /// </summary>
    /// <param name="x"></param>
    /// <returns></returns>
    private Double GetStandatNormalDistribution(Double x)
    {
      // This is the normal density with mean DdAverage and standard deviation DdStandardDeviation,
      // 1/(σ√(2π))·exp(−(x−μ)²/(2σ²)). It reads both fields, so CaluculateData must set them
      // before sampling.
      Double DdCalculatedData = (1.0 / (Math.Sqrt((2.0 * Math.PI)) * (DdStandardDeviation))) * (Math.Exp(-((x - DdAverage) * (x - DdAverage)) / (2 * DdStandardDeviation * (DdStandardDeviation))));
      return DdCalculatedData;
    }
  }
}
