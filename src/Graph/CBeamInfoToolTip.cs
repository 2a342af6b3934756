/*
 * Shows a WPF tooltip with a beam number and its light data at the mouse point, and hides it on
 * request. One ToolTip is built in the constructor and reused. ViewToolTip keeps the last position
 * and info it showed. It reopens the tooltip when the mouse moves, only swaps the text when the
 * same beam's light data changes at the same point, and otherwise does nothing.
 */
using System.Windows;
using System.Windows.Controls;

namespace SDManager3.Graph
{
    public class CBeamInfoToolTip
    {
        #region メンバ変数
        /// <summary>
        /// ツールチップ
        /// </summary>
        private ToolTip DttBeamInfo;

        /// <summary>
        /// 一時マウス位置保持
        /// </summary>
        private Point DpTmpMouse;

        /// <summary>
        /// 一時保持情報
        /// </summary>
        private ChartGraph.ToolTipInfo DclTmpToolTipInfo;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CBeamInfoToolTip()
        {
            DttBeamInfo = new ToolTip();
            DttBeamInfo.IsOpen = false;

            // With the stored point at (0,0) and no stored info, a first call exactly at (0,0)
            // passes neither half of ViewToolTip's test and shows nothing.
            DpTmpMouse = new Point(0, 0);
            DclTmpToolTipInfo = null;
        }
        #endregion

        #region パブリックメソッド
        /// <summary>
        /// ツールチップ表示
        /// </summary>
        /// <param name="DpMouse">マウス位置</param>
        /// <param name="DclToolTipInfo">ツールチップ用の情報</param>
        public void ViewToolTip(Point DpMouse, ChartGraph.ToolTipInfo DclToolTipInfo)
        {
            // 前回と異なるマウス位置 or 情報が異なる場合のみ
            if (DpMouse != DpTmpMouse || (DclTmpToolTipInfo != null && 
                DclToolTipInfo.DiBeamNo == DclTmpToolTipInfo.DiBeamNo && DclToolTipInfo.DiLightData != DclTmpToolTipInfo.DiLightData))
            {
                // DclToolTipInfo must not be null here, since it is read whichever half of the
                // test let the call through.
                string strInfo =
                    Properties.Resources.Tool_Tip_BeamNo + " " + DclToolTipInfo.DiBeamNo.ToString() + "\n" +
                    Properties.Resources.Tool_Tip_LightData + " " + DclToolTipInfo.DiLightData.ToString();

                if (DpMouse == DpTmpMouse)
                {
                    // ツールチップテキストだけ更新
                    DttBeamInfo.Content = strInfo;
                }
                else
                {
                    // The tooltip is closed before its size and placement change and reopened
                    // after, so it appears as a 120 by 50 rectangle whose top-left corner is the
                    // mouse point.
                    DttBeamInfo.IsOpen = false;
                    DttBeamInfo.Height = 50;
                    DttBeamInfo.Width = 120;
                    Rect rect = new Rect(DpMouse.X, DpMouse.Y, DttBeamInfo.Width, DttBeamInfo.Height);
                    DttBeamInfo.PlacementRectangle = rect;
                    DttBeamInfo.Content = strInfo;
                    DttBeamInfo.IsOpen = true;
                }

                // These are stored only when something was shown, so the next call is compared
                // with the last displayed state.
                DpTmpMouse = DpMouse;
                DclTmpToolTipInfo = DclToolTipInfo;
            }
        }

        /// <summary>
        /// ツールチップ非表示
        /// </summary>
        public void IsClose()
        {
            DttBeamInfo.IsOpen = false;
        }
        #endregion
    }
}
