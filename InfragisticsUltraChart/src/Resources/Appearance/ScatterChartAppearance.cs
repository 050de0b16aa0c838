using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.Web.UI;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance 
{
	/// <summary>
	/// <p class="body">This property holds the ScatterChartAppearance which contains all the properties specific only to the Scatter Chart type. From the ScatterChartAppearance, other style object such as draw,end,mid,and start styles can be accessed.</p>	
	/// </summary>
	public class ScatterChartAppearance : ChartTypeAppearance 
	{
		#region Data Members

		/// <summary>
		/// Every field starts at its DefaultConstants value, and each ShouldSerializeX below
		/// compares against that same constant, so a new field needs its default in both places.
		/// </summary>
		private Infragistics.UltraChart.Shared.Styles.SymbolIcon icon = DefaultConstants.D_ScatterChartSymbolIcon;
		private Infragistics.UltraChart.Shared.Styles.SymbolIconSize iconSize = DefaultConstants.D_ScatterChartSymbolIconSize;
		private char character = DefaultConstants.D_ScatterChartSymbol;		
		private System.Drawing.Font characterFont = DefaultConstants.D_ScatterChartSymbolFont;
		private bool groupByColumn = DefaultConstants.D_ScatterChartUseGroupByColumn;		
		private int groupByColumnNumber = DefaultConstants.D_ScatterChartGroupByColumn;
		private Infragistics.UltraChart.Shared.Styles.NullHandling nullHandling = DefaultConstants.D_NullHandler;

		// columnXVar and columnYVar store the values set by the user.
		public int columnXVar = DefaultConstants.D_ScatterChartColumnX;
		public int columnYVar = DefaultConstants.D_ScatterChartColumnY;

		/// <summary>
		/// The collection is created here, but its owner link (cApp) is set in each constructor, so
		/// every constructor must assign it.
		/// </summary>
		private ChartTextCollection chartTextAppearance = new ChartTextCollection();
		private SplineAppearance splineAppearance = null;
		private bool connectWithLines = false;

		#endregion //Data Members

		#region Constructors
		/// <summary>
		/// The parameterless constructor gives the line appearance no parent, while the component
		/// constructor attaches it under the "LineAppearance" property name.
		/// </summary>
		public ScatterChartAppearance()
		{
			// Links the text collection back to this appearance; ResetChartText repeats this for
			// the new collection it creates.
			chartTextAppearance.cApp = this;
			splineAppearance						= new SplineAppearance();
		}

		/// <summary>
		/// Creates a new ScatterChartAppearance object under another ChartAppearance Object.
		/// </summary>
		/// <param name="component">Parent component.</param>
		public ScatterChartAppearance(IChartComponent component) : base(component)
		{
			chartTextAppearance.cApp = this;
			// The margins argument is accepted, but the SplineAppearance constructor shown does
			// not store it.
			splineAppearance						= new SplineAppearance(this, "LineAppearance", DefaultConstants.D_LegendMargins);
			
		}
		#endregion //Constructors

		#region Properties

		#region Public Propeties

		#region NullHandling

		/// <SPLPropertyInfo>
		///  <TagPrefix>igchartprop</TagPrefix>
		///  <ClassName>ScatterChartAppearance</ClassName>
		///  <PropertyName>NullHandling</PropertyName>
		/// </SPLPropertyInfo>
		/// 
		/// <summary>
		/// <p class="body">Determines how the nulls in the data need to be handled. A null value in the Y column is treated as 
		/// if it does not exist in the Y column. If the null handling policy is Zero, then the null value is treated as if the value
		/// is zero.</p>
		/// </summary>
		[LocalizedDescription("SR_212")]
		[NotifyParentProperty(true)]		
		public NullHandling NullHandling
		{
			get{	return nullHandling;	}
			// UpdateAll(false, true) is the refresh that every simple setter in this class
			// performs after storing the value.
			set	{ nullHandling = value; UpdateAll(false, true);	}
		}



		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeNullHandling()
		{
			// The setting is saved only when it differs from the shared null-handling default.
			return nullHandling != DefaultConstants.D_NullHandler;
		}

		/// <summary>
		/// Reset writes the field directly, so unlike ResetIcon it does not go through the setter's
		/// refresh.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetNullHandling()
		{
			// NullHandling is part of the combined ShouldSerialize below, so a changed value
			// on its own marks this appearance for saving.
			nullHandling = DefaultConstants.D_NullHandler;
		}
		#endregion NullHandling

		#region ConnectWithLines

		/// <SPLPropertyInfo>
		///  <TagPrefix>igchartprop</TagPrefix>
		///  <ClassName>ScatterChartAppearance</ClassName>
		///  <PropertyName>ConnectWithLines</PropertyName>
		/// </SPLPropertyInfo>
		/// 
		/// <summary>
		/// <p class="body">Determines if we connect the dots with lines.</p>
		/// </summary>
		[LocalizedDescription("SR_127")]
		[NotifyParentProperty(true)]
		public bool ConnectWithLines
		{
			get{	return connectWithLines;	}
			set	{ connectWithLines = value; UpdateAll(false, true);	}
		}	


		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected bool ShouldSerializeConnectWithLines()
		{
			// Returns the flag itself, so the setting is saved whenever lines are on and never
			// when they are off.
			return connectWithLines;
		}	
		
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetConnectWithLines()
		{
			// Writes the field directly, so no refresh is raised here.
			connectWithLines = DefaultConstants.D_ScatterChartConnectWithLines;
		}
		#endregion ConnectWithLines
				
		#region Icon
		
		/// <SPLPropertyInfo>
		///  <TagPrefix>igchartprop</TagPrefix>
		///  <ClassName>ScatterChartAppearance</ClassName>
		///  <PropertyName>Icon</PropertyName>
		/// </SPLPropertyInfo>
		/// 
		/// <summary>
		/// <p class="body">Tells us which icon to use.</p>
		/// </summary>
		[LocalizedDescription("SR_127")]
		[NotifyParentProperty(true)]
		public SymbolIcon Icon
		{
			get{	return icon;	}
			set	{ icon = value; UpdateAll(false, true);	}
		}
		


		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected bool ShouldSerializeIcon()
		{
			return icon != DefaultConstants.D_ScatterChartSymbolIcon;
		}		
		
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetIcon()
		{
			// Goes through the property setter so the chart refreshes after the reset.
			Icon	= DefaultConstants.D_ScatterChartSymbolIcon;
		}
		#endregion Icon

		#region IconSize

		/// <SPLPropertyInfo>
		///  <TagPrefix>igchartprop</TagPrefix>
		///  <ClassName>ScatterChartAppearance</ClassName>
		///  <PropertyName>IconSize</PropertyName>
		/// </SPLPropertyInfo>
		/// 
		/// <summary>
		/// <p class="body">The size of the icon.</p>
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_128")]
		public SymbolIconSize IconSize
		{
			get{	return iconSize;	}
			set	{ iconSize = value; UpdateAll(false, true);	}
		}
		


		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected bool ShouldSerializeIconSize()
		{
			return iconSize != DefaultConstants.D_ScatterChartSymbolIconSize;
		}		
		
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetIconSize()
		{
			IconSize	= DefaultConstants.D_ScatterChartSymbolIconSize;
		}
		#endregion IconSize

		#region Character

		/// <SPLPropertyInfo>
		///  <TagPrefix>igchartprop</TagPrefix>
		///  <ClassName>ScatterChartAppearance</ClassName>
		///  <PropertyName>Character</PropertyName>
		/// </SPLPropertyInfo>
		/// 
		/// <summary>
		/// <p class="body">Sets a character for the icon.</p>
		/// </summary>
		[LocalizedDescription("SR_129")]
		[NotifyParentProperty(true)]
		public char Character
		{
			get{	return character;	}
			set	{ character = value; UpdateAll(false, true);	}
		}
		

		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected bool ShouldSerializeCharacter()
		{
			return character != DefaultConstants.D_ScatterChartSymbol;
		}		
		
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetCharacter()
		{
			Character	= DefaultConstants.D_ScatterChartSymbol;
		}
		#endregion Character

		#region CharacterFont

		/// <SPLPropertyInfo>
		///  <TagPrefix>igchartprop</TagPrefix>
		///  <ClassName>ScatterChartAppearance</ClassName>
		///  <PropertyName>CharacterFont</PropertyName>
		/// </SPLPropertyInfo>
		/// 
		/// <summary>
		/// <p class="body">Sets the font for the character icon.</p>
		/// </summary>
		[LocalizedDescription("SR_130")]
		[NotifyParentProperty(true)]
		public System.Drawing.Font CharacterFont
		{
			get{	return characterFont;	}
			set	{ characterFont = value; UpdateAll(false, true);	}
		}
		


		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected bool ShouldSerializeCharacterFont()
		{
			// Compares by Equals rather than by reference, so a new Font with the same settings as
			// the default is not saved.
			return !characterFont.Equals(DefaultConstants.D_ScatterChartSymbolFont);
		}		
		
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetCharacterFont()
		{
			// Assigns the shared default Font instance itself rather than a copy.
			CharacterFont	= DefaultConstants.D_ScatterChartSymbolFont;
		}
		#endregion CharacterFont

		#region UseGroupByColumn

		/// <SPLPropertyInfo>
		///  <TagPrefix>igchartprop</TagPrefix>
		///  <ClassName>ScatterChartAppearance</ClassName>
		///  <PropertyName>UseGroupByColumn</PropertyName>
		/// </SPLPropertyInfo>
		/// 
		/// <summary>
		/// <p class="body">Used in type3 arch. determines whether to use the groupBy column.</p>
		/// </summary>
		[LocalizedDescription("SR_131")]
		[NotifyParentProperty(true)]
		public bool UseGroupByColumn
		{
			get{	return groupByColumn;	}
			set	{ groupByColumn = value; UpdateAll(false, true);	}
		}


		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected bool ShouldSerializeUseGroupByColumn()
		{
			return groupByColumn != DefaultConstants.D_ScatterChartUseGroupByColumn;
		}		
		
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetUseGroupByColumn()
		{
			UseGroupByColumn = DefaultConstants.D_ScatterChartUseGroupByColumn;
		}
		#endregion UseGroupByColumn

		#region GroupByColumn

		/// <SPLPropertyInfo>
		///  <TagPrefix>igchartprop</TagPrefix>
		///  <ClassName>ScatterChartAppearance</ClassName>
		///  <PropertyName>GroupByColumn</PropertyName>
		/// </SPLPropertyInfo>
		/// 
		/// <summary>
		/// <p class="body">Sets which column to use as a group-by.</p>
		/// </summary>
		[LocalizedDescription("SR_132")]
		[NotifyParentProperty(true)]
		public int GroupByColumn
		{
			get{	return groupByColumnNumber;	}
			// Rejects indexes outside 0 to D_ColumnIndexMax before storing, so an invalid value
			// leaves the old column in place.
			set	{ ValidatePropertyInt("GroupByColumn", value, 0, DefaultConstants.D_ColumnIndexMax); groupByColumnNumber = value; UpdateAll(false, true);	}
		}
		


		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected bool ShouldSerializeGroupByColumn()
		{
			return groupByColumnNumber != DefaultConstants.D_ScatterChartGroupByColumn;
		}		
		
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetGroupByColumn()
		{
			GroupByColumn	= DefaultConstants.D_ScatterChartGroupByColumn;
		}
		#endregion GroupByColumn

		#region ColumnX
		/// <SPLPropertyInfo>
		///  <TagPrefix>igchartprop</TagPrefix>
		///  <ClassName>ScatterChartAppearance</ClassName>
		///  <PropertyName>ColumnX</PropertyName>
		/// </SPLPropertyInfo>
		/// 
		/// <summary>
		/// <p class="body">This property sets which column the magnitude of a chart is based on.</p>
		/// <p class="body">The ColumnX column specifies which column in the DataSource will be used to calculate the magnitude of the chart.</p>
		/// <p class="body">Used with the ScatterChart type.</p>
		/// </summary>
		[LocalizedDescription("SR_40")]
		[NotifyParentProperty(true)]
		public int ColumnX
		{
			get{	return columnXVar;	}
			set	
			{
				// Validation happens before the store, so a failed check never leaves a
				// half-updated column index.
				ValidatePropertyInt("ColumnX", value, 0, DefaultConstants.D_ColumnIndexMax); 
 
				columnXVar = value; 
				
				UpdateAll(false, true);	
			 }
		}
		


		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected bool ShouldSerializeColumnX()
		{
			// Reads through the property, which returns the same value as columnXVar.
			return ColumnX != DefaultConstants.D_ScatterChartColumnX;
		}		
		
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetColumnX()
		{
			// Through the setter, so the default is also range-checked and the chart refreshes.
			ColumnX	= DefaultConstants.D_ScatterChartColumnX;
		}
		#endregion ColumnX

		#region ColumnY

		/// <SPLPropertyInfo>
		///  <TagPrefix>igchartprop</TagPrefix>
		///  <ClassName>ScatterChartAppearance</ClassName>
		///  <PropertyName>ColumnY</PropertyName>
		/// </SPLPropertyInfo>
		/// 
		/// <summary>
		/// <p class="body">This property sets which column the magnitude of a chart is based on.</p>
		/// <p class="body">The ColumnY column specifies which column in the DataSource will be used to calculate the magnitude of the chart.</p>
		/// <p class="body">Used with the ScatterChart type.</p>
		/// </summary>
		[LocalizedDescription("SR_41")]
		[NotifyParentProperty(true)]
		public int ColumnY
		{
			get{	return columnYVar;	}
			set	
			{
				// Same 0 to D_ColumnIndexMax range as ColumnX and GroupByColumn.
				ValidatePropertyInt("ColumnY", value, 0, DefaultConstants.D_ColumnIndexMax); 
				 
				columnYVar = value; 
				
				UpdateAll(false, true);	
			}
		}
		


		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected bool ShouldSerializeColumnY()
		{
			return ColumnY != DefaultConstants.D_ScatterChartColumnY;
		}		
		
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetColumnY()
		{
			ColumnY	= DefaultConstants.D_ScatterChartColumnY;
		}
		#endregion ColumnY

		#region LineAppearance
		/// <summary>
		/// The nested properties are saved into this object's content instead of being replaced as
		/// a whole.
		/// </summary>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_92")]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		public SplineAppearance LineAppearance
		{
			get {return splineAppearance; }
			// The parent and property name are reattached on every assignment, so an instance
			// taken from elsewhere reports its changes to this appearance. A null value throws on
			// the next line.
			set {splineAppearance = value; 
				splineAppearance.SetParentAppearance(this);
				splineAppearance.SetParentProperty("LineAppearance");
				UpdateAll( false, true );}
		}
		#endregion

		#region ChartText
		/// <SPLPropertyInfo>
		///  <TagPrefix>igchartprop</TagPrefix>
		///  <ClassName>ScatterChartAppearance</ClassName>
		///  <PropertyName>ChartTextComponent</PropertyName>
		/// </SPLPropertyInfo>
		/// 
		/// <summary>
		/// <p class="body">This property is used to determine the value/percentage to be display and it's position within the LineChart.</p>
		/// <p class="body">Each ChartTextStyleComponent has a display value , format , visible property for determining values to be displayed.</p>
		/// <p class="body">Also , the HorizontalAlignment and VerticalAlignment is used to position these values within the PaintElement object.</p>
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		[LocalizedDescription("SR_283")]
		public ChartTextCollection ChartText
		{
			// There is no setter, so the designer fills this collection in place; only
			// ResetChartText replaces the instance.
			get {return chartTextAppearance; }
		}	
	
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected bool ShouldSerializeChartText()
		{
			// An empty collection is not saved; a single entry is enough to save it.
			if (chartTextAppearance.Count > 0 )
				return true;
			else
				return false;
		}
	
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetChartText()
		{
			// A fresh collection needs cApp set again, or its entries lose the link to this
			// appearance.
			chartTextAppearance = new ChartTextCollection();
			chartTextAppearance.cApp = this;
			UpdateAll( false, true );
		}		

		#endregion

		#endregion Public Propeties

		#endregion Properties

		#region Methods

		#region Public Methods

		#region ShouldSerialize
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public bool ShouldSerialize()
		{	
			// Combines the per-property checks together with the line appearance's own check.
			// NullHandling is among them.
			return  ShouldSerializeCharacter() || ShouldSerializeCharacterFont() || ShouldSerializeColumnX() ||
					ShouldSerializeColumnY() || ShouldSerializeConnectWithLines() || ShouldSerializeGroupByColumn() ||
					ShouldSerializeIcon() || ShouldSerializeIconSize() || ShouldSerializeUseGroupByColumn() || 
					this.splineAppearance.ShouldSerialize() || ShouldSerializeChartText() || ShouldSerializeNullHandling();
		}
		#endregion ShouldSerialize

		#endregion Public Methods

		#endregion Methods
	}
}
