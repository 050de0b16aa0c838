/*
 * Maps between comma-delimited event text and a ChartImageMapEvents array, and both directions run
 * through ConvertFrom: text is scanned for keywords, and an array is joined back into text.
 */
using System;
using System.Globalization;
using System.ComponentModel;
using System.Web.UI;
using Infragistics.UltraChart.Shared.Styles;
using System.Data;

namespace Infragistics.UltraChart.Resources.Converter
{
	/// <summary>
	/// Converter used to convert between ChartImageMapEvents[] and a comma-delimited string.
	/// </summary>
	public class WebEventArrayConverter : TypeConverter
	{
		public WebEventArrayConverter()
		{
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type sourceType)
		{
			if (sourceType == typeof(System.Data.DataTable))
				return true;
			else
				return base.CanConvertFrom (context, sourceType);
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destinationType)
		{
			if (destinationType == typeof(string))
				return true;
			else
				return base.CanConvertTo (context, destinationType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value is string)
			{
				// A first pass counts the keywords found to size the array exactly. A second pass
				// fills it in the fixed order over, click, out, whatever the input order. For
				// example, "MouseOver,MouseOut" gives a count of 2 and the array [MouseOver,
				// MouseOut].
				int iCount = 0;
				iCount += ((String)value).ToLower().IndexOf("over") > 0 ? 1 : 0;
				iCount += ((String)value).ToLower().IndexOf("click") > 0 ? 1 : 0;
				iCount += ((String)value).ToLower().IndexOf("out") > 0 ? 1 : 0;

				ChartImageMapEvents[] events = new ChartImageMapEvents[iCount];

				iCount = 0;
				if (((String)value).ToLower().IndexOf("over") > 0)
					events[iCount++] = ChartImageMapEvents.MouseOver;
				if (((String)value).ToLower().IndexOf("click") > 0)
					events[iCount++] = ChartImageMapEvents.MouseClicked;
				if (((String)value).ToLower().IndexOf("out") > 0)
					events[iCount++] = ChartImageMapEvents.MouseOut;

				return events;						
			}
			else if (value is ChartImageMapEvents[])
			{
				// Each name gets a trailing comma, so [MouseOver, MouseClicked] yields
				// "MouseOver,MouseClicked,".
				string str = "";

				for (int ctr = 0; ctr < ((ChartImageMapEvents[])(value)).Length; ctr++)
				{
					str = str + ((ChartImageMapEvents[])(value))[ctr].ToString() + ",";
				}

				return str;
			}
			
			// Any other input, including null, yields null instead of going to the base converter.
			return null;
		}
	}
}
