/*
 * Represents one plotted series: a paged ChartData<double> of Y values whose X value is each
 * point's index, a colour, and the pair of axes it is registered with. Register and UnRegister
 * keep the axes' line lists in step with the series. GetMinMax reports the range of the whole
 * series and GetScreenMinMax the range inside the axis windows. Both return false for an empty
 * series. Draw clamps the X axis window to valid indexes, enumerates only those values and joins
 * their pixel positions with line segments.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ChartForms.RealChart
{
    public class ChartLine : ChartChild
    {
        ChartData<double>   m_chartData;
        Color color;
        ChartAxis           m_chartAxisX;
        ChartAxis           m_chartAxisY;

        //获得,设置 数值列表
        public ChartData<double> Data   
        { 
            get { return m_chartData; }
            // Replacing the data redraws the chart; AddPoint does not, unlike this setter and
            // ClearPoints.
            set 
            { 
                m_chartData = value;
                m_parent.RefreshControl();
            }
        }

        //获得,设置 曲线色
        public Color Color
        {
            get { return color; }
            set
            {
                color = value;
                m_parent.RefreshControl();
            }
        }
        public ChartLine(ChartCtrl chartCtrl)
            : base(chartCtrl)
        {
            m_chartData = new ChartData<double>();
            // ClearPoints also calls RefreshControl on the parent, which only marks a pending
            // redraw while refresh is still held.
            ClearPoints();
        }
        ~ChartLine()
        {
            UnRegister();
        }

        internal void Register(ChartAxis axisX, ChartAxis axisY, Color color)
        {
            // Unregistering first means re-registering with new axes never leaves the series
            // listed on the old ones.
            UnRegister();

            m_chartAxisX = axisX;
            m_chartAxisY = axisY;
            this.color = color;
            m_chartAxisX.RegisterLine(this, true);
            m_chartAxisY.RegisterLine(this, true);
        }
        internal void UnRegister()
        { 
            if (m_chartAxisX != null)
                m_chartAxisX.RegisterLine(this, false);
            if (m_chartAxisY != null)
                m_chartAxisY.RegisterLine(this, false);
            m_chartAxisX = null;
            m_chartAxisY = null;
        }

        /// <summary>
        /// The horizontal range is the index range 0..count-1, so 500 points give 0..499. The
        /// vertical range is the stored min and max. For an empty series it returns false and
        /// leaves min and max untouched.
        /// </summary>
        internal bool GetMinMax(ref double min, ref double max, bool bHorizontal)
        {
            //返回值:整个series所有point的所有值
            if (m_chartData.GetCount() == 0)
                return false;
            if (bHorizontal)
            {
                min = 0;
                max = m_chartData.GetCount();
                if (max!=0)
                    max = max - 1;
            }
            else
            {
                min = m_chartData.MinValue;
                max = m_chartData.MaxValue;
            }

            return true;
        }

        internal bool GetScreenMinMax(ref double min, ref double max, bool bHorizontal)
        {
            //返回值:当前屏幕所能显示的point范围内所有point的所有值
            if (m_chartData.GetCount() == 0)
                return false;
            if (bHorizontal)
            {
                // A horizontal request copies the Y axis window. A vertical request scans only the
                // values whose indexes fall inside the X axis window.
                m_chartAxisY.GetMinMax(ref min, ref max);
            }
            else
            {
                double idxMin = 0;
                double idxMax = 0;
                m_chartAxisX.GetMinMax(ref idxMin, ref idxMax); //传值的窗口坐标系数值
                //将窗口坐标系的点数值转换为序列检索数值
                idxMin = Math.Floor(idxMin);
                idxMax = Math.Ceiling(idxMax);
                if (idxMax < 0)
                    return false;

                if (idxMin < 0)
                    idxMin = 0;

                uint idxMax2 = m_chartData.GetCount() - 1;
                if (idxMin > idxMax2)
                    idxMin = idxMax2;
                if (idxMax > idxMax2)
                    idxMax = idxMax2;

                IEnumerator<double> enumer = m_chartData.GetEnumerator((uint)idxMin, (uint)idxMax);
                if (!enumer.MoveNext())
                {
                    return false;
                }

                min = max = enumer.Current;
                while (enumer.MoveNext())
                {
                    if (min > enumer.Current)
                        min = enumer.Current;
                    if (max < enumer.Current)
                        max = enumer.Current;
                }
            }

            return true;
        }

        public double GetPoint(double idx)
        {
            // The cast truncates toward zero, so index 3.9 reads point 3.
            return m_chartData.Get((uint)idx);
        }
        public uint GetPointCount()
        {
            return m_chartData.GetCount();
        }
        public void AddPoint(double value)
        {
            // Pushes without refreshing the control, so added points appear on the next refresh.
            m_chartData.Push(value);
        }
        public void ClearPoints()
        {
            m_chartData.Reset();
            m_parent.RefreshControl();
        }

        /// <summary>
        /// Draws only the points inside the X axis window, clamped the same way as GetScreenMinMax.
        /// A hidden or empty series draws nothing.
        /// </summary>
        internal void Draw(Graphics g)
        {
            if (!Visible)
                return;

            if (m_chartData.GetCount() == 0)
                return;

            //计算曲线对应的序列中出现的数据的范围
            double idxMin = 0;
            double idxMax = 0;
            m_chartAxisX.GetMinMax(ref idxMin, ref idxMax); //传值的窗口坐标系的点数值转换为序列检索数值
            idxMin = Math.Floor(idxMin);
            idxMax = Math.Ceiling(idxMax);
            if (idxMax < 0)
                return;

            if (idxMin < 0)
                idxMin = 0;

            uint pointIdxMax = m_chartData.GetCount()-1;
            if (idxMin > pointIdxMax)
                idxMin = pointIdxMax;
            if (idxMax > pointIdxMax)
                idxMax = pointIdxMax;


            //遍历曲线对应的序列， 但是用数据所在序列位置作为X坐标画曲线
            IEnumerator<double> enumer = m_chartData.GetEnumerator((uint)idxMin, (uint)idxMax);
            Point point1 = new Point(0, 0);
            Point point2 = new Point(0, 0);
            Pen pen = new Pen(color);
            // xPosValue tracks the index of enumer.Current, starting at the clamped lower bound,
            // and is used as the X value.
            for (uint xPosValue = (uint)idxMin; enumer.MoveNext(); xPosValue++)
            {
                //逐一绘制曲线点
                point2.X = m_chartAxisX.ValueToPixPos(xPosValue);
                point2.Y = m_chartAxisY.ValueToPixPos(enumer.Current);

                // The first point only seeds point1. It then equals point2, so the check below
                // skips drawing for it.
                if (xPosValue == (uint)idxMin)    //如果遍历对象是第一个point则只把point1设置成它的像素坐标
                    point1 = point2;

                //排除像素重叠的点
                if (point1 == point2)
                {
                    continue;
                }

                // Points that land on the same pixel as point1 are skipped without moving point1.
                // The next segment therefore starts from the last pixel that differed, giving at
                // most one segment per pixel change.
                g.DrawLine(pen, point1, point2);

                point1.X = point2.X;
                point1.Y = point2.Y;
            }
            pen.Dispose();
        }
    }
}
