using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Reflection;

using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Contains information about a specific segment or hinge label of a pie chart.  (See ChartTextAppearance for more information about attributes.)
	/// </summary>
	[Serializable, TypeConverter(typeof(Infragistics.UltraChart.Resources.Appearance.ChartTextAppearanceConverter))]
	public class ChartTextAppearance : ChartTypeAppearance, IComparable
	{
		/// <summary>
		/// Returns true if the object has changed from its default state.  Should not be used publicly.
		/// </summary>
		/// <returns>True if the object has changed from its default state.</returns>
		protected bool ShouldSerialize()
		{
			// Row, Column and ChartTextFont always report true, so every label counts as changed
			// and is always written out in full.
			return (ShouldSerializeColumn() ||
					ShouldSerializeRow() ||
					ShouldSerializeVisible() ||
					ShouldSerializeChartTextFont() ||
					ShouldSerializeFontColor() ||
					ShouldSerializeItemFormatString() ||
					ShouldSerializeVerticalAlign() ||
					ShouldSerializeHorizontalAlign() ||
					ShouldSerializePositionFromRadius());

		}

		#region Constructors

		/// <summary>
		/// Constructs a <see cref="ChartTextAppearance"/> instance.
		/// </summary>
		public ChartTextAppearance()
		{
			// These defaults match what the Reset methods and ShouldSerialize checks compare
			// against. The field initialiser's black font color is overwritten here.
			chartTextFont = DefaultConstants.D_ChartTextFont;
			fontColor = DefaultConstants.D_AxisXLabelStyle.FontColor;
		}

		/// <summary>
		/// Constructs a <see cref="ChartTextAppearance"/> instance.
		/// </summary>
		/// <param name="rowPara">Row of pie chart to apply the information to.</param>
		/// <param name="colPara">Column of pie chart to apply the information to.</param>
		/// <param name="visiblePara">Determines if the object should be visible.</param>
		/// <param name="chartTextFontPara">Determines the type of font the label should have.</param>
		/// <param name="fontColorPara">Determines the color of the label.</param>
		/// <param name="itemFormatStringPara">Determines the format of the label.</param>
		/// <param name="vertAlignPara">Determines the vertical alignment of the label.</param>
		/// <param name="horzAlignPara">Determines the horizontal alignment of the label.</param>
		/// <param name="positionFromRadiusPara">Determines the position from the hinge of the chart.</param>
		/// <param name="component">The chart component the label belongs to.</param>
		public ChartTextAppearance(IChartComponent component, int rowPara, int colPara, bool visiblePara, Font chartTextFontPara, Color fontColorPara, string itemFormatStringPara, StringAlignment vertAlignPara, StringAlignment horzAlignPara, int positionFromRadiusPara) : base(component)
		{
			// The fields are assigned directly, so the 0 to 100 range check in PositionFromRadius
			// is not applied to values passed here.
			row								= rowPara;
			column							= colPara;
			visibility						= visiblePara;
			chartTextFont					= chartTextFontPara;
			fontColor						= fontColorPara;
			itemFormatString				= itemFormatStringPara;
			vertAlign						= vertAlignPara;
			horzAlign						= horzAlignPara;
			positionFromRadius				= positionFromRadiusPara;
		}
		#endregion //Constructors

		#region StaticVariables

		/// <summary>
		/// Labels are hidden unless turned on. Both Visible serialisation and ResetVisible compare
		/// against this value.
		/// </summary>
		private static readonly bool	defaultVisibility					= false;
		#endregion //StaticVariables
		
		#region Member Variables

		private int						row									= 0;	// Row associated with these formatting guidelines.
		private int						column								= 0;	// Column associated with these formatting guidelines.
		private bool					visibility							= defaultVisibility;	// Determines if the label should be shown.
		private Font					chartTextFont						= DefaultConstants.D_ChartTextFont;	// Determines the font type of the label.
		private Color					fontColor							= Color.Black;	// Determines the color of the label.
		private string					itemFormatString					= DefaultConstants.D_AxisLabelFormatData;	// Determines the format of the label.
		private int						positionFromRadius					= DefaultConstants.D_ChartTextPositionFromRadius;	// Determines the distance from the hinge of the label.
		private StringAlignment			vertAlign							= StringAlignment.Center;	// Determines the vertical alignment of the label.
		private StringAlignment			horzAlign							= StringAlignment.Center;	// Determines the horizontal alignment of the label.

		#endregion //Member Variables

		#region Overrides

		/// <summary>
		/// Returns a hash code built from the row, the column and the visibility.
		/// </summary>
		/// <returns>The hash code of the current object.</returns>
		public override int GetHashCode()
		{
			// The row sits above bit 8 and the column in the low bits. For example, row 2 and
			// column 5 give (2 << 8) | 5 = 0x205 = 517. A hidden label also sets 0x40000000,
			// giving 0x40000205.
			int result = (row << 8) | column;
			// The visibility flag puts hidden labels into a separate range of hash values from
			// visible labels that share the same row and column.
			if (!visibility)
				result |= 0x40000000;
			return result;
		}

		/// <summary>
		/// Returns true if the given row and column are covered by this object; -2 matches any value.
		/// </summary>
		/// <param name="IRow">The row of a chart element.</param>
		/// <param name="IColumn">The column of a chart element.</param>
		/// <returns>True if the row and column match.</returns>
		public bool Match(int IRow, int IColumn)
		{
			// A value of -2 on either side is a wildcard. A label with Row -2 matches every row,
			// and passing -2 for IRow matches every label's row. Columns work the same way,
			// independently of rows.
			return ((Row == IRow || Row == -2 || IRow == -2) && (Column == IColumn || Column == -2 || IColumn == -2));
		}

		/// <summary>
		/// Compares the hash code of the current object with that of the specified object.
		/// </summary>
		/// <param name="other">The object to compare with.</param>
		/// <returns>The difference between the hash code of the current object and that of the specified object.</returns>
		public int CompareTo(object other)
		{
			// The order follows the hash value. Labels compare by row first, then by column, and
			// hidden labels sort after visible ones whenever row and column are non-negative.
			return GetHashCode() - other.GetHashCode();
		}

		#endregion //Overrides

		#region Public
		#region Properties

		#region Row

		/// <summary>
		/// Gets or sets the row of data the label is associated with.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_207")]
		public int Row    
		{        
			get
			{
				return row;
			}
			set
			{
				row = value;
			}    
		}

		/// <summary>
		/// Returns true if the row of data the ChartTextAppearance is associated with has been changed from its default.
		/// </summary>
		/// <returns>True if the row of data the ChartTextAppearance is associated with has been changed from its default.</returns>
		protected bool ShouldSerializeRow()
		{
			// This always returns true, so the row is always written even when it is 0. A label's
			// target cell therefore survives round-tripping.
			return true;
		}

		/// <summary>
		/// Resets the row of data the ChartTextAppearance is associated with to its default.
		/// </summary>
		public void ResetHingeRow()
		{
			row = 0;
		}
		#endregion //Row		

		#region Column

		/// <summary>
		/// Gets or sets the column the label is associated with.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_208")]
		public int Column    
		{        
			get
			{
				return column;
			}            
			set
			{
				column = value;
			}    
		}

		/// <summary>
		/// Returns true if the column ChartTextAppearance is associated with has been changed from its default.
		/// </summary>
		/// <returns>True if the column ChartTextAppearance is associated with has been changed from its default.</returns>
		protected bool ShouldSerializeColumn()
		{
			// This always returns true, so the column is always persisted alongside the row.
			return true;
		}

		/// <summary>
		/// Resets the column ChartTextAppearance is associated with to its default.
		/// </summary>
		public void ResetHingeColumn()
		{
			column = 0;
		}
		#endregion //Column		

		#region Visble

		/// <summary>
		/// Gets or sets whether the label is shown.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_209")]
		public bool Visible    
		{        
			get
			{
				return visibility;
			}            
			set
			{
				visibility = value;
			}    
		}

		/// <summary>
		/// Returns true if the visibility of the ChartTextAppearance has been changed from its default.
		/// </summary>
		/// <returns>True if the visibility of the ChartTextAppearance has been changed from its default.</returns>
		protected bool ShouldSerializeVisible()
		{
			return visibility != defaultVisibility;
		}
		/// <summary>
		/// Resets the visibility of the ChartTextAppearance to its default.
		/// </summary>
		public void ResetVisible()
		{
			visibility = defaultVisibility;
		}
		#endregion //Visble		

		#region ChartTextFont

		/// <summary>
		/// Gets or sets the font of the label.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_137")]
		public Font ChartTextFont    
		{        
			get
			{
				return chartTextFont;
			}            
			set
			{
				chartTextFont = value;
			}    
		}

		/// <summary>
		/// Returns true if the font type for the label has been changed from its default.
		/// </summary>
		/// <returns>True if the font type for the label has been changed from its default.</returns>
		protected bool ShouldSerializeChartTextFont()
		{
			// This always returns true, so the font is written out even when it equals the
			// default.
			return true;
		}

		/// <summary>
		/// Resets the font type for the label to its default.
		/// </summary>
		public void ResetChartTextFont()
		{
			ChartTextFont = DefaultConstants.D_ChartTextFont;
		}
		#endregion //ChartTextFont		

		#region FontColor

		/// <summary>
		/// Gets or sets the color of the label.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_138")]
		public Color FontColor    
		{        
			get
			{
				return fontColor;
			}            
			set
			{
				fontColor = value;
			}    
		}

		/// <summary>
		/// Returns true if the color of the label has been changed from its default.
		/// </summary>
		/// <returns>True if the color of the label has been changed from its default.</returns>
		protected bool ShouldSerializeFontColor()
		{
			// Both the parameterless constructor and ResetFontColor use this same default, so a
			// freshly built label is not serialised for its color.
			return fontColor != DefaultConstants.D_AxisXLabelStyle.FontColor;
		}

		/// <summary>
		/// Resets the color of the label to its default.
		/// </summary>
		public void ResetFontColor()
		{
			fontColor = DefaultConstants.D_AxisXLabelStyle.FontColor;
		}
		#endregion //FontColor		

		#region ItemFormatString

		/// <summary>
		/// Gets or sets the format of the label.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_116")]
		public string ItemFormatString    
		{        
			get
			{
				return itemFormatString;
			}            
			set
			{
				itemFormatString = value;
			}    
		}

		/// <summary>
		/// Returns true if the label format has been changed from its default.
		/// </summary>
		/// <returns>True if the label format has been changed from its default.</returns>
		protected bool ShouldSerializeItemFormatString()
		{
			return itemFormatString != DefaultConstants.D_AxisLabelFormatData;
		}

		/// <summary>
		/// Resets the label format to its default.
		/// </summary>
		public void ResetItemFormatString()
		{
			itemFormatString = DefaultConstants.D_AxisLabelFormatData;
		}
		#endregion //ItemFormatString

		#region HorizontalAlign

		/// <summary>
		/// Gets or sets the horizontal alignment of the label.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_140")]
		public StringAlignment HorizontalAlign    
		{        
			get
			{
				return horzAlign;
			}            
			set
			{
				horzAlign = value;
			}    
		}

		/// <summary>
		/// Returns true if the horizontal alignment has been changed from its default.
		/// </summary>
		/// <returns>True if the horizontal alignment has been changed from its default.</returns>
		protected bool ShouldSerializeHorizontalAlign()
		{
			return !(horzAlign == StringAlignment.Center);
		}

		/// <summary>
		/// Resets the horizontal alignment to its default.
		/// </summary>
		public void ResetHorizontalAlign()
		{
			horzAlign = StringAlignment.Center;
		}
		#endregion //HorizontalAlign		

		#region VerticalAlign

		/// <summary>
		/// Gets or sets the vertical alignment of the label.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_141")]
		public StringAlignment VerticalAlign    
		{        
			get
			{
				return vertAlign;
			}            
			set
			{
				vertAlign = value;
			}    
		}

		/// <summary>
		/// Returns true if the vertical alignment has been changed from its default.
		/// </summary>
		/// <returns>True if the vertical alignment has been changed from its default.</returns>
		protected bool ShouldSerializeVerticalAlign()
		{
			return !(vertAlign == DefaultConstants.D_TextVerticalAlign);
		}

		/// <summary>
		/// Resets the vertical alignment to its default.
		/// </summary>
		public void ResetVerticalAlign()
		{
			vertAlign = DefaultConstants.D_TextVerticalAlign;
		}
		#endregion //VerticalAlign		

		#region PositionFromRadius

		/// <summary>
		/// Gets or sets the distance between the center of the circle and the label as a percentage to the radius.
		/// <br>Note: The Z element will have no effect.</br>
		/// </summary>
		public int PositionFromRadius    
		{        
			get
			{
				return positionFromRadius;
			}            
			set
			{
				// The value is a percentage of the radius and must lie in 0 to 100. The check runs
				// before assignment, so a rejected value leaves the old one in place.
				ValidatePropertyInt("PositionFromRadius",value, 0,100);
				positionFromRadius = value;
			}    
		}

		/// <summary>
		/// Returns true if the distance between the center of the circle and the label 
		///	as a percentage to the radius has been changed from its default.
		/// </summary>
		/// <returns>True if the distance between the center of the circle and the label 
		///		as a percentage to the radius has been changed from its default.</returns>
		protected bool ShouldSerializePositionFromRadius()
		{
			return positionFromRadius != DefaultConstants.D_ChartTextPositionFromRadius;
		}

		/// <summary>
		/// Resets  the distance between the center of the circle and the label as a percentage to the
		///	radius to its default.
		/// </summary>
		public void ResetPositionFromRadius()
		{
			positionFromRadius = DefaultConstants.D_ChartTextPositionFromRadius;
		}
		#endregion //PositionFromRadius
		#endregion //Properties
		#endregion //Public

	}

	/// <summary>
	/// Converter that allows the ChartTextAppearance class to be serialized into code.
	/// </summary>
	public class ChartTextAppearanceConverter : ExpandableObjectConverter
	{
		/// <summary>
		/// Returns whether your type can convert an object to the specified type, 
		/// using the specified context.
		/// </summary>
		/// <param name="context">A formatter context. This object can be null.</param>
		/// <param name="destinationType">A Type that represents the type you wish to convert to.</param>
		/// <returns>true if the converter can perform the conversion; otherwise, false.</returns>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(InstanceDescriptor))
				return true;
			return base.CanConvertTo(context,destinationType);
		}

		/// <summary>
		/// Converts the given object to the specified type, using the specified context 
		/// and culture information.
		/// </summary>
		/// <param name="context">A formatter context. This object can be null.</param>
		/// <param name="culture">A CultureInfo that specifies the localization culture to use as the 
		/// target for the conversion.  If a null reference is passed, the current culture is assumed.</param>
		/// <param name="chartText">The object to convert.</param>
		/// <param name="destinationType">The Type to convert the ChartTextAppearance to.</param>
		/// <returns>The converted object.</returns>
		public override object ConvertTo(ITypeDescriptorContext context,  CultureInfo culture,  object chartText,  Type destinationType)
		{
			if (destinationType != typeof(InstanceDescriptor))
				return base.ConvertTo(context, culture, chartText, destinationType);

			// The parameter types must match the ten-argument ChartTextAppearance constructor
			// exactly, in the same order. If a parameter is added, removed or reordered there,
			// GetConstructor returns null and code generation fails.
			ConstructorInfo ctor = typeof(ChartTextAppearance).GetConstructor(new Type[] { typeof(IChartComponent), typeof(int), typeof(int), typeof(bool), typeof(Font), typeof(Color), typeof(string), typeof(StringAlignment), typeof(StringAlignment), typeof(int) });
			ChartTextAppearance cta = null;
			try
			{
				cta = chartText as ChartTextAppearance;
			}
			catch(InvalidCastException)
			{
			}
			// The descriptor points at the ten-argument constructor, with the values in its
			// parameter order: component, Row, Column, Visible, ChartTextFont, FontColor,
			// ItemFormatString, VerticalAlign, HorizontalAlign, PositionFromRadius. Note that
			// vertical alignment comes before horizontal. The final false marks the emitted
			// constructor call as not fully describing the object, so the designer may also write
			// property settings after it.
			InstanceDescriptor result = new InstanceDescriptor(ctor,
				new object[] { cta.component, cta.Row, cta.Column, cta.Visible, cta.ChartTextFont, cta.FontColor, cta.ItemFormatString, cta.VerticalAlign, cta.HorizontalAlign, cta.PositionFromRadius }				
				,false);

			return result;
		}
	}


	/// <summary>
	/// List of ChartTextAppearances deriving from ICollection and IList.
	/// </summary>
	public class ChartTextCollection : IList, ICollection
	{
		#region Private Members
		private ArrayList chartTextAppearances;
		/// <summary>
		/// This is the appearance to refresh when the list changes. When it is null, changes are
		/// stored without requesting any redraw.
		/// </summary>
		internal ChartAppearance cApp;
		#endregion //Private Members

		#region Constructor
		/// <summary>
		/// Internal Constructor.  Should not be used.
		/// </summary>
		internal ChartTextCollection()
		{
			chartTextAppearances = new ArrayList();
		}

		/// <summary>
		/// Internal Constructor.  Should not be used.
		/// </summary>
		internal ChartTextCollection(ChartAppearance displayedChartAppearance)
		{
			chartTextAppearances = new ArrayList();
			cApp = displayedChartAppearance;
		}
		#endregion //Constructor

		#region Public Methods and Properties

		/// <summary>
		/// Gets an item at the specified index.
		/// </summary>
		public ChartTextAppearance this[int index]
		{
			get
			{
				return (ChartTextAppearance)chartTextAppearances[index];
			}
		}

		private bool isNullArgumentGiven(ChartTextAppearance item)
		{
			if (item == null)
			{
				// This helper either throws or returns false. Callers use it only for the throw
				// and ignore the result.
				throw new ArgumentNullException("item", SR.GetString("SR_209"));
			}

			return false;

		}

		object System.Collections.IList.this[int index] 
		{
			get
			{
				return chartTextAppearances[index];
			}
			set
			{
				// The cast throws InvalidCastException for anything that is not a
				// ChartTextAppearance, before the list is touched. A null value passes the cast
				// and is stored.
				chartTextAppearances[index] = (ChartTextAppearance)value;
				// An indexed replacement always refreshes the chart, whether or not the new or old
				// label is visible.
				if (cApp != null) cApp.UpdateAll(true, true);
			}
		}


		/// <summary>
		/// The new ChartTextAppearance is added at the end of the collection.
		/// </summary>
		/// <param name="item">The ChartTextAppearance to add.</param>
		/// <returns>The number of ChartTextAppearances in the collection after adding.</returns>
		public int Add(ChartTextAppearance item) 
		{
			isNullArgumentGiven(item);
			chartTextAppearances.Add(item);
			// Only a visible label changes the drawn chart, so adding a hidden one skips the
			// refresh.
			if (cApp != null && item.Visible) cApp.UpdateAll(true, true);
			// The return value is the count after the add. It is not the index of the new item,
			// which is one less.
			return chartTextAppearances.Count;
		}

		/// <summary>
		/// Clears all of the ChartTextAppearances from the collection.
		/// </summary>
		public void Clear() 
		{
			chartTextAppearances.Clear();
		}

		/// <summary>
		/// Returns true if the given ChartTextAppearance is already in the collection.
		/// </summary>
		/// <param name="item">The ChartTextAppearance to look for.</param>
		public bool Contains(ChartTextAppearance item) 
		{
			if (item == null) 
			{
				return false;
			}

			return chartTextAppearances.Contains(item);
		}

		/// <summary>
		/// Returns the index of the ChartTextAppearance given.
		/// </summary>
		/// <param name="item">
		/// The index of this item is returned.
		/// </param>
		public int IndexOf(ChartTextAppearance item) 
		{
			if (item == null) 
			{
				return -1;
			}

			return chartTextAppearances.IndexOf(item);
		}

		/// <summary>
		/// Inserts a new ChartTextAppearance at the point indicated by the index.
		/// </summary>
		/// <param name="index">
		/// The index where the ChartTextAppearance should be inserted
		/// </param>
		/// <param name="item">
		/// The item to insert
		/// </param>
		public void Insert(int index, ChartTextAppearance item) 
		{
			isNullArgumentGiven(item);
			// Index 0 is always accepted, even on an empty list. Any other index must already hold
			// an item, so a non-empty list cannot be extended at its end through Insert; use Add
			// for that.
			if (index < 0 || (index != 0 && index >= chartTextAppearances.Count))
			{
				throw new IndexOutOfRangeException(
					String.Format(SR.GetString("SR_210"), 0, chartTextAppearances.Count));
			}

			chartTextAppearances.Insert(index, item);
		}

		/// <summary>
		/// Removes a ChartTextAppearance from the collection at the given index.
		/// </summary>
		/// <param name="index">The index of the ChartTextAppearance to remove.</param>
		public void RemoveAt(int index) 
		{
			if (index < 0 || index >= chartTextAppearances.Count)
			{
				throw new IndexOutOfRangeException
					(String.Format(SR.GetString("SR_210"), 0, chartTextAppearances.Count));
			}

			// The refresh is requested before the item is removed, and only if the item is visible
			// and the collection has an owning appearance. Hidden labels never caused a redraw, so
			// removing one doesn't either.
			if (((ChartTextAppearance)chartTextAppearances[index]).Visible && cApp != null) cApp.UpdateAll(true, true);
			chartTextAppearances.RemoveAt(index);            
		}

		/// <summary>
		/// Removes a ChartTextAppearance from the collection .
		/// </summary>
		/// <param name="item">The ChartTextAppearance to remove.</param>
		public void Remove(ChartTextAppearance item) 
		{
			isNullArgumentGiven(item);
			int index = IndexOf(item);

			if (index >= 0) 
			{
				// An item that is not in the list is ignored silently, but a null item throws.
				RemoveAt(index);
			}
		}

		/// <summary>
		/// Gets an Enumerator for the collection.
		/// </summary>
		/// <returns>An enumerator over the ChartTextAppearances.</returns>
		public System.Collections.IEnumerator GetEnumerator()
		{
			return chartTextAppearances.GetEnumerator();
		}

		/// <summary>
		/// Gets the number of ChartTextAppearances contained in the collection.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int Count
		{
			get
			{
				return chartTextAppearances.Count;
			}
		}
		#endregion //Public Methods and Properties

		#region IList and ICollection Implementations
		/// <summary>
		/// See IList/ICollection for documentation.
		/// </summary>
		public void CopyTo(System.Array array, int index) 
		{
			chartTextAppearances.CopyTo(array, index);
		}

		/// <summary>
		/// See IList/ICollection for documentation.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsSynchronized 
		{ 
			get 
			{ 
				return false;
			}
		}

		/// <summary>
		/// See IList/ICollection for documentation.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object SyncRoot 
		{ 
			get 
			{ 
				// The collection itself is the lock object for callers that synchronise
				// externally. It does no locking of its own.
				return this; 
			} 
		}
        
		#region IList Implementation

		/// <summary>
		/// See IList for documentation.
		/// </summary>
		bool System.Collections.IList.IsFixedSize 
		{ 
			get 
			{ 
				return false;
			} 
		}

		/// <summary>
		/// See IList for documentation.
		/// </summary>
		bool System.Collections.IList.IsReadOnly 
		{ 
			get 
			{ 
				return false;
			} 
		}

		/// <summary>
		/// The new ChartTextAppearance is added at the end of the collection.
		/// </summary>
		/// <param name="item">The ChartTextAppearance to add.</param>
		/// <returns>The number of ChartTextAppearances in the collection after adding.</returns>
		int IList.Add(object item) 
		{
			int i = 0;

			try
			{
				// A wrong type surfaces as ArgumentException naming the expected and actual types,
				// instead of the raw cast failure.
				i = Add((ChartTextAppearance)item);
			}
			catch(InvalidCastException)
			{
				// If item is null, the typed Add throws ArgumentNullException first, so this
				// branch always has a non-null item to name.
				throw new ArgumentException(
					String.Format(SR.GetString("SR_211"), 
					"ChartTextAppearance", item.GetType().Name), "item");
			}

			return i;
		}

		/// <summary>
		/// Clears all of the ChartTextAppearances in the collection.
		/// </summary>
		void IList.Clear() 
		{
			Clear(); 
		}

		/// <summary>
		/// Returns true if the given item is already in the collection.
		/// </summary>
		/// <param name="item">Determines whether the given item is already in the 
		/// collection.  If it is not a ChartTextAppearance it will return false.
		/// </param>
		/// <returns>True if the item is in the collection.</returns>
		bool IList.Contains(object item) 
		{
			try
			{
				// The "as" operator turns non-matching types into null, and Contains returns false
				// for null. The catch blocks therefore only guard the typed call.
				return Contains(item as ChartTextAppearance);
			}
			catch(InvalidCastException)
			{
				return false;
			}
			catch (NullReferenceException)
			{
				// Cannot cast object to null, return false.
				return false;
			}
		}

		/// <summary>
		/// Returns the index of the given object.
		/// </summary>
		/// <param name="item">The object to find the index for.  It throws an exception if it is not 
		/// a ChartTextAppearance.</param>
		/// <returns>The index of the item, or -1 if it is not found.</returns>
		int IList.IndexOf(object item) 
		{
			try
			{
				// A null argument passes the cast and the typed IndexOf returns -1. Only non-null
				// objects of another type reach the catch.
				return IndexOf((ChartTextAppearance)item);
			}
			catch(InvalidCastException)
			{
				throw new ArgumentException(
					String.Format(SR.GetString("SR_211"), 
					"ChartTextAppearance", item.GetType().Name), "item");
			}
		}

		/// <summary>
		/// Inserts a ChartTextAppearance at the given index.
		/// </summary>
		/// <param name="index">
		/// The index to insert the new value at. 
		/// </param>
		/// <param name="item">
		/// The item to be inserted into the collection // Must be a ChartTextAppearance.
		/// </param>
		void IList.Insert(int index, object item) 
		{
			try
			{
				Insert(index, (ChartTextAppearance)item);
			}
			catch(InvalidCastException)
			{
				throw new ArgumentException(
					String.Format(SR.GetString("SR_211"), 
					"ChartTextAppearance", item.GetType().Name), "item");
			}
		}

		/// <summary>
		/// Removes the item from the collection.
		/// </summary>
		/// <param name="item">The new item may have to be a ChartTextAppearance to be removed.</param>
		void IList.Remove(object item) 
		{
			try
			{
				Remove((ChartTextAppearance)item);
			}
			catch(InvalidCastException)
			{
				throw new ArgumentException(
					String.Format(SR.GetString("SR_211"), 
					"ChartTextAppearance", item.GetType().Name), "item");
			}
		}

		/// <summary>
		/// Removes the ChartTextAppearance at the index specified.
		/// </summary>
		/// <param name="index">The index of the ChartTextAppearance to be removed.</param>
		void IList.RemoveAt(int index) 
		{
			RemoveAt(index); 
		}

		#endregion //IList Implementation
		#endregion //IList and ICollection Implementations
	}
}
