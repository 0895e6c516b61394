/*
 * Drives the demo's two plans, one filled through control methods and one through data tables,
 * with synthetic clicks, drags and moves. The tests cover selection modes, vetoes from the
 * selecting and moving events, grid alignment, read-only mode, framing, finding a row and
 * status-bar coordinates. Each test uses a fresh Demo, and the demo's radio buttons and check
 * boxes switch modes first.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Galrivia.Plan;
using Xunit;

namespace GalriviaPlan.Tests
{
    /// <summary>
    /// Selecting, framing and moving plan objects with the mouse, on both plans of the demo.
    /// </summary>
    public class MouseTests
    {
        /// <summary>
        /// Looks up the object 10 units inside the rectangle's corner, which is the centre of the
        /// 20 by 20 boxes Demo.Add places, and asks the plan whether it is selected.
        /// </summary>
        static bool Selected(PlanControl thePlan, Rectangle theRect)
        {
            return thePlan.isObjectSelected(thePlan.getObjectForXY(theRect.X + 10, theRect.Y + 10, false));
        }

        [Fact]
        public void ModesNoneSingleAndMultiWithCtrlSelectOnBothPlans()
        {
            using (Demo d = new Demo())
                foreach (PlanControl aPlan in new PlanControl[] { d.Array, d.DB })
                {
                    // In single selection, a click selects the object under it, fills it light
                    // blue and drops the previous selection.
                    d.Click("radioButtonSingleSelect");
                    Rectangle a = d.Add(aPlan, 40, 40), b = d.Add(aPlan, 100, 40);

                    Demo.ClickAt(aPlan, a);
                    Assert.True(Selected(aPlan, a));
                    Assert.Equal(Color.LightBlue.ToArgb(), Demo.Pixel(aPlan, a.X + 5, a.Y + 5));
                    Demo.ClickAt(aPlan, b);
                    Assert.False(Selected(aPlan, a));
                    Assert.True(Selected(aPlan, b));
                    Assert.Contains("ObjectSelected.", d.Log);

                    // In multi-select mode with Ctrl held, a click toggles an object in or out, so
                    // b is added and then removed, leaving only a. A plain click after Ctrl is
                    // released selects b alone.
                    d.Click("radioButtonMultiSelect");
                    Demo.Ctrl(true);
                    Demo.ClickAt(aPlan, a);
                    Assert.True(Selected(aPlan, a) && Selected(aPlan, b));
                    Demo.ClickAt(aPlan, b);
                    Demo.Ctrl(false);
                    Assert.False(Selected(aPlan, b));
                    Assert.Single(aPlan.SelectedObjects);
                    Demo.ClickAt(aPlan, b);
                    Assert.False(Selected(aPlan, a));

                    // In select-none mode, clicks leave the selection as it was, so b stays
                    // selected.
                    d.Click("radioButtonSelectNone");
                    Demo.ClickAt(aPlan, a);
                    Assert.False(Selected(aPlan, a));
                    Assert.True(Selected(aPlan, b));
                }
        }

        /// <summary>
        /// As the log line shows, the demo's ObjectSelecting handler cancels selection for Id 2, so
        /// clicking that object keeps a selected. A disabled object, and then a disabled CELL
        /// layer, block selection too. On the data-bound plan, the ENABLED column of the object row
        /// and then of the layer row does the same.
        /// </summary>
        [Fact]
        public void VetoedDisabledObjectAndDisabledLayerAreNotSelected()
        {
            using (Demo d = new Demo())
            {
                Rectangle a = d.Add(d.Array, 40, 40);
                Demo.ClickAt(d.Array, a);
                PlanObject aTwo = d.Array.addObject("CELL", "2", new Rectangle(100, 40, 20, 20));
                Demo.ClickAt(d.Array, aTwo.Rect);
                Assert.False(aTwo.Selected);
                Assert.True(Selected(d.Array, a));
                Assert.Contains("ObjectSelecting - CANCELED! Only for this object! Id: 2", d.Log);

                Rectangle b = d.Add(d.Array, 160, 40);
                PlanObject anOff = (PlanObject)d.Array.getObjectForXY(170, 50, false);
                anOff.Enabled = false;
                Demo.ClickAt(d.Array, b);
                Assert.False(anOff.Selected);
                anOff.Enabled = true;
                d.Array.getLayer("CELL").Enabled = false;
                Demo.ClickAt(d.Array, b);
                Assert.False(anOff.Selected);

                Rectangle r = d.Add(d.DB, 40, 40);
                d.DB.dataTableObject.Rows[0]["ENABLED"] = false;
                Demo.ClickAt(d.DB, r);
                Assert.False(Selected(d.DB, r));
                d.DB.dataTableObject.Rows[0]["ENABLED"] = true;
                d.DB.dataTableLayer.Rows[0]["ENABLED"] = false;
                Demo.ClickAt(d.DB, r);
                Assert.False(Selected(d.DB, r));
            }
        }

        /// <summary>
        /// Dragging from (50, 50) to (83, 71) moves the box by (33, 21), from (40, 40) to (73, 61).
        /// With grid alignment on, the same drag reaches (106, 82), which lands at (105, 80) on the
        /// 5-unit grid. Read-only mode ignores the drag. Alignment is still checked for the
        /// data-bound plan, so its (73, 61) becomes (70, 60), read back as doubles.
        /// </summary>
        [Fact]
        public void DraggingMovesABoxAlignedToTheGridUnlessReadOnly()
        {
            using (Demo d = new Demo())
            {
                d.Add(d.Array, 40, 40);
                Demo.Drag(d.Array, new Point(50, 50), new Point(83, 71));
                PlanObject anObject = (PlanObject)d.Array.getLayer("CELL")[0];
                Assert.Equal(new Rectangle(73, 61, 20, 20), anObject.Rect);
                Assert.Contains("ObjectMoving.", d.Log);
                Assert.Contains("ObjectMoved.", d.Log);

                d.Get<CheckBox>("checkBoxGridAlign").Checked = true;
                Demo.Drag(d.Array, new Point(83, 71), new Point(116, 92));
                Assert.Equal(new Rectangle(105, 80, 20, 20), anObject.Rect);

                d.Get<CheckBox>("checkBoxReadOnly").Checked = true;
                Demo.Drag(d.Array, new Point(115, 90), new Point(200, 200));
                Assert.Equal(new Rectangle(105, 80, 20, 20), anObject.Rect);

                d.Get<CheckBox>("checkBoxReadOnly").Checked = false;
                d.Add(d.DB, 40, 40);
                Demo.Drag(d.DB, new Point(50, 50), new Point(83, 71));
                DataGridViewRow aRow = d.Get<DataGridView>("dataGridViewObject").Rows[0];
                Assert.Equal(70.0, aRow.Cells["X"].Value);
                Assert.Equal(60.0, aRow.Cells["Y"].Value);
            }
        }

        /// <summary>
        /// Cancelling ObjectMoving stops the move. ObjectMoved still receives the proposed (73, 61,
        /// 20, 20), and cancelling it keeps the old rectangle.
        /// </summary>
        [Fact]
        public void MovingStopsWhenObjectMovingOrObjectMovedIsCanceled()
        {
            using (Demo d = new Demo())
            {
                Rectangle a = d.Add(d.Array, 40, 40);
                PlanObject anObject = (PlanObject)d.Array.getLayer("CELL")[0];
                PlanControl.ObjectMovingEventHandler aMoving = delegate(object s, object o, CancelEventArgs e) { e.Cancel = true; };
                d.Array.ObjectMoving += aMoving;
                Demo.Drag(d.Array, new Point(50, 50), new Point(83, 71));
                Assert.Equal(a, anObject.Rect);

                d.Array.ObjectMoving -= aMoving;
                Rectangle aProposed = Rectangle.Empty;
                d.Array.ObjectMoved += delegate(object s, object o, Rectangle r, CancelEventArgs e) { aProposed = r; e.Cancel = true; };
                Demo.Drag(d.Array, new Point(50, 50), new Point(83, 71));
                Assert.Equal(new Rectangle(73, 61, 20, 20), aProposed);
                Assert.Equal(a, anObject.Rect);
            }
        }

        /// <summary>
        /// A drag that starts off any object frames the rectangle between its end points, 51 by 31
        /// from (12, 13) to (63, 44), and clears the selection. With AlignToGridSelectedRectangle
        /// set, the corners go to (10, 10) and (60, 40), giving 50 by 30. A drag that does not move
        /// leaves the rectangle empty.
        /// </summary>
        [Fact]
        public void DraggingOnEmptyPlanFramesARectangleAndAClickClearsItAndTheSelection()
        {
            using (Demo d = new Demo())
            {
                Rectangle a = d.Add(d.Array, 100, 100);
                Demo.ClickAt(d.Array, a);
                Demo.Drag(d.Array, new Point(12, 13), new Point(63, 44));
                Assert.Equal(new Rectangle(12, 13, 51, 31), d.Array.SelectedRectangle);
                Assert.False(Selected(d.Array, a));

                d.Array.AlignToGridSelectedRectangle = true;
                Demo.Drag(d.Array, new Point(12, 13), new Point(63, 44));
                Assert.Equal(new Rectangle(10, 10, 50, 30), d.Array.SelectedRectangle);

                Demo.Drag(d.Array, new Point(12, 13), new Point(12, 13));
                Assert.True(d.Array.SelectedRectangle.IsEmpty);
            }
        }

        /// <summary>
        /// The second object at (560, 360) starts outside the visible area. Making its row current
        /// and pressing the find button scrolls it into view and marks only that row SELECTED.
        /// </summary>
        [Fact]
        public void FindOnPlanScrollsTheCurrentRowIntoViewAndSelectsIt()
        {
            using (Demo d = new Demo())
            {
                d.Add(d.DB, 40, 40);
                Rectangle aFar = d.Add(d.DB, 560, 360);
                DataGridView aGrid = d.Get<DataGridView>("dataGridViewObject");
                aGrid.CurrentCell = aGrid.Rows[1].Cells[0];
                Assert.False(d.DB.getActualClientRectangle().Contains(570, 370));

                d.Click("buttonFindDB");
                Assert.True(d.DB.getActualClientRectangle().Contains(570, 370));
                Assert.True((bool)d.DB.dataTableObject.Rows[1]["SELECTED"]);
                Assert.False((bool)d.DB.dataTableObject.Rows[0]["SELECTED"]);
            }
        }

        /// <summary>
        /// At zoom 2, control pixel (100, y) is plan point (50, y / 2), which the first status
        /// strip item shows on either plan.
        /// </summary>
        [Fact]
        public void StatusBarFollowsTheMouseInPlanUnits()
        {
            using (Demo d = new Demo())
            {
                d.Get<NumericUpDown>("numericUpDownZoom").Value = 2;
                foreach (PlanControl aPlan in new PlanControl[] { d.Array, d.DB })
                {
                    int y = aPlan == d.Array ? 60 : 80;
                    Demo.Mouse(aPlan, "Move", MouseButtons.None, new Point(100, y));
                    Assert.Equal("X:50 Y:" + y / 2, d.Get<StatusStrip>("statusStrip1").Items[0].Text);
                }
            }
        }
    }
}
