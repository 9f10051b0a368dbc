/*
 * Adds a rectangle, a font and a placement side to a chart part, and supplies the layout math
 * shared by axes, titles and ticks. The side in m_direction is tested bitwise: bit 0 marks a
 * horizontal part and bit 1 the second side, so Bottom and Top lie horizontal, and Right and Top
 * are second sides. Two SetRect overloads build the layout: one cuts a strip of a given size off
 * one edge of a rectangle and returns the rest, and the other fills the band between an outer and
 * an inner rectangle. The internal Mouse methods let the owner pass mouse input on to per-part
 * events.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ChartForms.RealChart
{
    /// <summary>
    /// 子項目部件
    /// </summary>
    public class ChartChildPart : ChartChild
    {
        /// <summary>
        /// 方向
        /// </summary>
        public enum Direction
        {
            /// <summary>
            /// The values 0 to 3 are read as bits by IsHorizontal and IsSecond, so reordering them
            /// changes the layout.
            /// </summary>
            Left,
            Bottom,
            Right,
            Top
        };
        /// <summary>
        /// 矩形區域
        /// </summary>
        internal protected Rectangle m_rect;

        protected Font font;
        /// <summary>
        /// 字型
        /// </summary>
        public Font Font
        {
            get
            {
                return font;
            }
            set
            {
                font = value;
            }
        }

        protected Direction m_direction;

        /// <summary>
        /// Ctor.
        /// </summary>
        /// <param name="chartCtrl">主物件</param>
        /// <param name="font">字型</param>
        /// <param name="direction">方向</param>
        public ChartChildPart(ChartCtrl chartCtrl, Font font, Direction direction)
            : base(chartCtrl)
        {
            this.Font = font;
            this.m_direction = direction;
        }

        public event MouseEventHandler MouseClick;
        public event MouseEventHandler MouseDoubleClick;
        public event MouseEventHandler MouseMove;

        /// <summary>
        /// Passes a mouse event on to this part's subscribers. ChartCrossMark subscribes to
        /// MouseClick on its plot.
        /// </summary>
        internal void OnMouseClick(object sender, MouseEventArgs e)
        {
            if (MouseClick != null)
            {
                MouseClick(sender, e);
            }
        }
        internal void OnMouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (MouseDoubleClick != null)
            {
                MouseDoubleClick(sender, e);
            }
        }
        internal void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (MouseMove != null)
            {
                MouseMove(sender, e);
            }
        }
        /// <summary>
        /// 是否為水平放置
        /// </summary>
        /// <returns>是or否</returns>
        public bool IsHorizontal()
        {
            // Tests bit 0: Bottom (1) and Top (3) are horizontal, and Left (0) and Right (2) are
            // vertical.
            return (this.m_direction & Direction.Bottom) != 0;
        }

        /// <summary>
        /// 詢問是否為第二個放置方向
        /// </summary>
        /// <returns>是or否</returns>
        public bool IsSecond()
        {
            // Tests bit 1: Right (2) and Top (3) are second sides, and Left and Bottom are first
            // sides.
            return (this.m_direction & Direction.Right) != 0;
        }
        /// <summary>
        /// 詢問點是否落在矩齊內
        /// </summary>
        /// <param name="point">指定點</param>
        /// <returns>是or否</returns>
        internal bool PtInRect(Point point)
        {
            // Returns false while the part is hidden. The rectangle test includes its right and
            // bottom edges.
            return base.Visible && ChartFunc.PtInRect(this.m_rect, point);
        }

        /// <summary>
        /// A new brush is created and disposed on each call.
        /// </summary>
        internal void FillRect(Graphics g, Color color)
        {
            SolidBrush br = new SolidBrush(color);
            g.FillRectangle(br, m_rect);
            br.Dispose();
        }
        internal void DrawRect(Graphics g, Color color)
        {
            Pen p = new Pen(color);
            g.DrawRectangle(p, m_rect);
            p.Dispose();
        }
        internal void SetRect(Rectangle rect)
        {
            m_rect = rect;
        }
        /// <summary>
        /// 取出矩形
        /// </summary>
        /// <returns>矩形</returns>
        public Rectangle GetRect()
        {
            return m_rect;
        }

        /// <summary>
        /// 設定矩形(1)
        /// </summary>
        /// <param name="OuterRect">外圍矩形</param>
        /// <param name="InnerRect">內圍矩形</param>
        internal void SetRect(Rectangle OuterRect, Rectangle InnerRect)
        {

            // Fills the gap on this part's side. For example, a Bottom part spans the inner width
            // and runs from the inner bottom edge to the outer bottom edge.
            if (IsHorizontal())
            {
                this.m_rect.X = InnerRect.Left;
                this.m_rect.Width = InnerRect.Width;
                if (!this.IsSecond())
                {
                    this.m_rect.Y = InnerRect.Bottom;
                    this.m_rect.Height = OuterRect.Bottom - InnerRect.Bottom;
                }
                else
                {
                    this.m_rect.Y = OuterRect.Y;
                    this.m_rect.Height = InnerRect.Y - OuterRect.Y;
                }

            }
            else
            {
                this.m_rect.Y = InnerRect.Y;
                this.m_rect.Height = InnerRect.Height;
                if (!this.IsSecond())
                {
                    this.m_rect.X = OuterRect.X;
                    this.m_rect.Width = InnerRect.X - OuterRect.X;
                }
                else
                {
                    this.m_rect.X = InnerRect.Right;
                    this.m_rect.Width = OuterRect.Right - InnerRect.Right;
                }
            }
        }

        /// <summary>
        /// 設定矩形(2)
        /// </summary>
        /// <param name="rect">剪裁矩形</param>
        /// <param name="size">尺吋</param>
        /// <returns>剪裁完剩下矩形</returns>
        internal Rectangle SetRect(Rectangle rect, Size size)
        {
            // Cuts a strip of size from one edge and returns the rest. For example, a Bottom part
            // with rect Y 0, Height 300 and size Height 20 leaves rect Height 280 and places the
            // strip at Y 280 with Height 20.
            if (IsHorizontal())
            {
                this.m_rect.X = rect.Left;
                this.m_rect.Width = rect.Width;
                this.m_rect.Height = size.Height;
                rect.Height -= size.Height;
                if (IsSecond())
                {
                    this.m_rect.Y = rect.Top;
                    // A Top strip takes the old top edge, so the remaining rectangle moves down by
                    // the strip height.
                    rect.Y += size.Height;
                }
                else
                {
                    this.m_rect.Y = rect.Bottom;
                }
            }
            else
            {
                this.m_rect.Y = rect.Top;
                this.m_rect.Height = rect.Height;
                this.m_rect.Width = size.Width;
                rect.Width -= size.Width;
                if (IsSecond())
                {
                    // A Right strip starts at the already narrowed right edge, so it occupies the
                    // freed width.
                    this.m_rect.X = rect.Right;
                }
                else
                {
                    this.m_rect.X = rect.Left;
                    rect.X += size.Width;
                }
            }
            return rect;
        }
    }
}
