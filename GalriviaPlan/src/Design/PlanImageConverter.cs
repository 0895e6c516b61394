/*
 * Converts images for the property grid. Strings are accepted as a source type, but any string
 * becomes null; all other sources go to the base ImageConverter.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Globalization;
using System.Drawing.Imaging;

namespace Galrivia.Plan.Design
{
    #region PlanImageConverter

    internal class PlanImageConverter : ImageConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string)) return true; else return base.CanConvertFrom(context, sourceType);
        }
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo info, object value)
        {
            // Any string, empty or not, yields null rather than an Image, so converting text never
            // loads a picture.
            if (value is string)
                return null;
            return base.ConvertFrom(context, info, value);
        }
    }

    #endregion
}
