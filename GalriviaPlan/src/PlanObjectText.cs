/*
 * Places text on the plan inside the object's rectangle. Draw repeats the base checks, skipping
 * hidden objects and empty rectangles, and paints the selection highlight, but draws no border. It
 * then writes Text in a font from PlanUtil.getZoomedFont, laid out in the zoomed rectangle with
 * the optional StringFormat.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.Drawing;

#endregion

namespace Galrivia.Plan
{
    /// <summary>
    /// 平面图上文字
    /// </summary>
    public class PlanObjectText:PlanObject
    {
        /// <summary>
        /// 出现的文字
        /// </summary>
        public string Text;
        /// <summary>
        /// 文字的字体
        /// </summary>
        public Font Font;
        /// <summary>
        /// 文字的颜色
        /// </summary>
        public Brush Brush;
        /// <summary>
        /// 文字的格式
        /// </summary>
        public StringFormat StringFormat;

        public PlanObjectText()
        {
            Text = "";
            Font = null;
            Brush = Brushes.Black;
            StringFormat = null;
        }

        /// <summary>
        /// Only the base parameterless constructor runs here, so Rect stays empty and Draw paints
        /// nothing until Rect is assigned.
        /// </summary>
        public PlanObjectText(string theText,Font theFont,Brush theBrush,StringFormat theStringFormat)
        {
            Text = theText;
            Font = theFont;
            StringFormat = theStringFormat;
            Brush = theBrush;
        }

        /// <summary>
        /// 重写绘图
        /// </summary>
        /// <param name="e">paint事件</param>
        /// <param name="theZoom">绘图比例</param>
        public override void Draw(PaintEventArgs e, double theZoom)
        {
            if (!this.Visible)
                return;
            if (Rect.IsEmpty)
                return;


            Rectangle zoomedrect = getZoomedRectangle(theZoom);

            if (Selected)
                e.Graphics.FillRectangle(GlSelectedBrush, zoomedrect);
            
            
            // The selection fill is painted before this check, so a selected object with empty
            // text or no font still shows its highlight.
            if (this.Text.Equals(string.Empty))
                return;
            if (Font == null || Brush == null)
                return;
            
            Font zoomedfont = PlanUtil.getZoomedFont(Font, theZoom);
            e.Graphics.DrawString(Text, zoomedfont, Brush, 
                zoomedrect,StringFormat);
        }
    }
}
