/*
 * Draws one axis tick: a 2-pixel mark from an edge of the axis band, with its text label 5 pixels
 * beyond the mark. CalcSize gives the room a label needs, including that 7-pixel allowance. Draw
 * uses the tick's direction to pick the starting edge, the mark end and the text anchor. The brush
 * and pen are rebuilt whenever Color is set, starting with grey in the constructor.
 */
using System.Drawing;

namespace ChartForms.RealChart
{
    public class ChartTick : ChartChildPart
    {
        /// <summary>
        /// Sizes are in pixels. On a horizontal axis, a label 14 pixels tall needs 14 + 2 + 5 = 21
        /// pixels of height.
        /// </summary>
        static private int MARK_LENGTH = 2;
        static private int MARK_SPACE = 5;

        Color color;
        SolidBrush m_solidBrush;
        Pen m_pen;

        //获得,设置 刻度颜色
        public Color Color
        { 
            get { return color; }
            set 
            { 
                color = value;

                // The old GDI+ objects are disposed before being replaced. Setting Color also
                // requests a chart redraw.
                if (m_solidBrush != null)
                    m_solidBrush.Dispose();

                if (m_pen != null)
                    m_pen.Dispose();

                m_solidBrush = new SolidBrush(color);
                m_pen = new Pen(color,1);

                m_parent.RefreshControl();
            }
        }
      
        public ChartTick(ChartCtrl chartCtrl, Font font, Direction direction)
            : base(chartCtrl,font,direction)
        {
            // Setting the property rather than the field creates the pen and brush before any Draw
            // call.
            Color = Color.FromArgb(128, 128, 128);
        }

        ~ChartTick()
        {
            if (m_solidBrush != null)
                m_solidBrush.Dispose();

            if (m_pen != null)
                m_pen.Dispose();
        }

        internal Size CalcSize(Graphics g,string str)
        {
            Size size = g.MeasureString(str,font).ToSize();

            if (IsHorizontal())
            {
                size.Height += MARK_LENGTH + MARK_SPACE;
            }
            else
            {
                size.Width += MARK_LENGTH + MARK_SPACE;
            }
            return size;
        }

        internal void Draw(Graphics g,int tickPos,string tickString)
        {
            if (!Visible)
                return;

            bool bHorizontal = IsHorizontal();
            bool bSecond = IsSecond();
            // A horizontal tick is a short vertical line at x = tickPos, with the label centred on
            // it by shifting left half its measured width.
            if (bHorizontal)
            {
                int yBegin, yMark, yText;
                if (bSecond)
                {
                    //背
                    //  ↑ 
                    //yBegin：yMark       yText
                    //----：-↓-----------------
                    //       字符
                    yBegin = m_rect.Bottom;
                    // On the secondary side the mark grows upward from the band's bottom edge. The
                    // text is later moved up by its own height so that its bottom ends at yText.
                    yMark  = yBegin - MARK_LENGTH;
                    yText  = yMark - MARK_SPACE;
                }
                else
                {
                    //背
                    //----  ----------------------
                    //yBegin   yText
                    //      :  ↓ :
                    //      :-↑-:yMark     
                    //      :  字符
                    yBegin = m_rect.Top;
                    yMark  = yBegin + MARK_LENGTH;
                    yText  = yMark + MARK_SPACE;
                }
                
                SizeF sz = g.MeasureString(tickString, font);
                Size textSize = sz.ToSize();

                int xMark = tickPos;
                // Example: a label 30 pixels wide at tickPos 100 starts at x = 100 - 15 = 85.
                int xText = xMark - (textSize.Width >> 1);

                g.DrawLine(m_pen, xMark, yBegin, xMark, yMark);
                if (IsSecond())
                    g.DrawString(tickString, font, m_solidBrush, xText, yText - textSize.Height);
                else
                    g.DrawString(tickString, font, m_solidBrush, xText, yText);
            }
            else
            {
                int xBegin, xMark, xText;
                if (bSecond)
                {
                    //bg
                    //↑ | 
                    //- | -- - - - -        yMark
                    //  ↑  
                    //xBegin | xMark  xText
                    xBegin = m_rect.Left;
                    xMark = xBegin + MARK_LENGTH;
                    xText = xMark + MARK_SPACE;
                }
                else
                {
                    //bg
                    //   | ↓
                    //-  | - - - - - - yMark
                    //   | ↓
                    //xText      xMark  xBegin
                    xBegin = m_rect.Right;
                    xMark = xBegin - MARK_LENGTH;
                    xText = xMark - MARK_SPACE;
                }
                SizeF sz = g.MeasureString(tickString, font);
                Size textSize = sz.ToSize();

                // Vertical labels are centred on the mark by moving up half their height. On the
                // primary side the text is also moved left by its width so it ends at xText.
                int yMark = tickPos;
                int yText = yMark - (textSize.Height >> 1);

                g.DrawLine(m_pen, xBegin, yMark, xMark, yMark);
                if (IsSecond())
                    g.DrawString(tickString, font, m_solidBrush, xText, yText);
                else
                    g.DrawString(tickString, font, m_solidBrush, xText-textSize.Width, yText);
            }
        }
    }
}
