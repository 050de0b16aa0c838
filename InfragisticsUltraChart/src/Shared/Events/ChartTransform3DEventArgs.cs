/*
 * Event data that exposes the X, Y and Z rotation and the scale of a View3DAppearance. It keeps a
 * reference to the appearance rather than copying its values, so each getter reads the
 * appearance's value at the moment it is called.
 */
namespace Infragistics.UltraChart.Shared.Events
{
	#region Using Directives

	using System;
    using Infragistics.UltraChart.Resources.Appearance;
    using System.Runtime.CompilerServices;

	#endregion

	#region ChartTransform3DEventArgs Class

	public class ChartTransform3DEventArgs : EventArgs
	{
		#region Instance Variables

		private Infragistics.UltraChart.Resources.Appearance.View3DAppearance transform3DAppearance;

		#endregion

		#region Constructor

		public ChartTransform3DEventArgs( View3DAppearance view3DAppearance )
		{
			this.transform3DAppearance = view3DAppearance;
		}

		#endregion

		#region Properties

		public float XRotation
		{
			get
			{
				return transform3DAppearance.XRotation;
			}
		}

		public float YRotation
		{
			get
			{
				return transform3DAppearance.YRotation;
			}
		}

		public float ZRotation
		{
			get
			{
				return transform3DAppearance.ZRotation;
			}
		}

		public float Scale
		{
			get
			{
				return transform3DAppearance.Scale;
			}
		}

		#endregion
	}

	#endregion
}
