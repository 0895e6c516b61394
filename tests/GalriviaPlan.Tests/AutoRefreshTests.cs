/*
 * Builds a PlanControlDB on its own form, gives it layers A and B with one object each, and checks
 * hit tests, selection by property and by mouse, and a disabled layer against the table rows.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Galrivia.Plan;
using Xunit;

namespace GalriviaPlan.Tests
{
    /// <summary>
    /// A PlanControlDB with AutoRefresh on and two layers, shown on a form of its own as another
    /// program uses it.
    /// </summary>
    public class AutoRefreshTests
    {
        /// <summary>
        /// theValues alternates column name and value, so it needs an even count.
        /// </summary>
        static void AddRow(DataTable theTable, params object[] theValues)
        {
            DataRow aRow = theTable.NewRow();
            for (int i = 0; i < theValues.Length; i += 2)
                aRow[(string)theValues[i]] = theValues[i + 1];
            theTable.Rows.Add(aRow);
        }

        [Fact]
        public void ClicksAndSelectionReadTheLayerTheyAsk()
        {
            using (Form aForm = new Form())
            {
                PlanControlDB aPlan = new PlanControlDB { Dock = DockStyle.Fill };
                aForm.Controls.Add(aPlan);
                aForm.Show();
                foreach (string aLayer in new string[] { "A", "B" })
                    AddRow(aPlan.dataTableLayer, "ID", aLayer, "VISIBLE", true, "ENABLED", true);
                AddRow(aPlan.dataTableObject, "ID", "1", "ID_LAYER", "A", "VISIBLE", true, "ENABLED", true, "SELECTED", false,
                    "X", 10.0, "Y", 10.0, "W", 20.0, "H", 20.0);
                AddRow(aPlan.dataTableObject, "ID", "2", "ID_LAYER", "B", "VISIBLE", true, "ENABLED", true, "SELECTED", false,
                    "X", 60.0, "Y", 10.0, "W", 20.0, "H", 20.0);
                Application.DoEvents();

                // (20,20) lies in object 1, which spans 10 to 30, and outside object 2, which
                // spans 60 to 80.
                DataRowView anObject = (DataRowView)aPlan.getObjectForXY(20, 20, true);
                Assert.Equal("1", anObject["ID"]);
                aPlan.SelectedObject = aPlan.getObjectForXY(20, 20, true);
                Assert.True((bool)aPlan.dataTableObject.Rows[0]["SELECTED"]);
                // (15,15) is inside object 1, which the shot paints light blue once it is
                // selected.
                Assert.Equal(Color.LightBlue.ToArgb(), Demo.Pixel(aPlan, 15, 15));

                // ClickAt presses at each centre, (70,20) and then (20,20); the second click
                // selects object 1 alone, so row 1 ends deselected.
                Demo.ClickAt(aPlan, new Rectangle(60, 10, 20, 20));
                Demo.ClickAt(aPlan, new Rectangle(10, 10, 20, 20));
                Assert.True((bool)aPlan.dataTableObject.Rows[0]["SELECTED"]);
                Assert.False((bool)aPlan.dataTableObject.Rows[1]["SELECTED"]);

                // With layer B disabled, the enabled-only hit test at object 2's centre finds
                // nothing.
                aPlan.dataTableLayer.Rows[1]["ENABLED"] = false;
                Assert.Null(aPlan.getObjectForXY(70, 20, true));
            }
        }
    }
}
