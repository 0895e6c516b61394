using System;
using System.Collections;

namespace Galrivia.Plan
{
	/// <summary>
	///	Class that contains layer informations (German: Ebenen).
	/// </summary>
	public class PlanLayer: ArrayList, IComparable
	{
		//Public variables
		/// <summary>
		/// Only visible layers will be shown.
		/// </summary>
		public bool	Visible;
		/// <summary>
		/// Only enabled layers will be considered within the selection (German: Auswahl).
		/// </summary>
		public bool	Enabled;
		/// <summary>
		/// Unique identifikation.
		/// </summary>
		public string Id;
		/// <summary>
		/// For a variable purpose.
		/// </summary>
		public int Tag;
		/// <summary>
		/// For a variable purpose (German: Lesezeichen).
		/// </summary>
		public string Bookmark;
		/// <summary>
		/// Determining the buildorder, if order is necessary (German: Display-Reihenfolge).
		/// </summary>
		public int SortOrder;

		/// <summary>
		/// Standardconstructor.
		/// </summary>
		public PlanLayer() : base()
		{
			// A new layer starts visible and enabled, with empty Id and Bookmark.
			Visible = true;
			Enabled = true;
			Id ="";
			Tag= 0;
			Bookmark="";
			SortOrder = 0;
		}

		/// <summary>
		/// Constructor with specification of initial capacity.
		/// </summary>
		/// <param name="capacity">Initialcapacity.</param>
		public PlanLayer(int capacity) : base(capacity)
		{
			Visible = true;
			Enabled = true;
			Id ="";
			Tag= 0;
			Bookmark="";
			SortOrder = 0;
		}

		/// <summary>
		/// Constructor for the arrayinitialisation with elements of another collection (German: collection)
		/// </summary>
		/// <param name="c">Collection with these elements.</param>
		public PlanLayer(System.Collections.ICollection c) : base(c)
		{
			Visible = true;
			Enabled = true;
			Id ="";
			Bookmark="";
		}

		/// <summary>
		/// Orders by descending SortOrder. With this at 1 and other at 3 the result is positive, so
		/// Sort places the higher value first. Non-layers compare equal.
		/// </summary>
		public virtual int CompareTo(object other)
		{
			if (other is PlanLayer)
			{
				return ((PlanLayer)other).SortOrder.CompareTo(this.SortOrder);
			}
			return 0;
		}

		/// <summary>
		/// Searching one planelement (German: Planelement).
		/// </summary>
		/// <param name="theId">Unique identification of the planelement.</param>
		/// <returns>null if nothing is found.</returns>
		public PlanObject getPlanObject(string theId)
		{
			// Case-sensitive. The first match wins when IDs repeat. Every element must be a
			// PlanObject with a non-null Id.
			foreach(PlanObject o in this)
			{
				if( o.Id.Equals(theId))
					return o;
			}
			return null;
		}

		/// <summary>
		/// Deleting a planelement (German: Planelement).
		/// </summary>
		/// <param name="theId">Unique identification.</param>
		public void deletePlanObject(string theId)
		{
			// An unknown ID passes null to Remove, which removes nothing unless the list holds a
			// null entry.
			PlanObject o = this.getPlanObject(theId);
			this.Remove(o);
		}

		/// <summary>
		/// Deleting a planelement (German: Planelement).
		/// </summary>
		/// <param name="theObject">Planlement object.</param>
		public void deletePlanObject(PlanObject theObject)
		{
			// Removes only the first occurrence.
			this.Remove(theObject);
		}

		/// <summary>
		/// Searching a planelement (German: Planelement) at a certain position.
		/// </summary>
		/// <param name="theX">x-pos.</param>
		/// <param name="theY">y-pos.</param>
		/// <param name="theOnlyEnabled">Toggle if to consider only enabled planelements.</param>
		/// <returns>null if nothing is found.</returns>
		public PlanObject getPlanObjectForXY(int theX, int theY, bool theOnlyEnabled)
		{
			foreach(PlanObject o in this)
			{
				if(theOnlyEnabled)
				{
					if (!o.Enabled) continue;
				}
				// Edges do not count. Hidden objects are found too; only Enabled filters.
				if(o.Rect.Left < theX && theX < o.Rect.Right && o.Rect.Top < theY && theY < o.Rect.Bottom)
					return o;
			}
			return null;
		}

