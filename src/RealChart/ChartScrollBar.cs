/*
 * Attaches a WinForms scroll bar to one chart axis and turns scrolling into shifts of that axis's
 * visible window. RefreshInfo maps the axis window onto a bar in which one window spans 10
 * positions. RefreshPosition lays the bar along the matching edge of the plot rectangle. OnScroll
 * moves the window by the scrolled distance or snaps it to a series end, then raises BarScrolled.
 * With AutoHide on, mouse moves over the chart show the bar only while the pointer is inside its
 * rectangle, and never while the axis is hidden.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ChartForms.RealChart
{
    public class ChartScrollBar : ChartChild
    {
        private ChartAxis m_attachAxis;
        private ScrollBar m_scrollBar;

        bool autoHide;

        public event EventHandler BarScrolled;

        public override bool Visible
        {
            get
            {
                return visible;
            }
            // Becoming visible recomputes range and thumb before the bar is shown. While hidden,
            // RefreshInfo returns at once.
            set
            {
                if (visible == value)
                    return;

                visible = value;
                RefreshInfo();
                m_scrollBar.Visible = visible;
            }
        }

        public bool AutoHide
        {
            get { return autoHide; }
            // The early return on an unchanged value stops the MouseMove handler from being
            // attached twice or removed when it is not attached.
            set
            {
                if (autoHide ==  value)
                    return;

                autoHide = value;

                if (autoHide)
                {
                    m_parent.MouseMove += OnMouseMove;
                }
                else
                {
                    m_parent.MouseMove -= OnMouseMove;
                }
            }
        }
        public ChartScrollBar(ChartCtrl chartCtrl, ChartAxis chartAxis)
            :base(chartCtrl)
        {
            m_attachAxis = chartAxis;
            
            //--------------初始化滚动条--------------
            if (m_attachAxis.IsHorizontal())
            {
                m_scrollBar = new HScrollBar();
            }
            else
            {
                m_scrollBar = new VScrollBar();
            }
            m_scrollBar.Scroll += OnScroll;
            // Added as a child control, so the bar sits above the chart surface instead of being
            // drawn into the chart bitmap.
            chartCtrl.Controls.Add(m_scrollBar);

            //----------初始化“自动隐藏”----------
            this.Visible = false;
            // Starts hidden with AutoHide on, so the bar appears only once the pointer is over its
            // rectangle.
            this.AutoHide = true;
        }

        internal void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (!autoHide)
                return;

            if (!m_attachAxis.Visible) //如果坐标轴不显示,则让滚动条隐藏
                return;

            // RefreshPosition keeps placing the bar while it is hidden with AutoHide on, which
            // lets this hit test find it.
            if (ChartFunc.PtInRect(new Rectangle(m_scrollBar.Location.X, m_scrollBar.Location.Y,m_scrollBar.Size.Width,m_scrollBar.Size.Height), e.Location))
            {
                Visible = true;
            }
            else
            {
                Visible = false;
            }
        }

        void OnScroll(object sender, ScrollEventArgs e)
        {

            // The bar still holds the old value while Scroll is raised; Mono leaves e.OldValue at -1.
            if (e.NewValue == m_scrollBar.Value)
                return;

            int newValue = e.NewValue;
            int oldValue = m_scrollBar.Value;
            int scrollMax = m_scrollBar.Maximum;
            //定位
            #region 根据用户操作和比例关系重新计算转移序列定位的操作
            double axisWinMax = 0;
            double axisWinMin = 0;
            m_attachAxis.GetMinMax(ref axisWinMin, ref axisWinMax);
            double axisWinDiff = axisWinMax - axisWinMin; //窗口范围按10个单位划分，与RefreshInfo一致
            // Position 0 snaps the window to the start of the bar and keeps its width axisWinDiff.
            // For a vertical bar that is the top, so the window ends at the series maximum; a
            // horizontal window begins at the series minimum.
            if (newValue == 0)//如果滚动到极致
            {
                double seriesMin, seriesMax;
                m_attachAxis.GetSeriesMinMax(out seriesMin, out seriesMax);
                if (!m_attachAxis.IsHorizontal())
                    m_attachAxis.SetMinMax(seriesMax - axisWinDiff, seriesMax);
                else
                    m_attachAxis.SetMinMax(seriesMin, seriesMin + axisWinDiff);
            }
            else if (newValue + 9 == scrollMax)//如果滚动到极致
            {
                // With LargeChange 10, the highest value a user can reach is Maximum - 9. Reaching
                // it snaps the window to the opposite series end.
                double seriesMin, seriesMax;
                m_attachAxis.GetSeriesMinMax(out seriesMin, out seriesMax);
                if (!m_attachAxis.IsHorizontal())
                    m_attachAxis.SetMinMax(seriesMin, seriesMin + axisWinDiff);
                else
                    m_attachAxis.SetMinMax(seriesMax - axisWinDiff, seriesMax);
            }
            else
            {
                // Each position is a tenth of the window: with a window of 0..50, moving from 3 to
                // 5 shifts it by 2 * 50 / 10 = 10. Vertical bars subtract the shift because their
                // value grows downward while axis values grow upward.
                double moveValue = (newValue - oldValue) * axisWinDiff / 10;//差是10
                if(!m_attachAxis.IsHorizontal())
                    m_attachAxis.SetMinMax(axisWinMin - moveValue, axisWinMax - moveValue);
                else
                    m_attachAxis.SetMinMax(axisWinMin + moveValue, axisWinMax + moveValue);
            }
            #endregion

            if (BarScrolled != null)
                BarScrolled(this, null);
        }


        /// <summary>
        /// Sets the bar's range and thumb from the axis window and the series range. It does
        /// nothing while the bar is hidden.
        /// </summary>
        internal void RefreshInfo()
        {
            if (!Visible)
                return;

            int max, value;

            double SeriesMin, SeriesMax;
            m_attachAxis.GetSeriesMinMax(out SeriesMin, out SeriesMax);
            double axisMax = 0, axisMin = 0;
            m_attachAxis.GetMinMax(ref axisMin, ref axisMax);
            //取值
            if (axisMax - axisMin == 0 || SeriesMax - SeriesMin == 0 || axisMin - SeriesMin < 0)
            {
                // A zero-width window, a flat series, or a window starting below the series
                // minimum falls back to 10 positions with the thumb at 0.
                value = 0;
                max = 10;
            }
            else
            {   //这里的10和OnScroll中的10必须保持一致
                // Example: series 0..1000 and window 200..300 give an interval of 10, max =
                // ceil(1000 / 10) = 100 and value = ceil(100 * 200 / 1000) = 20.
                double interval = (axisMax - axisMin) / 10;//10
                max = (int)Math.Ceiling((SeriesMax - SeriesMin) / interval);
                value = (int)Math.Ceiling(max * (axisMin - SeriesMin) / (SeriesMax - SeriesMin));
            }

            // LargeChange equals one window, so the thumb length shows the window's share of the
            // series.
            m_scrollBar.LargeChange = 10;

            m_scrollBar.Minimum = 0;
            // Maximum is max - 1, so the highest user value is max - 10, which is exactly the case
            // that the Maximum - 9 test in OnScroll catches.
            m_scrollBar.Maximum = max - 1;

            // Mirrored for vertical bars. With the numbers above, the vertical value is 100 - 10 -
            // 20 = 70. A window that reaches past the series maximum puts the thumb at the top; a
            // horizontal window that starts past the series end puts it at the end.
            if (!m_attachAxis.IsHorizontal())
                m_scrollBar.Value = Math.Max(0, max - 10 - value);
            else
                m_scrollBar.Value = Math.Min(value, max - 1);
        }

        /// <summary>
        /// Skips only when the bar is hidden and AutoHide is off. With AutoHide on, the bar still
        /// follows the plot so the hover test can find it.
        /// </summary>
        internal void RefreshPosition()
        {
            if (!Visible && !autoHide)
                return;

            Rectangle axisRect = m_parent.chartPlot.GetRect();
            Point location = new Point(m_scrollBar.Location.X, m_scrollBar.Location.Y);
            Size size = new Size(m_scrollBar.Size.Width,m_scrollBar.Size.Height);
           
            if (m_attachAxis.IsHorizontal())
            {
                location.X = axisRect.Left;
                size.Width = axisRect.Width;
                if (m_attachAxis.IsSecond()) //HScrollBar现在固定于上边
                {
                    location.Y = axisRect.Top;
                }
                else
                {
                    location.Y = axisRect.Bottom - size.Height;
                }
            }
            else
            {
                location.Y = axisRect.Top;
                size.Height = axisRect.Height;
                if (m_attachAxis.IsSecond())//VScrollBar现在固定于右边
                {
                    location.X = axisRect.Right - size.Width;
                }
                else
                {
                    location.X = axisRect.Left;
                }
            }
            
            m_scrollBar.Location = location;
            m_scrollBar.Size = size;
        }
    }
}
