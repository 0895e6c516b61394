/*
 * Holds a grid's cell size, visibility and snap flag, and raises PlanGridChanged when a property
 * setter changes one of them. Draw paints the grid lines scaled by a zoom factor. The alignment
 * helpers snap coordinates down to multiples of the cell size when Align is set. The static
 * helpers take the grid as a parameter and tolerate null, and the instance overloads pass this to
 * them. The Size, Point and Rectangle forms all reduce to the X and Y helpers.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Galrivia.Plan.Design;

namespace Galrivia.Plan
{
    [TypeConverter(typeof(PlanGridConverter))]
    public class PlanGrid
    {
        #region Constructors

        public PlanGrid()
        { }

        /// <summary>
        /// Visible and Align keep their field defaults here, true and false.
        /// </summary>
        public PlanGrid(int theWidth, int theHeight): this()
        {
            size = new Size(theWidth, theHeight);
        }

        /// <summary>
        /// Chains through the size constructor, so the size is set first; constructors assign
        /// fields directly, so no change event fires during construction.
        /// </summary>
        public PlanGrid(bool theAlign, Size theSize, bool theVisible): this(theSize.Width, theSize.Height)
        {
            visible = theVisible;
            align = theAlign;
        }

        #endregion

        #region Events

        /// <summary>
        /// Backing delegate for PlanGridChanged; it is null until a handler is added, which
        /// OnPlanGridChanged checks for.
        /// </summary>
        private EventHandler planGridChangedEvent;

        [
        Category("Plan"),
        DefaultValue((string)null),
        Bindable(true)
        ]
        public event EventHandler PlanGridChanged
        {
            add
            {
                planGridChangedEvent += value;
            }
            remove
            {
                planGridChangedEvent -= value;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Cell size in unzoomed units, 40 by 40 by default. Draw scales it by the zoom, and the
        /// align helpers use each dimension only when it is positive.
        /// </summary>
        protected Size size = new Size(40, 40);

        public Size Size
        {
            get
            {
                return size;
            }
            set
            {
                if (size == value)
                    return;

                size = value;

                OnPlanGridChanged();
            }
        }

        protected bool visible = true;

        public bool Visible
        {
            get
            {
                return visible;
            }
            set
            {
                if (visible == value)
                    return;

                visible = value;

                OnPlanGridChanged();
            }
        }

        protected bool align = false;

        public bool Align
        {
            get
            {
                return align;
            }
            set
            {
                if (align == value)
                    return;

                align = value;

                OnPlanGridChanged();
            }
        }

        protected Pen gridPen = new Pen(Brushes.LightGray);

        /// <summary>
        /// Pen and GridPen share gridPen. This setter raises PlanGridChanged even when the same pen
        /// is assigned again, while GridPen's setter returns early on the same reference.
        /// </summary>
        public Pen Pen
        {
            get
            {
                return gridPen;
            }
            set
            {
                gridPen = value;

                OnPlanGridChanged();
            }
        }

        [
        Browsable(false)
        ]
        public Pen GridPen
        {
            get
            {
                return gridPen;
            }
            set
            {
                if (gridPen == value)
                    return;

                gridPen = value;

                OnPlanGridChanged();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Draws column and row lines from the origin over a theWidth by theHeight area, with
        /// everything scaled by theZoom. Nothing is drawn when the grid is hidden.
        /// </summary>
        public virtual void Draw(PaintEventArgs e, double theZoom, int theWidth, int theHeight)
        {
            if (!Visible)
                return;

            // Example: with theWidth 500 and zoom 1.5, lines reach 750; a 40-wide cell steps by
            // 60, so columns fall at 0, 60, ..., 720.
            int theZoomedWidth = (int) (theWidth * theZoom);
            int theZoomedHeight = (int) (theHeight * theZoom);
            double theZoomedColumnWidth = (Size.Width * theZoom);
            double theZoomedRowHeight = (Size.Height * theZoom);

            // A zoomed cell under 2 pixels stops drawing, which also keeps the loops from stepping
            // by zero or a negative amount. The positions x and y stay doubles and are truncated
            // only per line, so a 13.2 step gives lines at 0, 13, 26, 39 rather than at multiples
            // of 13.
            if (theZoomedColumnWidth < 2 || theZoomedRowHeight < 2)
                return;

            // столбцы
            for (double x = 0; x < theZoomedWidth; x += theZoomedColumnWidth)
                e.Graphics.DrawLine(GridPen, (int)x, 0, (int)x, theZoomedHeight);

            // строки
            for (double y = 0; y < theZoomedHeight; y += theZoomedRowHeight)
                e.Graphics.DrawLine(GridPen, 0, (int)y, theZoomedWidth, (int)y);
        }

        /// <summary>
        /// Snaps down by integer division: 95 with width 40 gives 80, and -95 gives -80, toward
        /// zero. The value comes back unchanged when the grid is null, Align is off or the width is
        /// not positive, which avoids dividing by zero.
        /// </summary>
        public static int alignToGridX(PlanGrid theGrid, int theValue)
        {
            if (theGrid != null && theGrid.Align && theGrid.size.Width > 0)
                return theValue / theGrid.size.Width * theGrid.size.Width;

            return theValue;
        }

        /// <summary>
        /// Same rule as alignToGridX, applied with the cell height.
        /// </summary>
        public static int alignToGridY(PlanGrid theGrid, int theValue)
        {
            if (theGrid != null && theGrid.Align && theGrid.size.Height > 0)
                return theValue / theGrid.size.Height * theGrid.size.Height;

            return theValue;
        }

        public static Size alignToGrid(PlanGrid theGrid, Size theValue)
        {
            return new Size(alignToGridX(theGrid, theValue.Width), alignToGridY(theGrid, theValue.Height));
        }

        public static Point alignToGrid(PlanGrid theGrid, Point theValue)
        {
            return new Point(alignToGridX(theGrid, theValue.X), alignToGridY(theGrid, theValue.Y));
        }

        /// <summary>
        /// Location and size are snapped separately: x 95 and width 50 with cell 40 become x 80 and
        /// width 40, so the right edge moves from 145 to 120.
        /// </summary>
        public static Rectangle alignToGrid(PlanGrid theGrid, Rectangle theValue)
        {
            return new Rectangle(alignToGrid(theGrid, theValue.Location), alignToGrid(theGrid, theValue.Size));
        }

        /// <summary>
        /// The instance forms delegate to the static helpers with this grid.
        /// </summary>
        public int alignToGridX(int theValue)
        {
            return alignToGridX(this, theValue);
        }

        public int alignToGridY(int theValue)
        {
            return alignToGridY(this, theValue);
        }

        public Size alignToGrid(Size theValue)
        {
            return alignToGrid(this, theValue);
        }

        public Point alignToGrid(Point theValue)
        {
            return alignToGrid(this, theValue);
        }

        public Rectangle alignToGrid(Rectangle theValue)
        {
            return alignToGrid(this, theValue);
        }

        /// <summary>
        /// Setters call this only after updating the field, so handlers read the new value.
        /// </summary>
        protected virtual void OnPlanGridChanged()
        {
            if (planGridChangedEvent != null)
            {
                planGridChangedEvent(this, new EventArgs());
            }
        }

        #endregion
    }
}
