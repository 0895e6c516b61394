using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Galrivia.Plan.Design;

namespace Galrivia.Plan
{
    /// <summary>
    /// Base of the plan controls: paints the background, image, grid and objects on a zoomable,
    /// scrollable plan and turns the mouse into selecting and moving. Points and rectangles
    /// handed to the subclasses are in plan units, that is unzoomed.
    /// </summary>
    [Designer(typeof(PlanControlDesigner))]
    public class PlanControl : UserControl
    {
        #region Delegates

        public delegate void PaintingEventHandler(object theSender, double theZoom, PaintEventArgs e, CancelEventArgs c);

        public delegate void ObjectSelectingEventHandler(object theSender, object theObject, CancelEventArgs e);

        public delegate void ObjectSelectedEventHandler(object theSender, object theObject);

        public delegate void ObjectMovingEventHandler(object theSender, object theObject, CancelEventArgs e);

        public delegate void ObjectMovedEventHandler(object theSender, object theObject, Rectangle theNewRectangle, CancelEventArgs e);

        #endregion

        #region Events

        /// <summary>
        /// Raised after the grid is drawn; Cancel skips the drawing of the objects.
        /// </summary>
        [Category("Plan")]
        public event PaintingEventHandler Painting;

        [Category("Plan")]
        public event ObjectSelectingEventHandler ObjectSelecting;

        [Category("Plan")]
        public event ObjectSelectedEventHandler ObjectSelected;

        [Category("Plan")]
        public event ObjectMovingEventHandler ObjectMoving;

        [Category("Plan")]
        public event ObjectMovedEventHandler ObjectMoved;

        #endregion

        #region Constructors

        /// <summary>
        /// The plan is painted on this box, sized to the zoomed plan; the control scrolls it.
        /// </summary>
        protected PictureBox pictureBox;

        public PlanControl()
        {
            pictureBox = new PictureBox();
            pictureBox.Location = new Point(0, 0);
            pictureBox.Paint += new PaintEventHandler(pictureBox_Paint);
            pictureBox.MouseDown += new MouseEventHandler(pictureBox_MouseDown);
            pictureBox.MouseMove += new MouseEventHandler(pictureBox_MouseMove);
            pictureBox.MouseUp += new MouseEventHandler(pictureBox_MouseUp);
            Grid = new PlanGrid();
            Background = new PlanBackground();
            Controls.Add(pictureBox);
            AutoScroll = true;
        }

        #endregion

        #region Properties

        private double zoom = 1.0;

        [Category("Plan"), DefaultValue(1.0)]
        public double Zoom
        {
            get { return zoom; }
            set
            {
                zoom = value;
                resizePlan();
            }
        }

        private PlanGrid grid;

        [Category("Plan")]
        public PlanGrid Grid
        {
            get { return grid; }
            set
            {
                if (grid != null)
                    grid.PlanGridChanged -= new EventHandler(plan_Changed);
                grid = value;
                grid.PlanGridChanged += new EventHandler(plan_Changed);
                Refresh();
            }
        }

        private PlanBackground background;

        [Category("Plan")]
        public PlanBackground Background
        {
            get { return background; }
            set
            {
                if (background != null)
                    background.PlanBackgroundChanged -= new EventHandler(plan_Changed);
                background = value;
                background.PlanBackgroundChanged += new EventHandler(plan_Changed);
                resizePlan();
            }
        }

        private Image image;

        /// <summary>
        /// Drawn over the background, stretched to the plan's size.
        /// </summary>
        [Category("Plan"), DefaultValue(null), TypeConverter(typeof(PlanImageConverter))]
        public Image Image
        {
            get { return image; }
            set
            {
                image = value;
                Refresh();
            }
        }

        [Category("Plan"), Editor(typeof(VersionEditor), typeof(UITypeEditor))]
        public string Version
        {
            get { return String.Format("{0} {1}", "Plan component", typeof(PlanControl).Assembly.GetName().Version); }
            // The editor only shows About and hands the same text back.
            set { }
        }

