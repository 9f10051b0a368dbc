/*
 * Plot area of the chart: a rectangle filled with a background color and outlined with a border
 * color. Changing either color calls RefreshControl on the parent. Drawing is split into
 * DrawBackGround and DrawBorder; both use the rectangle held in m_rect and both are skipped while
 * the plot is hidden.
 */
using System.Drawing;

namespace ChartForms.RealChart
{
    /// <summary>
    /// 繪圖
    /// </summary>
    public class ChartPlot : ChartChildPart
    {

        private Color backColor;
        public Color BackColor
        {
            get { return backColor; }
            set
            {
                backColor = value;
                m_parent.RefreshControl();
            }
        }

        private Color borderColor;
        public Color BorderColor
        {
            get
            {
                return borderColor;
            }
            set
            {
                borderColor = value;
                m_parent.RefreshControl();
            }
        }

        /// <summary>
        /// Ctor.
        /// </summary>
        public ChartPlot(ChartCtrl chartCtrl, Font font, ChartChildPart.Direction direction) : base(chartCtrl, font, direction)
        {
            // Set through the property, so it also calls RefreshControl; m_parent is already
            // assigned by the base constructor.
            this.BorderColor = Color.FromArgb(128, 128, 128);
        }

        internal void DrawBackGround(Graphics g)
        {
            if (!this.Visible)
                return;
            this.FillRect(g, this.BackColor);
        }

        internal void DrawBorder(Graphics g)
        {
            if (!this.Visible)
                return;
            this.DrawRect(g, this.BorderColor);
        }
    }
}
