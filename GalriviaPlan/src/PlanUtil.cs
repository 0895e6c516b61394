/*
 * Caches scaled fonts in a static Hashtable shared by all callers. The key is family name, style
 * and the truncated zoomed size, so repeated requests for the same scaled font return the same
 * Font instance.
 */
using System;
using System.Collections;
using System.Drawing;

namespace Galrivia.Plan
{
    public class PlanUtil
    {
        public static Hashtable ZoomedFontHash = new Hashtable();

        /// <summary>
        /// Zooms that truncate to the same size share one entry. For example, a 10pt font at 1.25
        /// and at 1.29 both map to size 12 and return one cached Font.
        /// </summary>
        public static Font getZoomedFont(Font theFont, double theZoom)
        {
            FontHashKey theKey = new FontHashKey(theFont, theZoom);

            if (ZoomedFontHash.ContainsKey(theKey))
                return (Font) ZoomedFontHash[theKey];
            else
            {
                // Size is truncated the same way as in the key, so the cached font matches its
                // key. A Font needs a positive size, so sizes below one give 1.
                Font theZoomedFont = new Font(theFont.FontFamily, Math.Max(1, (int)(theFont.Size * theZoom)), theFont.Style);
                ZoomedFontHash.Add(theKey, theZoomedFont);
                return theZoomedFont;
            }
        }

        /// <summary>
        /// Value key for the cache. Equals and GetHashCode use the same three fields, so equal keys
        /// hash alike, as Hashtable lookup requires.
        /// </summary>
        private class FontHashKey
        {
            private int Size;
            private string FontName;
            private FontStyle FontStyle;

            public FontHashKey(Font theFont, double theZoom)
            {
                Size = (int)(theFont.Size * theZoom);
                FontName = theFont.FontFamily.Name;
                FontStyle = theFont.Style;
            }

            public override bool Equals(object obj)
            {
                // Comparing exact types means only another FontHashKey can match.
                if (obj == null || GetType() != obj.GetType()) return false;

                FontHashKey theHashKey = (FontHashKey) obj;

                if (!Size.Equals(theHashKey.Size)) return false;
                if (!FontStyle.Equals(theHashKey.FontStyle)) return false;
                if (!FontName.Equals(theHashKey.FontName)) return false;

                return true;
            }

            public override int GetHashCode()
            {
                return Size.GetHashCode() ^ FontName.GetHashCode() ^ FontStyle.GetHashCode();
            }
        }
    }
}
