/*
 * A vertical stack of ChartMixture controls that share one X range, cross mark, splitter position
 * and line visibility. Create and Deserialize build a fresh set of charts and replace the old ones
 * through SetCharts, and Sync then links them by subscribing each chart's events to handlers that
 * copy the change to the other charts. PutData splits one sample matrix into a column per chart
 * and records a tick per sample in _secondTickDatas; ClearData and GetTickValue take the same
 * lock. UI work is sent to the control's thread with Invoke or BeginInvoke.
 */
using ChartForms.RealChart;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace ChartForms.RealChartEx
{
    class ChartMixtureArray : VerticalPanel
    {
        protected ChartMixture[] m_arrChartMixture;
        public int Length { get { return m_arrChartMixture.Length; } }
        public ChartMixture this[int index] { get { return m_arrChartMixture[index]; } }
        public ChartMixture Last() { return m_arrChartMixture.Last(); }

        public ChartMixtureArray()
        {
        }

        public void Create(List<string> listTitle, int lineCount)
        {
            List<ChartMixture> listChart = new List<ChartMixture>();
            // The charts are built inside the delegate, so they are created on the control's
            // thread; Invoke blocks the caller until it is done.
            System.Action act = () =>
            {
                foreach (var str in listTitle)
                {
                    var chartMixture = new ChartMixture(str, lineCount);
                    listChart.Add(chartMixture);
                }

                SuspendLayout();
                Controls.Clear();
                SetCharts(listChart);
                ResumeLayout(true);
                // The tick store is emptied together with the charts so tick indexes keep lining
                // up with point indexes.
                _secondTickDatas.Reset();
            };
            Invoke(act);
        }

        /// <summary>
        /// 换上新的图表，旧图表不再使用，释放
        /// </summary>
        private void SetCharts(List<ChartMixture> listChart)
        {
            // Old charts are disposed after Controls.Clear, which has already detached them from
            // this panel.
            if (m_arrChartMixture != null)
                foreach (var old in m_arrChartMixture)
                    old.Dispose();
            m_arrChartMixture = listChart.ToArray();
            Controls.AddRange(m_arrChartMixture);
        }

        /// <summary>
        /// Must be called again after Create or Deserialize, because the new charts start with no
        /// handlers linking them.
        /// </summary>
        public void Sync()
        {
            foreach (var chart in m_arrChartMixture)
            {
                chart.chartCtrl.chartCrossMark.CrossMarkChanged += OnCrossMarkChanged;
                chart.LineVisibleChanged += OnLineVisibleChanged;
                chart.chartCtrl.BottomAxis.chartScrollBar.BarScrolled += OnAxisXScrolled;
                chart.splitContainer.SplitterMoved += OnSplitterMoved;
            }
        }


        /// <summary>
        /// Setting SplitterDistance on the other charts is expected to raise SplitterMoved for each
        /// of them. The counter absorbs those echoes; with 3 charts it is set to 2 so the next two
        /// events are skipped.
        /// </summary>
        int skipSplitterMovedCnt = 0;
        private void OnSplitterMoved(object sender, SplitterEventArgs e)
        {
            if (skipSplitterMovedCnt == 0)
            {
                skipSplitterMovedCnt = m_arrChartMixture.Count() - 1;
                foreach (var chart in m_arrChartMixture)
                {
                    if (chart.splitContainer != sender)
                        chart.splitContainer.SplitterDistance = ((SplitContainer)sender).SplitterDistance;
                }
            }
            else
                skipSplitterMovedCnt--;
        }

        private void OnAxisXScrolled(object sender, EventArgs e)
        {
            ChartScrollBar scrollBar = (ChartScrollBar)sender;
            double min = 0, max = 0;
            // The range of the scrolled chart is copied to the rest; the source chart is skipped
            // since it already has it.
            scrollBar.GetParent().BottomAxis.GetMinMax(ref min, ref max);
            foreach (var chart in m_arrChartMixture)
            {
                if (chart.chartCtrl != scrollBar.GetParent())
                    chart.chartCtrl.BottomAxis.SetMinMax(min, max);
            }
        }

        private void OnCrossMarkChanged(object sender, EventArgs e)
        {
            ChartCrossMark mark = (ChartCrossMark)sender;
            float px = 0, py = 0;
            // The mark is shared as a scale within the plot rather than a value, so charts of
            // different sizes place it at the same relative spot.
            mark.GetMarkScale(out px, out py);
            foreach (var chart in m_arrChartMixture)
            {
                if (chart.chartCtrl != mark.GetParent())
                    chart.chartCtrl.chartCrossMark.SetMarkScale(px, py);
            }
        }

        private void OnLineVisibleChanged(object sender, int i, bool bVisible)
        {
            // A non-negative index changes one line in every other chart; a negative one switches
            // all lines.
            if (i >= 0)                                                                                                                         
            {
                foreach (var chart in m_arrChartMixture)
                {
                    if (chart != sender)
                        chart.SetLineVisible(i, bVisible);
                }
            }
            else
            {
                foreach (var chart in m_arrChartMixture)
                {
                    if (chart != sender)
                        chart.SetAllLineVisible(bVisible);
                }
            }
        }


        public void Serialize(FileStream fileStream, BinaryFormatter bf)
        {
            // Layout is chart count, tick data, then each chart; Deserialize reads the count
            // before the rest.
            bf.Serialize(fileStream, m_arrChartMixture.Length);
            _secondTickDatas.Serialize(fileStream, bf);

            foreach (var chart in m_arrChartMixture)
                chart.Serialize(fileStream, bf);
        }

        public void Deserialize(FileStream fileStream, BinaryFormatter bf)
        {
            // The count is read on the calling thread and the rest on the control's thread; both
            // use the same stream, so nothing else may read it in between.
            int cnt = (int)bf.Deserialize(fileStream);
            Action act = () =>
            {
                _secondTickDatas.Deserialize(fileStream, bf);

                SuspendLayout();
                Controls.Clear();

                List<ChartMixture> listChart = new List<ChartMixture>();
                for (int i = 0; i < cnt; i++)
                    listChart.Add(ChartMixture.Deserialize(fileStream, bf));

                SetCharts(listChart);
                ResumeLayout(true);
            };
            Invoke(act);
        }

        public void ResetLineCount(int lineCount)
        {
            Action act = () =>
            {
                foreach (var chart in m_arrChartMixture)
                    chart.ResetLineCount(lineCount);

                _secondTickDatas.Reset();
            };
            Invoke(act);
        }

       
        public void PutData(double[,] data, uint tick) 
        {
            // Rows of data are lines and columns are charts: with 2 charts of 4 lines, data is 4
            // by 2 and chart 0 gets data[0..3, 0]. The buffer arr is reused for each chart, since
            // PutPoints copies the values out right away.
            int lineCount = data.GetLength(0);
            double[] arr = new double[lineCount];
            int column = 0;
            //与ClearData共用一把锁：清空时不会有一半的点写入
            lock (_secondTickDatas)
            {
                foreach(var chart in m_arrChartMixture)
                {
                    for (int lineIdx = 0; lineIdx < lineCount; lineIdx++)
                        arr[lineIdx] = data[lineIdx, column];
                    column++;
                    chart.PutPoints(arr);
                }

                // One tick is pushed per sample, so the tick index matches the point index in
                // every chart.
                _secondTickDatas.Push(tick);
            }
        }

        public void RefreshCharts()
        {
            Action act = () =>
            {
                double min = 0;
                double max = 0;
                ChartMixture last = m_arrChartMixture.Last();
                last.GetAxisXMinMax(ref min, ref max);

                // The width of the current X range is kept and the window is moved to end at the
                // newest point, for example range 100 to 300 with 500 points becomes 299 to 499.
                int gap = (int)(max - min);

                max = last.GetPointCount() - 1;
                min = max - gap;
                foreach (var chart in m_arrChartMixture)
                {
                    chart.SetAxisXMinMax(min, max);
                }
            };
            // Unlike Create, this does not wait for the UI thread to finish.
            BeginInvoke(act);
        }


        /// <summary>
        /// 清空曲线族中所有曲线历史数据
        /// </summary>
        public void ClearData()
        {
            Action act = () =>
            {
                lock (_secondTickDatas)
                {
                    foreach (var chart in m_arrChartMixture)
                    {
                        chart.ClearPoints();
                    }

                    _secondTickDatas.Reset();
                }
            };
            BeginInvoke(act);
        }


        /// <summary>
        /// Tick数据存储的容器
        /// </summary>
        private ChartData<uint> _secondTickDatas = new ChartData<uint>();

        /// <summary>
        /// 获取点的tick数据
        /// </summary>
        /// <param name="idx"></param>
        /// <param name="value"></param>
        public void GetTickValue(double idx, out uint value)
        {
            value = 0;
            lock (_secondTickDatas)
            {
                // The index is truncated when cast; out-of-range indexes leave value at 0.
                if (idx >= 0 && idx < _secondTickDatas.GetCount())
                    value = _secondTickDatas.Get((uint)idx);
            }
        }


        public void ShowScrollBar(bool bVisible)
        {
            Action act = () =>
            {
                foreach (var chart in m_arrChartMixture)
                {
                    // When shown, the scroll bar is left to hide itself; when hidden, it is also
                    // made invisible at once.
                    chart.chartCtrl.BottomAxis.chartScrollBar.AutoHide = bVisible;
                    if (!bVisible)
                        chart.chartCtrl.BottomAxis.chartScrollBar.Visible = bVisible;
                }
            };
            BeginInvoke(act);
        }

        /// <summary>
        /// Runs on the caller's thread, as do SetAxisXMinMax and SetListViewWidth.
        /// </summary>
        public void SetAllLineVisible(bool bVisible)
        {
            foreach (var chart in m_arrChartMixture)
            {
                chart.SetAllLineVisible(bVisible);
            }
        }

        public void SetAxisXMinMax(double min, double max)
        {
            foreach (var chart in m_arrChartMixture)
            {
                chart.SetAxisXMinMax(min, max);
            }
        }

        public void SetListViewWidth(int width)
        {
            foreach (var chart in m_arrChartMixture)
            {
                // The splitter sits width pixels from the right edge, for example a 610 wide chart
                // with width 137 gives a distance of 473.
                chart.splitContainer.SplitterDistance = chart.Width - width;
            }
        }
    }
}
