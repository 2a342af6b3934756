using System.Collections.Generic;
using System.Windows.Controls;

namespace SDManager3.Graph
{
    /// <summary>
    /// 主目のグラフ化をするための情報を保持しているクラスです。
    /// パーセント、レベルの表示のときに使用します。
    /// </summary>
    public class ChartScale
    {
        #region フィールド
        private Canvas canvas;
        private const double UNDER_MARGIN = 25; // 左下座標(0,0)から下部座標までの距離
        private const double GRAPH_BOTTOM = 130;  // 高せから座標(0,0)までの距離
        private const double MAX_PERCENT = 500.0; // 最大%
        private const double MAX_LEVEL = 3000; // 最大レベル
        public double DdDefaultWidth;
        public double DdDefaultHeight;
        /// <summary>
        /// パーセント表示かどうか 
        /// </summary>
        public bool IsParcent { get; set; }
        #endregion
        #region プロパティ
        /// <summary>
        /// パーセント表記のときの縦線横幅
        /// </summary>
        private List<double> YAsixParcent = new List<double> { 500.0, 400.0, 300.0, 200.0, 100.0, 50.0 };
        /// <summary>
        /// レベル表記のときの縦線横幅
        /// </summary>
        private List<double> YAsixLevel = new List<double> { 3000, 2800, 2400, 1600, 800, 400 };
        #endregion
        #region コンストラクタ
        public ChartScale(Canvas inCanvas, double inDefaultWidth, double inDefaultHeight)
        {
            canvas = inCanvas;
            DdDefaultWidth = inDefaultWidth;
            DdDefaultHeight = inDefaultHeight;
            IsParcent = true;
        }
        #endregion

        #region パブリックメソッド
        /// <summary>
        /// 縦線と各数値を表示します
        /// </summary>
        public void CreateGraph()
        {
            // Clearing first keeps repeated calls from stacking labels, because DrawScale only
            // appends.
            canvas.Children.Clear();
            canvas.Width = DdDefaultWidth;
            canvas.Height = DdDefaultHeight;
            DrawScale();
        }
        #endregion
        #region パブリックメソッド
        /// <summary>
        /// 主目のパーセント表記とレベル表記を表示します
        ///※ 表示方法が異なるため、フラグで判断する
        /// </summary>
        public void DrawScale()
        {
            double Dmargin = 0;
            /*%表示のとき*/
            if (IsParcent == true)
            {
                // One fifth of the drawable height is the pixel span per 100 percent, so 500
                // reaches the top; with a height of 630 this is 100, and the label 400 lands at
                // 630-130-400-8 = 92.
                double parcent = (DdDefaultHeight - GRAPH_BOTTOM) / 5;
                foreach (var pasent in YAsixParcent)
                {
                    TextBlock textBlock = new TextBlock();
                    textBlock.Text = ((int)pasent).ToString();
                    textBlock.Foreground = System.Windows.Media.Brushes.White;
                    Canvas.SetTop(textBlock, DdDefaultHeight - GRAPH_BOTTOM - pasent / 100 * parcent - Dmargin);
                    // The first label gets no shift; every later label is raised 8 pixels.
                    Dmargin = 8;
                    Canvas.SetRight(textBlock, 1);
                    canvas.Children.Add(textBlock);
                }
                /*レベル表示のとき*/
            }
            else
            {
                // One sixtieth of the height is the span per 50 levels, so 3000 reaches the top;
                // with a height of 630, 3000 lands at 0.
                double level = (DdDefaultHeight - GRAPH_BOTTOM) / 60;
               int index = 0;
                foreach (var lvl in YAsixLevel)
                {
                    index++;
                    TextBlock textBlock = new TextBlock();
                    textBlock.Text = ((int)lvl).ToString();
                    double MarginTop = DdDefaultHeight - GRAPH_BOTTOM - lvl / 50 * level - Dmargin;
                    MarginTop = index == YAsixLevel.Count ? MarginTop : MarginTop + Dmargin;
                    Canvas.SetTop(textBlock, MarginTop);
                    Dmargin = 8;
                    Canvas.SetRight(textBlock, 1);
                    canvas.Children.Add(textBlock);
                }
            }
        }
        #endregion
    }
}