        private ObjectSelectMode objectSelectMode = ObjectSelectMode.SingleSelect;

        [Category("Plan"), DefaultValue(ObjectSelectMode.SingleSelect)]
        public ObjectSelectMode ObjectSelectMode
        {
            get { return objectSelectMode; }
            set { objectSelectMode = value; }
        }

        private bool readOnly = false;

        /// <summary>
        /// Objects can still be selected, but not moved.
        /// </summary>
        [Category("Plan"), DefaultValue(false)]
        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; }
        }

        private ArrayList selectedObjects = new ArrayList();

        [Browsable(false)]
        public ArrayList SelectedObjects
        {
            get { return selectedObjects; }
            set
            {
                if (value == null)
                    value = new ArrayList();
                selectedObjects = value;
                Refresh();
            }
        }

        /// <summary>
        /// The first selected object or null. Setting an object selects it alone, null clears the
        /// selection.
        /// </summary>
        [Browsable(false)]
        public object SelectedObject
        {
            get { return selectedObjects.Count > 0 ? selectedObjects[0] : null; }
            set
            {
                if (value != null)
                {
                    setSelectedObject(value, true, true);
                    return;
                }
                foreach (object theObject in selectedObjects.ToArray())
                    setSelectedObject(theObject, false, false);
            }
        }

        private Rectangle selectedRectangle = Rectangle.Empty;

        /// <summary>
        /// The rectangle last dragged on empty plan, in plan units; empty when none was drawn.
        /// </summary>
        [Category("Plan")]
        public Rectangle SelectedRectangle
        {
            get { return selectedRectangle; }
            set
            {
                selectedRectangle = value;
                Refresh();
            }
        }

        private bool alignToGridSelectedRectangle = false;

        [Category("Plan"), DefaultValue(false)]
        public bool AlignToGridSelectedRectangle
        {
            get { return alignToGridSelectedRectangle; }
            set { alignToGridSelectedRectangle = value; }
        }

        #endregion

        #region Coordinates

        public static Rectangle getZoomedRectangle(Rectangle theRectangle, double theZoom)
        {
            return new Rectangle((int)(theRectangle.X * theZoom), (int)(theRectangle.Y * theZoom),
                (int)(theRectangle.Width * theZoom), (int)(theRectangle.Height * theZoom));
        }

        /// <summary>
        /// A zoomed pixel value in plan units.
        /// </summary>
        public int getActualInt(int theValue)
        {
            return (int)(theValue / zoom);
        }

        public int getActualWidth()
        {
            return background.Size.Width;
        }

        public int getActualHeight()
        {
            return background.Size.Height;
        }

        /// <summary>
        /// The part of the plan in view, in plan units.
        /// </summary>
        public Rectangle getActualClientRectangle()
        {
            return new Rectangle(getActualInt(-AutoScrollPosition.X), getActualInt(-AutoScrollPosition.Y),
                getActualInt(ClientSize.Width), getActualInt(ClientSize.Height));
        }

        /// <summary>
        /// Scrolls so that the plan point is in the middle of the view, as far as the plan allows.
        /// </summary>
        public void findPoint(int theX, int theY)
        {
            AutoScrollPosition = new Point((int)(theX * zoom) - ClientSize.Width / 2, (int)(theY * zoom) - ClientSize.Height / 2);
        }

        #endregion

        #region Objects

        /// <summary>
        /// Draws the objects; overridden by the subclasses.
        /// </summary>
        public virtual void DrawObjects(PaintEventArgs e, double theZoom)
        {
        }

        public virtual object getObjectForXY(int theX, int theY, bool theOnlyEnabled)
        {
            return null;
        }

        public virtual Rectangle getRectangleForObject(object theObject)
        {
            return Rectangle.Empty;
        }

        public virtual bool isObjectSelected(object theObject)
        {
            return false;
        }

        public virtual bool isObjectEnabled(object theObject)
        {
            return false;
        }

        internal virtual void setRectangleForObject(object theObject, Rectangle theRectangle)
        {
        }

        /// <summary>
        /// Called by the subclasses once the object's own state is set: keeps SelectedObjects up
        /// to date, raises ObjectSelected and redraws.
        /// </summary>
        internal virtual bool setSelectedObject(object theObject, bool theSelected, bool theDeselectOthers)
        {
            if (theDeselectOthers)
                selectedObjects.Clear();
            selectedObjects.Remove(theObject);
            if (theSelected)
                selectedObjects.Add(theObject);

            if (ObjectSelected != null)
                ObjectSelected(this, theObject);

            Refresh();
            return true;
        }

        /// <summary>
        /// Raises ObjectSelecting; false when a handler cancels the change.
        /// </summary>
        protected bool OnObjectSelecting(object theObject)
        {
            CancelEventArgs c = new CancelEventArgs(false);
            if (ObjectSelecting != null)
                ObjectSelecting(this, theObject, c);
            return !c.Cancel;
        }

        #endregion

        #region Painting

        private bool painting = false;

        /// <summary>
        /// Marks the plan for repainting, so that a view filter set by the caller holds until it
        /// is done. Calls made while the plan is painted, such as the list changes of
        /// PlanControlDB's views, are ignored.
        /// </summary>
        public override void Refresh()
        {
            if (!painting)
                pictureBox.Invalidate();
        }

        /// <summary>
        /// Draws the plan's area theSourceRectangle (plan units) into theDestinationRectangle, as
        /// the screen shows it.
        /// </summary>
        public void Draw(PaintEventArgs e, Rectangle theDestinationRectangle, Rectangle theSourceRectangle)
        {
            Graphics g = e.Graphics;
            GraphicsState theState = g.Save();
            g.SetClip(theDestinationRectangle);
            g.TranslateTransform(theDestinationRectangle.X, theDestinationRectangle.Y);
            g.ScaleTransform((float)theDestinationRectangle.Width / theSourceRectangle.Width,
                (float)theDestinationRectangle.Height / theSourceRectangle.Height);
            g.TranslateTransform(-theSourceRectangle.X, -theSourceRectangle.Y);
            drawPlan(new PaintEventArgs(g, theSourceRectangle), 1.0);
            g.Restore(theState);
        }

        /// <summary>
        /// Writes the plan's area theRectangle (plan units) to an image file; .gif and .jpg give
        /// those formats, any other name a bitmap.
        /// </summary>
        public void saveGraphicsToFile(string theFileName, Rectangle theRectangle)
        {
            ImageFormat theFormat = ImageFormat.Bmp;
            string theExtension = Path.GetExtension(theFileName).ToLower();
            if (theExtension == ".gif")
                theFormat = ImageFormat.Gif;
            else if (theExtension == ".jpg")
                theFormat = ImageFormat.Jpeg;

            using (Bitmap theBitmap = new Bitmap(theRectangle.Width, theRectangle.Height))
            {
                using (Graphics g = Graphics.FromImage(theBitmap))
                    Draw(new PaintEventArgs(g, Rectangle.Empty), new Rectangle(Point.Empty, theRectangle.Size), theRectangle);
                theBitmap.Save(theFileName, theFormat);
            }
        }

        private void drawPlan(PaintEventArgs e, double theZoom)
        {
            painting = true;
            try
            {
                background.Draw(e, theZoom);
                if (image != null)
                    e.Graphics.DrawImage(image, getZoomedRectangle(new Rectangle(Point.Empty, background.Size), theZoom));
                grid.Draw(e, theZoom, background.Size.Width, background.Size.Height);

                CancelEventArgs c = new CancelEventArgs(false);
                if (Painting != null)
                    Painting(this, theZoom, e, c);
                if (!c.Cancel)
                    DrawObjects(e, theZoom);
            }
            finally
            {
                painting = false;
            }
        }

        private void pictureBox_Paint(object sender, PaintEventArgs e)
        {
            drawPlan(e, zoom);
            // The selection rectangle and a moved object's new place are marks on the screen only.
            if (!selectedRectangle.IsEmpty)
                ControlPaint.DrawFocusRectangle(e.Graphics, getZoomedRectangle(selectedRectangle, zoom));
            if (!movedRectangle.IsEmpty)
                ControlPaint.DrawFocusRectangle(e.Graphics, getZoomedRectangle(movedRectangle, zoom));
        }

        /// <summary>
        /// Keeps the plan at its zoomed size, also when the form scales its controls.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            pictureBox.Size = getZoomedRectangle(new Rectangle(Point.Empty, background.Size), zoom).Size;
            base.OnLayout(e);
        }

        private void resizePlan()
        {
            PerformLayout();
            Refresh();
        }

        private void plan_Changed(object sender, EventArgs e)
        {
            resizePlan();
        }

        #endregion

        #region Mouse

        private Point mouseDownPoint;
        private bool selectingRectangle = false;
        private object movedObject = null;
        private Rectangle movedRectangle = Rectangle.Empty;

        private void pictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            mouseDownPoint = new Point(getActualInt(e.X), getActualInt(e.Y));
            object theObject = getObjectForXY(mouseDownPoint.X, mouseDownPoint.Y, true);
            if (theObject == null)
            {
                SelectedObject = null;
                SelectedRectangle = Rectangle.Empty;
                selectingRectangle = true;
                return;
            }

            if (objectSelectMode == ObjectSelectMode.MultiSelect && (Control.ModifierKeys & Keys.Control) == Keys.Control)
                setSelectedObject(theObject, !isObjectSelected(theObject), false);
            else if (objectSelectMode != ObjectSelectMode.None)
                setSelectedObject(theObject, true, true);

            if (!readOnly && isObjectSelected(theObject))
                movedObject = theObject;
        }

        private void pictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            OnMouseMove(e);
            if (e.Button != MouseButtons.Left)
                return;

            Point thePoint = new Point(getActualInt(e.X), getActualInt(e.Y));
            if (selectingRectangle)
            {
                SelectedRectangle = Rectangle.FromLTRB(Math.Min(mouseDownPoint.X, thePoint.X), Math.Min(mouseDownPoint.Y, thePoint.Y),
                    Math.Max(mouseDownPoint.X, thePoint.X), Math.Max(mouseDownPoint.Y, thePoint.Y));
                return;
            }
            if (movedObject == null || thePoint == mouseDownPoint)
                return;

            if (movedRectangle.IsEmpty)
            {
                // ObjectMoving is raised once, when the drag starts.
                CancelEventArgs c = new CancelEventArgs(false);
                if (ObjectMoving != null)
                    ObjectMoving(this, movedObject, c);
                if (c.Cancel)
                {
                    movedObject = null;
                    return;
                }
            }
            movedRectangle = getRectangleForObject(movedObject);
            movedRectangle.Offset(thePoint.X - mouseDownPoint.X, thePoint.Y - mouseDownPoint.Y);
            Refresh();
        }

        private void pictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            if (selectingRectangle)
            {
                selectingRectangle = false;
                Rectangle theRectangle = selectedRectangle;
                if (alignToGridSelectedRectangle)
                    theRectangle = new PlanGrid(true, grid.Size, false).alignToGrid(theRectangle);
                if (theRectangle.Width == 0 || theRectangle.Height == 0)
                    theRectangle = Rectangle.Empty;
                SelectedRectangle = theRectangle;
            }

            if (!movedRectangle.IsEmpty)
            {
                Rectangle theNewRectangle = grid.alignToGrid(movedRectangle);
                CancelEventArgs c = new CancelEventArgs(false);
                if (ObjectMoved != null)
                    ObjectMoved(this, movedObject, theNewRectangle, c);
                if (!c.Cancel)
                    setRectangleForObject(movedObject, theNewRectangle);
                movedRectangle = Rectangle.Empty;
                Refresh();
            }
            movedObject = null;
        }

        #endregion
    }
}
