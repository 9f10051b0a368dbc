/*
 * Draws the chart title in one of the four edge slots, and measures the text with padding so the
 * layout can reserve a band for it. The StringFormat is fixed by the direction when the title is
 * built: text centred along the edge, vertical text in the side slots, and line alignment chosen
 * per side.
 */
using System.Drawing;

namespace ChartForms.RealChart
{
    public class ChartTitle : ChartChildPart
    {
        static private int TITLE_SPACE = 3;

        string text;
        Color textColor;

        StringFormat stringFormat;
      
        public Color TextColor
        { 
            get { return textColor; }
            // Changing TextColor or Text does not redraw; the next refresh picks it up.
            set { textColor = value; }
        }
        public string Text
        { 
            get { return text; }
            set { text = value; }
        }

        public ChartTitle(ChartCtrl chartCtrl, Font font, Direction direction)
            : base(chartCtrl,font,direction)
        {
            //--------------初始化stringFormat--------------
            stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center; //始终居中
            stringFormat.LineAlignment = StringAlignment.Far;//上侧如果只有一行则考靠才能和底邻接
            
            if (!IsHorizontal())
            {
                stringFormat.FormatFlags = StringFormatFlags.DirectionVertical;
                if(!IsSecond())
                    stringFormat.LineAlignment = StringAlignment.Near;
            }
            else if (IsSecond())
                stringFormat.LineAlignment = StringAlignment.Near;//同上

            TextColor = Color.FromArgb(128,128,128);
            text = "图 表 标 题";
        }

        internal Size CalcSize(Graphics g)
        {
            // A hidden title reports a 0 by 0 size.
            if (!Visible)
                return new Size(0,0);
            Size size = g.MeasureString(text, font,new PointF(0,0),stringFormat).ToSize();
            // Adds 3 pixels on each side: text measuring 80x20 reserves 86x26, and Draw deflates
            // by the same 3 pixels before drawing.
            size.Width += TITLE_SPACE * 2;
            size.Height += TITLE_SPACE * 2;
            return size;
        }
        
        internal void Draw(Graphics g)
        {
            if (!Visible)
                return;

            SolidBrush solidBrush = new SolidBrush(TextColor);
            Rectangle DrawRect = ChartFunc.DeflateRect(m_rect, TITLE_SPACE, TITLE_SPACE);
            g.DrawString(text, font, solidBrush, DrawRect, stringFormat);
            solidBrush.Dispose();
        }
    }
}
