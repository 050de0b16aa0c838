using System.ComponentModel;
using System.Resources;
using System.Security.Permissions;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	///An object that encapsulates all properties to put a stripline.
	/// </summary>
	public class StripLineAppearance : AppearanceHelper
	{
		/// <summary>
		/// Created in both constructors so PE is never null for ShouldSerializePE and ResetPE; the
		/// setter stores whatever it is given.
		/// </summary>
		PaintElement pe;
		bool visible = DefaultConstants.D_StripLineVisibility;
		int interval = DefaultConstants.D_StripLineInterval;
		#region Constructor
		/// <summary>
		/// Constructor of StripLineAppearance class.		/// 
		/// </summary>
		public StripLineAppearance()
		{
			initPaintElement();			
		}
		internal StripLineAppearance(ChartAppearance parent, string property)
			: base(parent, property)
		{
			initPaintElement();
		}
		private void initPaintElement()
		{
			pe = new PaintElement(this, "PE", defaultPE);
		}
		#endregion Constructor

		#region Private Variable
		/// <summary>
		/// Shared by every instance as the default fill description for strip lines. It is
		/// passed to pe when pe is created.
		/// </summary>
		private static DefaultPaintElement defaultPE = 
			new DefaultPaintElement(255, 255
, 
			DefaultConstants.D_StripLineStrokeOpacity, 
			DefaultConstants.D_StripLineStrokeWidth, 
			DefaultConstants.D_StripLineStroke, 
			false, 
			DefaultConstants.D_StripLineStartColor, 
			DefaultConstants.D_StripLineEndColor, 
			System.Drawing.Drawing2D.WrapMode.Tile,
			Shared.Styles.FillHatchStyle.None,
			DefaultConstants.D_StripLineGradient, 
			Shared.Styles.PaintElementType.SolidFill);
		#endregion Private Variable

		#region Public Properties
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_218")]
		public bool Visible
		{
			get
			{
				return visible;
			}
			set
			{
				visible = value;
				// Tells the owning appearance that this property changed so the chart and designer
				// pick it up.
				UpdateParentProperty();
			}
		}
		protected bool ShouldSerializeVisible()
		{
			// Reports true whenever the strip lines are visible, without comparing against
			// D_StripLineVisibility.
			return visible;
		}
		public void ResetVisible()
		{
			visible = DefaultConstants.D_StripLineVisibility;
		}

		[LocalizedDescription("SR_219")]
		[NotifyParentProperty(true)]
		public int Interval
		{
			get
			{
				return interval;
			}
			set
			{
				// Rejects values below 1, so an interval of 0 or a negative step never reaches the
				// renderer.
				ValidatePropertyInt("Interval", value, 1, int.MaxValue);
				interval = value;
				UpdateParentProperty();
			}
		}
		// ShouldSerialize<PropertyName> method is used at design time by the
		// property grid to determine if the property value is different from the
		// default value and code generated if necessary.
		protected bool ShouldSerializeInterval()
		{
			return (interval != DefaultConstants.D_StripLineInterval);
		}
		public void ResetInterval()
		{
			interval = DefaultConstants.D_StripLineInterval;
		}
		/// <summary>
		/// Gets/sets the PaintElement object. Use this property to customize the 
		/// appearance of this object.
		/// </summary>
		[LocalizedDescription("SR_220")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[System.Web.UI.PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
		public PaintElement PE
		{
			get
			{
				return pe;
			}
			set
			{
				pe = value;
				UpdateParentProperty();
			}
		}
		// ShouldSerialize<PropertyName> method is used at design time by the
		// property grid to determine if the property value is different from the
		// default value and code generated if necessary.
		protected bool ShouldSerializePE()
		{
			// The paint element decides for itself whether any of its own values differ from its
			// defaults.
			return pe.ShouldSerialize();
		}
		public void ResetPE()
		{
			pe.ResetAll();
		}
		#endregion Public Properties
		#region Public Methods
		/// <summary>
		/// Indicates whether or not the object's property values have been changed from
		/// their defaults. Typically called at design time by the property grid.
		/// </summary>
		/// <returns>True if any property value has been changed.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerialize()
		{
			// Persist this object if any one of its three settings reports a change.
			return (ShouldSerializePE() || 
				ShouldSerializeVisible()||
				ShouldSerializeInterval());
		}
		/// <summary>
		/// Returns a string representing this object. Used by the property grid at design time.
		/// </summary>
		/// <returns>The string "(StripLines Visible)" or "(StripLines Not Visible)".</returns>
		public override string ToString()
		{
			// Examples: Visible true gives "(StripLines Visible)", false gives "(StripLines Not
			// Visible)".
			return "(StripLines " + (visible ? "" : "Not ") + "Visible)";
		}
		#endregion Public Methods
	}
}
