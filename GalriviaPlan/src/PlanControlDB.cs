using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace Galrivia.Plan
{
	/// <summary>
	/// Database connected control for plans.
	/// </summary>
	[ToolboxBitmap(typeof(PlanControlDB), "PlanControlDB.bmp")]
	public class PlanControlDB : PlanControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Layer and object tables are related by T_OBJECT.ID_LAYER referencing T_LAYER.ID. Updates
		/// and deletes cascade, so changing or removing a layer ID carries over to, or removes,
		/// that layer's objects.
		/// </summary>
		public System.Data.DataSet dataSet;								//Dataset
		public DataTable dataTableLayer;									//Layertable
		private DataColumn dataColumn1;
		private DataColumn dataColumn2;
		public DataTable dataTableObject;									//Objecttable
		private DataColumn dataColumn3;
		private DataColumn dataColumn4;
		private DataColumn dataColumn5;
		private DataColumn dataColumn6;
		private DataColumn dataColumn7;
		private DataColumn dataColumn8;
		private DataColumn dataColumn9;
		private DataColumn dataColumn10;
		/// <summary>
		/// The three methods that read these views overwrite dataViewObject.RowFilter, and drawing
		/// overwrites both sorts. Any reader sees whatever filter and sort were set last.
		/// </summary>
		public DataView dataViewLayer;										//Layerview
		public DataView dataViewObject;										//Objectview
		/// <summary>
		/// Structure of the paintingevent.
		/// </summary>
		/// <param name="theSender"></param>
		/// <param name="theDataRow"></param>
		/// <param name="theZoom"></param>
		/// <param name="e"></param>
		/// <param name="c"></param>
		public delegate void ObjectPaintingEventHandler(object theSender, DataRowView theDataRow, double theZoom, PaintEventArgs e, System.ComponentModel.CancelEventArgs c);
		/// <summary>
		/// Structure of the paintedevent.
		/// </summary>
		/// <param name="theSender"></param>
		/// <param name="theDataRow"></param>
		/// <param name="theZoom"></param>
		/// <param name="e"></param>
		public delegate void ObjectPaintedEventHandler(object theSender, DataRowView theDataRow, double theZoom, PaintEventArgs e);
		private DataColumn dataColumn12;
		private DataColumn dataColumn11;
		private DataColumn dataColumn13;
		private DataColumn dataColumn14;
		private DataColumn dataColumn15;
		private DataColumn dataColumn16;
		private DataColumn dataColumn17;
		private DataColumn dataColumn18;
		/// <summary>
		/// Information, if autoredrawing should take place.
		/// </summary>
		protected bool autoRefresh = false;
		/// <summary>
		/// Filled only through the event accessors below.
		/// </summary>
		private PlanControlDB.ObjectPaintingEventHandler objectPainting = null;			//Paintingevent
		private PlanControlDB.ObjectPaintedEventHandler objectPainted = null;			//Paintedevent

		/// <summary>
		/// Simple init.
		/// </summary>
		public PlanControlDB()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Set only after InitializeComponent, so any ListChanged raised while the views are
			// wired up sees false and does not call Refresh.
			autoRefresh = true;
		}

		/// <summary>
		/// Releasing of ressources.
		/// </summary>
		/// <param name="disposing">true if den managed ressources again are to be released otherwise false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// ID, ID_LAYER, VISIBLE, ENABLED, SELECTED, X, Y, W and H disallow null, and the (bool)
		/// and (double) casts elsewhere rely on that. TAG, BOOKMARK and SORT_ORDER may be null. ID
		/// columns keep the default string type, which the (string) casts assume.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlanControlDB));
			this.dataSet = new System.Data.DataSet();
			this.dataTableLayer = new System.Data.DataTable();
			this.dataColumn1 = new System.Data.DataColumn();
			this.dataColumn2 = new System.Data.DataColumn();
			this.dataColumn12 = new System.Data.DataColumn();
			this.dataTableObject = new System.Data.DataTable();
			this.dataColumn3 = new System.Data.DataColumn();
			this.dataColumn4 = new System.Data.DataColumn();
			this.dataColumn5 = new System.Data.DataColumn();
			this.dataColumn6 = new System.Data.DataColumn();
			this.dataColumn7 = new System.Data.DataColumn();
			this.dataColumn8 = new System.Data.DataColumn();
			this.dataColumn9 = new System.Data.DataColumn();
			this.dataColumn10 = new System.Data.DataColumn();
			this.dataColumn11 = new System.Data.DataColumn();
			this.dataViewLayer = new System.Data.DataView();
			this.dataViewObject = new System.Data.DataView();
			this.dataColumn13 = new System.Data.DataColumn();
			this.dataColumn14 = new System.Data.DataColumn();
			this.dataColumn15 = new System.Data.DataColumn();
			this.dataColumn16 = new System.Data.DataColumn();
			this.dataColumn17 = new System.Data.DataColumn();
			this.dataColumn18 = new System.Data.DataColumn();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataSet)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataTableLayer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataTableObject)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewLayer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewObject)).BeginInit();
			this.SuspendLayout();
			// 
			// dataSet
			// 
			this.dataSet.Relations.AddRange(new System.Data.DataRelation[] {
																		  new System.Data.DataRelation("Relation1", "T_LAYER", "T_OBJECT", new string[] {
																																			 "ID"}, new string[] {
																																									   "ID_LAYER"}, false)});
			this.dataSet.Tables.AddRange(new System.Data.DataTable[] {
																		  this.dataTableLayer,
																		  this.dataTableObject});
			// 
			// dataTableLayer
			// 
			this.dataTableLayer.Columns.AddRange(new System.Data.DataColumn[] {
																				  this.dataColumn1,
																				  this.dataColumn2,
																				  this.dataColumn12,
																				  this.dataColumn16,
																				  this.dataColumn17,
																				  this.dataColumn18});
			this.dataTableLayer.Constraints.AddRange(new System.Data.Constraint[] {
																					  new System.Data.UniqueConstraint("Constraint1", new string[] {
																																					   "ID"}, true)});
			this.dataTableLayer.PrimaryKey = new DataColumn[] {
															  this.dataColumn1};
			this.dataTableLayer.TableName = "T_LAYER";
			// 
			// dataColumn1
			// 
			this.dataColumn1.AllowDBNull = false;
			this.dataColumn1.ColumnName = "ID";
			// 
			// dataColumn2
			// 
			this.dataColumn2.AllowDBNull = false;
			this.dataColumn2.ColumnName = "VISIBLE";
			this.dataColumn2.DataType = typeof(bool);
			// 
			// dataColumn12
			// 
			this.dataColumn12.AllowDBNull = false;
			this.dataColumn12.ColumnName = "ENABLED";
			this.dataColumn12.DataType = typeof(bool);
			// 
			// dataTableObject
			// 
			this.dataTableObject.Columns.AddRange(new System.Data.DataColumn[] {
																				  this.dataColumn3,
																				  this.dataColumn4,
																				  this.dataColumn5,
																				  this.dataColumn6,
																				  this.dataColumn7,
																				  this.dataColumn8,
																				  this.dataColumn9,
																				  this.dataColumn10,
																				  this.dataColumn11,
																				  this.dataColumn13,
																				  this.dataColumn14,
																				  this.dataColumn15});
			this.dataTableObject.Constraints.AddRange(new System.Data.Constraint[] {
																					   new System.Data.UniqueConstraint("Constraint1", new string[] {
																																						"ID"}, true),
																					   new System.Data.ForeignKeyConstraint("Relation1", "T_LAYER", new string[] {
																																									  "ID"}, new string[] {
																																																  "ID_LAYER"}, System.Data.AcceptRejectRule.None, System.Data.Rule.Cascade, System.Data.Rule.Cascade)});
			this.dataTableObject.PrimaryKey = new DataColumn[] {
															   this.dataColumn3};
			this.dataTableObject.TableName = "T_OBJECT";
			// 
			// dataColumn3
			// 
			this.dataColumn3.AllowDBNull = false;
			this.dataColumn3.ColumnName = "ID";
			// 
			// dataColumn4
			// 
			this.dataColumn4.AllowDBNull = false;
			this.dataColumn4.ColumnName = "ID_LAYER";
			// 
			// dataColumn5
			// 
			this.dataColumn5.AllowDBNull = false;
			this.dataColumn5.ColumnName = "VISIBLE";
			this.dataColumn5.DataType = typeof(bool);
			// 
			// dataColumn6
			// 
			this.dataColumn6.AllowDBNull = false;
			this.dataColumn6.ColumnName = "SELECTED";
			this.dataColumn6.DataType = typeof(bool);
			// 
			// dataColumn7
			// 
			this.dataColumn7.AllowDBNull = false;
			this.dataColumn7.Caption = "X";
			this.dataColumn7.ColumnName = "X";
			this.dataColumn7.DataType = typeof(double);
			// 
			// dataColumn8
			// 
			this.dataColumn8.AllowDBNull = false;
			this.dataColumn8.ColumnName = "Y";
			this.dataColumn8.DataType = typeof(double);
			// 
			// dataColumn9
			// 
			this.dataColumn9.AllowDBNull = false;
			this.dataColumn9.ColumnName = "W";
			this.dataColumn9.DataType = typeof(double);
			// 
			// dataColumn10
			// 
			this.dataColumn10.AllowDBNull = false;
			this.dataColumn10.ColumnName = "H";
			this.dataColumn10.DataType = typeof(double);
			// 
			// dataColumn11
			// 
			this.dataColumn11.AllowDBNull = false;
			this.dataColumn11.ColumnName = "ENABLED";
			this.dataColumn11.DataType = typeof(bool);
			// 
			// dataViewLayer
			// 
			this.dataViewLayer.Table = this.dataTableLayer;
			this.dataViewLayer.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.dataViewLayer_ListChanged);
			// 
			// dataViewObject
			// 
			this.dataViewObject.Table = this.dataTableObject;
			this.dataViewObject.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.dataViewObject_ListChanged);
			// 
			// dataColumn13
			// 
			this.dataColumn13.ColumnName = "TAG";
			this.dataColumn13.DataType = typeof(int);
			// 
			// dataColumn14
			// 
			this.dataColumn14.ColumnName = "BOOKMARK";
			// 
			// dataColumn15
			// 
			this.dataColumn15.ColumnName = "SORT_ORDER";
			this.dataColumn15.DataType = typeof(int);
			// 
			// dataColumn16
			// 
			this.dataColumn16.ColumnName = "TAG";
			this.dataColumn16.DataType = typeof(int);
			// 
			// dataColumn17
			// 
			this.dataColumn17.ColumnName = "BOOKMARK";
			// 
			// dataColumn18
			// 
			this.dataColumn18.ColumnName = "SORT_ORDER";
			this.dataColumn18.DataType = typeof(int);
			// 
			// PlanControlDB
			// 
			this.SelectedObjects = ((System.Collections.ArrayList)(resources.GetObject("$this.SelectedObjects")));
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataSet)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataTableLayer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataTableObject)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewLayer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewObject)).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Building layers.
		/// </summary>
		/// <param name="e">Eventobject.</param>
		/// <param name="theDataRow">layerdatarow.</param>
		/// <param name="theZoom">Zoomfactor.</param>
		internal virtual void drawLayer(PaintEventArgs e, DataRowView theDataRow, double theZoom)
		{
			if (theDataRow == null) return;

			// A row begun with AddNew and not yet ended can still hold DBNull in non-null columns.
			// The (bool) cast below would throw on it.
			if (theDataRow.IsNew) return;

			// A hidden layer draws none of its objects. Quotes in the ID are doubled for the
			// filter, so A'1 becomes 'A''1' and stays one literal.
			if (!((bool)theDataRow["VISIBLE"])) return;

			//getting objectview for this layer
			this.dataViewObject.RowFilter=" ID_LAYER = '" + ((string)theDataRow["ID"]).Replace("'", "''") + "'";
 
			// sorting
			this.dataViewObject.Sort="SORT_ORDER";
 
			//building all objects of this layer
			foreach (DataRowView vObject in this.dataViewObject)
			{
				// Objects draw in ascending SORT_ORDER, so a higher value paints over lower ones.
				drawObject(e, vObject, theZoom);
			}

		}

		/// <summary>
		/// Building objects.
		/// </summary>
		/// <param name="e">Eventobject.</param>
		/// <param name="theDataRow">Rowview of the tableview.</param>
		/// <param name="theZoom">Zoomfactor.</param>
		internal virtual void drawObject(PaintEventArgs e, DataRowView theDataRow, double theZoom)
		{
			if (theDataRow == null) return;

			// Skipped for the same reason as in drawLayer: a pending AddNew row may still hold
			// DBNull.
			if (theDataRow.IsNew) return;

			if (!((bool)theDataRow["VISIBLE"])) return;

			// Plan units are scaled to pixels and truncated toward zero. For example, X=10.7 at
			// zoom 1.5 gives 16.05 and then 16.
			int vX = (int)((double)theDataRow["X"]*theZoom);
			int vY = (int)((double)theDataRow["Y"]*theZoom);
			int vW = (int)((double)theDataRow["W"]*theZoom);
			int vH = (int)((double)theDataRow["H"]*theZoom);
			Rectangle vObjectRect = new Rectangle(vX, vY, vW, vH);

			//visible?
			if (!e.ClipRectangle.IntersectsWith(vObjectRect)) return;

			//implementation of paintingevents
			if (objectPainting != null)
			{
				
				// A fresh argument per object, so a cancel affects only this object.
				System.ComponentModel.CancelEventArgs vE = new System.ComponentModel.CancelEventArgs(false);
				// All handlers share vE, so the value of Cancel after the last handler runs
				// decides. A cancelled object gets no fill, no border and no ObjectPainted call.
				objectPainting(this, theDataRow, theZoom, e, vE);
		
				if( vE.Cancel == true )
				{
					return;
				}
			}

			//fill it depending on selection
			object v=theDataRow["SELECTED"];
			// Fill comes before the border so the border stays visible over it.
			if (v is  System.DBNull == false)
			{
				if ((bool)v == true)
					e.Graphics.FillRectangle(Brushes.LightBlue, vObjectRect);
			}
			//border
			e.Graphics.DrawRectangle(Pens.Black, vObjectRect);

			//implementation of painted-events
			if(objectPainted != null)
			{
				// Runs only for objects that were not cancelled, after the default fill and
				// border.
				objectPainted(this, theDataRow, theZoom, e); 
			}
		}

		/// <summary>
		/// Paints of all planelements.
		/// </summary>
		/// <param name="e">Eventobject.</param>
		/// <param name="theZoom">Zoomvalue.</param>
		public override void DrawObjects( PaintEventArgs e, double theZoom )
		{
	 
			//sorting layers
			this.dataViewLayer.Sort="SORT_ORDER";
 
			// Layers paint in ascending SORT_ORDER, so objects of later layers cover those of
			// earlier ones.
			foreach( DataRowView vLayer in this.dataViewLayer)
			{
				drawLayer(e, vLayer, theZoom);
			}
		}

		/// <summary>
		/// Returning planobject under stated position.
		/// </summary>
		/// <param name="theX">x-pos.</param>
		/// <param name="theY">y-pos.</param>
		/// <param name="theOnlyEnabled">true if only enabled objects .</param>
		/// <param name="theLayerDataRow">active layer.</param>
		/// <returns>PlanObject if found or null.</returns>
		public virtual DataRowView getObjectForXYForLayer(int theX, int theY, bool theOnlyEnabled, DataRowView theLayerDataRow)
		{
			//getting objectview for this layer
			this.dataViewObject.RowFilter=" ID_LAYER = '" + ((string)theLayerDataRow["ID"]).Replace("'", "''") + "'";
 
			// Coordinates are unscaled plan units, unlike drawObject. The first match in the
			// view's current order is returned. theLayerDataRow must not be null.
			foreach (DataRowView vObject in this.dataViewObject)
			{
				if (!((bool)vObject["VISIBLE"]))
				{
					continue;
				}
				if (theOnlyEnabled)
				{
					if (!((bool)vObject["ENABLED"])) continue;
				}
				//testing position
				int vX = (int)((double)vObject["X"]);
				int vY = (int)((double)vObject["Y"]);
				int vW = (int)((double)vObject["W"]);
				int vH = (int)((double)vObject["H"]);
				// Bounds are strict, so edges don't hit. X=10 with W=20 hits only x from 11 to 29,
				// and a zero width never hits.
				if (theX > vX && theX < vX+vW && theY > vY && theY < vY+vH)
				{
					return vObject;
				}
			}

			return null;
		}

		/// <summary>
		/// Returning planobject under stated position.
		/// </summary>
		/// <param name="theX">x-pos.</param>
		/// <param name="theY">y-pos.</param>
		/// <param name="theOnlyEnabled">true if only enabled objects .</param>
		/// <returns>PlanObject if found or null.</returns>
		public override object getObjectForXY(int theX, int theY, bool theOnlyEnabled)
		{
			DataRowView vReturn = null;

			// The first visible layer in the view's current order that yields a hit wins. Disabled
			// layers are skipped only when theOnlyEnabled is set.
			foreach (DataRowView vLayer in this.dataViewLayer)
			{
				//only visible
				if (!((bool)vLayer["VISIBLE"])) continue;
				//enabled
				if (theOnlyEnabled)
				{
					if (!((bool)vLayer["ENABLED"])) continue;
				}

				vReturn = this.getObjectForXYForLayer(theX, theY, theOnlyEnabled, vLayer);
				//found object
				if (vReturn != null) return vReturn;
			}

			return null;
		}

		/// <summary>
		/// Setting of selection states for all planelements.
		/// </summary>
		/// <param name="theSelected">true for selecting.</param>
		public void setAllSelected(bool theSelected)
		{
			// Covers every layer in the view, hidden and disabled ones included.
			foreach (DataRowView vLayer in this.dataViewLayer)
			{
				//getting objectview for this layer
				this.dataViewObject.RowFilter=" ID_LAYER = '" + ((string)vLayer["ID"]).Replace("'", "''") + "'";
 
				foreach (DataRowView vObject in this.dataViewObject)
				{
					// Rows that already hold the value are left alone, which avoids a row change
					// and, with AutoRefresh, a call to Refresh for each of them.
					if (!theSelected.Equals((bool)vObject["SELECTED"]))
						vObject["SELECTED"] = theSelected;
				}
			}
		}

		/// <summary>
		/// Setting current selectionstate of planelements.
		/// </summary>
		/// <param name="theObject">Affected planelement.</param>
		/// <param name="theSelected">true if to select otherwise false.</param>
		/// <param name="theDeselectOthers">true if to deselect other planelements.</param>
		/// <returns>Always true, as generally is presumed that the states are to be modified.</returns>
		internal override bool setSelectedObject(object theObject, bool theSelected, bool theDeselectOthers)
		{
			// Returns false for non-row objects, disabled objects, or when OnObjectSelecting
			// declines. Otherwise it returns the base result.
			DataRowView theDataRow = theObject as DataRowView;

			if (theDataRow != null)
			{
				if (isObjectEnabled(theObject))
				{
					if (OnObjectSelecting(theObject))
					{

						// Others are cleared first so that this row's new state is not undone by
						// the sweep.
						if (theDeselectOthers)
							setAllSelected(false);

						theDataRow["SELECTED"] = theSelected;

						if (theSelected)
						{
 
							Rectangle vObjectRectangle = getRectangleForObject(theDataRow);
							Rectangle vActualClientRectangle = getActualClientRectangle();

							// scroll to object if it is not visible to the user
							if (Rectangle.Intersect(vObjectRectangle, vActualClientRectangle) == Rectangle.Empty)
							{
								// Brings the object's top-left corner into view when the object
								// does not overlap the visible area at all.
								findPoint(vObjectRectangle.X, vObjectRectangle.Y);
							}
						}
						return base.setSelectedObject(theObject, theSelected, theDeselectOthers);
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Determining surrounding rectangle of the planelement.
		/// </summary>
		/// <param name="theObject">Affected planelement.</param>
		/// <returns>The calculated rectangle.</returns>
		public override Rectangle getRectangleForObject(object theObject)
		{
			DataRowView theDataRow = theObject as DataRowView;
			// Truncates plan units, so 3.9 becomes 3. Non-row input gives Rectangle.Empty.
			if (theDataRow != null) return new Rectangle((int)(double)theDataRow["X"], (int)(double)theDataRow["Y"], (int)(double)theDataRow["W"], (int)(double)theDataRow["H"]);
			else return Rectangle.Empty;
		}

		/// <summary>
		/// Setting surrounding rectangle of the planelement.
		/// </summary>
		/// <param name="theObject">Affected planelement.</param>
		/// <param name="theRectangle">New loctation.</param>
		internal override void setRectangleForObject(object theObject, Rectangle theRectangle)
		{
			DataRowView theDataRow = theObject as DataRowView;
			if (theDataRow != null)
			{
				// The double columns receive the int values. Each assignment is its own row change
				// and, with AutoRefresh, its own call to Refresh.
				theDataRow["X"] = theRectangle.Left;
				theDataRow["Y"] = theRectangle.Top;
				theDataRow["W"] = theRectangle.Width;
				theDataRow["H"] = theRectangle.Height;
			}
		}

		public override bool isObjectSelected(object theObject)
		{
			DataRowView theDataRow = theObject as DataRowView;
			if (theDataRow != null) return (bool)theDataRow["SELECTED"];
			else return false;
		}

		public override bool isObjectEnabled(object theObject)
		{
			DataRowView theDataRow = theObject as DataRowView;
			if (theDataRow != null) return (bool)theDataRow["ENABLED"];
			else return false;
		}

		//Properties
		[Bindable(true), Category("Data")]
		/// <summary>
		/// DataSet that contains all informations.
		/// </summary>
		public System.Data.DataSet PlanDataSet
		{
			get
			{
				return dataSet;
			}
		}

		[Category("Plan")]
		[Bindable(true)]
		/// <summary>
		/// Toggle to determine if to automatically redraw if a dataset has been changed..
		/// </summary>
		public bool AutoRefresh
		{
			get
			{
				return autoRefresh; 
			}
			// Takes effect on the next list change. Setting it does not redraw.
			set
			{
				autoRefresh = value;

			}
		}

		[Category("Appearance")]
		[Bindable(true)]
		[DefaultValue((string) null)]
		/// <summary>
		/// Event for the painting of the planelements.
		/// </summary>
		public event ObjectPaintingEventHandler ObjectPainting
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] 
			add
			{
				// Synchronized makes add and remove lock on this control, so concurrent
				// subscriptions cannot lose a handler.
				objectPainting += value;

			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] 
			remove
			{
				objectPainting -= value;
			}
		}

		[Category("Appearance")]
		[Bindable(true)]
		[DefaultValue((string) null)]
		/// <summary>
		/// Event after painting a planelement.
		/// </summary>
		public event ObjectPaintedEventHandler ObjectPainted
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] 
			add
			{
				objectPainted += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] 

			remove
			{
				objectPainted -= value;
			}
		}

		private void dataViewLayer_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
		{
			// Refresh marks the plan for repainting on every list change while autoRefresh is set.
			if (autoRefresh)
				this.Refresh();
		}

		private void dataViewObject_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
		{
			if (autoRefresh)
				this.Refresh();
		}
	}
}
