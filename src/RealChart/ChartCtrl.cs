/*
 * Hosts a chart made of a title, four axes, a plot area, a cross marker and any number of line
 * series, and draws them into the off-screen bitmap that MyControl keeps. RefreshControl calls
 * OnMyReDraw, which runs DrawChart. DrawChart fills the background and shrinks the area for the
 * margin. It then takes the title's band and lets each axis clip its band to find the plot
 * rectangle. Last, it draws the axes, the lines clipped to the plot, and the plot border. On each
 * paint, OnMyReCopy draws the cross marker on a copy of that bitmap and raises ChartUpdated.
 * Clicks and double clicks go to the first child part whose rectangle holds the point, in the
 * order the parts were added.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;


namespace ChartForms.RealChart
{
    /// <summary>
    /// 曲线图绘制控件
    /// </summary>
    public class ChartCtrl : MyControl
    {
        //标题、四个坐标轴、数值区域
        public ChartTitle chartTitle;
        /// <summary>
        /// The constructor fills this array with the axis built for (Direction)i at index i. The
        /// four properties below read index 0 as left, 1 as bottom, 2 as right and 3 as top.
        /// </summary>
        public ChartAxis[] chartAxis = new ChartAxis[4];
        public ChartPlot chartPlot;

        /// <summary>
        /// The cross marker is not added to the child part list, so it gets no forwarded clicks. It
        /// is drawn only on the per-paint copy in OnMyReCopy.
        /// </summary>
        public ChartCrossMark chartCrossMark;
        //曲线
        List<ChartLine> m_listLineSeries = new List<ChartLine>();

        //可用部分列表
        List<ChartChildPart> m_listChartChildPart = new List<ChartChildPart>();

        public ChartAxis BottomAxis { get { return chartAxis[1]; } }
        public ChartAxis LeftAxis { get { return chartAxis[0]; } }
        public ChartAxis RightAxis { get { return chartAxis[2]; } }
        public ChartAxis TopAxis { get { return chartAxis[3]; } }

        /// <summary>
        /// Raised on every paint after the cross marker has been drawn, with this control as sender
        /// and null event args.
        /// </summary>
        public event EventHandler ChartUpdated;


        /// <summary>
        /// Refresh starts held. The counter in MyControl starts at 1 and EnableRefresh(false)
        /// leaves it at 0, so nothing is drawn until the user calls EnableRefresh(true).
        /// </summary>
        public ChartCtrl()
        {
            //--------------初始化数据成员--------------
            EnableRefresh(false); //暂停刷新，本接口的用户需要时启用刷新
            Size = new Size(400, 400);

            //--------------初始化可用部分列表--------------
            chartTitle = new ChartTitle(this, new Font("思源黑体", 16), ChartChildPart.Direction.Top);
            // The plot gets no font and the Bottom slot; the title above takes the Top slot with a
            // 16-point font.
            chartPlot =  new ChartPlot(this, null, ChartChildPart.Direction.Bottom);
            chartCrossMark = new ChartCrossMark(this, chartPlot);

            // The order of this list is the hit-test order for mouse forwarding: title first, then
            // plot, then the four axes.
            m_listChartChildPart.Add(chartTitle);
            m_listChartChildPart.Add(chartPlot);
            for (int i = 0; i < 4; i++)
            {
                ChartAxis chartAxis = new ChartAxis(this, (ChartChildPart.Direction)i);
                m_listChartChildPart.Add(chartAxis);
                this.chartAxis[i] = chartAxis;
            }
            
            //--------------初始化绘图--------------
            BackColor = Color.FromArgb(37, 37, 37);
        }

        //外部函数：获得第i条曲线，第一条序号为0
        public ChartLine GetLineSeries(int i)
        {
            // ElementAt on a List uses its indexer, so an index outside 0..count-1 throws
            // ArgumentOutOfRangeException.
            return m_listLineSeries.ElementAt(i);
        }

        //外部函数：增加一条曲线，返回曲线对象
        public ChartLine AddLineSeries(Color color, bool bSecond)
        {
            ChartLine series = new ChartLine(this);
            ChartAxis axisX;
            ChartAxis axisY;

            // bSecond puts the series on the secondary pair, top for X and right for Y. Otherwise
            // it uses bottom and left.
            if (bSecond)
            { 
                axisX = TopAxis;
                axisY = RightAxis;
            }
            else
            {
                axisX = BottomAxis;
                axisY = LeftAxis;
            }

            // Register first drops any earlier axis links, then stores both axes and the colour
            // and calls RegisterLine(this, true) on each axis.
            series.Register(axisX, axisY, color);

            //链入链表，最后一笔
            m_listLineSeries.Add(series);

            // Draws at once if refresh is enabled, and otherwise only marks a redraw as pending.
            RefreshControl();

            return series;
        }

        //外部函数：移除所有曲线
        public void RemoveAllLineSeries()
        {
            // Each series is detached from its axes before the list is cleared, so no axis keeps a
            // link to a removed series.
            foreach (ChartLine l in m_listLineSeries)
            {
                l.UnRegister();
            }
            m_listLineSeries.Clear();

            RefreshControl();
        }

        //外部函数：返回曲线对象总数
        public int GetLineSeriesCount()
        {
            return m_listLineSeries.Count();
        }

        //外部函数：绘制十字架
        /* OnMyReCopy比OnMyReDraw持久，只要修改重新drawImage到屏幕上的操作即可持久显示在所有内容之上
         */
        protected override void OnMyReCopy(Graphics g)
        {
            // Drawn on the per-paint copy rather than the cached bitmap, so the marker stays above
            // everything and can change without a full chart redraw.
            chartCrossMark.Draw(g);

            if (ChartUpdated!=null)
                ChartUpdated(this,null);
        }

        //内部函数：当控件需要重绘的时候的处理函数
        protected override void OnMyReDraw(Graphics g)
        {
            DrawChart(g, Size);
        }

        //内部函数：当控件接受鼠标点击的时候的处理函数，转发给所点击的部分
        protected override void OnMouseClick(MouseEventArgs e)
        {
            // Only the first part whose rectangle contains the point receives the click, because
            // the loop returns right after forwarding.
            base.OnMouseClick(e);

            Point point = new Point(e.X, e.Y);
            foreach (ChartChildPart chartChildPart in m_listChartChildPart)
            {
                if (chartChildPart.PtInRect(point))
                {
                    chartChildPart.OnMouseClick(this, e);//不主动refreshControl，外部单独refresh
                    return;
                }
            }
        }

        //内部函数：当控件接受鼠标双击的时候的处理函数
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);

            Point point = new Point(e.X, e.Y);
            foreach (ChartChildPart chartChildPart in m_listChartChildPart)
            {
                if (chartChildPart.PtInRect(point))
                {
                    chartChildPart.OnMouseDoubleClick(this, e);//不主动refreshControl，外部单独refresh
                    return;
                }
            }
        }

        //内部函数：鼠标在控件中滑动的时候
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
        }

        //内部函数：绘制ChartCtrl内部
        private void DrawChart(Graphics g, Size drawSize)
        {
            //整体背景的处理
            Rectangle chartRect = new Rectangle(0, 0, drawSize.Width, drawSize.Height);
            SolidBrush solidBrush = new SolidBrush(BackColor);
            g.FillRectangle(solidBrush, chartRect);
            solidBrush.Dispose();
            chartRect = ChartFunc.DeflateRect(chartRect, 10, 10);

            //扣去表头
            Size titleSize = chartTitle.CalcSize(g);
            // SetRect returns the space left after the title takes its band, and the axes are laid
            // out inside that remainder.
            chartRect = chartTitle.SetRect(chartRect, titleSize);
            chartTitle.Draw(g);

            //扣去坐标轴
            Rectangle cpRect = chartRect;
            // First pass: each axis gets the whole remaining area as both its outer and its value
            // rectangle, so ClipAxisRect can measure real tick labels against an estimated range.
            // The intersection of all four results becomes the plot rectangle.
            foreach (ChartAxis axis in chartAxis)
            {
                axis.SetAxisRect(chartRect, chartRect);
                axis.Recalculate(false); //第一次算预估结果
                Rectangle axisRect = axis.ClipAxisRect(g, chartRect, chartRect); //第二次算扣掉刻度的真实结果
                cpRect = ChartFunc.OverlapRect(cpRect, axisRect); //可用数值区域是所有预留块重叠的区域
            }

            //可用数值区域
            chartPlot.SetRect(cpRect);
            chartPlot.DrawBackGround(g); //先绘制背景，否则可能后续被覆盖

            //正式绘制坐标
            foreach (ChartAxis axis in chartAxis)
            {
                // Second pass: now that the real plot rectangle is known, each axis recomputes its
                // scale against it and draws. This runs after DrawBackGround so the plot fill
                // cannot cover the ticks.
                axis.SetAxisRect(chartRect, cpRect);
                axis.Recalculate(true);
                axis.Draw(g);
            }
 
            //剪切区域
            Region oldClip = g.Clip;
            // Lines are clipped to the plot rectangle. The saved clip is restored afterwards so
            // the plot border is drawn unclipped.
            g.IntersectClip(cpRect);

            //绘制曲线
            foreach (ChartLine ls in m_listLineSeries)
            {
                ls.Draw(g);
            }

            //还原剪切区域
            g.Clip = oldClip;
            oldClip.Dispose();

            //数值区域绘制边框
                chartPlot.DrawBorder(g);
        }

        private void SaveAsImage(String filename)
        {
            SaveAsImage(filename, Size);
        }
        /// <summary>
        /// Renders through the same DrawChart path into a new bitmap of the requested size. The
        /// saved image therefore lacks the cross marker, which is only drawn at paint time.
        /// </summary>
        private void SaveAsImage(String filename, Size bitmapSize)
        {
            Bitmap bitmap = new Bitmap(bitmapSize.Width, bitmapSize.Height);
            Graphics g = Graphics.FromImage(bitmap);
            DrawChart(g, bitmapSize);
            bitmap.Save(filename);
            g.Dispose();
            bitmap.Dispose();
        }
    }
}
