/*
 * Draws a chart frame on a WPF Canvas and turns a list of values into points on a normal density
 * curve. CreateGraph clears the canvas, adds a light gray border inset 10 pixels at the left,
 * right and top and 30 at the bottom, plus a vertical line at the horizontal center. CreateLine
 * computes each value's density from the given mean and standard deviation and finds the largest
 * density. It then orders the points by value and sets X coordinates on a Line for each
 * consecutive pair.
 */
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Collections.Generic;
using System.Linq;
using System;

namespace SDManager3.Graph
{
    /// <summary>
    /// グラフ化する際に必要な情報を保持しています
    /// </summary>
    public class LineGraph
    {
        #region
        private Canvas canvas;
        private double DdDefaultHeight;
        private double DdDefaultWidth;
        double DdGraphBottom = 30;
        double DdMargin = 10;
        #endregion

        #region コンストラクタ
        public LineGraph(Canvas inCanvas, double inDefaultWidth, double inDefaultHeight)
        {
            // Canvasオブジェクト
            canvas = inCanvas;
            // デフォルトの幅
            DdDefaultWidth = inDefaultWidth;
            // デフォルトの高さ
            DdDefaultHeight = inDefaultHeight;
        }
        #endregion

        #region パブリックメソッド
        public void CreateGraph()
        {
            canvas.Children.Clear();
            Rectangle rectangle = new Rectangle();
            Canvas.SetBottom(rectangle, DdGraphBottom);
            Canvas.SetLeft(rectangle, DdMargin);
            rectangle.Width = DdDefaultWidth - DdMargin * 2;
            // A height of 300 gives 260, so the frame runs from 30 above the bottom to 10 below
            // the top.
            rectangle.Height = DdDefaultHeight - (DdGraphBottom + DdMargin);
            rectangle.Stroke = Brushes.LightGray;
            rectangle.StrokeThickness = 0.5;
            canvas.Children.Add(rectangle);
            Line TestX = new Line();
            // The line runs from the frame bottom up to its top edge.
            TestX.Y1 = DdDefaultHeight - DdGraphBottom;
            TestX.Y2 = DdMargin;
            TestX.X1 = DdDefaultWidth / 2;
            TestX.X2 = DdDefaultWidth / 2;
            canvas.Children.Add(TestX);
            DoubleCollection double1 = new DoubleCollection();
            double1.Add(5);
            double1.Add(2);
        }
        #endregion
        #region パブリックメソッド
        public void CreateLine(List<double> DlstData, double average, double stanDeviation)
        {
            List<Elements> clist = new List<Elements>();
            /*標準得点の計算*/
            foreach (double ddData in DlstData)
            {
                // This is the normal density; a value equal to the average with a deviation of 1
                // gives about 0.399, and the deviation must not be zero.
                double graphy = (1 / (Math.Sqrt(2 * Math.PI) * stanDeviation) * Math.Exp(-(ddData - average) * (ddData - average) / (2 * stanDeviation * stanDeviation)));
                clist.Add(new Elements { xdata = ddData * 100, ydata = graphy * 100 });
            }
            /*標準得点から最大値を抽出する*/
            clist.Sort((a, b) => (int)a.ydata - (int)b.ydata);
            // The sort is ascending by density, so the last item holds the maximum; an empty input
            // list makes this index -1 and throws.
            double Dmax = (clist[clist.Count - 1]).ydata / 100;
            /*ソート*/
            clist.Sort((Elements a, Elements b) => (int)a.xdata - (int)b.xdata);
            /*標準得点XAMLに変換*/
            for (int i = 0; i < clist.Count() - 1; i++)
            {
                Line l = new Line();
                // Dividing by 100 restores the value, so 8 deviations span the canvas width; a
                // value of 2 with deviation 0.5 and width 400 gives 200.
                l.X1 = clist[i].xdata / 100 * DdDefaultWidth / (8 * stanDeviation);
                l.X2 = clist[i + 1].xdata / 100 * DdDefaultWidth / (8 * stanDeviation);
            }
        }
        #endregion
    }
}
