/*
 * Stacks the visible child controls top to bottom at full panel width, splitting the height
 * equally with a clearance gap between neighbours, but never below a minimum height.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ChartForms.RealChartEx
{
    internal class VerticalPanel : System.Windows.Forms.Panel
    {
        private int clearance = 1;
        private int minHeight = 20; // 最小の高さ

        public int Clearance
        {
            get { return clearance; }
            set { clearance = value; }
        }

        // レイアウトが走るときに子の位置とサイズを調整する
        // 表示されている子の高さの合計が自身の高さに収まるように
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            Int32 cnt = 0;
            foreach (Control ctl in Controls)
            {
                if (ctl.Visible)
                    cnt++;
            }

            // Returning here avoids dividing by zero below.
            if (cnt == 0)
                return;

            // Example: height 100, three visible children, clearance 1 gives (100 - 2) / 3 = 32
            // each, remainder dropped.
            Int32 availableHeight = ((Height - clearance * (cnt - 1)) / cnt);
            // The minimum can push the stack past the panel's bottom.
            if (availableHeight < minHeight)
                availableHeight = minHeight;

            Int32 locY = 0;
            foreach (Control ctl in Controls)
            {
                if (!ctl.Visible)
                    continue;

                ctl.SuspendLayout();
                ctl.Size = new Size(Width, availableHeight);
                ctl.Location = new Point(0, locY);
                ctl.ResumeLayout();

                locY += availableHeight + clearance;
            }
        }
    }
}
