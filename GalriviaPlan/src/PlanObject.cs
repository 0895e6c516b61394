#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion
namespace Galrivia.Plan
{
    /// <summary>
    /// 平面图对象
    /// </summary>
    public class PlanObject:IComparable
    {
        /// <summary>
        /// 对象边框的颜色
        /// </summary>
        public static Pen GlBorderPen = Pens.Black;
        /// <summary>
        /// 在画布上的矩形
        /// </summary>
        public Rectangle Rect;

        /// <summary>
        /// 是否被选中
        /// </summary>
        public bool Selected;

        /// <summary>
        /// 是否可以选择
        /// </summary>
        public bool Enabled;

        /// <summary>
        /// 是否能看见
        /// </summary>
        public bool Visible;

        /// <summary>
        /// 平面图对象标识，不能有重复
        /// </summary>
        public string Id;

        /// <summary>
        /// 备用
        /// </summary>
        public int Tag;

        /// <summary>
        /// 书签，可以一个区域的房间为同一个书签
        /// </summary>
        public string Bookmark;

        /// <summary>
        /// 用于排序，默认是零，此参数越大越靠前
        /// </summary>
        public int SortOrder;

        /// <summary>
        /// 默认选择时，用淡蓝色，可以更改
        /// </summary>
        public static Brush GlSelectedBrush = Brushes.LightBlue;

        /// <summary>
        /// Defaults: visible, selectable, unselected, empty Id and Bookmark, empty Rect so Draw
        /// paints nothing until a rectangle is set.
        /// </summary>
        public PlanObject()
        {
            Rect = Rectangle.Empty;
            Selected = false;
            Enabled = true;
            Visible = true;
            Id = "";
            Tag = 0;
            Bookmark = "";
            SortOrder = 0;
        }

        public PlanObject(string theId):this()
        { 
            Id=theId;
        }

        public PlanObject(string theId, Rectangle theRectangle):this(theId)
        {
            Rect=theRectangle;
        }

        public PlanObject(string theId, int theLeft, int theTop, int theWidth, int theHeight): 
            this(theId, new Rectangle(theLeft, theTop, theWidth, theHeight))
        {
             
        }

        public virtual int CompareTo(object other)
        {
            // Sorts in descending SortOrder, so a larger SortOrder comes first; equal values
            // compare as 0.
            if (other is PlanObject) return ((PlanObject)other).SortOrder.CompareTo(this.SortOrder);
            // Any non-PlanObject, including null, compares as equal rather than throwing.
            return 0;
        }
        
        /// <summary>
        /// 获取缩放后的矩形大小
        /// </summary>
        /// <param name="theZoom">缩放比例</param>
        /// <returns></returns>
        public Rectangle getZoomedRectangle(double theZoom)
        {
            return PlanControl.getZoomedRectangle(Rect, theZoom);
        }

        /// <summary>
        /// 绘图
        /// </summary>
        /// <param name="e">paint事件</param>
        /// <param name="theZoom">绘图比例</param>
        public virtual void Draw(PaintEventArgs e, double theZoom)
        {
            if (!this.Visible)
                return;
            // An empty Rect means the object has not been placed yet; nothing is drawn.
            if (Rect.IsEmpty)
                return;
            Rectangle zoomedrect = getZoomedRectangle(theZoom);
            // The selection fill goes first so the border is drawn over it and stays visible.
            if (Selected)
                e.Graphics.FillRectangle(GlSelectedBrush, zoomedrect);
            // GlBorderPen and GlSelectedBrush are static, so changing them affects every plan
            // object; they are shared stock objects and must not be disposed here.
            e.Graphics.DrawRectangle(GlBorderPen, zoomedrect);
        }
        /// <summary>
        /// 绘图
        /// </summary>
        /// <param name="e"></param>
        public virtual void Draw(PaintEventArgs e)
        {
            // Unzoomed drawing, the same as a zoom of 1.0.
            Draw(e, 1.0);
        }
    }
}
