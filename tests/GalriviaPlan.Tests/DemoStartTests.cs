using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace GalriviaPlan.Tests
{
    public class DemoStartTests
    {
        [Fact]
        public void WindowOpensWithBothPlansEmpty()
        {
            using (Demo d = new Demo())
            {
                Assert.Equal("Galrivia.Plan.PlanControlArray Objects:0", d.Get<GroupBox>("groupBoxArray").Text);
                Assert.Equal("Galrivia.Plan.PlanControlDB Objects:0", d.Get<GroupBox>("groupBoxDB").Text);
                Bitmap b = Demo.Shot(d.Array);
                Assert.Equal(new Size(600, 400), b.Size);
                Assert.Equal(Color.White.ToArgb(), b.GetPixel(2, 2).ToArgb());
                Assert.Equal(Color.LightGray.ToArgb(), b.GetPixel(5, 2).ToArgb());
            }
        }
    }
}
