/*
 * Type converter that lets a property grid and designer code serialization handle PlanGrid values.
 * It renders a grid as a one-line summary string and turns it into an InstanceDescriptor that
 * rebuilds the grid through its (bool, Size, bool) constructor. It also exposes the grid's own
 * properties so the grid row can be expanded. Because strings cannot be converted back, editing
 * has to go through the expanded sub-properties rather than the summary text.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Galrivia.Plan.Design
	{
	//---------------------------------------------
	class PlanGridConverter : TypeConverter
		{
		//============================================================
		/// <summary>
		/// jde o knvertor ?
		/// </summary>
		/// <param name="context">in context</param>
		/// <param name="sourceType">in zdrojovy typ</param>        
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
			//--------------------------------------------
			{
			// Refusing string sources makes the summary text read-only, and a string source never
			// reaches the base class check.
			if (sourceType == typeof(string))
				return false;
			return base.CanConvertFrom(context, sourceType);
			}

		//============================================================
		/// <summary>
		/// nalezi je konvert ?
		/// </summary>
		/// <param name="context">in context</param>
		/// <param name="destinationType">in cilovy typ</param>        
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			//--------------------------------------------
			{
			if (destinationType == typeof(string))
				return true;

			// InstanceDescriptor support lets code serialization describe a grid as a single
			// constructor call, which ConvertTo builds below.
			if (destinationType == typeof(InstanceDescriptor))
				return true;

			return base.CanConvertTo(context, destinationType);
			}


		//============================================================
		/// <summary>
		/// provest konverzi
		/// </summary>
		/// <param name="context">in context</param>                
		/// <param name="culture">in lokalni nastaveni</param>                        
		/// <param name="value">in hodnota</param>
		/// <param name="destinationType">in cilovy typ</param>        
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			//--------------------------------------------
			{
			if (destinationType == typeof(string))
				{
				PlanGrid aGrid = value as PlanGrid;

				// For example, a grid with Size 10x20, Align true and Visible false becomes
				// "10;20; align:True; visible:False".
				if (aGrid != null)
					return string.Format("{0};{1}; align:{2}; visible:{3}", aGrid.Size.Width, aGrid.Size.Height, aGrid.Align, aGrid.Visible);
				// Any value that is not a PlanGrid, including null, shows as an empty string.
				return "";
				}

			if (destinationType == typeof(InstanceDescriptor) && (value != null))
				{
				PlanGrid aGrid = value as PlanGrid;

				if (aGrid != null)
					{

					// The argument order passed below (Align, Size, Visible) must match these
					// parameter types (bool, Size, bool) one for one.
					ConstructorInfo aConstructorInfo = typeof(PlanGrid).
						GetConstructor(new Type[] { typeof(bool), typeof(Size), typeof(bool) });

					return new InstanceDescriptor(aConstructorInfo, new object[] { aGrid.Align, aGrid.Size, aGrid.Visible });
					}

				// A non-null value that is not a PlanGrid yields null instead of falling through
				// to the base converter.
				return null;
				}

			return base.ConvertTo(context, culture, value, destinationType);
			}

		//============================================================
		/// <summary>
		/// jsou podporovany vlastnosti ?
		/// </summary>
		/// <param name="context">in context</param>
		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
			//--------------------------------------------
			{
			return true;
			}

		//============================================================
		/// <summary>
		/// ziskat vlastnosti
		/// </summary>
		/// <param name="context">in context</param>
		/// <param name="value">in hodnota</param>
		/// <param name="attributes">in atributy</param>        
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value,
		Attribute[] attributes)
			{
			// Context and value are ignored, so every grid expands to the same PlanGrid property
			// list, filtered only by attributes.
			return TypeDescriptor.GetProperties(typeof(PlanGrid), attributes);
			}

		}
	}
