/*
 * Holds the plan's background as a size and a fill colour, 600 by 400 and white unless a
 * constructor or setter changes them. The Size and Color setters store a new value and raise
 * PlanBackgroundChanged, but return early when it equals the current one, so listeners hear only
 * real changes. Draw either fills a rectangle from the origin, scaled by the zoom factor, or fills
 * a rectangle the caller gives.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Design;
using System.Drawing.Design;
using Galrivia.Plan.Design;
using System.ComponentModel.Design.Serialization;
using System.Resources;
#endregion
namespace Galrivia.Plan
{
    /// <summary>
    /// 平面图的背景
    /// </summary>
    [TypeConverter(typeof(PlanBackgroundConverter))]
    public class PlanBackground
    {
        private static readonly PlanBackground _PlanBackground=new PlanBackground();
        public PlanBackground()
        {

        }

        /// <summary>
        /// Runs the parameterless constructor first, then replaces the default 600 by 400 size.
        /// </summary>
        public PlanBackground(int theWidth,int theHeight):this()
        {
            size = new Size(theWidth, theHeight);
        }
        /// <summary>
        /// Chains through the width and height constructor, so the size is set before the colour
        /// replaces the white default.
        /// </summary>
        public PlanBackground(Size theSize,Color theColor):this(theSize.Width,theSize.Height)
        {
            color = theColor;
        }
        protected Size size = new Size(600, 400);
        protected Color color = Color.White;
        /// <summary>
        /// 绘图
        /// </summary>
        /// <param name="e">paint事件</param>
        /// <param name="theZoom">绘图比例</param>
        public virtual void Draw(PaintEventArgs e,double theZoom)
        {
            // The cast truncates toward zero: a width of 600 at zoom 1.5 gives 900, while at zoom
            // 0.333 it gives 199.8, drawn as 199.
            int cWidth = (int)(Size.Width * theZoom);
            int cHeight = (int)(Size.Height * theZoom);
           
            using (SolidBrush sb = new SolidBrush(this.Color))
            {
                e.Graphics.FillRectangle(sb,0,0,cWidth,cHeight);
            }

        }
        public virtual void Draw(PaintEventArgs e, Rectangle theDestRect)
        {
            using(SolidBrush sb = new SolidBrush(this.Color))
            {
                e.Graphics.FillRectangle(sb, theDestRect);
            }
        }
        #region "属性"
        /// <summary>
        /// 平面图的大小
        /// </summary> 
        public Size Size
        {
            get { return size; }
            set
            {
                if(Size==value) return;
                size = value;
                OnPlanBackgroundChanged();
            }
        }
        /// <summary>
        /// 图的颜色
        /// </summary>
        public Color Color
        {
            get { return color; }
            set
            {
                if (Color.Equals(value)) return;
                color = value;
                OnPlanBackgroundChanged();
            }
        }
        #endregion
        /// <summary>
        /// 背景变化事件
        /// </summary>
        [Category("Plan"),
        Bindable(true),
        DefaultValue((string)null)]
        public event EventHandler PlanBackgroundChanged;

        protected virtual void OnPlanBackgroundChanged()
        {
            // With no subscribers the event field is null, so nothing is raised.
            if (PlanBackgroundChanged != null)
            {
                PlanBackgroundChanged(this, new EventArgs());
            }
        }



    }
}
