using System;
using System.ComponentModel;
using System.Reflection;
using System.Globalization;

namespace Galrivia.Plan.Design
{
	/// <summary>
	/// Back and forth converter for PlanBackground objects.
	/// </summary>
	class PlanBackgroundConverter : TypeConverter
	{

		/// <summary>
		/// Checks whether a type can be converted to another.
		/// </summary>
		/// <param name="context">Context.</param>
		/// <param name="sourceType">Sourcetype.</param>
		/// <returns></returns>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) 
		{
			// The text form "W;H;" cannot be parsed back, so the value is edited only through its
			// expanded properties.
			if (sourceType == typeof(string)) return false;
			return base.CanConvertFrom(context, sourceType);
		}

		/// <summary>
		/// Checks whether a type can be converted to another.
		/// </summary>
		/// <param name="context">Context.</param>
		/// <param name="destinationType">Destinationtype.</param>
		/// <returns></returns>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) 
		{
			if (destinationType == typeof(string)) return true;
			if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor)) return true;
			return base.CanConvertTo(context, destinationType);
		}

		/// <summary>
		/// Converting another type into a PlanBackground.
		/// </summary>
		/// <param name="context">Context.</param>
		/// <param name="culture">Culture.</param>
		/// <param name="value">New value.</param>
		/// <param name="destinationType">Destinationtype.</param>
		/// <returns>The converted type.</returns>
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType) 
		{
			// A Size of 800x600 gives "800;600;". Null or other objects give an empty string.
			if (destinationType == typeof(string)) 
			{
				PlanBackground theValue = value as PlanBackground;
				if(theValue != null)
					return string.Format("{0};{1};", theValue.Size.Width, theValue.Size.Height); 
				else
					return "";
			}
			// Lets the designer write the value as a call to the (Size, Color) constructor. If
			// that constructor is missing, GetConstructor returns null.
			if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) && value != null) 
			{
				PlanBackground theValue = value as PlanBackground;
				if(theValue != null)
				{
					ConstructorInfo ctor = typeof(PlanBackground).GetConstructor(new Type[] { typeof(System.Drawing.Size), typeof(System.Drawing.Color)});
					return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ctor, new object[] { theValue.Size, theValue.Color });
				}
				else
					return null;
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}

		/// <summary>
		/// Determining if to get properties.
		/// </summary>
		/// <param name="context">Context.</param>
		/// <returns>Always true.</returns>
		public override bool GetPropertiesSupported(ITypeDescriptorContext context) 
		{
			return true;
		}

		/// <summary>
		/// Getting the properties.
		/// </summary>
		/// <param name="context">Context.</param>
		/// <param name="value">Value.</param>
		/// <param name="attributes">Attributes.</param>
		/// <returns></returns>
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes) 
		{
			// Returns the same PlanBackground properties for every value, filtered by the given
			// attributes, so the property grid can expand the value.
			return TypeDescriptor.GetProperties(typeof(PlanBackground), attributes);
		}
	} 
}
