using System.Collections;
using System.ComponentModel;
using System.Web.UI;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Specifies all appearance attributes that apply to the ChartType.Pie.
	/// </summary>
	/// <remarks>
	/// <p class="body"> 
	/// The properties of <b>PieChartAppearance</b> determine the appearance of a Pie <see cref="ChartType"/>.
	/// Use a <b>PieChartAppearance</b> object to customize elements of the Pie chart such as the appearance of slice breaks, 
	/// the starting angle, and the breaking of 'others' slices. The <b>PieChartAppearance</b> object belongs
	/// to the <see cref="ChartAppearance"/> object .
	/// </p>
	/// 
	/// <p class="body">All changes made to an instance of this class will be reflected in the UltraChart.</P>
	/// </remarks>
	/// <seealso cref="UltraChart.ChartType"/>
	/// <seealso cref="LineChartAppearance"/>
	/// <seealso cref="PieLabelAppearance"/>
	public class PieChartAppearance : ChartTypeAppearance
	{
		private PieLabelAppearance labelAppearance;
		private ArrayList breakSlices = new ArrayList();
		private ChartTextCollection chartTextAppearance = new ChartTextCollection();

		private int dataColumnIndex = DefaultConstants.D_PieChartDataColIndex;
		
		private int startAngle = DefaultConstants.D_PieChartStartAngle;
		
		private int breakDistancePercentage = DefaultConstants.D_PieChartBreakDistancePercentage;
		
		private bool breakAllSlices = DefaultConstants.D_PieChartBreakAllSlices;
		private bool breakAlternatingSlices = DefaultConstants.D_PieChartBreakAlternatingSlices;
		private double othersCategoryPercent = DefaultConstants.D_PieChartOthersCategoryPercent;
		private string othersCategoryText = DefaultConstants.D_PieChartOthersCategoryText;
		private bool breakOthersSlice = DefaultConstants.D_PieChartBreakOthersSlice;
		private int pieThickness = DefaultConstants.D_PieThickness;

		private int radiusFactor = DefaultConstants.PieRadiusFactor;

		/// <summary>
		/// Constructor
		/// </summary>
		public PieChartAppearance()
		{
			// The text collection needs a back reference to this appearance; ResetChartText sets
			// it again on its new collection.
			chartTextAppearance.cApp = this;
			this.labelAppearance = new PieLabelAppearance(this, "Labels");
		}

		/// <summary>
		/// Internal Use only
		/// </summary>
		/// <param name="i">i: int</param>
		public void SetDataColumnIndex(int i)
		{
			// This bypasses the range check that the ColumnIndex setter applies, and it does not
			// trigger a redraw.
			this.dataColumnIndex = i;
		}

		/// <summary>
		/// Internal Use Only
		/// </summary>
		/// <param name="component">component</param>
		public PieChartAppearance(IChartComponent component) : base(component)
		{
			chartTextAppearance.cApp = this;
			this.labelAppearance = new PieLabelAppearance(this, "Labels");
		}

		/// <summary>
		/// Property: <b>Labels</b>: PieLabelAppearance
		/// Specifies the appearance attributes of the labels.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("SR_106")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public PieLabelAppearance Labels
		{
			get
			{
				return this.labelAppearance;
			}

			set
			{
				this.labelAppearance = value;
				// An assigned label appearance is reattached to this parent under the "Labels"
				// property name.
				labelAppearance.SetParentAppearance(this);
				labelAppearance.SetParentProperty("Labels");
				UpdateAll(false, true);
			}
		}

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLabels()
		{
            return  this.labelAppearance.ShouldSerialize();
		}

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetLabels()
		{
			// The replacement is created with the parent link and property name that the
			// constructor and setter supply, and a redraw is triggered.
			labelAppearance = new PieLabelAppearance(this, "Labels");
			UpdateAll(false, true);
		}

		/// <summary>
		/// Property: <b>ColumnIndex</b>: int
		/// Zero-based column index used to cal. the pie values. Values from -1 are accepted.
		/// </summary>
		[LocalizedDescription("SR_107")]
		[NotifyParentProperty(true)]
		public int ColumnIndex
		{
			get
			{
				return this.dataColumnIndex;
			}

			set
			{
				// The range check runs before the assignment, so an invalid value leaves the old
				// index in place. -1 is allowed.
				ValidatePropertyInt("ColumnIndex",value,-1,DefaultConstants.D_ColumnIndexMax);
				this.dataColumnIndex = value;
				UpdateAll(false, true);
			}
		}

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeColumnIndex() 
		{
			return (this.dataColumnIndex != DefaultConstants.D_PieChartDataColIndex);
		}

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetColumnIndex()
		{
			this.ColumnIndex = DefaultConstants.D_PieChartDataColIndex;
		}

		/// <summary>
		/// Use this property to set a percentage value that measures
		/// the chart control's radius.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_240")]
		public int RadiusFactor
		{
			get 
			{
				return radiusFactor;
			}
			set
			{
				// There is no range check, unlike StartAngle or PieThickness.
				radiusFactor = value;
				UpdateAll(false, true);
			}
		}
		
		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeRadiusFactor()
		{
			// 90 is hard-coded here and in the reset, while the field starts from
			// DefaultConstants.PieRadiusFactor.
			return this.RadiusFactor!=90;
		}

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetRadiusFactor()
		{
			this.RadiusFactor = 90;
		}


		/// <summary>
		/// Property: <b>StartAngle</b>: int (0-360)
		/// Specifies where the first slice in the pie starts.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_108")]
		public int StartAngle
		{
			get
			{
				return this.startAngle;
			}
			set
			{
				// Both 0 and 360 are accepted.
				ValidatePropertyInt("StartAngle",value,0,360);
				this.startAngle = value;
				UpdateAll(false, true);
			}
		}

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeStartAngle() 
		{
			return (this.startAngle != DefaultConstants.D_PieChartStartAngle);
		}

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetStartAngle()
		{
			this.StartAngle = DefaultConstants.D_PieChartStartAngle;
		}
				/// <summary>
		/// Property: <b>BreakDistancePercentage</b>: int
		/// Specifies the distance to break the slices, expressed as a percentage (0-100).
		/// </summary>
        [NotifyParentProperty(true)]
		[LocalizedDescription("SR_109")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int BreakDistancePercentage
		{
			get
			{
				return this.breakDistancePercentage;
			}
			set
			{
				ValidatePropertyInt("BreakDistancePercentage",value,0,100);
				this.breakDistancePercentage = value;
				UpdateAll(false, true);
			}
		}

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeBreakDistancePercentage() 
		{
			return (this.breakDistancePercentage != DefaultConstants.D_PieChartBreakDistancePercentage);
		}

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBreakDistancePercentage()
		{
			this.BreakDistancePercentage = DefaultConstants.D_PieChartBreakDistancePercentage;
		}

		/// <summary>
		/// Property: <b>BreakAllSlices</b>: bool
		/// Indicates if to break all slices.
		/// </summary>
		/// <seealso cref="BreakAlternatingSlices"/>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_110")]
		public bool BreakAllSlices
		{
			get
			{
				return this.breakAllSlices;
			}
			set
			{
				this.breakAllSlices = value;
				UpdateAll(false, true);
			}
		}

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeBreakAllSlices() 
		{
			return (this.breakAllSlices != DefaultConstants.D_PieChartBreakAllSlices);
		}

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBreakAllSlices()
		{
			this.BreakAllSlices = DefaultConstants.D_PieChartBreakAllSlices;
		}

		/// <summary>
		/// Property: <b>BreakAlternatingSlices</b>: bool
		/// Indicates if to break alternating slices.
		/// </summary>
		/// <seealso cref="BreakAllSlices"/>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_111")]
		public bool BreakAlternatingSlices
		{
			get
			{
				return this.breakAlternatingSlices;
			}
			set
			{
				this.breakAlternatingSlices = value;
				UpdateAll(false, true);
			}
		}

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeBreakAlternatingSlices() 
		{
			return (this.breakAlternatingSlices != DefaultConstants.D_PieChartBreakAlternatingSlices);
		}

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBreakAlternatingSlices()
		{
			this.BreakAlternatingSlices = DefaultConstants.D_PieChartBreakAlternatingSlices;
		}

		/// <summary>
		/// Property: <b>BreakOthersSlice</b>: bool
		/// Indicates if to break the others slice.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_112")]
		public bool BreakOthersSlice
		{
			get
			{
				return this.breakOthersSlice;
			}
			set
			{
				this.breakOthersSlice = value;
				UpdateAll(false, true);
			}
		}

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeBreakOthersSlice() 
		{
			return (this.breakOthersSlice != DefaultConstants.D_PieChartBreakOthersSlice);
		}

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBreakOthersSlice()
		{
			this.BreakOthersSlice = DefaultConstants.D_PieChartBreakOthersSlice;
		}

		/// <summary>
		/// Property: <b>OthersCategoryPercent</b>: double
		/// Specifies the percentage at which point the 'others' extend is used.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_113")]
		public double OthersCategoryPercent
		{
			get
			{
				return this.othersCategoryPercent;
			}
			set
			{
				this.othersCategoryPercent = value;
				UpdateAll(false, true);
			}
		}

		/// <summary>
		/// <b>OthersCategoryText</b> returns or sets the text displayed for the pie's 'others' slice.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_288")]
		public string OthersCategoryText
		{
			get
			{
				return this.othersCategoryText;
			}
			set
			{
				this.othersCategoryText = value;
				UpdateAll(false, true);
			}
		}

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeOthersCategoryText() 
		{
			return (this.othersCategoryText != DefaultConstants.D_PieChartOthersCategoryText);
		}

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeOthersCategoryPercent() 
		{
			return (this.othersCategoryPercent != DefaultConstants.D_PieChartOthersCategoryPercent);
		}

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetOthersCategoryPercent()
		{
			this.OthersCategoryPercent = DefaultConstants.D_PieChartOthersCategoryPercent;
		}

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetOthersCategoryText()
		{
			this.OthersCategoryText = DefaultConstants.D_PieChartOthersCategoryText;
		}

		/// <summary>
		/// Use this method to override the current break settings and
		/// explicitly specify which slices in the pie should be broken.
		/// </summary>
		/// <param name="sliceNumber">sliceNumber: int</param>
		/// <param name="breakSlice">breakSlice: bool</param>
		public void BreakSlice(int sliceNumber, bool breakSlice)
		{
			// Removing a slice that is not in the list has no effect. Adding never creates
			// duplicates.
			if (!breakSlice)
			{
				this.breakSlices.Remove(sliceNumber);
			} 
			else if (!this.breakSlices.Contains(sliceNumber)) 
			{
				this.breakSlices.Add(sliceNumber);
			}
			UpdateAll(false, true);
		}

		/// <summary>
		/// Returns slices in the pie where slice-break was set
		/// </summary>
		public IList GetOnlyExplicitlyBrokenSlices()
		{
			// Returns the live list, so callers' edits change the break set without triggering a
			// redraw.
			return this.breakSlices;
		}

		/// <summary>
		/// Resets the slice-breaks for the pie chart
		/// </summary>
		public void BreakSliceReset()
		{
			this.breakSlices.Clear();
			UpdateAll(false, true);
		}

		/// <summary>
		/// Property: <b>PieThickness</b>: int
		/// The thickness of the pie.
		/// </summary>
		[LocalizedDescription("SR_114")]
		[NotifyParentProperty(true)]
		public int PieThickness
		{
			get
			{
				return pieThickness;
			}
			set {
				ValidatePropertyInt("PieThickness",value,0,40);
				pieThickness = value;
				UpdateAll(false, true);
			}
		}

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializePieThickness() 
		{
			return (this.pieThickness != DefaultConstants.D_PieThickness);
		}

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetPieThickness()
		{
			// The reset sets the field directly, so it skips the range check and the redraw.
			this.pieThickness = DefaultConstants.D_PieThickness;
		}

		/// <exclude/>
		[LocalizedDescription("SR_283")]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public ChartTextCollection ChartText
		{
			get
			{
				return this.chartTextAppearance;
			}
		}

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeChartText()
		{
			if (chartTextAppearance.Count > 0)
				return true;
			return false;
		}

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetChartText()
		{
			chartTextAppearance = new ChartTextCollection();
			chartTextAppearance.cApp = this;
			UpdateAll(false,true);
		}

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerialize() {
			// RadiusFactor is not part of this check, so a changed radius alone does not make the
			// appearance serialize.
			return ShouldSerializeBreakAllSlices()
				|| ShouldSerializeBreakAlternatingSlices()
				|| ShouldSerializeBreakDistancePercentage()
				|| ShouldSerializeBreakOthersSlice()
				|| ShouldSerializeColumnIndex()
				|| ShouldSerializeLabels()
				|| ShouldSerializeOthersCategoryPercent()
				|| ShouldSerializeOthersCategoryText()
				|| ShouldSerializePieThickness()
				|| ShouldSerializeStartAngle()
				||	ShouldSerializeChartText();
		}
	}
}
