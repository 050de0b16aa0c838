/*
 * Holds the look of one set of axis gridlines, major or minor, as a child appearance that reports
 * each change to its parent. The internal constructor records the parent and the property name it
 * sits under, then loads the major or minor defaults from DefaultConstants. Every later setter
 * stores its value and calls UpdateParentProperty. The ShouldSerialize and Reset pairs compare
 * against, or restore, the defaults of the same grid type. The parameterless ShouldSerialize
 * reports whether any of the five settings differs from those defaults.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Web.UI;

using Infragistics.UltraChart.Shared;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources.Editor;
using System.Drawing.Imaging;
using Infragistics.UltraChart.Resources;


namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Governs major and minor gridline appearance.
	/// </summary>
	public class GridlinesAppearance :  AppearanceHelper 
	{
		//Styles
		private bool			visible;
		private Color			color;
		/// <summary>
		/// Opacity is kept apart from the color. The constructor seeds it from the default color's
		/// A component, but a later Color assignment does not change it, and AlphaLevel is
		/// serialized on its own.
		/// </summary>
		private byte			alpha;
		/// <summary>
		/// Thickness is the only setting with a field initializer, and the only one whose default
		/// is the same for major and minor lines.
		/// </summary>
		private int				thickness = DefaultConstants.D_LineLineThickness;
		private LineDrawStyle	lineStyle;

		// Associations
		private GridlinesType gridType;
		

		#region Enums

		/// <summary>
		/// Chooses which default set the constructor loads, and which defaults the ShouldSerialize
		/// and Reset methods compare against.
		/// </summary>
		internal enum GridlinesType
		{
			Major		= 0,
			Minor		= 1,
		}
		#endregion Enums

		/// <summary>
		/// Leaves gridType at Major, the enum's zero value. No defaults are set here other than the
		/// thickness initializer.
		/// </summary>
		public GridlinesAppearance()
		{

		}


		/// <summary>
		/// parent and property go to the base class. gridType then fixes, for the object's life,
		/// which default set applies, because nothing else in the class assigns it.
		/// </summary>
		internal GridlinesAppearance(ChartAppearance parent, string property, GridlinesType gridType):base(parent, property)
		{
			this.gridType = gridType;
			if (gridType == GridlinesType.Major)
			{
				this.visible			= DefaultConstants.D_AxisMajorGridLineVisible;
				this.color				= DefaultConstants.D_AxisMajorGridLineColor;
				this.lineStyle			= DefaultConstants.D_AxisMajorGridLineStyle.DrawStyle;
			}
			else
			{
				this.visible			= DefaultConstants.D_AxisMinorGridLineVisible;
				this.color				= DefaultConstants.D_AxisMinorGridLineColor;
				this.lineStyle			= DefaultConstants.D_AxisMinorGridLineStyle.DrawStyle;
			}
			// Alpha is taken from the color just chosen, so a new object with the default color
			// also has the default alpha, and ShouldSerializeAlphaLevel returns false.
			this.alpha				= this.color.A;
		}

		#region Visible
		/// <summary>
		/// Gets or sets that visible property of the Grid lines for the selected axis
		/// </summary>
		[LocalizedDescription("SR_77")]
		[NotifyParentProperty(true)]
		public bool Visible
		{
			get
			{
				return this.visible;
			}
			set
			{
				this.visible = value;

				// Reports the change upward. Every setter here ends this way, and the Reset
				// methods assign through the setters, so a reset reports too.
				this.UpdateParentProperty();
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeVisible()
		{
			// Major and minor lines have separate defaults, so the test picks the one matching
			// this object's grid type; for example, a minor set compares against
			// D_AxisMinorGridLineVisible.
			if (this.gridType == GridlinesType.Major)
				return this.visible != DefaultConstants.D_AxisMajorGridLineVisible;
			else
				return this.visible != DefaultConstants.D_AxisMinorGridLineVisible;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetVisible()
		{
			// Assigns through Visible rather than the field, so UpdateParentProperty runs for the
			// reset.
			if (this.gridType == GridlinesType.Major)
				this.Visible = DefaultConstants.D_AxisMajorGridLineVisible;
			else
				this.Visible = DefaultConstants.D_AxisMinorGridLineVisible;
		}
		#endregion Visible

		
		
		#region Draw Style
		/// <summary>
		/// Gets or sets the LineStyle of the Grid Lines for the selected axis
		/// </summary>
		[LocalizedDescription("SR_78")]
		[NotifyParentProperty(true)]
		[Editor(typeof(LineStyleEditor), typeof(UITypeEditor))]
		public LineDrawStyle DrawStyle
		{
			get
			{
				return this.lineStyle;
			}
			set
			{
				this.lineStyle = value;

				this.UpdateParentProperty();
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeDrawStyle()
		{
			if (this.gridType == GridlinesType.Major)
				return this.lineStyle != DefaultConstants.D_AxisMajorGridLineStyle.DrawStyle;
			else
				return this.lineStyle != DefaultConstants.D_AxisMinorGridLineStyle.DrawStyle;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetDrawStyle()
		{
			if (this.gridType == GridlinesType.Major)
				this.DrawStyle = DefaultConstants.D_AxisMajorGridLineStyle.DrawStyle;
			else
				this.DrawStyle = DefaultConstants.D_AxisMinorGridLineStyle.DrawStyle;
		}
		#endregion Draw Style
 

		#region Color
		/// <summary>
		/// Gets or sets the color property of the Grid Lines for the selected axis
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_79")]
		public Color Color
		{
			get
			{
				return this.color;
			}
			set
			{
				this.color = value;

				this.UpdateParentProperty();
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeColor()
		{
			if (this.gridType == GridlinesType.Major)
				return !this.Color.Equals( DefaultConstants.D_AxisMajorGridLineColor );
			else
				return !this.Color.Equals( DefaultConstants.D_AxisMinorGridLineColor );
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetColor()
		{
			if (this.gridType == GridlinesType.Major)
				this.Color = DefaultConstants.D_AxisMajorGridLineColor;
			else
				this.Color = DefaultConstants.D_AxisMinorGridLineColor;
		}
		#endregion Color

		#region Thickness
		/// <summary>
		/// Gets or sets the LineThickness of the Maj property of the Grid Lines for the selected axis
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_80")]
		[Editor(typeof(LineThicknessEditor), typeof(UITypeEditor))]
		public int Thickness
		{
			get
			{
				return this.thickness;
			}
			set
			{
				// The value is checked against the range 0 to D_LineLineThicknessMax before the
				// field is written.
				this.ValidatePropertyInt("Thickness", value, 0, DefaultConstants.D_LineLineThicknessMax);
				this.thickness = value;

				this.UpdateParentProperty();
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeThickness()
		{
			// There is no grid-type branch here because both types share D_LineLineThickness.
			return this.thickness != DefaultConstants.D_LineLineThickness;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetThickness() 
		{
			this.Thickness = DefaultConstants.D_LineLineThickness;
		}
		#endregion Thickness

		#region Alpha
		/// <summary>
		/// Gets or sets the LineAlpha of the Grid Lines for the selected axis
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_81")]
		[Editor(typeof(OpacityEditor), typeof(UITypeEditor))]
		public byte AlphaLevel
		{
			get
			{
				return this.alpha;
			}
			set
			{
				this.alpha = value;

				this.UpdateParentProperty();
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeAlphaLevel()
		{
			if (this.gridType == GridlinesType.Major)
				return this.alpha != DefaultConstants.D_AxisMajorGridLineColor.A;
			else
				return this.alpha != DefaultConstants.D_AxisMinorGridLineColor.A;
			
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetAlphaLevel()
		{
			if (this.gridType == GridlinesType.Major)
				this.AlphaLevel = DefaultConstants.D_AxisMajorGridLineColor.A;
			else
				this.AlphaLevel = DefaultConstants.D_AxisMinorGridLineColor.A;
		}
		#endregion Alpha

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerialize()
		{
			// One differing setting is enough; evaluation stops at the first true check.
			return this.ShouldSerializeAlphaLevel() || 
				this.ShouldSerializeColor() || 
				this.ShouldSerializeDrawStyle() || 
				this.ShouldSerializeThickness() || 
				this.ShouldSerializeVisible();
		}

		public override string ToString()
		{
			// Gives "(Gridlines Visible)" or "(Gridlines Not Visible)", reflecting only the
			// visibility flag.
			string str = "(Gridlines "+ (this.visible?"":"Not ") + "Visible)";
			return str;
		}
	}
}
