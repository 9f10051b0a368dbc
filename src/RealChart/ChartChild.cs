/*
 * Base class for every chart part. It keeps a link to the owning ChartCtrl, a free Tag object and
 * a visibility flag. Setting Visible to a new value calls RefreshControl on the parent, while
 * setting the same value again does nothing. Subclasses use m_parent to request repaints after
 * their own property changes.
 */
using System;

namespace ChartForms.RealChart
{
    /// <summary>
    /// 子項目
    /// </summary>
    public class ChartChild
    {
        private Object tag;
        /// <summary>
        /// 標籤
        /// </summary>
        public Object Tag
        {
            get
            {
                return tag;
            }
            set
            {
                tag = value;
            }
        }

        protected ChartCtrl m_parent;

        protected bool visible = true;
        /// <summary>
        /// 是否顯示
        /// </summary>
        public virtual bool Visible
        {
            get
            {
                return visible;
            }
            set
            {
                if (visible == value) return;
                visible = value;
                m_parent.RefreshControl();
            }
        }
        /// <summary>
        /// Ctor.
        /// </summary>
        /// <param name="chartCtrl">主物件</param>
        public ChartChild(ChartCtrl chartCtrl)
        {
            m_parent = chartCtrl;
        }
        /// <summary>
        /// 取得繪圖基本控制項
        /// </summary>
        /// <returns>繪圖基本控制項</returns>
        public ChartCtrl GetParent()
        {
            return m_parent;
        }
    }
}
