/*
 * Supplies a Windows Forms designer for the plan control that hides the BackColor,
 * BackgroundImage, ForeColor, Font and AutoScroll properties from the designer's property grid,
 * while events pass through unchanged.
 */
using System.Collections.Generic;
using System.Windows.Forms.Design;
using System.Collections;
using System.Drawing.Design;

namespace Galrivia.Plan.Design
{
    #region PlanControlDesigner

    /// <summary>
    /// Hides appearance and scrolling properties from the designer's property grid.
    /// </summary>
    public class PlanControlDesigner : ControlDesigner
    {
        public PlanControlDesigner()
            : base()
        { }

        protected override void PostFilterEvents(IDictionary events)
        {
            base.PostFilterEvents(events);
        }

        protected override void PostFilterProperties(IDictionary properties)
        {
            // The base filter runs first, so these removals act on its final set; removing a key
            // that is absent leaves the dictionary unchanged.
            base.PostFilterProperties(properties);
            properties.Remove("BackColor");
            properties.Remove("BackgroundImage");
            properties.Remove("ForeColor");
            properties.Remove("Font");
            properties.Remove("AutoScroll");
        }
    }

    #endregion
}
