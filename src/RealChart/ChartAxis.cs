/*
 * Maps data values on one chart axis to pixel positions and draws the axis title, tick labels and
 * grid lines. Each axis owns its title, tick, grid and scroll bar parts, and keeps a list of
 * registered lines whose data set the range in the automatic modes. Layout runs in two steps:
 * ClipAxisRect carves the title and label strips from the outer rectangle and returns what is
 * left, then SetAxisRect places the axis beside the inner plot rectangle and fixes the pixel
 * endpoints. Recalculate uses those endpoints, so it gives a tick step that matches the layout
 * only after SetAxisRect has run, and Draw then walks the resulting ticks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ChartForms.RealChart
{
    /// <summary>
    /// 軸
    /// </summary>
    public class ChartAxis : ChartChildPart
    {
        /// <summary>
        /// 軸顯示模式
        /// </summary>
        public enum EAxisAutoModes
        {
            NotAutomatic,           //固定
            FullAutomatic,          //全自動
            ScreenAutomatic         //螢幕內全自動
        }

        /// <summary>
        /// 標題
        /// </summary>
        public ChartTitle chartTitle = null;
        /// <summary>
        /// 刻度
        /// </summary>
        public ChartTick chartTick = null;
        /// <summary>
        /// 格線
        /// </summary>
        public ChartGrid chartGrid = null;
        /// <summary>
        /// 捲動條
        /// </summary>
        public ChartScrollBar chartScrollBar = null;
        /// <summary>
        /// 最小值
        /// </summary>
        protected double m_minValue;
        /// <summary>
        /// 最大值
        /// </summary>
        protected double m_maxValue = 500;
        /// <summary>
        /// 第一個刻度顯示數值
        /// </summary>
        protected double m_startTickValue;
        /// <summary>
        /// 模式
        /// </summary>
        protected EAxisAutoModes m_autoMode = EAxisAutoModes.FullAutomatic;
        /// <summary>
        /// 刻度是否為小數
        /// </summary>
        protected bool m_bUseDecimalTick = false;
        /// <summary>
        ///最大固定標籤尺寸
        /// </summary>
        protected Size m_fixedTickLabelSize = new Size(0, 0);
        /// <summary>
        /// 起點像素位置
        /// </summary>
        protected int m_startPixPos = 0;
        /// <summary>
        /// 終點像素位置
        /// </summary>
        protected int m_endPixPos = 0;
        /// <summary>
        /// 刻度增量
        /// </summary>
        protected double m_dTickIncrement = 20;
        /// <summary>
        /// 自動增量
        /// </summary>
        protected bool m_bAutoTickIncrement = true;
        /// <summary>
        /// 被註冊後的Line
        /// </summary>
        protected List<ChartLine> m_listRegChartLine;



        /// <summary>
        /// Ctor.
        /// </summary>
        /// <param name="chartCtrl">主物件</param>
        /// <param name="direction">方向</param>
        public ChartAxis(ChartCtrl chartCtrl, ChartChildPart.Direction direction)
            : base(chartCtrl, null, direction)
        {
            this.chartTitle = new ChartTitle(chartCtrl, new Font("思源黑体", 14), direction);
            this.chartTick = new ChartTick(chartCtrl, new Font("思源黑体", 12), direction);
            this.chartGrid = new ChartGrid(chartCtrl, this);
            this.chartScrollBar = new ChartScrollBar(chartCtrl, this);
            m_listRegChartLine = new List<ChartLine>();
        }

        /// <summary>
        /// Adds or removes a line that feeds the automatic range. List.Add accepts the same line
        /// twice, and Remove drops only its first occurrence.
        /// </summary>
        internal void RegisterLine(ChartLine chartLine, bool bRegister)
        {
            if (bRegister)
            {
                m_listRegChartLine.Add(chartLine);
            }
            else
            {
                m_listRegChartLine.Remove(chartLine);
            }
        }

        /// <summary>
        /// 設定最大固定標籤尺寸
        /// </summary>
        /// <param name="size"></param>
        public void SetLargestLabelSize(Size size)
        {
            // A zero width or height in this size means that dimension is measured from the tick
            // labels in ClipAxisRect.
            m_fixedTickLabelSize = size;
            m_parent.RefreshControl();
        }
        /// <summary>
        /// 取得最大最小值
        /// </summary>
        /// <param name="min">out最小值</param>
        /// <param name="max">out最大值</param>
        public void GetMinMax(ref double min, ref double max)
        {
            min = m_minValue;
            max = m_maxValue;
        }
        /// <summary>
        /// 固定最大最小值
        /// </summary>
        /// <param name="min">最小值</param>
        /// <param name="max">最大值</param>
        public void SetMinMax(double min, double max)
        {
            // Stored as given, but in either automatic mode the next RefreshAutoAxis overwrites
            // both values, so a fixed range holds only in NotAutomatic.
            m_minValue = min;
            m_maxValue = max;
            m_parent.RefreshControl();
        }
        /// <summary>
        /// 設定軸顯示模式
        /// </summary>
        /// <param name="mode">軸顯示模式</param>
        public void SetAutoMode(EAxisAutoModes mode)
        {
            // Returns early when the mode is unchanged, so no refresh is requested.
            if (m_autoMode == mode)
            {
                return;
            }
            m_autoMode = mode;
            m_parent.RefreshControl();
        }
        /// <summary>
        /// 取得軸顯示模式
        /// </summary>
        /// <returns>軸顯示模式</returns>
        public EAxisAutoModes GetAutoMode()
        {
            return m_autoMode;
        }
        /// <summary>
        /// 取的標籤大小
        /// </summary>
        /// <param name="g">繪圖物件</param>
        /// <returns>標籤大小</returns>
        private Size GetLargestLabelSize(Graphics g)
        {
            Size size = new Size(0, 0);

            // A hidden tick part takes no space, so an empty size is returned.
            if (!this.chartTick.Visible)
                return size;

            // With decimal ticks every tick label is measured and the widest and tallest are kept.
            // Otherwise the labels of m_maxValue and m_minValue are measured, and the wider is kept.
            if (m_bUseDecimalTick)
            {
                IEnumerator<double> enumerate = GetTickValueEnumerator();

                while (enumerate.MoveNext())
                {
                    string label = this.ValueToLabel(enumerate.Current);
                    Size sz = this.chartTick.CalcSize(g, label);

                    size.Width = size.Width > sz.Width ? size.Width : sz.Width;
                    size.Height = size.Height > sz.Height ? size.Height : sz.Height;
                }
            }
            else
            {
                size = chartTick.CalcSize(g, ValueToLabel(m_maxValue));
                Size szMin = chartTick.CalcSize(g, ValueToLabel(m_minValue));
                size.Width = size.Width > szMin.Width ? size.Width : szMin.Width;
            }
            return size;
        }

        /// <summary>
        /// 剪裁剩下軸的範圍
        /// </summary>
        /// <param name="g">繪圖物件</param>
        /// <param name="OuterRect">外圍矩形</param>
        /// <param name="InnerRect">內圍矩形</param>
        /// <returns>剪裁出矩形</returns>
        internal Rectangle ClipAxisRect(Graphics g, Rectangle OuterRect, Rectangle InnerRect)
        {
            if (!Visible)
            {
                return OuterRect;
            }

            // Zero components of the fixed label size are filled from the measured size, and
            // nonzero components are kept.
            Size sizeTitle = chartTitle.CalcSize(g);
            Size labelSize = this.m_fixedTickLabelSize;
            if (labelSize.Width == 0 || labelSize.Height == 0)
            {
                Size autoSize = GetLargestLabelSize(g);
                if (labelSize.Width == 0) labelSize.Width = autoSize.Width;
                if (labelSize.Height == 0) labelSize.Height = autoSize.Height;
            }

            // The title strip is taken from the outer edge first, and the tick label strip is then
            // cut from what remains inside it.
            OuterRect = chartTitle.SetRect(OuterRect, sizeTitle);
            OuterRect = chartTick.SetRect(OuterRect, labelSize);

            if (this.IsHorizontal())
            {
                // Shrinks the remaining area along the axis by one full label size, half at each
                // end, so labels centred on the first and last ticks have room. For example, a
                // label width of 40 moves X by 20 and reduces Width by 40.
                OuterRect.X += labelSize.Width >> 1;
                OuterRect.Width -= labelSize.Width;
            }
            else
            {
                OuterRect.Y += labelSize.Height >> 1;
                OuterRect.Height -= labelSize.Height;
            }
            return OuterRect;
        }

        /// <summary>
        /// 設定軸矩區域
        /// </summary>
        /// <param name="OuterRect">外圍矩形</param>
        /// <param name="InnerRect">內圍矩形</param>
        internal void SetAxisRect(Rectangle OuterRect, Rectangle InnerRect)
        {
            if (!Visible)
            {
                return;
            }
            // Places the axis band between the outer and inner rectangles on the axis's side.
            SetRect(OuterRect, InnerRect);

            Rectangle rectTitle = chartTitle.m_rect;
            Rectangle rectTick = chartTick.m_rect;

            if (this.IsHorizontal())
            {
                // Horizontal pixels run left to right. Grid lines span the plot from top to
                // bottom, and the title and tick strips are trimmed to the plot width.
                this.m_startPixPos = InnerRect.Left;
                this.m_endPixPos = InnerRect.Right;
                chartGrid.SetGridSize(InnerRect.Top, InnerRect.Bottom);

                rectTitle.X = InnerRect.Left;
                rectTitle.Width = InnerRect.Width;
                rectTick.X = InnerRect.Left;
                rectTick.Width = InnerRect.Width;
            }
            else
            {
                // Vertical pixels start at the plot's bottom edge so that larger values appear
                // higher. Grid lines span the plot from left to right.
                this.m_startPixPos = InnerRect.Bottom;
                this.m_endPixPos = InnerRect.Top;
                chartGrid.SetGridSize(InnerRect.Left, InnerRect.Right);

                rectTitle.Y = InnerRect.Top;
                rectTitle.Height = InnerRect.Height;
                rectTick.Y = InnerRect.Top;
                rectTick.Height = InnerRect.Height;
            }

            chartTitle.m_rect = rectTitle;
            chartTick.m_rect = rectTick;
        }
        /// <summary>
        /// 重計算
        /// </summary>
        /// <param name="bFinal">最後</param>
        internal void Recalculate(bool bFinal)
        {
            // Order matters: the tick step depends on the new range, and the first tick depends on
            // the step.
            this.RefreshAutoAxis(bFinal);
            this.RefreshTickIncrement();
            this.RefreshTickStartValue();
        }

        /// <summary>
        /// 更新軸自動顯示
        /// </summary>
        /// <param name="bRefreshScroll">是否更新捲動條</param>
        private void RefreshAutoAxis(bool bRefreshScroll)
        {
            double min = 0, max = 0;

            // The automatic modes take the range of the visible registered lines: all points, or
            // only the points in the X window.
            switch (this.m_autoMode)
            {
                case EAxisAutoModes.NotAutomatic:
                    min = this.m_minValue;
                    max = this.m_maxValue;
                    break;
                case EAxisAutoModes.FullAutomatic:
                    GetSeriesMinMax(out min, out max);
                    break;
                case EAxisAutoModes.ScreenAutomatic:
                    GetSeriesScreenMinMax(out min, out max);
                    break;
            }
            // Integer ticks widen the range to whole numbers; for example, 3.2 to 97.6 becomes 3
            // to 98.
            if (m_bUseDecimalTick == false)
            {
                min = Math.Floor(min);
                max = Math.Ceiling(max);
            }

            // Automatic vertical axes get padding of one eighth of the range on each side, at
            // least 1. For example, 0 to 100 gives 100 >> 3 = 12 and a range of -12 to 112.
            if (this.m_autoMode != EAxisAutoModes.NotAutomatic && !this.IsHorizontal())
            {
                // The cast to ulong truncates, so a range of 7.5 becomes 7, shifts to 0 and is
                // then raised to a padding of 1.
                ulong iVal = (ulong)(max - min);
                iVal >>= 3;
                if (iVal == 0)
                {
                    iVal = 1;
                }
                max += iVal;
                min -= iVal;
            }

            this.m_minValue = min;
            this.m_maxValue = max;

            // The scroll bar information is refreshed only when the caller passes true.
            if (bRefreshScroll)
            {
                this.chartScrollBar.RefreshInfo();
            }

        }
        /// <summary>
        /// 取得螢幕內最大最小值
        /// </summary>
        /// <param name="min">Out最小值</param>
        /// <param name="max">Out最大值</param>
        internal void GetSeriesScreenMinMax(out double min, out double max)
        {
            // Starts from opposite extremes so that the first visible line that reports a range
            // replaces both bounds.
            min = Double.MaxValue;
            max = Double.MinValue;

            double LinMin = 0, LinMax = 0;
            bool bGot = false;

            foreach (ChartLine chartLine in m_listRegChartLine)
            {
                if (chartLine.Visible && chartLine.GetScreenMinMax(ref LinMin, ref LinMax, this.IsHorizontal()))
                {
                    if (min > LinMin)
                        min = LinMin;
                    if (max < LinMax)
                        max = LinMax;
                    bGot = true;
                }
            }
            // When no visible line reports a range, the result collapses to 0 and 0.
            if (!bGot)
            {
                min = max = 0;
            }

        }
        /// <summary>
        /// 取得最大最小值
        /// </summary>
        /// <param name="min">Out最小值</param>
        /// <param name="max">Out最大值</param>
        internal void GetSeriesMinMax(out double min, out double max)
        {
            // Same search as GetSeriesScreenMinMax, but each line's GetMinMax is asked instead of
            // GetScreenMinMax.
            min = Double.MaxValue;
            max = Double.MinValue;

            double LinMin = 0, LinMax = 0;
            bool bGot = false;

            foreach (ChartLine chartLine in m_listRegChartLine)
            {
                if (chartLine.Visible && chartLine.GetMinMax(ref LinMin, ref LinMax, this.IsHorizontal()))
                {
                    if (min > LinMin)
                        min = LinMin;
                    if (max < LinMax)
                        max = LinMax;
                    bGot = true;
                }
            }
            if (!bGot)
            {
                min = max = 0;
            }
        }

        /// <summary>
        /// 取得所有刻度
        /// </summary>
        /// <returns>刻度列舉值</returns>
        private IEnumerator<double> GetTickValueEnumerator()
        {
            // Yields the tick values from the first aligned tick up to m_maxValue. Both Draw and
            // the label measurement walk this sequence.
            if (m_dTickIncrement != 0)
            {
                double tmpValue = m_startTickValue;

                // When the second tick would already pass the maximum, only the two range ends are
                // returned as ticks.
                if (tmpValue + m_dTickIncrement > m_maxValue)
                {
                    yield return this.m_minValue;
                    yield return this.m_maxValue;
                    yield break;
                }

                // Yields the start value, then adds one step at a time while the result stays at
                // or below the maximum. For example, start 0, step 20 and max 112 give 0, 20, 40,
                // 60, 80 and 100.
                while (true)
                {
                    yield return tmpValue;
                    tmpValue += m_dTickIncrement;
                    if (tmpValue > m_maxValue)
                    {
                        break;
                    }
                }
            }
            else
            {
                // A zero step means the range has collapsed, so only the minimum is labelled.
                yield return this.m_minValue;
            }
        }
        /// <summary>
        /// 刷新刻度開始值
        /// </summary>
        private void RefreshTickStartValue()
        {
            // The first tick is the smallest multiple of the step at or above the minimum; for
            // example, min -12 with step 20 gives 0.
            this.m_startTickValue = m_minValue;
            if (this.m_dTickIncrement != 0)
            {
                this.m_startTickValue = ChartFunc.AlignValueUp(this.m_minValue, this.m_dTickIncrement);
            }
        }
        /// <summary>
        /// 刷新刻度增量
        /// </summary>
        private void RefreshTickIncrement()
        {
            // A manually set step is left unchanged.
            if (!this.m_bAutoTickIncrement)
            {
                return;
            }
            // A zero range gets a step of 0, which the enumerator and RefreshTickStartValue both
            // treat as a single tick.
            if (m_minValue == m_maxValue)
            {
                this.m_dTickIncrement = 0;
                return;
            }

            // Allows at most one tick for every 50 pixels of axis length.
            int PixelScale = Math.Abs(m_endPixPos - m_startPixPos) / 50; // max nr. of tick
            if (PixelScale == 0)
            {
                // An axis shorter than 50 pixels uses one step that covers the whole range.
                this.m_dTickIncrement = m_maxValue - m_minValue;
                return;
            }

            // For example, range -12 to 112 over 400 pixels gives 8 ticks, so 124 / 8 = 15.5,
            // which is rounded up to 16 for integer ticks.
            double newTickIncrement = Math.Abs(m_maxValue - m_minValue) / PixelScale;
            if (this.m_bUseDecimalTick == false)
            {
                newTickIncrement = Math.Ceiling(newTickIncrement);
            }

            // Rounds the raw step up to 1, 2, 5 or 10 times its power of ten. For 16: floor(log10
            // 16) = 1, val1 = 10, 10 < 16, and 20 >= 16 gives a step of 20.
            int intVal = (int)Math.Floor(Math.Log10(newTickIncrement));

            double val1 = Math.Pow(10, intVal);

            if (val1 >= newTickIncrement)
            {
                this.m_dTickIncrement = val1;
            }
            else if ((val1 * 2) >= newTickIncrement)
            {
                this.m_dTickIncrement = val1 * 2;
            }
            else if ((val1 * 5) >= newTickIncrement)
            {
                this.m_dTickIncrement = val1 * 5;
            }
            else if ((val1 * 10) >= newTickIncrement)
            {
                this.m_dTickIncrement = val1 * 10;
            }
            return;
        }

        /// <summary>
        /// 數值轉字串
        /// </summary>
        /// <param name="Value">數值</param>
        /// <returns>轉出字串</returns>
        private string ValueToLabel(double Value)
        {
            // Uses the default general format and the current culture, so the decimal separator
            // follows the system locale.
            return String.Format("{0}", Value);
        }

        /// <summary>
        /// 數值轉成像素
        /// </summary>
        /// <param name="Value">數值</param>
        /// <returns>像素</returns>
        internal int ValueToPixPos(double Value)
        {
            int iPos = 0, ret;

            double dVal = m_maxValue - m_minValue;


            if (dVal != 0.0)// avoid division by zero
            {
                // Offset in pixels from the axis start, rounded down. For example, min -12, max
                // 112, start 400 (bottom) and end 0 give (50 + 12) * 400 / 124 = 200 for the value
                // 50.
                iPos = (int)Math.Floor((Value - m_minValue) * Math.Abs(m_endPixPos - m_startPixPos) / dVal);
            }
            else
            {
                // When the range is zero, every value maps to the middle of the axis.
                iPos = Math.Abs((m_endPixPos - m_startPixPos) / 2);
            }

            if (this.IsHorizontal())
            {
                ret = this.m_startPixPos + iPos;
            }
            else
            {
                // A vertical axis subtracts the offset because its start is the bottom edge; in
                // the example above 400 - 200 = 200.
                ret = this.m_startPixPos - iPos;
            }

            return ret;
        }
        /// <summary>
        /// 像素轉成數值
        /// </summary>
        /// <param name="pixPos">像素</param>
        /// <returns>數值</returns>
        internal double PixPosToValueOffset(int pixPos)
        {
            // Returns a value distance from the axis start, not an absolute value: m_minValue is
            // not added, and the sign follows pixPos - m_startPixPos. A zero pixel span gives an
            // infinite or NaN double rather than an exception.
            return (m_maxValue - m_minValue) * (pixPos - this.m_startPixPos) / Math.Abs(this.m_endPixPos - this.m_startPixPos);
        }

        /// <summary>
        /// 繪圖
        /// </summary>
        /// <param name="g">繪圖物件</param>
        internal void Draw(Graphics g)
        {
            if (!Visible)
            {
                return;
            }
            // The title is drawn first, then each tick label together with its grid line at the
            // same pixel position.
            chartTitle.Draw(g);

            IEnumerator<double> enumerate = GetTickValueEnumerator();
            while (enumerate.MoveNext())
            {
                double tickValue = enumerate.Current;

                int tickPos = ValueToPixPos(tickValue);

                string tickString = ValueToLabel(tickValue);
                chartTick.Draw(g, tickPos, tickString);

                chartGrid.Draw(g, tickPos);
            }
            // The scroll bar is repositioned after every axis draw.
            this.chartScrollBar.RefreshPosition();
        }
    }
}
