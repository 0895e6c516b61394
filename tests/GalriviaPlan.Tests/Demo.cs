using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Galrivia.Plan;
using PlanDemoApplication;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GalriviaPlan.Tests
{
    /// <summary>
    /// The demo's Form1 shown as its start shows it, with what a user does to it: clicks,
    /// typing, mouse on a plan, and what the screen then shows.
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

        public void Click(string theName)
        {
            Control c = Get<Control>(theName);
            c.GetType().GetMethod("PerformClick").Invoke(c, null);
            Application.DoEvents();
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

        public static void Mouse(PlanControl thePlan, string theEvent, MouseButtons theButton, Point thePixel)
        {
            typeof(Control).GetMethod("OnMouse" + theEvent, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Plan(thePlan), new object[] { new MouseEventArgs(theButton, 1, thePixel.X, thePixel.Y, 0) });
        }

        public void Dispose()
        {
            Form.Dispose();
        }
    }
}
