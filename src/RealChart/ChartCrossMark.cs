/*
 * Draws a reference cross over a plot area and turns its position into axis values. The position
 * is kept as two fractions of the plot rectangle: m_markScaleV places the vertical line across the
 * width and m_markScaleH places the horizontal line up the height, and a negative fraction hides
 * that line. A click on the plot moves the cross, repaints the parent and raises CrossMarkChanged,
 * after which a handler can call GetMarkValue for each axis to read the value under the matching
 * line.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ChartForms.RealChart
{
    /// <summary>
    /// 參考線
    /// </summary>
    public class ChartCrossMark : ChartChild
    {
        private Color color = Color.FromArgb(255, 255, 255);
        public Color Color
        {
            get
            {
                return color;
            }
            set {
                color = value;
                m_parent.Invalidate();
            }
        }

        /// <summary>
        /// Both lines start at 0.98, near the right edge and the top edge of the plot.
        /// </summary>
        private float m_markScaleV = 0.98F;
        private float m_markScaleH = 0.98F;
        private ChartPlot m_attachPlot = null;
        public event EventHandler CrossMarkChanged;
        public ChartCrossMark(ChartCtrl chartCtrl, ChartPlot chartPlot)
            : base(chartCtrl)
        {
            m_attachPlot = chartPlot;
            m_attachPlot.MouseClick += new MouseEventHandler(OnMouseClick);
        }
        private void OnMouseClick(object sender, MouseEventArgs e)
        {
            Rectangle rectArea = m_attachPlot.GetRect();
            float v = this.m_markScaleV;
            float h = this.m_markScaleH;

            // The fraction is updated only while it is not negative, so a hidden line stays hidden
            // when the plot is clicked. For example, with plot Left 50 and Width 200, a click at X
            // 150 gives 0.5.
            if (v >= 0)
                v = (float)(e.X - rectArea.Left) / rectArea.Width;

            // Inverted because screen Y grows downward. For example, with Top 20 and Height 100, a
            // click at Y 45 gives 1 - 0.25 = 0.75.
            if (h >= 0)
                h = 1F - (float)(e.Y - rectArea.Top) / rectArea.Height;

            this.SetMarkScale(v, h);

            CrossMarkChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Clamps only from above to 1. Negative values are kept as they are and hide the matching
        /// line.
        /// </summary>
        public void SetMarkScale(float v, float h)
        {
            if (v > 1)
                v = 1;
            if (h > 1)
                h = 1;
            this.m_markScaleV = v;
            this.m_markScaleH = h;

            m_parent.Refresh();
        }
        /// <summary>
        /// A horizontal axis reads the vertical line's fraction and a vertical axis reads the
        /// horizontal line's. For example, with min 0, max 500 and fraction 0.5 the result is 250.
        /// It returns false and leaves value at 0 when that line is hidden.
        /// </summary>
        public bool GetMarkValue(ChartAxis chartAxis, out double value)
        {
            double min = 0, max = 0;
            value = 0;
            double rangeScale;

            if (chartAxis.IsHorizontal())
                rangeScale = m_markScaleV;
            else
                rangeScale = m_markScaleH;

            if (rangeScale < 0)
            {
                return false;
            }
            chartAxis.GetMinMax(ref min, ref max);

            value = min + (max - min) * rangeScale;
            return true;
        }
        public void GetMarkScale(out float v, out float h)
        {
            v = this.m_markScaleV;
            h = this.m_markScaleH;
        }

        internal void Draw(Graphics g)
        {
            if (!Visible)
            {
                return;
            }

            Rectangle rectArea = m_attachPlot.GetRect();
            Point pt1 = new Point()
            , pt2 = new Point();

            Pen pen = new Pen(this.color);

            // Both lines overshoot the plot rectangle by 5 pixels at each end.
            if (m_markScaleV >= 0)
            {
                pt1.Y = rectArea.Top - 5;
                pt2.Y = rectArea.Bottom + 5;
                pt1.X = pt2.X = rectArea.Left + (int)(m_markScaleV * rectArea.Width);
                g.DrawLine(pen, pt1, pt2);
            }

            if (m_markScaleH >= 0)
            {
                pt1.X = rectArea.Left - 5;
                pt2.X = rectArea.Right + 5;
                // Uses 1 - h because fractions count upward from the bottom while pixels count
                // downward from the top.
                pt1.Y = pt2.Y = rectArea.Top + (int)((1 - m_markScaleH) * rectArea.Height);
                g.DrawLine(pen, pt1, pt2);
            }
            pen.Dispose();
        }
    }
}
