/*
 * Plan control that keeps its drawable objects in an ordered list of layers of PlanObject items.
 * It supplies the drawing, hit testing, selection and rectangle access that the PlanControl base
 * class reaches through overrides. Objects are added by layer id, and a missing layer is created
 * on demand. Drawing walks layers from last to first, while hit testing walks them from first to
 * last, so layer 0 is painted on top and also answers clicks first. Two events let callers skip or
 * follow the painting of single objects.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Galrivia.Plan
    {
    [ToolboxBitmap(typeof(PlanControlArray), "PlanControlArray.bmp")]
    public class PlanControlArray : PlanControl
        {
        //=======================================================
        private System.ComponentModel.Container components = null;

        //=======================================================
        private ArrayList layers = null;

        //=======================================================
        /// <summary>
        /// konstruktor
        /// </summary>
        public PlanControlArray()
            {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Layers starts empty with room for 100 entries and can be replaced through its
            // setter. Every method here casts its entries to PlanLayer, so any other kind of item
            // makes them throw.
            this.Layers = new ArrayList(100);
            }

        //=======================================================
        protected override void Dispose(bool disposing)
            {
            // Only a disposing call releases the component container; base disposal runs in both
            // cases.
            if (disposing)
                {
                if (components != null)
                    {
                    components.Dispose();
                    }
                }
            base.Dispose(disposing);
            }

        //=======================================================
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
            {
            this.components = new System.ComponentModel.Container();
            }
        #endregion

        //=======================================================
        public delegate void ObjectPaintingEventHandler
        (
        object theSender,
        PlanLayer theLayer,
        PlanObject theObject,
        double theZoom,
        System.Windows.Forms.PaintEventArgs e,
        System.ComponentModel.CancelEventArgs c
        );

        //=======================================================
        public delegate void ObjectPaintedEventHandler
        (
        object theSender,
        PlanLayer theLayer,
        PlanObject theObject,
        double theZoom,
        System.Windows.Forms.PaintEventArgs e
        );

        //=======================================================
        private ObjectPaintingEventHandler objectPainting = null;

        /// <summary>
        /// Handlers receive the layer, object, zoom and paint args before each object is drawn, and
        /// can set Cancel to skip drawing that object.
        /// </summary>
        [DefaultValue(null), Category("Appearance"), Bindable(true)]
        public event ObjectPaintingEventHandler ObjectPainting
            {
            // Synchronized locks the instance while a handler is combined into or removed from the
            // private delegate field.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { objectPainting += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { objectPainting -= value; }
            }

        //=======================================================
        private ObjectPaintedEventHandler objectPainted = null;

        /// <summary>
        /// Raised right after an object has been drawn, so it never fires for objects that a
        /// painting handler cancelled.
        /// </summary>
        [DefaultValue(null), Category("Appearance"), Bindable(true)]
        public event ObjectPaintedEventHandler ObjectPainted
            {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { objectPainted += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { objectPainted -= value; }
            }

        //=======================================================
        public override void DrawObjects(System.Windows.Forms.PaintEventArgs e, double theZoom)
            //-------------------------------------------------------
            {
            // Reverse order: the last layer is drawn first and layer 0 last, so lower indexes
            // cover higher ones. Hidden layers and hidden objects are skipped entirely and raise
            // no events.
            for (int ix = Layers.Count - 1; ix >= 0; ix--)
                {
                PlanLayer aLayer = (PlanLayer)Layers[ix];

                if (!aLayer.Visible) continue;
                for (int iy = aLayer.Count - 1; iy >= 0; iy--)
                    {
                    PlanObject aObject = (PlanObject)aLayer[iy];
                    if (!aObject.Visible) continue;

                    if (this.objectPainting != null)
                        {
                        // A fresh, uncancelled args object is made for each object, so a cancel
                        // never carries over to the next object.
                        CancelEventArgs anArgs = new System.ComponentModel.CancelEventArgs(false);

                        this.objectPainting(this, aLayer, aObject, theZoom, e, anArgs);

                        // When several handlers are attached they all share these args, so the
                        // Cancel value left by the last handler decides.
                        if (anArgs.Cancel) continue;
                        }

                    aObject.Draw(e, theZoom);

                    if (this.objectPainted != null)
                        {
                        this.objectPainted(this, aLayer, aObject, theZoom, e);
                        }
                    }
                }
            }

        //===============================================================
        /// <summary>
        /// pridat vrstvu
        /// </summary>
        /// <param name="theId">in id vrstvy</param>
        public PlanLayer addLayer(string theId)
            //-------------------------------------------------        
            {
            // Each new layer starts with capacity 100. Ids are not checked for duplicates, so a
            // second layer with the same id is appended, but getLayer only ever finds the first
            // one.
            PlanLayer aLayer = new PlanLayer(100);

            aLayer.Id = theId;

            this.Layers.Add(aLayer);

            return aLayer;
            }

        //===============================================================
        /// <summary>
        /// ziskat vrstvu podle id
        /// </summary>
        /// <param name="theId">in id vrstvy></param>        
        public PlanLayer getLayer(string theId)
            //-------------------------------------------------                    
            {
            foreach (PlanLayer aLayer in this.Layers)
                {
                // Returns the first layer in list order whose Id equals theId, or null when none
                // does.
                if (aLayer.Id.Equals(theId)) return aLayer;
                }
            return null;
            //-------------------------------------------------                    
            }

        //=======================================================
        [Browsable(false)]
        public ArrayList Layers
            {
            get { return layers; }
            set { layers = value; }
            }

        //=======================================================
        public PlanObject addObject(string theLayerId, string theObjectId, System.Drawing.Rectangle theRectangle)
            {
            //-------------------------------------------------                    
            PlanLayer aLayer = this.getLayer(theLayerId);
            // Example: addObject("walls", "w1", rect) on an empty control creates layer "walls"
            // and puts w1 in it, and a later call with "walls" reuses that layer.
            if (aLayer == null) aLayer = this.addLayer(theLayerId);

            PlanObject aObject = new PlanObject(theObjectId, theRectangle);

            aLayer.Add(aObject);

            return aObject;
            //-------------------------------------------------                        
            }

        //=======================================================
        public override object getObjectForXY(int theX, int theY, bool theOnlyEnabled)
            //-------------------------------------------------                            
            {
            // Layers are tried in list order and the first hit wins, which matches drawing, where
            // layer 0 is painted last and so lies on top.
            foreach (PlanLayer aLayer in this.Layers)
                {

                if (!aLayer.Visible) continue;
                // With theOnlyEnabled set, a disabled layer hides all of its objects from the hit
                // test, even enabled ones.
                if (theOnlyEnabled && !aLayer.Enabled) continue;
                PlanObject aObject = aLayer.getPlanObjectForXY(theX, theY, theOnlyEnabled);
                if (aObject != null) return aObject;
                }
            return null;
            //-------------------------------------------------                        
            }

        //=======================================================
        public void setAllSelected(bool theSelected)
            //-------------------------------------------------                            
            {
            foreach (PlanLayer aLayer in this.Layers)
                {
                aLayer.setAllSelected(theSelected);
                }
            //-------------------------------------------------                        
            }

        //=======================================================
        internal override bool setSelectedObject(object theObject, bool theSelected, bool theDeselectOthers)
            {
            // Only an enabled PlanObject that OnObjectSelecting accepts gets changed; in every
            // other case nothing happens and false is returned.
            PlanObject anObject = theObject as PlanObject;
            if (anObject != null)
                {
                if (isObjectEnabled(theObject))
                    {
                    if (OnObjectSelecting(theObject))
                        {
                        // Other objects are cleared before the target is set, so deselecting with
                        // theDeselectOthers leaves nothing selected.
                        if (theDeselectOthers)
                            setAllSelected(false);
                        anObject.Selected = theSelected;

                        if (anObject.Selected)
                            {
                            Rectangle anObjectRect = getRectangleForObject(anObject);
                            Rectangle aClientRect = getActualClientRectangle();
                            // If a newly selected object lies wholly outside the visible client
                            // area, findPoint is called with its top-left corner; an object that
                            // is already partly visible is left as it is.
                            if (Rectangle.Intersect(anObjectRect, aClientRect) == Rectangle.Empty)
                                findPoint(anObjectRect.X, anObjectRect.Y);

                            }

                        // The object's Selected flag is already set here, and the base class
                        // result becomes the return value.
                        return base.setSelectedObject(theObject, theSelected, theDeselectOthers);
                        }
                    }
                }

            return false;
            }

        //=======================================================
        public override Rectangle getRectangleForObject(object theObject)
            {
            PlanObject anObject = theObject as PlanObject;
            if (anObject != null)
                return anObject.Rect;
            // Input that is not a PlanObject gives Rectangle.Empty, just as isObjectSelected and
            // isObjectEnabled give false for it.
            return Rectangle.Empty;
            }

        //=======================================================
        internal override void setRectangleForObject(object theObject, Rectangle theRectangle)
            {
            PlanObject anObject = theObject as PlanObject;
            if (anObject != null)
                {
                anObject.Rect = theRectangle;
                }
            }

        //=======================================================
        public override bool isObjectSelected(object theObject)
            {
            PlanObject anObject = theObject as PlanObject;
            if (anObject != null)
                return anObject.Selected;
            return false;
            }

        //=======================================================
        public override bool isObjectEnabled(object theObject)
            {
            PlanObject anObject = theObject as PlanObject;
            if (anObject != null)
                return anObject.Enabled;
            return false;
            }

        //=======================================================
        public void Clear()
            {
            // Removes every layer and all of its objects at once, so addObject will create layers
            // afresh for any id.
            this.Layers.Clear();
            }
        //=======================================================
        }
    //===========================================================
    }
