/*
 * Raises TextChanged only once typing pauses. Each change restarts a WinForms timer and the tick
 * raises the event, so three keystrokes within DelayTime give one event.
 */
using System;
using System.Windows.Forms;

namespace ChartForms.RealChartEx
{
    /// <summary>
    /// 文本改变后，停止输入DelayTime毫秒才触发TextChanged
    /// </summary>
    public class DelayTextBox : TextBox
    {
        private readonly Timer m_timer = new Timer();

        public int DelayTime
        {
            get { return m_timer.Interval; }
            set { m_timer.Interval = value; }
        }

        public DelayTextBox()
        {
            m_timer.Tick += OnTimerTick;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // 每次改变都重新计时
            m_timer.Stop();
            m_timer.Start();
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            // Stopping the timer first keeps the event from firing again every interval while the
            // text stays unchanged.
            m_timer.Stop();
            base.OnTextChanged(EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                m_timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
