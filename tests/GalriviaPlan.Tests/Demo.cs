using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Galrivia.Plan;
using PlanDemoApplication;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GalriviaPlan.Tests
{
    /// <summary>
    /// The demo's Form1 shown as its start shows it, with what a user does to it: clicks, the
    /// mouse on a plan, Ctrl, the answer to a dialog, and what the screen then shows.
    /// </summary>
    sealed class Demo : IDisposable
    {
        public readonly Form1 Form = new Form1();

        public Demo()
        {
            Form.Show();
            Application.DoEvents();
        }

        public T Get<T>(string theName) where T : Control
        {
            return (T)Form.Controls.Find(theName, true)[0];
        }

        public PlanControlArray Array { get { return Get<PlanControlArray>("PlanControlArray1"); } }

        public PlanControlDB DB { get { return Get<PlanControlDB>("PlanControlDB1"); } }

        public string Log { get { return string.Join("\n", Get<ListBox>("listBoxEventLog").Items.Cast<object>()); } }

        public void Click(string theName)
        {
            Control c = Get<Control>(theName);
            c.GetType().GetMethod("PerformClick").Invoke(c, null);
            Application.DoEvents();
        }

        /// <summary>
        /// Clicks theName; theAnswer gets the modal dialog that this opens and must close it.
        /// </summary>
        public void Click(string theName, Action<Form> theAnswer)
        {
            bool answered = false;
            EventHandler anIdle = delegate
            {
                Form aDialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
                if (answered || aDialog == null)
                    return;
                answered = true;
                theAnswer(aDialog);
            };
            Application.Idle += anIdle;
            try { Click(theName); }
            finally { Application.Idle -= anIdle; }
            Assert.True(answered);
        }

        /// <summary>
        /// Adds an object with the plan's "Add object" button and puts it at theX, theY.
        /// </summary>
        public Rectangle Add(PlanControl thePlan, int theX, int theY)
        {
            if (thePlan == Array)
            {
                Click("buttonAdd");
                PlanLayer aCells = Array.getLayer("CELL");
                ((PlanObject)aCells[aCells.Count - 1]).Rect = new Rectangle(theX, theY, 20, 20);
            }
            else
            {
                Click("buttonAddDB");
                DataTable aTable = DB.dataTableObject;
                aTable.Rows[aTable.Rows.Count - 1]["X"] = theX;
                aTable.Rows[aTable.Rows.Count - 1]["Y"] = theY;
            }
            return new Rectangle(theX, theY, 20, 20);
        }

        public static PictureBox Plan(PlanControl thePlan)
        {
            return (PictureBox)thePlan.Controls[0];
        }

        /// <summary>
        /// What the plan shows on the screen.
        /// </summary>
        public static Bitmap Shot(PlanControl thePlan)
        {
            PictureBox p = Plan(thePlan);
            Bitmap b = new Bitmap(p.Width, p.Height);
            p.DrawToBitmap(b, new Rectangle(Point.Empty, p.Size));
            return b;
        }

        public static int Pixel(PlanControl thePlan, int theX, int theY)
        {
            using (Bitmap b = Shot(thePlan))
                return b.GetPixel(theX, theY).ToArgb();
        }

        /// <summary>
        /// The left button goes down at theFrom, moves on to theTo and is released there; points
        /// are pixels of the plan on the screen.
        /// </summary>
        public static void Drag(PlanControl thePlan, Point theFrom, Point theTo)
        {
            Mouse(thePlan, "Down", MouseButtons.Left, theFrom);
            if (theTo != theFrom)
                Mouse(thePlan, "Move", MouseButtons.Left, theTo);
            Mouse(thePlan, "Up", MouseButtons.Left, theTo);
        }

        public static void ClickAt(PlanControl thePlan, Rectangle theObject)
        {
            Point aCenter = new Point(theObject.X + theObject.Width / 2, theObject.Y + theObject.Height / 2);
            Drag(thePlan, aCenter, aCenter);
        }

        public static void Mouse(PlanControl thePlan, string theEvent, MouseButtons theButton, Point thePixel)
        {
            typeof(Control).GetMethod("OnMouse" + theEvent, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Plan(thePlan), new object[] { new MouseEventArgs(theButton, 1, thePixel.X, thePixel.Y, 0) });
        }

        /// <summary>
        /// Holds or releases Ctrl as Mono's X11 driver records it for Control.ModifierKeys.
        /// </summary>
        public static void Ctrl(bool theDown)
        {
            const BindingFlags all = BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
            object aKeyboard = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUIX11").GetField("Keyboard", all).GetValue(null);
            byte[] aTable = (byte[])aKeyboard.GetType().GetField("key_state_table", all).GetValue(aKeyboard);
            aTable[(int)Keys.ControlKey] = (byte)(theDown ? 0x80 : 0);
        }

        public void Dispose()
        {
            Form.Dispose();
        }
    }
}
