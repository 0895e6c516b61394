/*
 * Each test opens the demo's Form1 through Demo and drives it with clicks, control values and
 * synthetic mouse events. It then checks both plans through their data and through pixels of the
 * painted picture box, which equal plan units at zoom 1. A counter on Painting shows whether a
 * repaint happened.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Galrivia.Plan;
using Xunit;

namespace GalriviaPlan.Tests
{
    /// <summary>
    /// The demo's jobs from its start: the window, adding and deleting, zoom, grid and painting.
    /// </summary>
    public class DemoStartTests
    {
        static readonly int Black = Color.Black.ToArgb();
        static readonly int White = Color.White.ToArgb();
        static readonly int Gray = Color.LightGray.ToArgb();

        [Fact]
        public void WindowOpensWithBothPlansEmpty()
        {
            using (Demo d = new Demo())
            {
                Assert.Equal("Galrivia.Plan.PlanControlArray Objects:0", d.Get<GroupBox>("groupBoxArray").Text);
                Assert.Equal("Galrivia.Plan.PlanControlDB Objects:0", d.Get<GroupBox>("groupBoxDB").Text);
                foreach (PlanControl aPlan in new PlanControl[] { d.Array, d.DB })
                {
                    // At zoom 1 the picture box is 600 by 400 on both plans.
                    Assert.Equal(new Size(600, 400), Demo.Plan(aPlan).Size);
                    // (2,2) is plain background, and (5,2) lies on the first vertical grid line at
                    // the default grid width of 5.
                    Assert.Equal(White, Demo.Pixel(aPlan, 2, 2));
                    Assert.Equal(Gray, Demo.Pixel(aPlan, 5, 2));
                }
            }
        }

        [Fact]
        public void ArrayAddObjectDrawsABoxAndDeleteSelectedRemovesIt()
        {
            using (Demo d = new Demo())
            {
                d.Click("buttonAdd");
                d.Click("buttonAdd");
                Assert.Equal("Galrivia.Plan.PlanControlArray Objects:2", d.Get<GroupBox>("groupBoxArray").Text);
                PlanLayer aCells = d.Array.getLayer("CELL");
                PlanObject anObject = (PlanObject)aCells[0];
                Assert.Equal(new Size(20, 20), anObject.Rect.Size);
                // The left edge at half height, (X, Y+10), is on the box's black outline.
                Assert.Equal(Black, Demo.Pixel(d.Array, anObject.Rect.X, anObject.Rect.Y + 10));

                // Selecting by mouse at the box's centre marks the box for buttonDeleteSelected.
                Demo.ClickAt(d.Array, anObject.Rect);
                Application.DoEvents();
                // Counting starts after DoEvents has handled the click's repaint, so only repaints
                // from the delete are counted.
                int aPaints = 0;
                d.Array.Painting += delegate { aPaints++; };
                d.Click("buttonDeleteSelected");
                Assert.NotEqual(0, aPaints);
                Assert.Equal("Galrivia.Plan.PlanControlArray Objects:1", d.Get<GroupBox>("groupBoxArray").Text);
                Assert.False(aCells.Contains(anObject));
            }
        }

        [Fact]
        public void DBAddObjectShowsTheRowInTheGridAndDeleteSelectedRemovesIt()
        {
            using (Demo d = new Demo())
            {
                d.Click("buttonAddDB");
                // The layer table's first row has ID "1", and the new object row belongs to that
                // layer.
                Assert.Equal("1", d.DB.dataTableLayer.Rows[0]["ID"]);
                DataRow aRow = d.DB.dataTableObject.Rows[0];
                Assert.Equal("1", aRow["ID_LAYER"]);
                DataGridView aGrid = d.Get<DataGridView>("dataGridViewObject");
                Assert.Equal(1, aGrid.Rows.Count);
                Assert.StartsWith("D", (string)aGrid.Rows[0].Cells["DEMO_COLUMN"].Value);
                Assert.Equal("Galrivia.Plan.PlanControlDB Objects:1", d.Get<GroupBox>("groupBoxDB").Text);
                Rectangle aRect = d.DB.getRectangleForObject(d.DB.dataViewObject[0]);
                Assert.Equal(Black, Demo.Pixel(d.DB, aRect.X, aRect.Y + 10));

                Demo.ClickAt(d.DB, aRect);
                d.Click("buttonDeleteSelectedDB");
                Assert.Equal(0, d.DB.dataTableObject.Rows.Count);
                Assert.Equal("Galrivia.Plan.PlanControlDB Objects:0", d.Get<GroupBox>("groupBoxDB").Text);
            }
        }

        /// <summary>
        /// Sets a cell of row 0, then EndCurrentEdit commits the pending edit to the bound data
        /// row.
        /// </summary>
        static void EditInGrid(Demo d, string theColumn, double theValue)
        {
            DataGridView aGrid = d.Get<DataGridView>("dataGridViewObject");
            aGrid.Rows[0].Cells[theColumn].Value = theValue;
            aGrid.BindingContext[aGrid.DataSource].EndCurrentEdit();
        }

        [Fact]
        public void DBGridEditMovesTheBoxAtOnceOrWithoutAutoRefreshAfterRefresh()
        {
            using (Demo d = new Demo())
            {
                d.Click("buttonAddDB");
                int aPaints = 0;
                d.DB.Painting += delegate { aPaints++; };

                // Moving the object to (300,200) puts its left edge at half height on pixel
                // (300,210).
                EditInGrid(d, "X", 300);
                EditInGrid(d, "Y", 200);
                Application.DoEvents();
                Assert.NotEqual(0, aPaints);
                Assert.Equal(Black, Demo.Pixel(d.DB, 300, 210));

                // With the demo's AutoRefresh box cleared, a data edit leaves the plan unpainted
                // until buttonRefresh is clicked.
                d.Get<CheckBox>("checkBoxAutoRefreshDB").Checked = false;
                Application.DoEvents();
                // The counter is reset after DoEvents, so a repaint caused by the checkbox itself
                // is not counted.
                aPaints = 0;
                EditInGrid(d, "W", 40);
                Application.DoEvents();
                Assert.Equal(0, aPaints);
                d.Click("buttonRefresh");
                Assert.NotEqual(0, aPaints);
            }
        }

        [Fact]
        public void ZoomRedrawsBothPlansLargerAndScrolls()
        {
            using (Demo d = new Demo())
            {
                d.Click("buttonAdd");
                Rectangle aRect = ((PlanObject)d.Array.getLayer("CELL")[0]).Rect;
                // One zoom box drives both plans, and zoom 2 doubles the 600 by 400 plan to 1200
                // by 800.
                d.Get<NumericUpDown>("numericUpDownZoom").Value = 2;
                foreach (PlanControl aPlan in new PlanControl[] { d.Array, d.DB })
                {
                    Assert.Equal(new Size(1200, 800), Demo.Plan(aPlan).Size);
                    // findPoint(300,200) aims at zoomed pixel (600,400) minus half the client
                    // size; AutoScrollPosition reads back negated, hence the minus signs.
                    aPlan.findPoint(300, 200);
                    Assert.Equal(new Point(600 - aPlan.ClientSize.Width / 2, 400 - aPlan.ClientSize.Height / 2),
                        new Point(-aPlan.AutoScrollPosition.X, -aPlan.AutoScrollPosition.Y));
                }
                Assert.Equal(Black, Demo.Pixel(d.Array, 2 * aRect.X, 2 * aRect.Y + 20));
            }
        }

        [Fact]
        public void GridBoxActsOnBothPlans()
        {
            using (Demo d = new Demo())
            {
                // The grid width becomes 7 while its height stays 5 on both plans, and grid
                // alignment is turned on.
                d.Get<NumericUpDown>("numericUpDownGridX").Value = 7;
                d.Get<CheckBox>("checkBoxGridAlign").Checked = true;
                foreach (PlanControl aPlan in new PlanControl[] { d.Array, d.DB })
                {
                    Assert.Equal(new Size(7, 5), aPlan.Grid.Size);
                    Assert.Equal(Gray, Demo.Pixel(aPlan, 7, 2));
                    Assert.Equal(White, Demo.Pixel(aPlan, 5, 2));
                }

                d.Click("buttonAdd");
                d.Click("buttonAddDB");
                Rectangle aRect = ((PlanObject)d.Array.getLayer("CELL")[0]).Rect;
                // With alignment on, X is a multiple of 7, and the 20-wide default comes out as 14
                // (two grid cells) in both the array object and the DB row's W.
                Assert.Equal(0, aRect.X % 7);
                Assert.Equal(14, aRect.Width);
                Assert.Equal(14.0, d.DB.dataTableObject.Rows[0]["W"]);

                // Hiding the grid leaves x = 7 white on both plans.
                d.Get<CheckBox>("checkBoxGridVisible").Checked = false;
                foreach (PlanControl aPlan in new PlanControl[] { d.Array, d.DB })
                    Assert.Equal(White, Demo.Pixel(aPlan, 7, 2));
            }
        }

        /// <summary>
        /// Scans theRect with Right and Bottom included, one pixel beyond its size, for a pixel
        /// whose summed R, G and B differences from theColor are under 100.
        /// </summary>
        static bool Shows(PlanControl thePlan, Rectangle theRect, Color theColor)
        {
            using (Bitmap b = Demo.Shot(thePlan))
                for (int x = theRect.Left; x <= theRect.Right; x++)
                    for (int y = theRect.Top; y <= theRect.Bottom; y++)
                    {
                        // Text is smoothed, so a pixel near the colour counts.
                        Color c = b.GetPixel(x, y);
                        // For theColor blue (0,0,255), a smoothed pixel (30,30,220) gives 30 + 30
                        // + 35 = 95, so it counts.
                        if (Math.Abs(c.R - theColor.R) + Math.Abs(c.G - theColor.G) + Math.Abs(c.B - theColor.B) < 100)
                            return true;
                    }
            return false;
        }

        [Fact]
        public void PaintingEventsDrawEllipsesTextAndImagesInsteadOfBoxes()
        {
            using (Demo d = new Demo())
            {
                d.Click("buttonAdd");
                d.Click("buttonAddDB");
                Rectangle anArrayRect = ((PlanObject)d.Array.getLayer("CELL")[0]).Rect;
                Rectangle aDBRect = d.DB.getRectangleForObject(d.DB.dataViewObject[0]);

                // The demo's external handler on the array plan paints lime at (52,27) and leaves
                // no black box outline.
                d.Click("radioButtonExternalPainting");
                Assert.Equal(Color.Lime.ToArgb(), Demo.Pixel(d.Array, 52, 27));
                Assert.NotEqual(Black, Demo.Pixel(d.Array, anArrayRect.X, anArrayRect.Y + 10));

                d.Click("radioButtonExternalPaintingDB_1");
                Assert.Equal(Color.Lime.ToArgb(), Demo.Pixel(d.DB, 52, 27));
                // The first DB handler draws the object in blue and red, with nothing near black
                // in its rectangle.
                Assert.True(Shows(d.DB, aDBRect, Color.Blue));
                Assert.True(Shows(d.DB, aDBRect, Color.Red));
                Assert.False(Shows(d.DB, aDBRect, Color.Black));
                // The text's font is zoomed below one point.
                d.Get<NumericUpDown>("numericUpDownZoom").Value = 0.1m;
                // At zoom 0.1 the object sits near a tenth of its coordinates, so a small patch
                // there must still show blue.
                Assert.True(Shows(d.DB, new Rectangle(aDBRect.X / 10, aDBRect.Y / 10, 2, 2), Color.Blue));
                d.Get<NumericUpDown>("numericUpDownZoom").Value = 1;

                d.Click("radioButtonExternalPaintingDB_2");
                Assert.False(Shows(d.DB, aDBRect, Color.Blue));
                Assert.NotEqual(Black, Demo.Pixel(d.DB, aDBRect.X, aDBRect.Y + 10));

                d.Click("radioButtonInternalPainting");
                d.Click("radioButtonInternalPaintingDB");
                // Internal painting on both plans removes the lime mark and brings back the black
                // outlines.
                Assert.Equal(White, Demo.Pixel(d.Array, 52, 27));
                Assert.Equal(Black, Demo.Pixel(d.Array, anArrayRect.X, anArrayRect.Y + 10));
                Assert.Equal(Black, Demo.Pixel(d.DB, aDBRect.X, aDBRect.Y + 10));
            }
        }
    }
}
