/*
 * Draws the dashed grid lines for one axis across the plot area. The attached axis sets the span
 * through SetGridSize during layout, and Draw then takes each tick's pixel position: a horizontal
 * axis gets vertical lines and a vertical axis gets horizontal ones. The pen is rebuilt whenever
 * Color is set, with dashes and gaps of 4 units scaled by the pen width.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ChartForms.RealChart
{
    /// <summary>
    /// 格線
    /// </summary>
    public class ChartGrid : ChartChild
    {
        private Pen m_pen;
        private int m_startPos;
        private int m_endPos;
        private Color color;
        public Color Color
        {
            get { return color; }
            set
            {
                this.color = value;
                if (m_pen != null)
                {
                    // The previous pen is disposed before it is replaced.
                    m_pen.Dispose();
                }
                this.m_pen = new Pen(this.color, 1F);
                this.m_pen.DashStyle = DashStyle.Custom;
                this.m_pen.DashPattern = new float[2] { 4F, 4F };
            }
        }

        private ChartAxis m_attachAxis = null;

        /// <summary>
        /// Ctor.
        /// </summary>
        /// <param name="chartCtrl">主物件</param>
        public ChartGrid(ChartCtrl chartCtrl, ChartAxis chartAxis)
            : base(chartCtrl)
        {
            // Setting Color here creates the pen before any call to Draw uses it.
            this.Color = Color.FromArgb(128, 128, 128);
            this.m_attachAxis = chartAxis;
        }
        ~ChartGrid()
        {
            m_pen.Dispose();
        }

        /// <summary>
        /// 設定格線尺寸
        /// </summary>
        /// <param name="startPos">開始像素位置</param>
        /// <param name="endPos">結束像素位置</param>
        internal void SetGridSize(int startPos, int endPos)
        {
            this.m_startPos = startPos;
            this.m_endPos = endPos;
        }

        internal void Draw(Graphics g, int tickPos)
        {
            if (!Visible)
            {
                return;
            }

            if (m_attachAxis.IsHorizontal())
            {
                // A vertical line at the tick's X position, running from m_startPos to m_endPos,
                // which SetAxisRect sets to the plot's top and bottom.
                g.DrawLine(m_pen, tickPos, m_startPos, tickPos, m_endPos);
            }
            else
            {
                g.DrawLine(m_pen, m_startPos, tickPos, m_endPos, tickPos);
            }
        }
    }

}
