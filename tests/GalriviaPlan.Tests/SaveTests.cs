/*
 * Presses the demo's save buttons on both plans and checks the results. For Save to image, it
 * checks the preview form's image. For Save to file, it checks the written file's format, size and
 * pixels, and that Cancel writes nothing. Each button opens a modal form, which the handler given
 * to Demo.Click reads and closes, or fills in.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Galrivia.Plan;
using PlanDemoApplication;
using Xunit;

namespace GalriviaPlan.Tests
{
    /// <summary>
    /// "Save to image" and "Save to file" on both plans of the demo.
    /// </summary>
    public class SaveTests
    {
        /// <summary>
        /// A colour counts as dark when its channels sum below 200, which separates the box's
        /// outline from the points expected to be light.
        /// </summary>
        static bool Dark(Color c)
        {
            return c.R + c.G + c.B < 200;
        }

        [Fact]
        public void SaveToImagePreviewsTheWholePlanOrTheFramedRectangle()
        {
            using (Demo d = new Demo())
                foreach (string aPlan in new string[] { "", "DB" })
                {
                    PlanControl aControl = aPlan == "" ? (PlanControl)d.Array : d.DB;
                    d.Add(aControl, 40, 40);
                    Bitmap aPreview = null;
                    Action<Form> aLook = delegate(Form f)
                    {
                        // The preview image is copied before the form closes, so its pixels can
                        // still be read afterwards.
                        aPreview = new Bitmap(((Form2)f).pictureBox1.Image);
                        f.Close();
                    };

                    d.Click("buttonSaveToGraphics" + aPlan, aLook);
                    Assert.Equal(new Size(600, 400), aPreview.Size);
                    Assert.True(Dark(aPreview.GetPixel(40, 50)));
                    Assert.False(Dark(aPreview.GetPixel(45, 50)));

                    // 60 x 60 plan units fill the 600 x 400 preview: ten times wider, 6.67 times higher.
                    Demo.Drag(aControl, new Point(30, 30), new Point(90, 90));
                    d.Click("buttonSaveToGraphics" + aPlan, aLook);
                    // Plan x 40 maps to (40 - 30) * 10 = 100 and y 50 to (50 - 30) * 6.67 ≈ 133,
                    // which is the box's left edge. Preview x 85 maps back to plan x 38.5, left of
                    // the box.
                    Assert.True(Dark(aPreview.GetPixel(100, 133)));
                    Assert.False(Dark(aPreview.GetPixel(85, 133)));
                }
        }

        [Fact]
        public void SaveToFileWritesTheChosenImageFormatAndCancelWritesNothing()
        {
            // A fresh folder keeps the file count exact. The finally block deletes it with its
            // files even when an assertion fails.
            string aFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(aFolder);
            try
            {
                using (Demo d = new Demo())
                {
                    d.Add(d.Array, 40, 40);
                    d.Add(d.DB, 40, 40);
                    foreach (var aCase in new[] {
                        new { Button = "buttonSaveToFile", Name = "a.gif", Format = ImageFormat.Gif },
                        new { Button = "buttonSaveToFileDB", Name = "b.jpg", Format = ImageFormat.Jpeg },
                        new { Button = "buttonSaveToFileDB", Name = "c.bmp", Format = ImageFormat.Bmp } })
                    {
                        string aFile = Path.Combine(aFolder, aCase.Name);
                        d.Click(aCase.Button, delegate(Form f)
                        {
                            // The file name goes into the empty ComboBox of exactly that type, and
                            // Save is pressed. The file's extension is expected to choose the
                            // written format.
                            f.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.Text == "").Text = aFile;
                            f.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
                        });
                        using (Image anImage = Image.FromFile(aFile))
                        {
                            Assert.Equal(aCase.Format.Guid, anImage.RawFormat.Guid);
                            Assert.Equal(new Size(600, 400), anImage.Size);
                            Assert.True(Dark(((Bitmap)anImage).GetPixel(40, 50)));
                        }
                    }

                    // Cancel must add no file, so the folder still holds only the three files
                    // written above.
                    d.Click("buttonSaveToFile", f => f.Controls.OfType<Button>().First(b => b.Text == "Cancel").PerformClick());
                    Assert.Equal(3, Directory.GetFiles(aFolder).Length);
                }
            }
            finally
            {
                Directory.Delete(aFolder, true);
            }
        }
    }
}