		/// <summary>
		/// Searching a planelement (German: Planelement) at a certain position.
		/// </summary>
		/// <param name="theX">x-pos.</param>
		/// <param name="theY">y-pos.</param>
		/// <returns>null if nothing is found.</returns>
		public PlanObject getPlanObjectForXY(int theX, int theY)
		{
			return this.getPlanObjectForXY(theX, theY, false);
		}

		/// <summary>
		/// Setting the selectionstate of all planelements.
		/// </summary>
		/// <param name="theSelected">true if to select.</param>
		public void setAllSelected(bool theSelected)
		{
			foreach(PlanObject o in this)
			{
				o.Selected = theSelected;
			}
		}

		/// <summary>
		/// Setting Tag of all planelements.
		/// </summary>
		/// <param name="theTag">New Tag.</param>
		public void setAllTag(int theTag)
		{
			foreach(PlanObject o in this)
			{
				o.Tag = theTag;
			}
		}

		/// <summary>
		/// Searching planelements with certain Tag.
		/// </summary>
		/// <param name="theTag">New Tag.</param>
		/// <returns>All planelements found.</returns>
		public System.Collections.ICollection getPlanObjectsForTag(int theTag)
		{
			// 100 is only the starting capacity. The result is a new list, so changing it leaves
			// the layer untouched.
			System.Collections.ArrayList A = new System.Collections.ArrayList(100);
			foreach(PlanObject o in this)
			{
				if (o.Tag == theTag) A.Add(o);
			}
			return A;
		}

		/// <summary>
		/// Setting Bookmark of all planelements.
		/// </summary>
		/// <param name="theBookmark">New Bookmark.</param>
		public void setAllBookmark(string theBookmark)
		{
			foreach(PlanObject o in this)
			{
				o.Bookmark = theBookmark;
			}
		}

		/// <summary>
		/// Searching planelements with certain Bookmark .
		/// </summary>
		/// <param name="theBookmark">New Bookmark .</param>
		/// <returns>All planelements found.</returns>
		public System.Collections.ICollection getPlanObjectsForBookmark(string theBookmark)
		{
			System.Collections.ArrayList A = new System.Collections.ArrayList(100);
			foreach(PlanObject o in this)
			{
				// A null theBookmark matches nothing. Each element's Bookmark must be non-null.
				if (o.Bookmark.Equals(theBookmark)) A.Add(o);
			}
			return A;
		}

		/// <summary>
		/// Searching and selecting a planelement (German: Planelement) at a certain position.
		/// </summary>
		/// <param name="theX">x-pos.</param>
		/// <param name="theY">y-pos.</param>
		/// <param name="theOnlyEnabled">Toggle if to consider only enabled planelements.</param>
		/// <returns>null if nothing is found.</returns>
		public PlanObject getAndSelectPlanObjectForXY(int theX, int theY, bool theOnlyEnabled)
		{
			// Deselection covers only this layer. A miss leaves the current selection unchanged.
			PlanObject vObject = getPlanObjectForXY(theX, theY, theOnlyEnabled);
			if (vObject != null)
			{
				//deselect all
				setAllSelected(false);
				//set selection
				vObject.Selected = true;
			}
			return vObject;
		}

		/// <summary>
		/// Searching and selecting a planelement (German: Planelement) at a certain position.
		/// </summary>
		/// <param name="theX">x-pos.</param>
		/// <param name="theY">y-pos.</param>
		/// <returns>null if nothing is found.</returns>
		public PlanObject getAndSelectPlanObjectForXY(int theX, int theY)
		{
			return this.getAndSelectPlanObjectForXY(theX, theY, false);
		}

		/// <summary>
		/// Searching for the selected planelement (German: Planelement).
		/// </summary>
		/// <returns>null if nothing is found.</returns>
		public PlanObject getSelectedPlanObject()
		{
			foreach(PlanObject o in this)
			{
				// The first selected object in list order is returned even when several are
				// selected.
				if (o.Selected == true) return o;
			}
			return null;
		}

		/// <summary>
		/// Searching for all selected planelements (German: Planelemente).
		/// </summary>
		/// <returns>All selected planelements.</returns>
		public System.Collections.ICollection getSelectedPlanObjects()
		{
			System.Collections.ArrayList A = new System.Collections.ArrayList(100);
			foreach(PlanObject o in this)
			{
				if (o.Selected) A.Add(o);
			}
			return A;
		}


	}
}
