/*
 * Lets design-time code serialization rebuild a PaintElement. When asked for an
 * InstanceDescriptor, it points to the parameterless constructor, and any other target type goes
 * to ExpandableObjectConverter.
 */
namespace Infragistics.UltraChart.Resources.Appearance
{
	using System;
	using Infragistics.UltraChart.Core.Util;
	using System.ComponentModel;
	using System.Globalization;
	using System.Reflection;
	using System.ComponentModel.Design.Serialization;

	/// <summary>
	/// Summary description for PaintElement Converter.
	/// </summary>
	public class PaintElementConverter
		: ExpandableObjectConverter
	{
		public override bool CanConvertTo (ITypeDescriptorContext context, Type destinationType)
		{ 
			if (destinationType == typeof(InstanceDescriptor))
				return true;

			return base.CanConvertTo (context, destinationType);
		}
		public override object ConvertTo (ITypeDescriptorContext context,CultureInfo culture, object paintItem, Type destinationType)
		{
			if (destinationType != typeof(InstanceDescriptor))
				return base.ConvertTo(context, culture, paintItem, destinationType);

			// The converted value is not read. The descriptor always names new PaintElement() with
			// no arguments.
			Type type = typeof(PaintElement);
			ConstructorInfo ctorInfo = type.GetConstructor
				(
				new Type[]
				{})
				;
			// Passing false marks the descriptor as incomplete, so the serializer must still write
			// the property values after calling the constructor.
			InstanceDescriptor descriptor = new InstanceDescriptor(ctorInfo, new object[]
				{
					}, false);

			return descriptor;
		}
	}
}
