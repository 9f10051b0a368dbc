/*
 * Static rectangle and rounding helpers shared by the chart parts.
 */
using System.Drawing;

namespace ChartForms.RealChart
{
    /// <summary>
    /// 方法
    /// </summary>
    class ChartFunc
    {
        /// <summary>
        /// 矩形內推
        /// </summary>
        /// <param name="rect">矩形</param>
        /// <param name="x">x移動量</param>
        /// <param name="y">y移動量</param>
        /// <returns>矩形</returns>
        public static Rectangle DeflateRect(Rectangle rect, int x, int y)
        {
            // Shrinks the rectangle by x on the left and right and by y on the top and bottom. For
            // example, (10, 10, 100, 50) with x 5 and y 2 becomes (15, 12, 90, 46). Negative
            // amounts grow the rectangle instead.
            rect.X += x;
            rect.Y += y;
            rect.Width -= (x << 1);
            rect.Height -= (y << 1);

            return rect;
        }
        /// <summary>
        /// 矩形外推
        /// </summary>
        /// <param name="rect">矩形</param>
        /// <param name="x">x移動量</param>
        /// <param name="y">y移動量</param>
        /// <returns>矩形</returns>
        public static Rectangle InflateRect(Rectangle rect, int x, int y)
        {
            // Grows the rectangle by x on the left and right and by y on the top and bottom, the
            // reverse of DeflateRect.
            rect.X -= x;
            rect.Y -= y;
            rect.Width += (x << 1);
            rect.Height += (y << 1);

            return rect;
        }
        /// <summary>
        /// 詢問點是否落在矩齊內
        /// </summary>
        /// <param name="rect">矩形區域</param>
        /// <param name="point">指定點</param>
        /// <returns></returns>
        public static bool PtInRect(Rectangle rect, Point point)
        {
            // Counts points on the Right and Bottom edges as inside, unlike Rectangle.Contains.
            if (point.X >= rect.Left && point.X <= rect.Right
                && point.Y >= rect.Top && point.Y <= rect.Bottom)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 取得兩個矩形重疊矩形
        /// </summary>
        /// <param name="rect">矩形1</param>
        /// <param name="rect2">矩形2</param>
        /// <returns>重疊矩形</returns>
        public static Rectangle OverlapRect(Rectangle rect, Rectangle rect2)
        {
            // Intersects the two rectangles. When they do not overlap, the width or height comes
            // out zero or negative and is not clamped.
            int l, t, r, b;
            l = rect.Left > rect2.Left ? rect.Left : rect2.Left;
            t = rect.Top > rect2.Top ? rect.Top : rect2.Top;
            r = rect.Right < rect2.Right ? rect.Right : rect2.Right;
            b = rect.Bottom < rect2.Bottom ? rect.Bottom : rect2.Bottom;

            rect.X = l;
            rect.Y = t;
            rect.Width = r - l;
            rect.Height = b - t;
            return rect;
        }
        /// <summary>
        /// 向上取值
        /// </summary>
        /// <param name="value">值</param>
        /// <param name="scale">級數</param>
        /// <returns>取出數</returns>
        public static double AlignValueUp(double value, double scale)
        {
            // Returns the smallest multiple of scale at or above value, or value itself when scale
            // is 0. For example, 37 with scale 20 gives 40.
            if (scale == 0) return value;
            // The cast to long truncates toward zero, so for a positive value the start is at or
            // below it and the loop climbs. For example, -12 with scale 20 starts at 0, steps down
            // to -20, and since -20 is not -12 steps back up to 0.
            double vl = (long)(value / scale) * scale;
            if (value > 0)
            {
                while (vl < value)
                {
                    vl += scale;
                }
            }
            else
            {
                while (vl > value)
                {
                    vl -= scale;
                }
                if (vl != value)
                {
                    vl += scale;
                }
            }
            return vl;
        }
    }
}
