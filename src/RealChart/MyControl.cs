/*
 * Double-buffered control base. RefreshControl redraws the whole chart into a cached bitmap
 * through OnMyReDraw and then invalidates. Each paint copies that bitmap, lets OnMyReCopy draw
 * overlays on the copy and draws the result to the screen. A counter can hold refreshes; a request
 * made while they are held is remembered and runs once the counter climbs back above 0.
 */
using System.Drawing;
using System.Windows.Forms;
using System;

namespace ChartForms.RealChart
{
    public class MyControl : Control
    {
        private Bitmap m_memBitmap = null;
        /// <summary>
        /// This is a counter, not a flag, so each EnableRefresh(false) needs a matching
        /// EnableRefresh(true). It starts at 1, so one disable brings it to 0 and holds refreshes.
        /// </summary>
        private int m_iEnableRefresh = 1;
        private bool m_bPendingRefresh = false;//挂起

        public MyControl()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_memBitmap != null)
                m_memBitmap.Dispose();
            base.Dispose(disposing);
        }

        protected virtual void OnMyReDraw(Graphics g)
        {
        }

        protected virtual void OnMyReCopy(Graphics g)
        {
        }


        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            //取消响应Windows背景绘制信息，防闪烁的核心步骤
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Before the first refresh there is no cached image, and the paint leaves the surface
            // untouched.
            if (m_memBitmap == null)
                return;

            // Overlays go on a copy, so the cached chart stays free of them and a repaint alone
            // can move them.
            Bitmap bitmap = new Bitmap(m_memBitmap);
            Graphics g = Graphics.FromImage(bitmap);

            //--------------在复制的位图上叠加绘制--------------
            OnMyReCopy(g);

            //--------------绘制到屏幕--------------
            e.Graphics.DrawImage(bitmap, 0, 0);
            
            //--------------删除相关对象--------------
            g.Dispose();
            bitmap.Dispose();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if(Width!=0&&Height!=0)
            {
                // The cached bitmap matches the old size, so it is dropped here and recreated at
                // the new size by RefreshControl.
                if (m_memBitmap != null)
                {
                    m_memBitmap.Dispose();//！=null只能判断是否创建过，但是无法判断是否大小相同。
                    m_memBitmap = null;
                }

                //刷新
                RefreshControl();
            }
        }

        //--------------EnableRefresh和RefreshControl一起使用--------------
        public void EnableRefresh(bool bEnable)
        {
            if (bEnable)
                m_iEnableRefresh++;
            else
                m_iEnableRefresh--;

            // Only a pending request is replayed. Enabling with nothing held changes only the
            // counter.
            if (m_iEnableRefresh > 0 && m_bPendingRefresh) //正好加回来大于0
            {
                m_bPendingRefresh = false;
                RefreshControl();
            }
        }

        /// <summary>
        /// A hidden or zero-sized control skips the redraw without marking it pending.
        /// </summary>
        public void RefreshControl()
        {
            if (m_iEnableRefresh < 1) //如果屏蔽更新
            {
                m_bPendingRefresh = true;

                //挂起，等以后enable的时候再更新
                return;
            }

            //如果本控件不显示或还没有大小则不进行绘制处理（OnResize得到大小后会再绘制）
            if (!Visible || Width == 0 || Height == 0)
                return;

            //将图表区用此块内存重绘
            if (m_memBitmap == null)
            {
                // Created on first use at the current size; OnResize clears it so each size change
                // gets a fresh bitmap.
                m_memBitmap = new Bitmap(Width, Height);
            }

            Graphics g = Graphics.FromImage(m_memBitmap);
            //--------------到外部界面处理update数据，绘制Graphics--------------
            OnMyReDraw(g);

            //--------------删除相关对象--------------
            g.Dispose();

            //--------------无条件请求重绘一次--------------
            Invalidate();
        }
    }
}
