/*
 * Checks that layers sort by SortOrder with the largest first, both for objects within a layer and
 * for a plan's layer list. Also checks that a layer built from an object collection is drawn and
 * hit-tested for selection.
 */
using System.Drawing;
using Galrivia.Plan;
using Xunit;

namespace GalriviaPlan.Tests
{
    public class LayerTests
    {
        /// <summary>
        /// The orders -1 and int.MaxValue differ by more than an int holds, so the sort must
        /// compare them, not subtract them.
        /// </summary>
        [Fact]
        public void SortingPutsTheLargerSortOrderFirstHoweverFarApart()
        {
            PlanLayer aLayer = new PlanLayer();
            aLayer.Add(new PlanObject("low") { SortOrder = -1 });
            aLayer.Add(new PlanObject("high") { SortOrder = int.MaxValue });
            aLayer.Sort();
            Assert.Equal("high", ((PlanObject)aLayer[0]).Id);

            PlanControlArray aPlan = new PlanControlArray();
            aPlan.addLayer("low").SortOrder = -1;
            aPlan.addLayer("high").SortOrder = int.MaxValue;
            aPlan.Layers.Sort();
            Assert.Equal("high", ((PlanLayer)aPlan.Layers[0]).Id);
        }

        [Fact]
        public void LayerMadeFromACollectionIsDrawnSelectableAndSearchable()
        {
            using (Demo d = new Demo())
            {
                PlanObject anObject = new PlanObject("x", 40, 40, 20, 20);
                d.Array.Layers.Add(new PlanLayer(new PlanObject[] { anObject }));
                // No CELL layer exists, so the object is drawn and selected only through the new
                // layer. It spans x 40 to 60, so (40, 50) lies on its black left edge.
                Assert.Null(d.Array.getLayer("CELL"));
                Assert.Equal(Color.Black.ToArgb(), Demo.Pixel(d.Array, 40, 50));
                Demo.ClickAt(d.Array, anObject.Rect);
                Assert.True(anObject.Selected);
            }
        }
    }
}
