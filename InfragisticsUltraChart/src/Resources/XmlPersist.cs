using System;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Reflection;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Core.Primitives;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using System.IO;

namespace Infragistics.UltraChart.Resources
{
	/// <summary>
	/// A set of methods to help with the serialization and deserialization of UltraChart objects.
	/// </summary>
	public class XmlPersist
	{
		/// <summary>
		/// The collection that ChartTextAppearance elements are added to. It is replaced at each
		/// ChartText start tag, and stays null when the last appearance has no ChartText property.
		/// </summary>
		static ChartTextCollection Textcollection;
		/// <summary>
		/// Set at the end of every XmlElementToAppearance call. A parent assigns it only after its
		/// nested children have returned, so once a whole element is read it holds the parent. A
		/// ChartText element that follows the parent's children therefore attaches to the parent.
		/// It is static, so every load in the process shares it, and one load must finish before
		/// another starts.
		/// </summary>
		static object LastAppearance = null;
		/// <summary>
		/// The appearance whose ChartText collection is being filled, taken from LastAppearance at
		/// the ChartText start tag.
		/// </summary>
		static object ChartTextableAppearance = null;

		/// <summary>
		/// This object allows us to quickly convert a String to a System.Drawing.Font.
		/// </summary>
		public static FontConverter fc = new FontConverter();

		// List of the primary UltraChart properties
		private static string[] topLevelProperties = {
	    "ChartType",
	    "BackColor",
	    "BackgroundImageStyle" ,
	    "EmptyChartText",
	    "EnableCrossHair" ,
	    "AllowDrop" ,
	    "Enabled" ,
	    "Tag" ,
	   	"BackgroundImageFilename",
	    "ImagePipePageName" ,
	    "JavaScriptFilename" ,
	    "AlternateText",
	    "BorderColor",
	    "BorderStyle",
	    "BorderWidth",
	    "ForeColor",
	    "CssClass"
		};

