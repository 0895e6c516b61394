/*
 * Checks the plan's design-time support: the converters and modal editor a property grid finds on
 * its properties, the designer and property filtering a design surface applies, and how a
 * background image is painted. Editing plays the property grid's part. It is passed as both the
 * descriptor context and the service provider, so the editor's request for
 * IWindowsFormsEditorService comes back to it, and its ShowDialog answers the dialog itself, so
 * the tests need no user.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Galrivia.Plan;
using Galrivia.Plan.Design;
using Xunit;

namespace GalriviaPlan.Tests
{
    /// <summary>
    /// The design-time parts as a property grid and a design surface use them.
    /// </summary>
    public class DesignTests
    {
        /// <summary>
        /// What a property grid hands to an editor: the edited control, and a service that shows
        /// the editor's dialog and answers it with the dialog's own accept button.
        /// </summary>
        sealed class Editing : ITypeDescriptorContext, IWindowsFormsEditorService
        {
            public object Instance { get; set; }
            /// <summary>
            /// The last dialog passed to ShowDialog, kept so the test can inspect its type, result
            /// and controls after it has closed.
            /// </summary>
            public Form Shown;
            public IContainer Container { get { return null; } }
            public PropertyDescriptor PropertyDescriptor { get { return null; } }
            public bool OnComponentChanging() { return true; }
            public void OnComponentChanged() { }
            /// <summary>
            /// Only the editor service is offered; a request for any other service gets null.
            /// </summary>
            public object GetService(Type theType) { return theType == typeof(IWindowsFormsEditorService) ? this : null; }
            public void CloseDropDown() { }
            public void DropDownControl(Control theControl) { }

            /// <summary>
            /// Shows the dialog modally and clicks its accept button on the first Application.Idle
            /// event. If the dialog is still open on the 50th idle event, it is closed, so a dialog
            /// that ignores the click cannot hold the test forever.
            /// </summary>
            public DialogResult ShowDialog(Form theDialog)
            {
                Shown = theDialog;
                int anIdle = 0;
                EventHandler anAnswer = delegate
                {
                    if (anIdle++ == 0)
                        ((IButtonControl)theDialog.AcceptButton).PerformClick();
                    else if (anIdle == 50)
                        theDialog.Close();
                };
                // Removed in the finally block so the handler does not answer dialogs that later
                // tests show.
                Application.Idle += anAnswer;
                try { return theDialog.ShowDialog(); }
                finally { Application.Idle -= anAnswer; }
            }
        }

        /// <summary>
        /// Version converts to text built from the assembly version. Its editor is modal, returns
        /// the value unchanged and shows the About form, which closes with OK. Grid and Background
        /// convert to semicolon-separated summaries that expand into sub-properties. Setting Image
        /// from a converted file-name string leaves it null.
        /// </summary>
        [Fact]
        public void PropertyGridShowsVersionWithAboutGridAndBackgroundAndTextClearsImage()
        {
            using (Demo d = new Demo())
            {
                PropertyDescriptorCollection aProperties = TypeDescriptor.GetProperties(d.Array);
                string aVersion = "Plan component " + typeof(PlanControl).Assembly.GetName().Version;
                Assert.Equal(aVersion, aProperties["Version"].Converter.ConvertToString(aProperties["Version"].GetValue(d.Array)));

                Editing anEditing = new Editing { Instance = d.Array };
                UITypeEditor anEditor = (UITypeEditor)aProperties["Version"].GetEditor(typeof(UITypeEditor));
                Assert.Equal(UITypeEditorEditStyle.Modal, anEditor.GetEditStyle(anEditing));
                Assert.Equal(aVersion, anEditor.EditValue(anEditing, anEditing, aVersion));
                Assert.IsType<About>(anEditing.Shown);
                Assert.Equal(DialogResult.OK, anEditing.Shown.DialogResult);
                // The About form's control texts are joined, so the name and version are found
                // whichever control shows them.
                string aText = string.Join(" ", anEditing.Shown.Controls.Cast<Control>().Select(c => c.Text));
                Assert.Contains("Plan component", aText);
                Assert.Contains(typeof(PlanControl).Assembly.GetName().Version.ToString(), aText);

                TypeConverter aGrid = aProperties["Grid"].Converter;
                Assert.Equal("5;5; align:False; visible:True", aGrid.ConvertToString(d.Array.Grid));
                Assert.True(aGrid.GetPropertiesSupported());
                Assert.NotNull(aGrid.GetProperties(d.Array.Grid)["Align"]);
                TypeConverter aBackground = aProperties["Background"].Converter;
                Assert.Equal("600;400;", aBackground.ConvertToString(d.Array.Background));
                Assert.NotNull(aBackground.GetProperties(d.Array.Background)["Color"]);

                d.Array.Image = new Bitmap(2, 2);
                PropertyDescriptor anImage = aProperties["Image"];
                Assert.True(anImage.Converter.CanConvertFrom(typeof(string)));
                anImage.SetValue(d.Array, anImage.Converter.ConvertFromString("picture.png"));
                Assert.Null(d.Array.Image);
            }
        }

        /// <summary>
        /// Creating the plan through the designer host attaches PlanControlDesigner. After that,
        /// the inherited appearance and scrolling properties are absent from the component's
        /// properties while its own Grid remains.
        /// </summary>
        [Fact]
        public void DesignSurfaceHidesAppearanceAndScrollingProperties()
        {
            using (DesignSurface aSurface = new DesignSurface(typeof(Form)))
            {
                IDesignerHost aHost = (IDesignerHost)aSurface.GetService(typeof(IDesignerHost));
                IComponent aPlan = aHost.CreateComponent(typeof(PlanControlArray));
                Assert.IsType<PlanControlDesigner>(aHost.GetDesigner(aPlan));
                PropertyDescriptorCollection aProperties = TypeDescriptor.GetProperties(aPlan);
                foreach (string aName in new string[] { "BackColor", "ForeColor", "Font", "BackgroundImage", "AutoScroll" })
                    Assert.Null(aProperties[aName]);
                Assert.NotNull(aProperties["Grid"]);
            }
        }

        /// <summary>
        /// With a red 2 by 2 bitmap stretched as Image, plan point (302, 203) is expected red,
        /// while x 300, on a line of the 5-unit grid, stays light gray, so the grid is drawn over
        /// the image. At zoom 2, red is still expected at (602, 403).
        /// </summary>
        [Fact]
        public void ImageIsStretchedOverThePlanUnderTheGrid()
        {
            using (Demo d = new Demo())
            {
                Bitmap aRed = new Bitmap(2, 2);
                using (Graphics g = Graphics.FromImage(aRed))
                    g.Clear(Color.Red);
                d.Array.Image = aRed;
                Assert.Equal(Color.Red.ToArgb(), Demo.Pixel(d.Array, 302, 203));
                Assert.Equal(Color.LightGray.ToArgb(), Demo.Pixel(d.Array, 300, 203));

                d.Array.Zoom = 2;
                Assert.Equal(Color.Red.ToArgb(), Demo.Pixel(d.Array, 602, 403));
            }
        }
    }
}
