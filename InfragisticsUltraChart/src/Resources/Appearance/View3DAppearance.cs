using System.Data;
using System.ComponentModel;
using System.Resources;
using System.Security.Permissions;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// An object that holds the properties for 3D view of a chart.
	/// </summary>
	public class View3DAppearance: ChartTypeAppearance
	{
		/// <summary>
		/// All four fields start at their DefaultConstants values; each ShouldSerialize check
		/// compares against those same constants.
		/// </summary>
		float xrot = DefaultConstants.D_View3DXrot;
		float yrot = DefaultConstants.D_View3DYrot;
		float zrot = DefaultConstants.D_View3DZrot;
		float scale = DefaultConstants.D_View3DScale;
		/// <summary>
		/// Creates a new instance of the View3DAppearance class.
		/// </summary>
		public View3DAppearance()
		{
		}
        /// <summary>
        /// Creates a new instance of the View3DAppearance class.
        /// </summary>
        /// <param name="component">The chart component it belongs to.</param>
		public View3DAppearance(IChartComponent component)
			:base(component)
		{
		}
		/// <summary>
		/// Specifies the view angle from the x-axis.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_279")]
		public float XRotation
		{
			get
			{
				return xrot;
			}
			set
			{
				xrot = value;
				// No range check is applied. Any float, including negative or NaN, is stored and
				// the chart is refreshed.
				UpdateAll(false, true);
			}
		}
		// ShouldSerialize<PropertyName> method is used at design time by the
		// property grid to determine if the property value is different from the
		// default value and code generated if necessary.
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeXRotation()
		{
			// This is an exact float comparison. A value that only rounds to the default, such as
			// 20.0000001 against 20, still counts as changed.
			return (XRotation != DefaultConstants.D_View3DXrot);
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetXRotation()
		{
			// Resetting goes through the setter so the view is refreshed immediately.
			XRotation = DefaultConstants.D_View3DXrot;
		}

		/// <summary>
		/// Specifies the view angle from the y-axis.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_280")]
		public float YRotation
		{
			get
			{
				return yrot;
			}
			set
			{
				yrot = value;
				UpdateAll(false, true);
			}
		}
		// ShouldSerialize<PropertyName> method is used at design time by the
		// property grid to determine if the property value is different from the
		// default value and code generated if necessary.
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeYRotation()
		{
			return (YRotation != DefaultConstants.D_View3DYrot);
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetYRotation()
		{
			YRotation = DefaultConstants.D_View3DYrot;
		}

		/// <summary>
		/// Specifies the view angle from the z-axis.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_281")]
		public float ZRotation
		{
			get
			{
				return zrot;
			}
			set
			{
				zrot = value;
				UpdateAll(false, true);
			}
		}
		// ShouldSerialize<PropertyName> method is used at design time by the
		// property grid to determine if the property value is different from the
		// default value and code generated if necessary.
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeZRotation()
		{
			return (ZRotation != DefaultConstants.D_View3DZrot);
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetZRotation()
		{
			ZRotation = DefaultConstants.D_View3DZrot;
		}
		/// <summary>
		/// Specifies the scale of the 3D view.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_282")]
		public float Scale
		{
			get
			{
				return scale;
			}
			set
			{
				scale = value;
				// Scale is not validated. A value of zero or below is stored as given.
				UpdateAll(false, true);
			}
		}
		// ShouldSerialize<PropertyName> method is used at design time by the
		// property grid to determine if the property value is different from the
		// default value and code generated if necessary.
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeScale()
		{
			return (Scale != DefaultConstants.D_View3DScale);
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetScale()
		{
			Scale = DefaultConstants.D_View3DScale;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public  bool ShouldSerialize()
		{
			// The 3D view is persisted if any one of its rotations or its scale differs from the
			// default.
			return (ShouldSerializeXRotation() ||
				ShouldSerializeYRotation() ||
				ShouldSerializeZRotation() ||
				ShouldSerializeScale());
		}
		public override string ToString()
		{
			// Every 3D view shows the same fixed resource string in the property grid, whatever
			// its values.
			return SR.GetString("SR_146");
		}
	}
}