		// List of the main UltraChart Appearances
		private static string[] topLevelAppearance = {
		 "AreaChart",
		 "Axis",
		 "BarChart",
		 "BarChart3D",
		 "Border",
		 "BubbleChart",
		 "CandleChart",
		 "ColorModel",
		 "ColumnChart",
		 "ColumnChart3D",
		 "Data",
		 "DoughnutChart",
		 "HeatMapChart",
		 "HeatMapChart3D",
		 "Legend",
		 "LineChart",
		 "PieChart",
		 "PieChart3D",
		 "RadarChart",
		 "ScatterChart",
		 "Skin",
		 "SplineAreaChart",
		 "SplineChart",
		 "StackChart",
		 "TitleBottom",
		 "TitleLeft",
		 "TitleRight",
		 "TitleTop",
		 "Tooltips",
		 "Transform3D"
		};
		/// <summary>
		/// This method has the ability to parse the appearances in a XML Layout file. Each 
		/// XmlElement that is passed in corresponds to an UltraChartAppearance. This 
		/// method takes this XmlElement and creates an UltraChartAppearance for it. For 
		/// example, we might parse a UltraChart.AxisAppearance and set its LineThickness to 4, 
		/// etc. If a new UltraChartAppearance needs to be added, you could add another else 
		/// if statement.
		/// </summary>
		/// <param name="component">The IUltraChartComponent object. If needed, this could be used to create ChartTextAppearance objects.</param>
		/// <param name="tr">The XmlTextReader containing the data.</param>
		/// <param name="elementName">The name of the current element being read.</param>
		/// <param name="appearance">The appearance to be created and set.</param>
		public static void XmlElementToAppearance(IChartComponent component, XmlTextReader tr, string elementName, Object appearance)
		{
			// Every number is parsed with the invariant culture. A value that fails to parse
			// throws FormatException, OverflowException, or ArgumentException from Enum.Parse, and
			// that ends the whole load. Properties set before the failure stay set.
			NumberFormatInfo nrInfo = CultureInfo.InvariantCulture.NumberFormat;
			// Branches are chosen by substring of the full type name, and the first match wins. A
			// new type whose name contains an earlier tested name will land in that earlier
			// branch. That is why the area branch tests ".AreaChartAppearance": without the dot,
			// "SplineAreaChartAppearance" would be caught there and its SplineTension never read.
			// Keep this chain in the same order as the one in AppearanceToXmlElement.
			string appearanceType = appearance.GetType().FullName;

			// An element without attributes sets nothing, and its nested children are not read
			// here. The main loop in UnPersist then meets them as ordinary elements whose names
			// are not in the appearance list.
			if(tr.HasAttributes)
			{
				string str = "";

				// Checks to see if the current appearance is a View3DAppearance
				// If it is we loop through all of its attributes and set them
				if(appearanceType.IndexOf("View3DAppearance") > -1)
				{
					View3DAppearance view = (View3DAppearance)appearance;

					str = tr.GetAttribute("XRotation");
					if(str != null)
					{
						view.XRotation = float.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("YRotation");
					if(str != null)
					{
						view.YRotation = float.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("ZRotation");
					if(str != null)
					{
						view.ZRotation = float.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("Scale");
					if(str != null)
					{
						view.Scale = float.Parse(str, nrInfo);
					}
				}
					// In this case Appearance is either a BorderAppearance or SeparatorAppearance since
					// they are identical.
				else if(appearanceType.IndexOf("BorderAppearance") > -1)
				{
					BorderAppearance border = (BorderAppearance)appearance;

					str = tr.GetAttribute("Thickness");
					if(str != null)
					{
						border.Thickness = int.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("DrawStyle");
					if(str != null)
					{
						// Enum names are matched ignoring case, and Enum.Parse also accepts the
						// numeric value of a member.
						border.DrawStyle = (LineDrawStyle)Enum.Parse(typeof(LineDrawStyle), str, true);
					}

					str = tr.GetAttribute("Color");
					if(str != null)
					{
						Color c = ConvertColor(str);

						// Color.Empty here means the text was in no known form. The property keeps
						// its current value rather than being cleared.
						if(!c.Equals(Color.Empty))
						{
							border.Color = c;
						}
					}
				}
				else if(appearanceType.IndexOf("LegendAppearance") > -1)
				{
					LegendAppearance legend = (LegendAppearance)appearance;

					str = tr.GetAttribute("Visible");
					if(str != null)
					{
						// bool.Parse takes "True" or "False" in any case, as bool.ToString writes
						// them; any other text throws.
						legend.Visible = bool.Parse(str);
					}

					str = tr.GetAttribute("Location");
					if(str != null)
					{
						legend.Location = (LegendLocation)Enum.Parse(typeof(LegendLocation), str, true);
					}

					str = tr.GetAttribute("SpanPercentage");
					if(str != null)
					{
						legend.SpanPercentage = int.Parse(str, nrInfo);
					}

					// Expects the invariant FontConverter text written by AppearanceToXmlElement,
					// such as "Arial, 8.25pt".
					str = tr.GetAttribute("Font");
					if(str != null)
					{
						// First attempt the conversion with the Windows Font Converter
						Font f = ConvertFontWin(str); 
						if(f != null)
						{
							legend.Font = f;
						}
					}

					str = tr.GetAttribute("FontColor");
					if(str != null)
					{
						Color myColor = ConvertColor(str);

						if(!myColor.Equals(Color.Empty))
						{
							legend.FontColor = myColor;
						}
					}

					str = tr.GetAttribute("BackgroundColor");
					if(str != null)
					{
						Color myColor = ConvertColor(str);

						if(!myColor.Equals(Color.Empty))
						{
							legend.BackgroundColor = myColor;
						}
					}

					str = tr.GetAttribute("BorderThickness");
					if(str != null)
					{
						legend.BorderThickness = int.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("BorderColor");
					if(str != null)
					{
						Color myColor = ConvertColor(str);

						if(!myColor.Equals(Color.Empty))
						{
							legend.BorderColor = myColor;
						}
					}

					str = tr.GetAttribute("BorderStyle");
					if(str != null)
					{
						legend.BorderStyle = (LineDrawStyle)Enum.Parse(typeof(LineDrawStyle), str, true);
					}

					str = tr.GetAttribute("AlphaLevel");
					if(str != null)
					{
						// AlphaLevel must be 0 to 255; "256" throws OverflowException.
						legend.AlphaLevel = byte.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("FormatString");
					if(str != null)
					{
						// GetAttribute has already turned entity references back into characters,
						// so ltgtit acts only on text that still holds the literal sequences.
						// Example: an attribute stored as "&amp;lt;b&amp;gt;" reaches here as
						// "&lt;b&gt;" and is set as "<b>". A format string that really contains
						// the text "&lt;" is changed to "<" on load.
						legend.FormatString = ltgtit(str);
					}

					// Nested children are matched by position, not by name. elementName is never
					// consulted, and GotoNextElement takes the next start element whatever it is
					// called or however deep it sits. The Margins element must therefore be the
					// first element after the Legend start tag, as AppearanceToXmlElement writes
					// it. If it is absent, the attributes of whatever element comes next are read
					// into legend.Margins instead.
					GotoNextElement(tr);
					XmlElementToAppearance(component, tr, "Margins", legend.Margins);

				}
				else if(appearanceType.IndexOf("MarginsAppearance") > -1)
				{
					MarginsAppearance myMargins = (MarginsAppearance)appearance;

					str = tr.GetAttribute("Top");
					if(str != null)
					{
						myMargins.Top = int.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("Bottom");
					if(str != null)
					{
						myMargins.Bottom = int.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("Left");
					if(str != null)
					{
						myMargins.Left = int.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("Right");
					if(str != null)
					{
						myMargins.Right = int.Parse(str, nrInfo);
					}
				}
				else if(appearanceType.IndexOf("SkinAppearance") > -1)
				{
					SkinAppearance mySkin = (SkinAppearance)appearance;
				}
				else if(appearanceType.IndexOf("DataAppearance") > -1)
				{
					DataAppearance myData = (DataAppearance)appearance;

					str = tr.GetAttribute("RowLabelsColumn");
					if(str != null)
					{
						myData.RowLabelsColumn = int.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("ZeroAligned");
					if(str != null)
					{
						myData.ZeroAligned = bool.Parse(str);
					}

					str = tr.GetAttribute("SwapRowsAndColumns");
					if(str != null)
					{
						myData.SwapRowsAndColumns = bool.Parse(str);
					}

					str = tr.GetAttribute("UseRowLabelsColumn");
					if(str != null)
					{
						myData.UseRowLabelsColumn = bool.Parse(str);
					}
				}
				else if(appearanceType.IndexOf("TitleAppearance") > -1)
				{
					TitleAppearance myTitle = (TitleAppearance)appearance;

					str = tr.GetAttribute("Extent");
					if(str != null)
					{
						myTitle.Extent = int.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("Visible");
					if(str != null)
					{
						myTitle.Visible = bool.Parse(str);
					}

					str = tr.GetAttribute("Text");
					if(str != null)
					{
						myTitle.Text = ltgtit(str);
					}

					str = tr.GetAttribute("Font");
					if(str != null)
					{
						// First attempt the conversion with the Windows Font Converter
						Font f = ConvertFontWin(str); 
						if(f != null)
						{
							myTitle.Font = f;
						}
					}

					str = tr.GetAttribute("FontColor");
					if(str != null)
					{
						Color myColor = ConvertColor(str);

						if(!myColor.Equals(Color.Empty))
						{
							myTitle.FontColor = myColor;
						}
					}

					str = tr.GetAttribute("WrapText");
					if(str != null)
					{
						myTitle.WrapText = bool.Parse(str);
					}

					str = tr.GetAttribute("FontSizeBestFit");
					if(str != null)
					{
						myTitle.FontSizeBestFit = bool.Parse(str);
					}

					str = tr.GetAttribute("Location");
					if(str != null)
					{
						myTitle.Location = (TitleLocation)Enum.Parse(typeof(TitleLocation), str, true);
					}

					str = tr.GetAttribute("HorizontalAlign");
					if(str != null)
					{
						myTitle.HorizontalAlign = (StringAlignment)Enum.Parse(typeof(StringAlignment), str, true);
					}

					str = tr.GetAttribute("VerticalAlign");
					if(str != null)
					{
						myTitle.VerticalAlign = (StringAlignment)Enum.Parse(typeof(StringAlignment), str, true);
					}

					GotoNextElement(tr);
					XmlElementToAppearance(component, tr, "Margins", myTitle.Margins);
				}
				else if(appearanceType.IndexOf("ChartGridAppearance") > -1)
				{
					ChartGridAppearance grid = (ChartGridAppearance)appearance;

					str = tr.GetAttribute("BackColor");
					if(str != null)
					{
						Color backColor = ConvertColor(str);

						if(!backColor.Equals(Color.Empty))
						{
							grid.BackColor = backColor;
						}
					}

					// X, Y, Z, X2 and Y2 are taken in exactly the order AppearanceToXmlElement
					// appends them. Reordering either side swaps the grids.
					GotoNextElement(tr);
					XmlElementToAppearance(component, tr, "X", grid.X);

					GotoNextElement(tr);
					XmlElementToAppearance(component, tr, "Y", grid.Y);

					GotoNextElement(tr);
					XmlElementToAppearance(component, tr, "Z", grid.Z);

					GotoNextElement(tr);
					XmlElementToAppearance(component, tr, "X2", grid.X2);

					GotoNextElement(tr);
					XmlElementToAppearance(component, tr, "Y2", grid.Y2);
				}
				else if(appearanceType.IndexOf("AxisAppearance") > -1)
				{
					AxisAppearance axis = (AxisAppearance)appearance;

					str = tr.GetAttribute("Visible");
					if(str != null)
					{
						axis.Visible = bool.Parse(str);
					}

					str = tr.GetAttribute("LineThickness");
					if(str != null)
					{
						axis.LineThickness = int.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("LineDrawStyle");
					if(str != null)
					{
						axis.LineDrawStyle = (LineDrawStyle)Enum.Parse(typeof(LineDrawStyle), str, true);
					}

					str = tr.GetAttribute("Extent");
					if(str != null)
					{
						axis.Extent = int.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("LineColor");
					if(str != null)
					{
						Color c = ConvertColor(str);

						if(!c.Equals(Color.Empty))
						{
							axis.LineColor = c;
						}
					}

					str = tr.GetAttribute("LineEndCapStyle");
					if(str != null)
					{
						axis.LineEndCapStyle = (LineCapStyle)Enum.Parse(typeof(LineCapStyle), str, true);
					}

					str = tr.GetAttribute("TickmarkStyle");
					if(str != null)
					{
						axis.TickmarkStyle = (AxisTickStyle)Enum.Parse(typeof(AxisTickStyle), str, true);
					}

					str = tr.GetAttribute("TickmarkPercentage");
					if(str != null)
					{
						axis.TickmarkPercentage = double.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("TickmarkInterval");
					if(str != null)
					{
						axis.TickmarkInterval = double.Parse(str, nrInfo);
					}

					// The writer names these children "MajorGridlines" and "MinorGridlines". The
					// different spelling passed below does no harm, because only their order after
					// Labels counts.
					GotoNextElement(tr);
					XmlElementToAppearance(component, tr, "Labels", axis.Labels);

					GotoNextElement(tr);
					XmlElementToAppearance(component, tr, "MajorGridLines", axis.MajorGridLines);

					GotoNextElement(tr);
					XmlElementToAppearance(component, tr, "MinorGridLines", axis.MinorGridLines);
				}
				else if(appearanceType.IndexOf("AxisLabelAppearance") > -1)
				{
					AxisLabelAppearance axis = (AxisLabelAppearance)appearance;

					str = tr.GetAttribute("Visible");
					if(str != null)
					{
						axis.Visible = bool.Parse(str);
					}

					str = tr.GetAttribute("ItemFormatString");
					if(str != null)
					{
						axis.ItemFormatString = ltgtit(str);
					}

					str = tr.GetAttribute("SeriesFormatString");
					if(str != null)
					{
						axis.SeriesFormatString = ltgtit(str);
					}

					str = tr.GetAttribute("Font");
					if(str != null)
					{
						// First attempt the conversion with the Windows Font Converter
						Font f = ConvertFontWin(str); 
						if(f != null)
						{
							axis.Font = f;
						}
					}

					str = tr.GetAttribute("FontColor");
					if(str != null)
					{
						Color myColor = ConvertColor(str);

						if(!myColor.Equals(Color.Empty))
						{
							axis.FontColor = myColor;
						}
					}

					str = tr.GetAttribute("WrapText");
					if(str != null)
					{
						axis.WrapText = bool.Parse(str);
					}

					str = tr.GetAttribute("FontSizeBestFit");
					if(str != null)
					{
						axis.FontSizeBestFit = bool.Parse(str);
					}

					str = tr.GetAttribute("ClipText");
					if(str != null)
					{
						axis.ClipText = bool.Parse(str);
					}

					str = tr.GetAttribute("HorizontalAlign");
					if(str != null)
					{
						axis.HorizontalAlign = (StringAlignment)Enum.Parse(typeof(StringAlignment), str, true);
					}

					str = tr.GetAttribute("VerticalAlign");
					if(str != null)
					{
						axis.VerticalAlign = (StringAlignment)Enum.Parse(typeof(StringAlignment), str, true);
					}

					str = tr.GetAttribute("Orientation");
					if(str != null)
					{
						axis.Orientation = (TextOrientation)Enum.Parse(typeof(TextOrientation), str, true);
					}
				}
				else if(appearanceType.IndexOf("GridlinesAppearance") > -1)
				{
					GridlinesAppearance gird = (GridlinesAppearance)appearance;

					str = tr.GetAttribute("Visible");
					if(str != null)
					{
						gird.Visible = bool.Parse(str);
					}

					str = tr.GetAttribute("Thickness");
					if(str != null)
					{
						gird.Thickness = int.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("DrawStyle");
					if(str != null)
					{
						gird.DrawStyle = (LineDrawStyle)Enum.Parse(typeof(LineDrawStyle), str, true);
					}

					str = tr.GetAttribute("Color");
					if(str != null)
					{
						Color c = ConvertColor(str);

						if(!c.Equals(Color.Empty))
						{
							gird.Color = c;
						}
					}

					str = tr.GetAttribute("AlphaLevel");
					if(str != null)
					{
						gird.AlphaLevel = byte.Parse(str, nrInfo);
					}
				}
				else if(appearanceType.IndexOf("StackAppearance") > -1)
				{
					StackAppearance stack = (StackAppearance)appearance;

					str = tr.GetAttribute("StackStyle");
					if(str != null)
					{
						stack.StackStyle = (StackStyle)Enum.Parse(typeof(StackStyle), str, true);
					}
				}
				else if(appearanceType.IndexOf("LineChartAppearance") > -1)
				{
					LineChartAppearance line = (LineChartAppearance)appearance;

					str = tr.GetAttribute("Thickness");
					if(str != null)
					{
						line.Thickness = int.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("StartStyle");
					if(str != null)
					{
						line.StartStyle = (LineCapStyle)Enum.Parse(typeof(LineCapStyle), str, true);
					}

					str = tr.GetAttribute("EndStyle");
					if(str != null)
					{
						line.EndStyle = (LineCapStyle)Enum.Parse(typeof(LineCapStyle), str, true);
					}

					str = tr.GetAttribute("DrawStyle");
					if(str != null)
					{
						line.DrawStyle = (LineDrawStyle)Enum.Parse(typeof(LineDrawStyle), str, true);
					}

					str = tr.GetAttribute("MidPointAnchors");
					if(str != null)
					{
						line.MidPointAnchors = bool.Parse(str);
					}

					str = tr.GetAttribute("NullHandling");
					if(str != null)
					{
						line.NullHandling = (NullHandling)Enum.Parse(typeof(NullHandling), str, true);
					}
				}
				else if(appearanceType.IndexOf("ScatterChartAppearance") > -1)
				{
					ScatterChartAppearance scatter = (ScatterChartAppearance)appearance;

					str = tr.GetAttribute("ConnectWithLines");
					if(str != null)
					{
						scatter.ConnectWithLines = bool.Parse(str);
					}

					str = tr.GetAttribute("Icon");
					if(str != null)
					{
						scatter.Icon = (SymbolIcon)Enum.Parse(typeof(SymbolIcon), str, true);
					}

					str = tr.GetAttribute("IconSize");
					if(str != null)
					{
						scatter.IconSize = (SymbolIconSize)Enum.Parse(typeof(SymbolIconSize), str, true);
					}

					str = tr.GetAttribute("Character");
					if(str != null)
					{
						// char.Parse needs exactly one character; Character.ToString always writes
						// one.
						scatter.Character = char.Parse(str);
					}

					str = tr.GetAttribute("CharacterFont");
					if(str != null)
					{
						// First attempt the conversion with the Windows Font Converter
						Font f = ConvertFontWin(str); 
						if(f != null)
						{
							scatter.CharacterFont = f;
						}
					}

					str = tr.GetAttribute("UseGroupByColumn");
					if(str != null)
					{
						scatter.UseGroupByColumn = bool.Parse(str);
					}

					str = tr.GetAttribute("GroupByColumn");
					if(str != null)
					{
						scatter.GroupByColumn = int.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("ColumnX");
					if(str != null)
					{
						scatter.ColumnX = int.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("ColumnY");
					if(str != null)
					{
						scatter.ColumnY = int.Parse(str, nrInfo);
					}
				}
				else if(appearanceType.IndexOf("SplineAppearance") > -1)
				{
					SplineAppearance spline = (SplineAppearance)appearance;

					str = tr.GetAttribute("Thickness");
					if(str != null)
					{
						spline.Thickness = int.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("SplineTension");
					if(str != null)
					{
						spline.SplineTension = float.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("DrawStyle");
					if(str != null)
					{
						spline.DrawStyle = (LineDrawStyle)Enum.Parse(typeof(LineDrawStyle), str, true);
					}
				}
				else if(appearanceType.IndexOf("PieChartAppearance") > -1)
				{
					PieChartAppearance pie = (PieChartAppearance)appearance;

					str = tr.GetAttribute("ColumnIndex");
					if(str != null)
					{
						pie.ColumnIndex = int.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("StartAngle");
					if(str != null)
					{
						pie.StartAngle = int.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("BreakAllSlices");
					if(str != null)
					{
						pie.BreakAllSlices = bool.Parse(str);
					}

					str = tr.GetAttribute("BreakAlternatingSlices");
					if(str != null)
					{
						pie.BreakAlternatingSlices = bool.Parse(str);
					}

					str = tr.GetAttribute("BreakOthersSlice");
					if(str != null)
					{
						pie.BreakOthersSlice = bool.Parse(str);
					}

					str = tr.GetAttribute("OthersCategoryPercent");
					if(str != null)
					{
						pie.OthersCategoryPercent = double.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("PieThickness");
					if(str != null)
					{
						pie.PieThickness = int.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("BreakDistancePercentage");
					if(str != null)
					{
						pie.BreakDistancePercentage = int.Parse(str, nrInfo);
					}

					GotoNextElement(tr);
					XmlElementToAppearance(component, tr, "Labels", pie.Labels);
				}
				else if(appearanceType.IndexOf("PieLabelAppearance") > -1)
				{
					PieLabelAppearance pieLabel = (PieLabelAppearance)appearance;

					str = tr.GetAttribute("LeaderLinesVisible");
					if(str != null)
					{
						pieLabel.LeaderLinesVisible = bool.Parse(str);
					}

					str = tr.GetAttribute("Font");
					if(str != null)
					{
						// First attempt the conversion with the Windows Font Converter
						Font myFont = ConvertFontWin(str); 
						if(myFont != null)
						{
							pieLabel.Font = myFont;
						}
					}

					str = tr.GetAttribute("FontColor");
					if(str != null)
					{
						Color myColor = ConvertColor(str);

						if(!myColor.Equals(Color.Empty))
						{
							pieLabel.FontColor = myColor;
						}
					}

					str = tr.GetAttribute("FormatString");
					if(str != null)
					{
						pieLabel.FormatString = ltgtit(str);
					}

					str = tr.GetAttribute("LeaderLineThickness");
					if(str != null)
					{
						pieLabel.LeaderLineThickness = int.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("LeaderEndStyle");
					if(str != null)
					{
						pieLabel.LeaderEndStyle = (LineCapStyle)Enum.Parse(typeof(LineCapStyle), str, true);
					}

					str = tr.GetAttribute("LeaderDrawStyle");
					if(str != null)
					{
						pieLabel.LeaderDrawStyle = (LineDrawStyle)Enum.Parse(typeof(LineDrawStyle), str, true);
					}

					str = tr.GetAttribute("BorderColor");
					if(str != null)
					{
						Color myColor = ConvertColor(str);

						if(!myColor.Equals(Color.Empty))
						{
							pieLabel.BorderColor = myColor;
						}
					}

					str = tr.GetAttribute("FillColor");
					if(str != null)
					{
						Color myColor = ConvertColor(str);

						if(!myColor.Equals(Color.Empty))
						{
							pieLabel.FillColor = myColor;
						}
					}

					str = tr.GetAttribute("BorderThickness");
					if(str != null)
					{
						pieLabel.BorderThickness = int.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("BorderDrawStyle");
					if(str != null)
					{
						pieLabel.BorderDrawStyle = (LineDrawStyle)Enum.Parse(typeof(LineDrawStyle), str, true);
					}
				}
				else if(appearanceType.IndexOf("DoughnutChartAppearance") > -1)
				{
					DoughnutChartAppearance doughnut = (DoughnutChartAppearance)appearance;

					str = tr.GetAttribute("ColumnIndex");
					if(str != null)
					{
						doughnut.ColumnIndex = int.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("StartAngle");
					if(str != null)
					{
						doughnut.StartAngle = int.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("BreakAllSlices");
					if(str != null)
					{
						doughnut.BreakAllSlices = bool.Parse(str);
					}

					str = tr.GetAttribute("BreakAlternatingSlices");
					if(str != null)
					{
						doughnut.BreakAlternatingSlices = bool.Parse(str);
					}

					str = tr.GetAttribute("BreakOthersSlice");
					if(str != null)
					{
						doughnut.BreakOthersSlice = bool.Parse(str);
					}

					str = tr.GetAttribute("OthersCategoryPercent");
					if(str != null)
					{
						doughnut.OthersCategoryPercent = double.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("PieThickness");
					if(str != null)
					{
						doughnut.PieThickness = int.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("BreakDistancePercentage");
					if(str != null)
					{
						doughnut.BreakDistancePercentage = int.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("InnerRadius");
					if(str != null)
					{
						doughnut.InnerRadius = int.Parse(str, nrInfo);
					}
				}
				else if(appearanceType.IndexOf("SplineChartAppearance") > -1)
				{
					SplineChartAppearance spline = (SplineChartAppearance)appearance;

					str = tr.GetAttribute("Thickness");
					if(str != null)
					{
						spline.Thickness = int.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("SplineTension");
					if(str != null)
					{
						spline.SplineTension = float.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("StartStyle");
					if(str != null)
					{
						spline.StartStyle = (LineCapStyle)Enum.Parse(typeof(LineCapStyle), str, true);
					}

					str = tr.GetAttribute("EndStyle");
					if(str != null)
					{
						spline.EndStyle = (LineCapStyle)Enum.Parse(typeof(LineCapStyle), str, true);
					}

					str = tr.GetAttribute("DrawStyle");
					if(str != null)
					{
						spline.DrawStyle = (LineDrawStyle)Enum.Parse(typeof(LineDrawStyle), str, true);
					}

					str = tr.GetAttribute("MidPointAnchors");
					if(str != null)
					{
						spline.MidPointAnchors = bool.Parse(str);
					}

					str = tr.GetAttribute("NullHandling");
					if(str != null)
					{
						spline.NullHandling = (NullHandling)Enum.Parse(typeof(NullHandling), str, true);
					}
				}
				else if(appearanceType.IndexOf(".AreaChartAppearance") > -1)
				{
					// The leading dot in the test above keeps SplineAreaChartAppearance out of
					// this branch; it reaches its own branch further down.
					AreaChartAppearance myArea = (AreaChartAppearance)appearance;

					str = tr.GetAttribute("LineEndCapStyle");
					if(str != null)
					{
						myArea.LineEndCapStyle = (LineCapStyle)Enum.Parse(typeof(LineCapStyle), str, true);
					}

					str = tr.GetAttribute("LineDrawStyle");
					if(str != null)
					{
						myArea.LineDrawStyle = (LineDrawStyle)Enum.Parse(typeof(LineDrawStyle), str, true);
					}

					str = tr.GetAttribute("LineStartCapStyle");
					if(str != null)
					{
						myArea.LineStartCapStyle = (LineCapStyle)Enum.Parse(typeof(LineCapStyle), str, true);
					}

					str = tr.GetAttribute("LineThickness");
					if(str != null)
					{
						myArea.LineThickness = int.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("MidPointAnchors");
					if(str != null)
					{
						myArea.MidPointAnchors = bool.Parse(str);
					}

					str = tr.GetAttribute("NullHandling");
					if(str != null)
					{
						myArea.NullHandling = (NullHandling)Enum.Parse(typeof(NullHandling), str, true);
					}
				}
				else if(appearanceType.IndexOf("SplineAreaChartAppearance") > -1)
				{
					SplineAreaChartAppearance spline = (SplineAreaChartAppearance)appearance;

					str = tr.GetAttribute("SplineTension");
					if(str != null)
					{
						spline.SplineTension = float.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("LineEndCapStyle");
					if(str != null)
					{
						spline.LineEndCapStyle = (LineCapStyle)Enum.Parse(typeof(LineCapStyle), str, true);
					}

					str = tr.GetAttribute("LineDrawStyle");
					if(str != null)
					{
						spline.LineDrawStyle = (LineDrawStyle)Enum.Parse(typeof(LineDrawStyle), str, true);
					}

					str = tr.GetAttribute("LineStartCapStyle");
					if(str != null)
					{
						spline.LineStartCapStyle = (LineCapStyle)Enum.Parse(typeof(LineCapStyle), str, true);
					}

					str = tr.GetAttribute("LineThickness");
					if(str != null)
					{
						spline.LineThickness = int.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("MidPointAnchors");
					if(str != null)
					{
						spline.MidPointAnchors = bool.Parse(str);
					}

					str = tr.GetAttribute("NullHandling");
					if(str != null)
					{
						spline.NullHandling = (NullHandling)Enum.Parse(typeof(NullHandling), str, true);
					}
				}
				else if(appearanceType.IndexOf("RadarChartAppearance") > -1)
				{
					RadarChartAppearance radar = (RadarChartAppearance)appearance;

					str = tr.GetAttribute("LineThickness");
					if(str != null)
					{
						radar.LineThickness = int.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("LineEndCapStyle");
					if(str != null)
					{
						radar.LineEndCapStyle = (LineCapStyle)Enum.Parse(typeof(LineCapStyle), str, true);
					}

					str = tr.GetAttribute("LineDrawStyle");
					if(str != null)
					{
						radar.LineDrawStyle = (LineDrawStyle)Enum.Parse(typeof(LineDrawStyle), str, true);
					}

					str = tr.GetAttribute("MidPointAnchors");
					if(str != null)
					{
						radar.MidPointAnchors = bool.Parse(str);
					}

					str = tr.GetAttribute("ColorFill");
					if(str != null)
					{
						radar.ColorFill = bool.Parse(str); 
					}
				}
				else if(appearanceType.IndexOf("BarChartAppearance") > -1)
				{
					BarChartAppearance bar = (BarChartAppearance)appearance;

					str = tr.GetAttribute("BarSpacing");
					if(str != null)
					{
						bar.BarSpacing = int.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("SeriesSpacing");
					if(str != null)
					{
						bar.SeriesSpacing = int.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("NullHandling");
					if(str != null)
					{
						bar.NullHandling = (NullHandling)Enum.Parse(typeof(NullHandling), str, true);
					}
				}
				else if(appearanceType.IndexOf("BarChart3DAppearance") > -1)
				{
					BarChart3DAppearance bar = (BarChart3DAppearance)appearance;

					str = tr.GetAttribute("BarSpacing");
					if(str != null)
					{
						bar.BarSpacing = int.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("NullHandling");
					if(str != null)
					{
						bar.NullHandling = (NullHandling)Enum.Parse(typeof(NullHandling), str, true);
					}
				}
				else if(appearanceType.IndexOf("ColumnChartAppearance") > -1)
				{
					ColumnChartAppearance column = (ColumnChartAppearance)appearance;

					str = tr.GetAttribute("ColumnSpacing");
					if(str != null)
					{
						column.ColumnSpacing = int.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("SeriesSpacing");
					if(str != null)
					{
						column.SeriesSpacing = int.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("NullHandling");
					if(str != null)
					{
						column.NullHandling = (NullHandling)Enum.Parse(typeof(NullHandling), str, true);
					}
				}
				else if(appearanceType.IndexOf("ColumnChart3DAppearance") > -1)
				{
					ColumnChart3DAppearance column = (ColumnChart3DAppearance)appearance;

					str = tr.GetAttribute("ColumnSpacing");
					if(str != null)
					{
						column.ColumnSpacing = int.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("NullHandling");
					if(str != null)
					{
						column.NullHandling = (NullHandling)Enum.Parse(typeof(NullHandling), str, true);
					}
				}
				else if(appearanceType.IndexOf("HeatMapChartAppearance") > -1)
				{
					HeatMapChartAppearance heat = (HeatMapChartAppearance)appearance;

					str = tr.GetAttribute("RenderQuality");
					if(str != null)
					{
						heat.RenderQuality = (HeatMapRenderQuality)Enum.Parse(typeof(HeatMapRenderQuality), str, true);
					}
				}
				else if(appearanceType.IndexOf("BubbleChartAppearance") > -1)
				{
					BubbleChartAppearance bubble = (BubbleChartAppearance)appearance;

					str = tr.GetAttribute("ColumnX");
					if(str != null)
					{
						bubble.ColumnX = int.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("ColumnY");
					if(str != null)
					{
						bubble.ColumnY = int.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("ColumnZ");
					if(str != null)
					{
						bubble.ColumnZ = int.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("ColorCueColumn");
					if(str != null)
					{
						bubble.ColorCueColumn = int.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("BubbleShape");
					if(str != null)
					{
						bubble.BubbleShape = (BubbleShape)Enum.Parse(typeof(BubbleShape), str, true);
					}

					str = tr.GetAttribute("NullHandling");
					if(str != null)
					{
						bubble.NullHandling = (NullHandling)Enum.Parse(typeof(NullHandling), str, true);
					}
				}
				else if(appearanceType.IndexOf("CandleChartAppearance") > -1)
				{
					CandleChartAppearance candleAppearance = (CandleChartAppearance)appearance;

					str = tr.GetAttribute("PositiveRangeColor");
					if(str != null)
					{
						Color myColor = ConvertColor(str);

						if(!myColor.Equals(Color.Empty))
						{
							candleAppearance.PositiveRangeColor = myColor;
						}
					}

					str = tr.GetAttribute("NegativeRangeColor");
					if(str != null)
					{
						Color myColor = ConvertColor(str);

						if(!myColor.Equals(Color.Empty))
						{
							candleAppearance.NegativeRangeColor = myColor;
						}
					}

					str = tr.GetAttribute("WickColor");
					if(str != null)
					{
						Color myColor = ConvertColor(str);

						if(!myColor.Equals(Color.Empty))
						{
							candleAppearance.WickColor = myColor;
						}
					}

					str = tr.GetAttribute("VolumeColor");
					if(str != null)
					{
						Color myColor = ConvertColor(str);

						if(!myColor.Equals(Color.Empty))
						{
							candleAppearance.VolumeColor = myColor;
						}
					}

					str = tr.GetAttribute("WickThickness");
					if(str != null)
					{
						candleAppearance.WickThickness = int.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("SkipN");
					if(str != null)
					{
						candleAppearance.SkipN = int.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("HighLowVisible");
					if(str != null)
					{
						candleAppearance.HighLowVisible = bool.Parse(str);
					}

					str = tr.GetAttribute("OpenCloseVisible");
					if(str != null)
					{
						candleAppearance.OpenCloseVisible = bool.Parse(str);
					}

					str = tr.GetAttribute("VolumeVisible");
					if(str != null)
					{
						candleAppearance.VolumeVisible = bool.Parse(str);
					}
				}
				else if(appearanceType.IndexOf("WinTooltipAppearance") > -1)
				{
					WinTooltipAppearance winTooltip = (WinTooltipAppearance)appearance;

					str = tr.GetAttribute("Display");
					if(str != null)
					{
						winTooltip.Display = (TooltipDisplay)Enum.Parse(typeof(TooltipDisplay), str, true);
					}

					str = tr.GetAttribute("HighlightDataPoint");
					if(str != null)
					{
						winTooltip.HighlightDataPoint = bool.Parse(str);
					}

					str = tr.GetAttribute("FormatString");
					if(str != null)
					{
						winTooltip.FormatString = ltgtit(str);
					}

					str = tr.GetAttribute("Font");
					if(str != null)
					{
						// First attempt the conversion with the Windows Font Converter
						Font f = ConvertFontWin(str); 
						if(f != null)
						{
							winTooltip.Font = f;
						}
					}

					str = tr.GetAttribute("FontColor");
					if(str != null)
					{
						Color myColor = ConvertColor(str);

						if(!myColor.Equals(Color.Empty))
						{
							winTooltip.FontColor = myColor;
						}
					}

					str = tr.GetAttribute("AlphaLevel");
					if(str != null)
					{
						winTooltip.AlphaLevel = byte.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("BorderStyle");
					if(str != null)
					{
						winTooltip.BorderStyle = (LineDrawStyle)Enum.Parse(typeof(LineDrawStyle), str, true);
					}

					str = tr.GetAttribute("BorderColor");
					if(str != null)
					{
						Color myColor = ConvertColor(str);

						if(!myColor.Equals(Color.Empty))
						{
							winTooltip.BorderColor = myColor;
						}
					}

					str = tr.GetAttribute("BorderThickness");
					if(str != null)
					{
						winTooltip.BorderThickness = int.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("BackColor");
					if(str != null)
					{
						Color myColor = ConvertColor(str);

						if(!myColor.Equals(Color.Empty))
						{
							winTooltip.BackColor = myColor;
						}
					}

					str = tr.GetAttribute("HighlightFillColor");
					if(str != null)
					{
						Color myColor = ConvertColor(str);

						if(!myColor.Equals(Color.Empty))
						{
							winTooltip.HighlightFillColor = myColor;
						}
					}

					str = tr.GetAttribute("HighlightOutlineColor");
					if(str != null)
					{
						Color myColor = ConvertColor(str);

						if(!myColor.Equals(Color.Empty))
						{
							winTooltip.HighlightOutlineColor = myColor;
						}
					}
				}
				else if(appearanceType.IndexOf("WebTooltipAppearance") > -1)
				{
					WebTooltipAppearance webTooltip = (WebTooltipAppearance)appearance;

					str = tr.GetAttribute("Display");
					if(str != null)
					{
						webTooltip.Display = (TooltipDisplay)Enum.Parse(typeof(TooltipDisplay), str, true);
					}

					str = tr.GetAttribute("FormatString");
					if(str != null)
					{
						webTooltip.FormatString = ltgtit(str);
					}

					str = tr.GetAttribute("Font");
					if(str != null)
					{
						FontInfo f = new System.Web.UI.WebControls.Style().Font; 
						// FontInfo.ToString writes the name, then ", " and the size when one is set; a
						// size with no name is written alone (e.g. "10pt").
						int comma = str.LastIndexOf(',');
						string name = (comma > -1 ? str.Substring(0, comma) : str).Trim();
						if(comma > -1)
						{
							f.Size = FontUnit.Parse(str.Substring(comma + 1).Trim(), CultureInfo.InvariantCulture);
						}
						else
						{
							try { f.Size = FontUnit.Parse(name, CultureInfo.InvariantCulture); name = String.Empty; }
							catch(FormatException) { }
						}
						f.Name = name;
						if(f != null)
						{
							webTooltip.Font = f;
						}
					}

					str = tr.GetAttribute("FontColor");
					if(str != null)
					{
						Color myColor = ConvertColor(str);

						if(!myColor.Equals(Color.Empty))
						{
							webTooltip.FontColor = myColor;
						}
					}

					str = tr.GetAttribute("BorderColor");
					if(str != null)
					{
						Color myColor = ConvertColor(str);

						if(!myColor.Equals(Color.Empty))
						{
							webTooltip.BorderColor = myColor;
						}
					}

					str = tr.GetAttribute("BorderThickness");
					if(str != null)
					{
						webTooltip.BorderThickness = int.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("BackColor");
					if(str != null)
					{
						Color myColor = ConvertColor(str);

						if(!myColor.Equals(Color.Empty))
						{
							webTooltip.BackColor = myColor;
						}
					}
				}
				else if(appearanceType.IndexOf("ChartTextAppearance") > -1)
				{
					ChartTextAppearance ctApp = (ChartTextAppearance)appearance;

					str = tr.GetAttribute("FontColor");
					if(str != null)
					{
						Color myColor = ConvertColor(str);

						if(!myColor.Equals(Color.Empty))
						{
							ctApp.FontColor = myColor;
						}
					}

					str = tr.GetAttribute("Visible");
					if(str != null)
					{
						ctApp.Visible = bool.Parse(str);
					}

					str = tr.GetAttribute("HorizontalAlign");
					if(str != null)
					{
						ctApp.HorizontalAlign = (StringAlignment)Enum.Parse(typeof(StringAlignment), str, true);
					}

					str = tr.GetAttribute("VerticalAlign");
					if(str != null)
					{
						ctApp.VerticalAlign = (StringAlignment)Enum.Parse(typeof(StringAlignment), str, true);
					}

					str = tr.GetAttribute("Row");
					if(str != null)
					{
						ctApp.Row = int.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("Column");
					if(str != null)
					{
						ctApp.Column = int.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("PositionFromRadius");
					if(str != null)
					{
						ctApp.PositionFromRadius = int.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("ItemFormatString");
					if(str != null)
					{
						// Taken as stored, without ltgtit, unlike the other format strings, so a
						// literal "&lt;" in it survives the load.
						ctApp.ItemFormatString = str;
					}

					str = tr.GetAttribute("ChartTextFont");
					if(str != null)
					{
						// First attempt the conversion with the Windows Font Converter
						Font f = ConvertFontWin(str); 
						if(f != null)
						{
							ctApp.ChartTextFont = f;
						}
					}
				}
				else if(appearanceType.IndexOf("ColorAppearance") > -1)
				{
					ColorAppearance ctApp = (ColorAppearance)appearance;

					str = tr.GetAttribute("AlphaLevel");
					if(str != null)
					{
						ctApp.AlphaLevel = byte.Parse(str, nrInfo);
					}

					str = tr.GetAttribute("ColorBegin");
					if(str != null)
					{
						Color myColor = ConvertColor(str);

						if(!myColor.Equals(Color.Empty))
						{
							ctApp.ColorBegin = myColor;
						}
					}

					str = tr.GetAttribute("ColorEnd");
					if(str != null)
					{
						Color myColor = ConvertColor(str);

						if(!myColor.Equals(Color.Empty))
						{
							ctApp.ColorEnd = myColor;
						}
					}

					str = tr.GetAttribute("Grayscale");
					if(str != null)
					{
						ctApp.Grayscale = bool.Parse(str);
					}

					str = tr.GetAttribute("ModelStyle");
					if(str != null)
					{
						ctApp.ModelStyle = (ColorModels)Enum.Parse(typeof(ColorModels), str, true);
					}

					str = tr.GetAttribute("Scaling");
					if(str != null)
					{
						ctApp.Scaling = (ColorScaling)Enum.Parse(typeof(ColorScaling), str, true);
					}
				}
			}
			// Remember the appearance just read, for any ChartText that follows.
			LastAppearance = appearance;
		} //XmlElementToAppearance

		/// <summary>
		/// Converts &lt; into a less than character, and converts
		/// &gt;  into a greater than character. This is used to make
		/// our text acceptable to the XmlTextReader. If we do not do this
		/// the XmlTextReader will throw exceptions.
		/// </summary>
		/// <param name="input">The input string.</param>
		/// <returns>A String processed for &lt; and &gt;</returns>
		private static String ltgtit(String input)
		{
			// Convert &lt; to the less than character
			String output = input.Replace("&lt;", "<");

			// Convert &gt; to the greater than character
			output = output.Replace("&gt;", ">");

			// Only these two sequences are replaced; "&amp;" and other entity text are left as
			// they are.
			return output;
		} //ltgtit

		// Colors can be described much more succintly as Color.{Name}. For example, 
		// Color.Red is a valid Color in .Net. By converting this into {A=255, R=255, G=0, B=0} we 
		// don't get any benefit at all, though if a color was [R=124, B=223, G=222] then we could 
		// not create a .Net color for it. Most colors can be described with names, so we can use 
		// this as the test. Readers should always test for Color.Empty if the value is not valid 
		// and react accordingly.
		private static Color ConvertColor(String input)
		{
			Color output = Color.Empty;

			// Color.ToString writes a known color as "Color [Red]" and any other as "Color [A=255,
			// R=124, G=222, B=223]". The name pattern cannot match the second form: after "A" it
			// needs "]" and finds "=", so the ARGB form falls through to the next test.
			if(Regex.IsMatch(input, @"Color \[(\w+)]"))
			{
				// Convert from a name
				MatchCollection myMatches = Regex.Matches(input, @"Color \[(\w+)]");
				// Only the first match is used, and the name is handed to Color.FromName as it
				// stands.
				output = Color.FromName(myMatches[0].Groups[1].Value);
			} 
			else if(Regex.IsMatch(input, @"Color \[A=(\d+), R=(\d+), G=(\d+), B=(\d+)\]"))
			{
				// Convert from RGB components
				MatchCollection myMatches = Regex.Matches(input, @"Color \[A=(\d+), R=(\d+), G=(\d+), B=(\d+)\]");

				// 1 A
				int A = int.Parse(myMatches[0].Groups[1].Value);

				// 2 R
				int R = int.Parse(myMatches[0].Groups[2].Value);

				// 3 G
				int G = int.Parse(myMatches[0].Groups[3].Value);

				// 4 B
				int B = int.Parse(myMatches[0].Groups[4].Value);

				// Color.FromArgb throws ArgumentException for any component above 255, as in
				// "Color [A=255, R=300, G=0, B=0]". That exception ends the whole load.
				output = Color.FromArgb(A, R, G, B);
			}
			else if(Regex.IsMatch(input, @"Color \[R=(\d+), G=(\d+), B=(\d+)\]"))
			{
				// Convert from RGB components
				MatchCollection myMatches = Regex.Matches(input, @"Color \[R=(\d+), G=(\d+), B=(\d+)\]");

				// 1 R
				int R = int.Parse(myMatches[0].Groups[1].Value);

				// 2 G
				int G = int.Parse(myMatches[0].Groups[2].Value);

				// 3 B
				int B = int.Parse(myMatches[0].Groups[3].Value);

				// The three-part form always gets alpha 255.
				output = Color.FromArgb(R, G, B);
			}

			// Color.Empty means no pattern matched. Callers test for it and then leave their
			// property unchanged.
			return output;
		} //ConvertColor

		/// <summary>
		/// Parses the text Point.ToString produces, such as "{X=10,Y=20}", and returns Point.Empty
		/// when the text does not match.
		/// </summary>
		private static Point ConvertPoint(String input)
		{
			Point output = Point.Empty;
			// \d+ allows no sign, so "{X=-5, Y=3}" does not match and yields Point.Empty. \s*
			// accepts the text both with and without a space after the comma.
			if(Regex.IsMatch(input, @"\{X=(\d+),\s*Y=(\d+)\}"))
			{
				MatchCollection matches = Regex.Matches(input, @"\{X=(\d+),\s*Y=(\d+)\}");

				output = new Point(int.Parse(matches[0].Groups[1].Value), int.Parse(matches[0].Groups[2].Value));
			}
			return output;
		}

		/// <summary>
		/// Same rules as ConvertPoint: no negative values, and Size.Empty when the text does not
		/// match, for example "{Width=40, Height=20}" gives 40 by 20.
		/// </summary>
		private static Size ConvertSize(String input)
		{
			Size output = Size.Empty;
			if(Regex.IsMatch(input, @"\{Width=(\d+),\s*Height=(\d+)\}"))
			{
				MatchCollection matches = Regex.Matches(input, @"\{Width=(\d+),\s*Height=(\d+)\}");

				output = new Size(int.Parse(matches[0].Groups[1].Value), int.Parse(matches[0].Groups[2].Value));
			}
			return output;
		}

		/// <summary>
		/// Exceptions from FontConverter are not caught here. They end the load like any other
		/// parse failure, so the null checks after each call see only a null result, not bad text.
		/// </summary>
		private static Font ConvertFontWin(String input)
		{
			Font output = null;

			// First attempt the conversion with the Windows Converter
			output = (Font)fc.ConvertFromInvariantString(input);

			return output;
		} //ConvertFontWin

		private static Font ConvertFontWeb(String input)
		{
			NumberFormatInfo nrInfo = CultureInfo.InvariantCulture.NumberFormat;
			Font output = null;

			if(Regex.IsMatch(input, @"\[Font: Name="))
			{
				MatchCollection myMatches = Regex.Matches(input, @"\[Font: Name=(.+?), Size=(\d+(.\d+)?)");

				string fontName = myMatches[0].Groups[1].Value;
				string fontSize = myMatches[0].Groups[2].Value;
				output = new Font(fontName, float.Parse(fontSize, nrInfo));
			}

			return output;
		} //ConvertFontWeb


		/// <summary>
		/// Converts an UltraChartAppearance into an XmlElement that be appended to an XmlTreeNode in order to create
		/// a XmlDocument or be persisted directly to an XmlTextWriter. The method looks at the type of the 
		/// UltraChartAppearance and creates attributes from its assorted properties ( if any ). Nested 
		/// appearances, such as the Labels of an axis, become child elements.
		/// </summary>
		/// <param name="doc">The XmlDocument this element will be added to.</param>
		/// <param name="elementName">The name for this element.</param>
		/// <param name="appearance">The UltraChartAppearance.</param>
		/// <returns>A XmlElement representing this UltraChartAppearance, or null if the appearance type is not recognized.</returns>
		public static XmlElement AppearanceToXmlElement(XmlDocument doc, String elementName, Object appearance)
		{
			String appearanceType = appearance.GetType().FullName;
			// Numbers use the invariant culture, so twelve and a half is always written "12.5".
			// This matches the invariant parse in XmlElementToAppearance on any machine.
			NumberFormatInfo nrInfo = CultureInfo.InvariantCulture.NumberFormat;
			XmlElement root = doc.CreateElement(elementName);

			// Checks to see if the type of the UltraChartAppearance is View3DAppearance
			// If it is, then we create the approriate XmlElement which contains
			// all the aspects of a View3DAppearance
			if(appearanceType.IndexOf("View3DAppearance") > -1)
			{
				View3DAppearance app = (View3DAppearance)appearance;

				root.SetAttribute("XRotation", app.XRotation.ToString(nrInfo));
				root.SetAttribute("YRotation", app.YRotation.ToString(nrInfo));
				root.SetAttribute("ZRotation", app.ZRotation.ToString(nrInfo));
				root.SetAttribute("Scale", app.Scale.ToString(nrInfo));
			}
				// Checks to see if the type of the UltraChartAppearance is "BorderAppearance"
				// If it is, then we create the approriate XmlElement which contains
				// all the aspects of a BorderAppearance
			else if(appearanceType.IndexOf("BorderAppearance") > -1)
			{
				BorderAppearance app = (BorderAppearance)appearance;

				root.SetAttribute("Thickness", app.Thickness.ToString(nrInfo));
				// Enum values are written by member name, which the reader parses back with
				// Enum.Parse.
				root.SetAttribute("DrawStyle", app.DrawStyle.ToString());
				// Color.ToString gives the "Color [...]" text that ConvertColor parses.
				root.SetAttribute("Color", app.Color.ToString());
			} 
			else if(appearanceType.IndexOf("LegendAppearance") > -1)
			{
				LegendAppearance legend = (LegendAppearance)appearance;

				root.SetAttribute("Visible", legend.Visible.ToString());
				root.SetAttribute("Location", legend.Location.ToString());
				root.SetAttribute("SpanPercentage", legend.SpanPercentage.ToString(nrInfo));
				// FontConverter with the invariant culture writes text such as "Arial, 8.25pt".
				// ConvertFontWin reads it back with ConvertFromInvariantString, so fonts survive a
				// change of locale.
				root.SetAttribute("Font", fc.ConvertToInvariantString(legend.Font));
				root.SetAttribute("FontColor", legend.FontColor.ToString());
				root.SetAttribute("BackgroundColor", legend.BackgroundColor.ToString());
				root.SetAttribute("BorderThickness", legend.BorderThickness.ToString(nrInfo));
				root.SetAttribute("BorderColor", legend.BorderColor.ToString());
				root.SetAttribute("BorderStyle", legend.BorderStyle.ToString());
				root.SetAttribute("AlphaLevel", legend.AlphaLevel.ToString(nrInfo));
				root.SetAttribute("FormatString", legend.FormatString.ToString());

				// Children are appended in the order XmlElementToAppearance reads them back. The
				// reader does not check their names, so this order is the contract.
				XmlElement marginsElement = AppearanceToXmlElement(doc, "Margins", legend.Margins);
				root.AppendChild(marginsElement);
			}
			else if(appearanceType.IndexOf("MarginsAppearance") > -1)
			{
				MarginsAppearance margins = (MarginsAppearance)appearance;

				root.SetAttribute("Top", margins.Top.ToString(nrInfo));
				root.SetAttribute("Bottom", margins.Bottom.ToString(nrInfo));
				root.SetAttribute("Left", margins.Left.ToString(nrInfo));
				root.SetAttribute("Right", margins.Right.ToString(nrInfo));
			}
			else if(appearanceType.IndexOf("SkinAppearance") > -1)
			{
				SkinAppearance skin = (SkinAppearance)appearance;
			}
			else if(appearanceType.IndexOf("DataAppearance") > -1)
			{
				DataAppearance data = (DataAppearance)appearance;

				root.SetAttribute("RowLabelsColumn", data.RowLabelsColumn.ToString(nrInfo));
				root.SetAttribute("ZeroAligned", data.ZeroAligned.ToString());
				root.SetAttribute("SwapRowsAndColumns", data.SwapRowsAndColumns.ToString());
				root.SetAttribute("UseRowLabelsColumn", data.UseRowLabelsColumn.ToString());
			}
			else if(appearanceType.IndexOf("TitleAppearance") > -1)
			{
				TitleAppearance title = (TitleAppearance)appearance;

				root.SetAttribute("Extent", title.Extent.ToString(nrInfo));
				root.SetAttribute("Visible", title.Visible.ToString());
				root.SetAttribute("Text", title.Text.ToString());
				root.SetAttribute("Font", fc.ConvertToInvariantString(title.Font));
				root.SetAttribute("FontColor", title.FontColor.ToString());
				root.SetAttribute("WrapText", title.WrapText.ToString());
				root.SetAttribute("FontSizeBestFit", title.FontSizeBestFit.ToString());
				root.SetAttribute("Location", title.Location.ToString());
				root.SetAttribute("HorizontalAlign", title.HorizontalAlign.ToString());
				root.SetAttribute("VerticalAlign", title.VerticalAlign.ToString());

				XmlElement marginsElement = AppearanceToXmlElement(doc, "Margins", title.Margins);
				root.AppendChild(marginsElement);
			}
			else if(appearanceType.IndexOf("ChartGridAppearance") > -1)
			{
				ChartGridAppearance grid = (ChartGridAppearance)appearance;

				root.SetAttribute("BackColor", grid.BackColor.ToString());

				// All five children are built before any is appended. The append order X, Y, Z,
				// X2, Y2 is what the reader relies on.
				XmlElement xElement = AppearanceToXmlElement(doc, "X", grid.X);
				XmlElement yElement = AppearanceToXmlElement(doc, "Y", grid.Y);
				XmlElement zElement = AppearanceToXmlElement(doc, "Z", grid.Z);
				XmlElement x2Element = AppearanceToXmlElement(doc, "X2", grid.X2);
				XmlElement y2Element = AppearanceToXmlElement(doc, "Y2", grid.Y2);

				root.AppendChild(xElement);
				root.AppendChild(yElement);
				root.AppendChild(zElement);
				root.AppendChild(x2Element);
				root.AppendChild(y2Element);
			}
			else if(appearanceType.IndexOf("AxisAppearance") > -1)
			{
				AxisAppearance axis = (AxisAppearance)appearance;

				root.SetAttribute("Visible", axis.Visible.ToString());
				root.SetAttribute("LineThickness", axis.LineThickness.ToString(nrInfo));
				root.SetAttribute("LineDrawStyle", axis.LineDrawStyle.ToString());
				root.SetAttribute("Extent", axis.Extent.ToString(nrInfo));
				root.SetAttribute("LineColor", axis.LineColor.ToString());
				root.SetAttribute("LineEndCapStyle", axis.LineEndCapStyle.ToString());
				root.SetAttribute("TickmarkStyle", axis.TickmarkStyle.ToString());
				root.SetAttribute("TickmarkPercentage", axis.TickmarkPercentage.ToString(nrInfo));
				root.SetAttribute("TickmarkInterval", axis.TickmarkInterval.ToString(nrInfo));

				// Labels, then major, then minor gridlines; the reader takes them by position in
				// this order.
				XmlElement labelsElement = AppearanceToXmlElement(doc, "Labels", axis.Labels );
				XmlElement majorGridlinesElement = AppearanceToXmlElement(doc, "MajorGridlines", axis.MajorGridLines );
				XmlElement minorGridlinesElement = AppearanceToXmlElement(doc, "MinorGridlines", axis.MinorGridLines );

				root.AppendChild(labelsElement);
				root.AppendChild(majorGridlinesElement);
				root.AppendChild(minorGridlinesElement);
			}
			else if(appearanceType.IndexOf("AxisLabelAppearance") > -1)
			{
				AxisLabelAppearance axisLabel = (AxisLabelAppearance)appearance;

				root.SetAttribute("Visible", axisLabel.Visible.ToString());
				root.SetAttribute("ItemFormatString", axisLabel.ItemFormatString.ToString());
				root.SetAttribute("SeriesFormatString", axisLabel.SeriesFormatString.ToString());
				root.SetAttribute("Font", fc.ConvertToInvariantString(axisLabel.Font));
				root.SetAttribute("FontColor", axisLabel.FontColor.ToString());
				root.SetAttribute("WrapText", axisLabel.WrapText.ToString());
				root.SetAttribute("FontSizeBestFit", axisLabel.FontSizeBestFit.ToString());
				root.SetAttribute("HorizontalAlign", axisLabel.HorizontalAlign.ToString());
				root.SetAttribute("VerticalAlign", axisLabel.VerticalAlign.ToString());
				root.SetAttribute("Orientation", axisLabel.Orientation.ToString());
			}
			else if(appearanceType.IndexOf("GridlinesAppearance") > -1)
			{
				GridlinesAppearance gridLine = (GridlinesAppearance)appearance;

				root.SetAttribute("Visible", gridLine.Visible.ToString());
				root.SetAttribute("Thickness", gridLine.Thickness.ToString(nrInfo));
				root.SetAttribute("DrawStyle", gridLine.DrawStyle.ToString());
				root.SetAttribute("Color", gridLine.Color.ToString());
				root.SetAttribute("AlphaLevel", gridLine.AlphaLevel.ToString(nrInfo));
			}
			else if(appearanceType.IndexOf("StackAppearance") > -1)
			{
				StackAppearance stack = (StackAppearance)appearance;

				root.SetAttribute("StackStyle", stack.StackStyle.ToString());
			}
			else if(appearanceType.IndexOf("LineChartAppearance") > -1)
			{
				LineChartAppearance line = (LineChartAppearance)appearance;

				root.SetAttribute("Thickness", line.Thickness.ToString(nrInfo));
				root.SetAttribute("StartStyle", line.StartStyle.ToString());
				root.SetAttribute("EndStyle", line.EndStyle.ToString());
				root.SetAttribute("DrawStyle", line.DrawStyle.ToString());
				root.SetAttribute("MidPointAnchors", line.MidPointAnchors.ToString());
				root.SetAttribute("NullHandling", line.NullHandling.ToString());
			}
			else if(appearanceType.IndexOf("ScatterChartAppearance") > -1)
			{
				ScatterChartAppearance scatter = (ScatterChartAppearance)appearance;

				root.SetAttribute("ConnectWithLines", scatter.ConnectWithLines.ToString());
				root.SetAttribute("Icon", scatter.Icon.ToString());
				root.SetAttribute("IconSize", scatter.IconSize.ToString(nrInfo));
				root.SetAttribute("Character", scatter.Character.ToString());
				root.SetAttribute("CharacterFont", fc.ConvertToInvariantString(scatter.CharacterFont));
				root.SetAttribute("UseGroupByColumn", scatter.UseGroupByColumn.ToString());
				root.SetAttribute("GroupByColumn", scatter.GroupByColumn.ToString(nrInfo));
				root.SetAttribute("ColumnX", scatter.ColumnX.ToString(nrInfo));
				root.SetAttribute("ColumnY", scatter.ColumnY.ToString(nrInfo));
			}
			else if(appearanceType.IndexOf("SplineAppearance") > -1)
			{
				SplineAppearance spline = (SplineAppearance)appearance;

				root.SetAttribute("Thickness", spline.Thickness.ToString(nrInfo));
				root.SetAttribute("SplineTension", spline.SplineTension.ToString(nrInfo));
				root.SetAttribute("DrawStyle", spline.DrawStyle.ToString());
			}
			else if(appearanceType.IndexOf("PieChartAppearance") > -1)
			{
				PieChartAppearance pie = (PieChartAppearance)appearance;

				root.SetAttribute("ColumnIndex", pie.ColumnIndex.ToString(nrInfo));
				root.SetAttribute("StartAngle", pie.StartAngle.ToString(nrInfo));
				root.SetAttribute("BreakAllSlices", pie.BreakAllSlices.ToString());
				root.SetAttribute("BreakAlternatingSlices", pie.BreakAlternatingSlices.ToString());
				root.SetAttribute("BreakOthersSlice", pie.BreakOthersSlice.ToString());
				root.SetAttribute("OthersCategoryPercent", pie.OthersCategoryPercent.ToString(nrInfo));
				root.SetAttribute("PieThickness", pie.PieThickness.ToString(nrInfo));
				root.SetAttribute("BreakDistancePercentage", pie.BreakDistancePercentage.ToString(nrInfo));

				XmlElement labelsElement = AppearanceToXmlElement(doc, "Labels", pie.Labels );
				root.AppendChild(labelsElement);
			}
			else if(appearanceType.IndexOf("PieLabelAppearance") > -1)
			{
				PieLabelAppearance pieLabel = (PieLabelAppearance)appearance;

				root.SetAttribute("LeaderLinesVisible", pieLabel.LeaderLinesVisible.ToString());
				root.SetAttribute("Font", fc.ConvertToInvariantString(pieLabel.Font));
				root.SetAttribute("FontColor", pieLabel.FontColor.ToString());
				root.SetAttribute("FormatString", pieLabel.FormatString.ToString());
				root.SetAttribute("LeaderLineThickness", pieLabel.LeaderLineThickness.ToString(nrInfo));
				root.SetAttribute("LeaderEndStyle", pieLabel.LeaderEndStyle.ToString());
				root.SetAttribute("LeaderDrawStyle", pieLabel.LeaderDrawStyle.ToString());
				root.SetAttribute("BorderColor", pieLabel.BorderColor.ToString());
				root.SetAttribute("FillColor", pieLabel.FillColor.ToString());
				root.SetAttribute("BorderThickness", pieLabel.BorderThickness.ToString(nrInfo));
				root.SetAttribute("BorderDrawStyle", pieLabel.BorderDrawStyle.ToString());
			} 
			else if(appearanceType.IndexOf("DoughnutChartAppearance") > -1)
			{
				DoughnutChartAppearance doughnut = (DoughnutChartAppearance)appearance;

				root.SetAttribute("ColumnIndex", doughnut.ColumnIndex.ToString(nrInfo));
				root.SetAttribute("StartAngle", doughnut.StartAngle.ToString(nrInfo));
				root.SetAttribute("BreakAllSlices", doughnut.BreakAllSlices.ToString());
				root.SetAttribute("BreakAlternatingSlices", doughnut.BreakAlternatingSlices.ToString());
				root.SetAttribute("BreakOthersSlice", doughnut.BreakOthersSlice.ToString());
				root.SetAttribute("OthersCategoryPercent", doughnut.OthersCategoryPercent.ToString(nrInfo));
				root.SetAttribute("PieThickness", doughnut.PieThickness.ToString(nrInfo));
				root.SetAttribute("BreakDistancePercentage", doughnut.BreakDistancePercentage.ToString(nrInfo));
				root.SetAttribute("InnerRadius", doughnut.InnerRadius.ToString(nrInfo));
			}
			else if(appearanceType.IndexOf("SplineChartAppearance") > -1)
			{
				SplineChartAppearance spline = (SplineChartAppearance)appearance;

				root.SetAttribute("Thickness", spline.Thickness.ToString(nrInfo));
				root.SetAttribute("SplineTension", spline.SplineTension.ToString(nrInfo));
				root.SetAttribute("StartStyle", spline.StartStyle.ToString());
				root.SetAttribute("EndStyle", spline.EndStyle.ToString());
				root.SetAttribute("DrawStyle", spline.DrawStyle.ToString());
				root.SetAttribute("MidPointAnchors", spline.MidPointAnchors.ToString());
				root.SetAttribute("NullHandling", spline.NullHandling.ToString());
			}
			else if(appearanceType.IndexOf(".AreaChartAppearance") > -1)
			{
				AreaChartAppearance area = (AreaChartAppearance)appearance;

				root.SetAttribute("LineEndCapStyle", area.LineEndCapStyle.ToString());
				root.SetAttribute("LineDrawStyle", area.LineDrawStyle.ToString());
				root.SetAttribute("LineStartCapStyle", area.LineStartCapStyle.ToString());
				root.SetAttribute("LineThickness", area.LineThickness.ToString(nrInfo));
				root.SetAttribute("MidPointAnchors", area.MidPointAnchors.ToString());
				root.SetAttribute("NullHandling", area.NullHandling.ToString());
			}
			else if(appearanceType.IndexOf("SplineAreaChartAppearance") > -1)
			{
				SplineAreaChartAppearance area = (SplineAreaChartAppearance)appearance;

				root.SetAttribute("SplineTension", area.SplineTension.ToString(nrInfo));
				root.SetAttribute("LineEndCapStyle", area.LineEndCapStyle.ToString());
				root.SetAttribute("LineDrawStyle", area.LineDrawStyle.ToString());
				root.SetAttribute("LineStartCapStyle", area.LineStartCapStyle.ToString());
				root.SetAttribute("LineThickness", area.LineThickness.ToString(nrInfo));
				root.SetAttribute("MidPointAnchors", area.MidPointAnchors.ToString());
				root.SetAttribute("NullHandling", area.NullHandling.ToString());
			}
			else if(appearanceType.IndexOf("RadarChartAppearance") > -1)
			{
				RadarChartAppearance radar = (RadarChartAppearance)appearance;

				root.SetAttribute("LineThickness", radar.LineThickness.ToString(nrInfo));
				root.SetAttribute("LineEndCapStyle", radar.LineEndCapStyle.ToString());
				root.SetAttribute("LineDrawStyle", radar.LineDrawStyle.ToString());
				root.SetAttribute("MidPointAnchors", radar.MidPointAnchors.ToString());
				root.SetAttribute("ColorFill", radar.ColorFill.ToString());
			}
			else if(appearanceType.IndexOf("BarChartAppearance") > -1)
			{
				BarChartAppearance bar = (BarChartAppearance)appearance;

				root.SetAttribute("BarSpacing", bar.BarSpacing.ToString(nrInfo));
				root.SetAttribute("SeriesSpacing", bar.SeriesSpacing.ToString(nrInfo));
				root.SetAttribute("NullHandling", bar.NullHandling.ToString());
			}
			else if(appearanceType.IndexOf("BarChart3DAppearance") > -1)
			{
				BarChart3DAppearance bar = (BarChart3DAppearance)appearance;

				root.SetAttribute("BarSpacing", bar.BarSpacing.ToString(nrInfo));
				root.SetAttribute("NullHandling", bar.NullHandling.ToString());
			}
			else if(appearanceType.IndexOf("ColumnChartAppearance") > -1)
			{
				ColumnChartAppearance column = (ColumnChartAppearance)appearance;

				root.SetAttribute("ColumnSpacing", column.ColumnSpacing.ToString(nrInfo));
				root.SetAttribute("SeriesSpacing", column.SeriesSpacing.ToString(nrInfo));
				root.SetAttribute("NullHandling", column.NullHandling.ToString());
			}
			else if(appearanceType.IndexOf("ColumnChart3DAppearance") > -1)
			{
				ColumnChart3DAppearance column = (ColumnChart3DAppearance)appearance;

				root.SetAttribute("ColumnSpacing", column.ColumnSpacing.ToString(nrInfo));
				root.SetAttribute("NullHandling", column.NullHandling.ToString());
			}
			else if(appearanceType.IndexOf("HeatMapChartAppearance") > -1)
			{
				HeatMapChartAppearance heat = (HeatMapChartAppearance)appearance;

				root.SetAttribute("RenderQuality", heat.RenderQuality.ToString());
			}
			else if(appearanceType.IndexOf("BubbleChartAppearance") > -1)
			{
				BubbleChartAppearance bubble = (BubbleChartAppearance)appearance;

				root.SetAttribute("ColumnX", bubble.ColumnX.ToString(nrInfo));
				root.SetAttribute("ColumnY", bubble.ColumnY.ToString(nrInfo));
				root.SetAttribute("ColumnZ", bubble.ColumnZ.ToString(nrInfo));
				root.SetAttribute("ColorCueColumn", bubble.ColorCueColumn.ToString(nrInfo));
				root.SetAttribute("BubbleShape", bubble.BubbleShape.ToString());
				root.SetAttribute("NullHandling", bubble.NullHandling.ToString());
			}
			else if(appearanceType.IndexOf("CandleChartAppearance") > -1)
			{
				CandleChartAppearance candle = (CandleChartAppearance)appearance;

				root.SetAttribute("PositiveRangeColor", candle.PositiveRangeColor.ToString());
				root.SetAttribute("NegativeRangeColor", candle.NegativeRangeColor.ToString());
				root.SetAttribute("WickColor", candle.WickColor.ToString());
				root.SetAttribute("VolumeColor", candle.VolumeColor.ToString());
				root.SetAttribute("WickThickness", candle.WickThickness.ToString());
				root.SetAttribute("SkipN", candle.SkipN.ToString(nrInfo));
				root.SetAttribute("HighLowVisible", candle.HighLowVisible.ToString());
				root.SetAttribute("OpenCloseVisible", candle.OpenCloseVisible.ToString());
				root.SetAttribute("VolumeVisible", candle.VolumeVisible.ToString());
			}
			else if(appearanceType.IndexOf("WinTooltipAppearance") > -1)
			{
				WinTooltipAppearance tooltip = (WinTooltipAppearance)appearance;

				root.SetAttribute("Display", tooltip.Display.ToString());
				root.SetAttribute("HighlightDataPoint", tooltip.HighlightDataPoint.ToString());
				root.SetAttribute("FormatString", tooltip.FormatString.ToString());
				root.SetAttribute("Font", fc.ConvertToInvariantString(tooltip.Font));
				root.SetAttribute("FontColor", tooltip.FontColor.ToString());
				root.SetAttribute("AlphaLevel", tooltip.AlphaLevel.ToString(nrInfo));
				root.SetAttribute("BorderStyle", tooltip.BorderStyle.ToString());
				root.SetAttribute("BorderColor", tooltip.BorderColor.ToString());
				root.SetAttribute("BorderThickness", tooltip.BorderThickness.ToString(nrInfo));
				root.SetAttribute("BackColor", tooltip.BackColor.ToString());
				root.SetAttribute("HighlightFillColor", tooltip.HighlightFillColor.ToString());
				root.SetAttribute("HighlightOutlineColor", tooltip.HighlightOutlineColor.ToString());
			}
			else if(appearanceType.IndexOf("WebTooltipAppearance") > -1)
			{
				WebTooltipAppearance tooltip = (WebTooltipAppearance)appearance;

				root.SetAttribute("Display", tooltip.Display.ToString());
				root.SetAttribute("FormatString", tooltip.FormatString.ToString());
				root.SetAttribute("Font", tooltip.Font.ToString());
				root.SetAttribute("FontColor", tooltip.FontColor.ToString());
				root.SetAttribute("BorderColor", tooltip.BorderColor.ToString());
				root.SetAttribute("BorderThickness", tooltip.BorderThickness.ToString(nrInfo));
				root.SetAttribute("BackColor", tooltip.BackColor.ToString());
			}
			else if(appearanceType.IndexOf("ChartTextAppearance") > -1)
			{
				ChartTextAppearance ctApp = (ChartTextAppearance)appearance;

				root.SetAttribute("Column", ctApp.Column.ToString(nrInfo));
				root.SetAttribute("Row", ctApp.Row.ToString(nrInfo));
				root.SetAttribute("Visible", ctApp.Visible.ToString());
				root.SetAttribute("HorizontalAlign", ctApp.HorizontalAlign.ToString());
				root.SetAttribute("VerticalAlign", ctApp.VerticalAlign.ToString());
				root.SetAttribute("FontColor", ctApp.FontColor.ToString());
				root.SetAttribute("ChartTextFont", fc.ConvertToInvariantString(ctApp.ChartTextFont));
				root.SetAttribute("ItemFormatString", ctApp.ItemFormatString);
				root.SetAttribute("PositionFromRadius", ctApp.PositionFromRadius.ToString(nrInfo));

			}
			else if(appearanceType.IndexOf("ColorAppearance") > -1)
			{
				ColorAppearance app = (ColorAppearance)appearance;

				root.SetAttribute("AlphaLevel", app.AlphaLevel.ToString(nrInfo));
				root.SetAttribute("ColorBegin", app.ColorBegin.ToString());
				root.SetAttribute("ColorEnd", app.ColorEnd.ToString());
				root.SetAttribute("Grayscale", app.Grayscale.ToString());
				root.SetAttribute("ModelStyle", app.ModelStyle.ToString());
				root.SetAttribute("Scaling", app.Scaling.ToString());
				root.SetAttribute("CustomPalette", app.CustomPalette.ToString());
			} 
			else 
			{
				// Returning here, before the ChartText step, means an unrecognized appearance also
				// loses its chart text.
				return null;
			}

			object chartTextableAppearance = null;
			try
			{
				// The property is looked up by name through reflection, so any appearance type
				// with a ChartText property is covered without a branch of its own.
				// ChartTextAppearance items serialized by AddChartText pass through here as well.
				chartTextableAppearance = appearance.GetType().InvokeMember("ChartText", System.Reflection.BindingFlags.GetProperty, null, appearance, null);
				if(chartTextableAppearance != null)
					AddChartText(root, doc, (ChartTextCollection)chartTextableAppearance);
			}
			catch(System.MissingMethodException)
			{
				// the invokemember only works if the appearance has a ChartText property
			}
			return root;
		} //AppearanceToXmlElement

		/// <summary>
		/// Writes a single ChartText element holding one ChartTextAppearance child per item in the
		/// collection.
		/// </summary>
		private static void AddChartText(XmlElement root, XmlDocument doc, ChartTextCollection v)
		{
			// The ChartText element is appended after the nested children added above. On load it
			// is therefore met only after XmlElementToAppearance has returned and set
			// LastAppearance to this appearance.
			XmlElement ctm = doc.CreateElement("ChartText");
			foreach(ChartTextAppearance c in v)
			{
				XmlElement added = AppearanceToXmlElement(doc, "ChartTextAppearance", c);
				ctm.AppendChild(added);
			}
			// An empty collection writes no ChartText element, so on load the chart's existing
			// collection is left untouched.
			if(ctm.HasChildNodes)
				root.AppendChild(ctm);
		}

		/// <summary>
		/// Persist an UltraChart object to disk.
		/// The UltraChart object is serialized to an Xml representation which can then be "unpersisted" to recreate the instance.
		/// </summary>
		/// <param name="component">The UltraChart object to be persisted to disk (as an Xml file).</param>
		/// <param name="filePath">Fully qualified path and filename (e.g. "c:\temp\layout.xml"</param>
		public static void Persist(Object component, String filePath)
		{
			// File.CreateText overwrites an existing file at filePath.
			XmlTextWriter tw = new XmlTextWriter(File.CreateText(filePath));
			// Indentation is only for people reading the file; the reader does not depend on
			// whitespace.
			tw.Formatting = Formatting.Indented;
			
			Persist(component, tw);

			// Closing the XmlTextWriter flushes it and closes the file.
			tw.Close();
		} //Persist

		/// <summary>
		///  Persist an UltraChart object to a TextWriter.
		/// The UltraChart object is serialized to an Xml representation which can then be "unpersisted" to recreate the instance.
		/// </summary>
		/// <param name="component">The UltraChart object to be persisted.</param>
		/// <param name="textWriter">A TextWriter that the chart data will be written to.</param>
		public static void Persist(Object component, TextWriter textWriter)
		{
			// textWriter is left open; the caller owns it and must flush or close it to get the
			// XML out.
			XmlTextWriter tw = new XmlTextWriter(textWriter);
			tw.Formatting = Formatting.Indented;
			
			Persist(component, tw);
		}


		/// <summary>
		/// Persist an UltraChart object to an XmlTextWriter.
		/// The UltraChart object is serialized to an Xml representation which can then be "unpersisted" to recreate the instance.
		/// </summary>
		/// <param name="component">The UltraChart object to be persisted.</param>
		/// <param name="xmlW">The XmlTextWriter the Xml representation is written to.</param>
		public static void Persist(Object component, XmlTextWriter xmlW)
		{
			// The whole layout is built in an XmlDocument and written only at the end. An
			// exception while building leaves nothing written to xmlW.
			XmlDocument doc = new XmlDocument();
			Type t = component.GetType();
			Assembly a = t.Assembly;
			XmlElement root = doc.CreateElement("UltraChartLayout");
			String assemblyName;

			if(a != null)
			{
				assemblyName = a.FullName;
				// An assembly full name has the form "Name, Version=..., Culture=...,
				// PublicKeyToken=...". parts[0] is therefore the simple name, and the text after
				// '=' in parts[1] is the version.
				String[] parts = assemblyName.Split(new Char[] {','});
				assemblyName = parts[0].Trim( );
				root.SetAttribute("Assembly", assemblyName);

				root.SetAttribute("AssemblyVersion", parts[1].Trim().Split(new Char[]{'='})[1]);
				root.SetAttribute("ResourcesVersion", t.Assembly.FullName.Split(new Char[]{','})[1].Split(new Char[]{'='})[1]);
				root.SetAttribute("Token", parts[2].Trim().Split(new Char[]{'='})[1]);

			}


			// Append the comment to the XmlDocument
			doc.AppendChild(doc.CreateComment("This is automatically generated file. Please do not modify."));

			// Append the root element to the XmlDocument
			doc.AppendChild(root);

			XmlElement node = doc.CreateElement("UltraChart");
			root.AppendChild(node);
        
			// Process the primary UltraChart properties
			foreach(String property in topLevelProperties)
			{
				// GetProperty returns null for names the component's type lacks. Those are
				// skipped, so the same list works with a component that exposes only some of these
				// properties.
				PropertyInfo p = t.GetProperty(property);
				if ( p != null ) 
				{
                    Object value = p.GetValue(component, null);

                    // Null values write no attribute, so on load those properties keep whatever
                    // value they already have.
                    if(value != null)
                    {
                        // Written with ToString. A Color becomes text like "Color [Red]", which
                        // ConvertColor reads back; a bool becomes "True" or "False".
                        node.SetAttribute(property, value.ToString());
                    }
				}
			}

            // Appearance elements go under the UltraChart element, not beside it. UnPersist finds
            // elements by name at any depth, so the nesting is not relied on when reading.
            root = node;

			// Process the primary UltraChart appearances
			foreach( String appearance in topLevelAppearance) 
			{
                
				PropertyInfo p = t.GetProperty(appearance);
                
				if ( p != null ) 
				{
					// A null appearance is reported on the console and skipped.
					Object value = p.GetValue(component, null);
                    if(value != null)
                    {
                        // AppearanceToXmlElement returns null for a type it does not recognize.
                        // Such an appearance is reported on the console and left out of the file.
                        XmlElement myElement = AppearanceToXmlElement(doc, appearance, value);
                        if (myElement != null)
                        {
                            root.AppendChild(myElement);
                        }
                        else 
                        {
                            Console.WriteLine("Element for: " + appearance + " not found!");
                        }
                    }
                    else 
                    {
                        Console.WriteLine("Appearance: " + appearance + " not found!");
                    }
                }
			}

			// Writes the comment and then the UltraChartLayout element. Nothing is flushed or
			// closed here; that is left to the calling overload or to the caller.
			doc.WriteContentTo(xmlW);
		}

		/// <summary>
		/// Creates an UltraChart object from the archived data in a file.
		/// </summary>
		/// <param name="component">The UltraChart object.</param>
		/// <param name="filePath">Fully qualified pathname/filename <u>from which</u> the UltraChart-xml data should be read.</param>
		public static void UnPersist(Object component, string filePath)
		{
			XmlTextReader tr = new XmlTextReader(File.OpenText(filePath));
			// A null XmlResolver stops the reader from fetching any external DTD or entity the
			// file refers to.
			tr.XmlResolver = null;
			UnPersist(component, tr);
			// The overload below has already closed the reader; calling Close again has no further
			// effect.
			tr.Close();
		}

		/// <summary>
		/// Creates an UltraChart object from the archived data held within a StreamReader.
		/// </summary>
		/// <param name="component">The UltraChart object.</param>
		/// <param name="streamReader">The StreamReader from which the UltraChart-xml data should be read.</param>
		public static void UnPersist(Object component, StreamReader streamReader)
		{
			// The overload below closes this reader and, with it, the StreamReader passed in. The
			// caller cannot read from it afterwards.
			XmlTextReader tr = new XmlTextReader(streamReader);
			tr.XmlResolver = null;
			UnPersist(component, tr);
		}

		/// <summary>
		/// Creates an UltraChart object from the archived data read by an XmlTextReader.
		/// </summary>
		/// <param name="component">The UltraChart object.</param>
		/// <param name="tr">An XmlTextReader holding the UltraChart-xml data.</param>
		public static void UnPersist(Object component, XmlTextReader tr)
		{
			Type myType = component.GetType();

			// Every node is visited once, in document order, and only start elements are acted on.
			// An appearance read below moves the reader past the nested elements it consumed, so
			// the loop resumes after them.
			while(tr.Read())
			{
				switch(tr.NodeType)
				{
					case XmlNodeType.Element:

						// Checks to see if tr.Name is the name of one of our UltraChartAppearances
						// If it is, then we get the matching property from the component (IUltraChartComponent).
						// This property returns the appearance in question.
						// Then it is passed off to XmlElementToAppearance.
						bool isAppearance = false;
						// Names are compared exactly, case included, against the same list Persist
						// writes from.
						foreach(string property in topLevelAppearance)
						{
							if(tr.Name == property)
							{
					
								isAppearance = true;
								break;
							}
						}
						if(isAppearance == true)
						{
							// A listed name that the component's type lacks is ignored.
							PropertyInfo p = myType.GetProperty(tr.Name);
                            if(p != null)
                            {
                                Object output = p.GetValue(component, null);
						    	// The component must be an IChartComponent and the appearance a
						    	// ChartAppearance, or the casts throw. The component is set on the
						    	// appearance only after all its attributes and nested children
						    	// have been read.
						    	XmlElementToAppearance((IChartComponent)component, tr, tr.Name, output);
                                ((Appearance.ChartAppearance)output).SetComponent((IChartComponent)component);
                            }
						}

						if(tr.Name.Equals("ChartText"))
						{

							// IsStartElement is true on the start tag. AddChartText writes a
							// ChartText element only when it has children, so the tag always has
							// items after it.
							if( tr.IsStartElement())
							{
								// Captured at the ChartText start tag. The owning appearance has
								// been read completely by then, so LastAppearance is the owner
								// itself and not one of its nested children.
								ChartTextableAppearance = LastAppearance;
								Textcollection = null;
								try
								{
									Textcollection = (ChartTextCollection)ChartTextableAppearance.GetType().InvokeMember("ChartText", System.Reflection.BindingFlags.GetProperty, null, ChartTextableAppearance, null);
								}
								catch(System.MissingMethodException)
								{
									// the invokemember only works if the appearance has a ChartText property
								}
							}
						}
						else if(tr.Name.Equals("ChartTextAppearance"))
						{
							ChartTextAppearance ctMem = new ChartTextAppearance();
							// After the first item, LastAppearance is the ChartTextAppearance just
							// read, because XmlElementToAppearance updates it. Each later item
							// therefore takes its component from the item before it, while
							// Textcollection still points at the owner's collection.
							// LastAppearance must be a ChartAppearance here or the cast throws.
							ctMem.SetComponent(((ChartAppearance)LastAppearance).component);
							XmlPersist.XmlElementToAppearance(((ChartAppearance)LastAppearance).component, tr, "ChartTextAppearance", ctMem);
							// Items are appended with Add and the collection is not cleared first,
							// so loading into a chart that already has chart text adds to it.
							// Example: two existing items plus three in the file give five.
							Textcollection.Add(ctMem);
						}

						// Checks to see if the name of our current node is "UltraChart", if so 
						// then this is the node containing the primary UltraChart
						// properties which we want to read in.
						if(tr.Name == "UltraChart")
						{
							// Check each one of the UltraChart properties
							foreach(string property in topLevelProperties)
							{
								// Names the component's type lacks are skipped, as when writing.
								PropertyInfo p = myType.GetProperty(property);
								if(p != null)
								{
									// Get its value from the file, target its type, and properly parse the string to read it in.
									String value = tr.GetAttribute(property);
									// Read-only properties, and properties with no attribute on
									// the UltraChart element, are skipped.
									if(p.CanWrite && value != null)
									{
										Object var = null;
										Type propType = p.PropertyType;

										// Only string, ChartType, Color, ImageFitStyle, bool,
										// Point and Size are restored. Persist writes a property
										// of any other type through ToString, but it leaves var
										// null here, so the property keeps the value it already
										// had.
										if( propType == typeof(string) )
										{
											var = value;
										}
										else if( propType == typeof(ChartType) )
										{
											var = (ChartType)Enum.Parse(typeof(ChartType), value, true);
										} 
										else if( propType == typeof(Color) )
										{
											// A color string in none of ConvertColor's forms
											// leaves var null, so the property is not touched.
											Color myColor = ConvertColor(value);

											if(!myColor.Equals(Color.Empty))
											{
												var = myColor;
											}
										} 
										else if( propType == typeof(ImageFitStyle) )
										{
											var = (ImageFitStyle)Enum.Parse(typeof(ImageFitStyle), value, true);
										}
										else if( propType == typeof(bool) )
										{
											var = bool.Parse(value);
										}
										else if( propType == typeof(Point) )
										{
											Point p1 = ConvertPoint(value);
											// Point.Empty is also the point (0,0). A stored
											// "{X=0,Y=0}" is therefore treated like unreadable
											// text, and the property keeps its current value.
											if(p1 != Point.Empty)
											{
												var = p1;
											}
										}
										else if( propType == typeof(Size) )
										{
											Size p1 = ConvertSize(value);
											// As with Point, a stored size of 0 by 0 equals
											// Size.Empty and is not applied.
											if(p1 != Size.Empty)
											{
												var = p1;
											}
										}
										if(var != null)
										{
											p.SetValue(component, var, null);
										}
									}
								}
							}
						}

						break;
				}
			}

			// Closing the XmlTextReader also closes the reader or stream under it, even when the
			// caller supplied it.
			tr.Close();
		} //UnPersist

		/// <summary>
		/// Reads (eats) the next starting element.
		/// </summary>
		/// <param name="tr">The XmlTextReader expected to have the next XmlElement.</param>
		public static void GotoNextElement(XmlTextReader tr)
		{
			// The loop condition does all the work. It reads at least once, so from a start
			// element it moves off that element. It then skips text, whitespace and end tags until
			// the next start element at any depth. At end of input it stops on no element with
			// HasAttributes false, so the following XmlElementToAppearance sets nothing.
			do
			{
			} while(tr.Read() && tr.NodeType != XmlNodeType.Element);
		} //GotoNextElement

		/// <summary>
		/// Adds a child node to a "path" below the root XmlElement. The path is the child's ancestry. If needed, new nodes
		/// are created because they don't already exist. 
		/// </summary>
		/// <param name="doc">The XmlDocument this element will be added to.</param>
		/// <param name="root">The root XmlElement.</param>
		/// <param name="path">The path to the new child. Use dot syntax to separate levels: ancestor.ancestor.child</param>
		/// <param name="child">The child to be added.</param>
        public static void AddNode(XmlDocument doc, XmlElement root, String path, XmlElement child)
        {
            // Nothing is added when root is null or path is null or empty; the child is then
            // dropped without notice.
            if (root != null && path != null && path.Length > 0)
            {
                // Example: "Axis.Labels" gives the tokens "Axis" and "Labels". Missing ancestors
                // are created in that order, and the child goes under the last one.
                String[] tokens = path.Split(new char[] { '.' });

                // Set the starting point of the search as the root
                XmlElement current = root;

                if (tokens.Length > 0)
                {
                    // Iterate through each ancestor in the path
                    for (int a = 0; a < tokens.Length; a++)
                    {
                        bool isFound = false;

                        // Look for that ancestor
                        foreach (XmlElement e in current.ChildNodes)
                        {
                            // Matching is by prefix, not equality. The token "Axis" stops at an
                            // existing child named "AxisX" if that comes first, and the child is
                            // then added under "AxisX". Every child node on the path must be an
                            // element, since each is cast to XmlElement; a comment or text node
                            // there throws InvalidCastException.
                            if (e.Name.IndexOf(tokens[a]) == 0)
                            {
                                isFound = true;
                                current = e;
                                break;
                            }
                        }

                        // If we cant' find it, then add it.
                        if (!isFound)
                        {
                            // A missing ancestor is created with the token as its name, and the
                            // search continues inside it.
                            XmlElement e = doc.CreateElement(tokens[a]);
                            current.AppendChild(e);
                            current = e;
                        }
                    }

                    // Add the child
                    current.AppendChild(child);
                }
            }
        } //AddNode
	} // XmlPersist
}
