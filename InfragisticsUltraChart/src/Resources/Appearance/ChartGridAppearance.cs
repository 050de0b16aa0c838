#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Security.Permissions;

using Infragistics.UltraChart.Shared;
using Infragistics.UltraChart.Core.Primitives;

using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Data;

using Infragistics.UltraChart.Resources.Appearance;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Windows.Forms;


using System.Web.UI;
using System.Xml.Serialization;

#endregion // Using directives.

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Contains information regarding the drawing of the grid lines, including alignment, fill, and visibility.
	/// </summary>
	/// <seealso cref="Infragistics.UltraChart.Shared.Styles.GridLine"/>
	/// <seealso cref="Infragistics.UltraChart.Shared.Styles.GridFill"/>
	public class ChartGridAppearance : ChartTypeAppearance
	{
		#region Public

		#region Properties

		#region Axes

		/// <summary>
		/// Contains the settings for the x-axis grid line.
		/// </summary>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[LocalizedDescription("SR_58")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true)]
		public AxisAppearance X
		{
			get
			{
				return axisX;
			}
			set
			{
				if (value == null)
				{
					// Assigning null rebuilds a default axis for this slot, with visibility taken
					// from the current chart type. This is how ResetX restores defaults.
					axisX = initAxis(new AxisAppearance(component, AxisNumber.X_Axis), component);
				}
				else
				{
					axisX = value;
					// An assigned axis is bound to this slot and component, so an axis object
					// moved from another slot or chart adopts this slot's number.
					axisX.SetAxisNumber(AxisNumber.X_Axis);
					axisX.SetComponent(component);
				}
				// Every axis assignment, including a reset, triggers a refresh of the chart.
				UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Returns true if the settings for the x-axis grid line have changed from their default.
		/// </summary>
		/// <returns>True if the settings for the x-axis grid line have changed from their default.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeX()
		{
			return axisX.ShouldSerialize();
		}

		/// <summary>
		/// Resets the settings for the x-axis grid line.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetX()
		{
			X = null;
		}

		/// <summary>
		/// Contains the settings for the y-axis grid line.
		/// </summary>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[LocalizedDescription("SR_59")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true)]
		public AxisAppearance Y
		{
			get
			{
				return axisY;
			}
			set
			{
				if (value == null)
				{
					// Assigning null rebuilds a default Y axis whose visibility follows the
					// current chart type.
					axisY = initAxis(new AxisAppearance(component, AxisNumber.Y_Axis), component);
				}
				else
				{
					axisY = value;
					// The slot number is forced to Y, whatever the assigned axis carried before.
					axisY.SetAxisNumber(AxisNumber.Y_Axis);
					axisY.SetComponent(component);
				}
				UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Returns true if the settings for the y-axis grid line have changed from their default.
		/// </summary>
		/// <returns>True if the settings for the y-axis grid line have changed from their default.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeY()
		{
			return axisY.ShouldSerialize();
		}

		/// <summary>
		/// Resets the settings for the y-axis grid line.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetY()
		{
			Y = null;
		}
		private AxisAppearance axisX;
		private AxisAppearance axisX2;
		private AxisAppearance axisY;
		private AxisAppearance axisY2;

		[TypeConverter(typeof(ExpandableObjectConverter))]
		[LocalizedDescription("SR_59")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true)]
		public AxisAppearance Y2
		{
			get
			{
				return axisY2;
			}
			set
			{
				if (value == null)
				{
					// Assigning null rebuilds a default secondary Y axis, with visibility taken
					// from the chart type.
					axisY2 = initAxis(new AxisAppearance(component, AxisNumber.Y2_Axis), component);
				}
				else
				{
					axisY2 = value;
					axisY2.SetAxisNumber(AxisNumber.Y2_Axis);
					axisY2.SetComponent(component);
				}
				UpdateAll(false, true);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeY2()
		{
			return axisY2.ShouldSerialize();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetY2()
		{
			Y2 = null;
		}

		[TypeConverter(typeof(ExpandableObjectConverter))]
		[LocalizedDescription("SR_59")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true)]
		public AxisAppearance X2
		{
			get
			{
				return axisX2;
			}
			set
			{
				if (value == null)
				{
					// Assigning null rebuilds a default secondary X axis, with visibility taken
					// from the chart type.
					axisX2 = initAxis(new AxisAppearance(component, AxisNumber.X2_Axis), component);
				}
				else
				{
					axisX2 = value;
					axisX2.SetAxisNumber(AxisNumber.X2_Axis);
					axisX2.SetComponent(component);
				}
				UpdateAll(false, true);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeX2()
		{
			return axisX2.ShouldSerialize();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetX2()
		{
			X2 = null;
		}

		private AxisAppearance axisZ;

		/// <summary>
		/// Contains the settings for the z-axis grid line.
		/// </summary>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[LocalizedDescription("SR_60")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true)]
		public AxisAppearance Z
		{
			get
			{
				return axisZ;
			}
			set
			{
				if (value == null)
				{
					// Assigning null rebuilds a default Z axis, with visibility taken from the
					// chart type.
					axisZ = initAxis(new AxisAppearance(component, AxisNumber.Z_Axis), component);
				}
				else
				{
					axisZ = value;
					axisZ.SetAxisNumber(AxisNumber.Z_Axis);
					axisZ.SetComponent(component);
				}
				UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Returns true if the settings for the z-axis grid line have changed from their default.
		/// </summary>
		/// <returns>True if the settings for the z-axis grid line have changed from their default.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeZ()
		{
			return axisZ.ShouldSerialize();
		}

		/// <summary>
		/// Resets the settings for the z-axis grid line.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetZ()
		{
			Z = null;
		}

		private AxisAppearance axisZ2;

		/// <summary>
		/// Contains the settings for the z-axis grid line.
		/// </summary>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[LocalizedDescription("SR_60")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true)]
		public AxisAppearance Z2
		{
			get
			{
				return axisZ2;
			}
			set
			{
				if (value == null)
				{
					// Assigning null rebuilds a default secondary Z axis, with visibility taken
					// from the chart type.
					axisZ2 = initAxis(new AxisAppearance(component, AxisNumber.Z2_Axis), component);
				}
				else
				{
					axisZ2 = value;
					axisZ2.SetAxisNumber(AxisNumber.Z2_Axis);
					axisZ2.SetComponent(component);
				}
				UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Returns true if the settings for the z-axis grid line have changed from their default.
		/// </summary>
		/// <returns>True if the settings for the z-axis grid line have changed from their default.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeZ2()
		{
			return axisZ2.ShouldSerialize();
		}

		/// <summary>
		/// Resets the settings for the z-axis grid line.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetZ2()
		{
			Z2 = null;
		}
		#endregion //Axes

		#endregion //Properties

		/// <summary>
		/// Returns true if the object has changed from its default state.
		/// </summary>
		/// <returns>True if the object has changed from its default state.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerialize()
		{
			// The grid counts as changed if any one of the six axes or the back color differs from
			// its default.
			return (	ShouldSerializeX() || 
						ShouldSerializeY() || 
						ShouldSerializeZ() || 
						ShouldSerializeBackColor() || 
						ShouldSerializeX2() || 
						ShouldSerializeY2() || 
						ShouldSerializeZ2());
		}


        private ChartAxisFormatSource cafs;

        public ChartGridAppearance()
        {
            
            // The format source is created first because initAxis reads it to decide default
            // visibility.
            cafs = new ChartAxisFormatSource();
            // The parameterless constructor has no component, so the axes get neither a slot
            // number nor chart-type defaults, and no chart-type change handler is attached.
            axisX = new AxisAppearance();
            
            axisY = new AxisAppearance();
            axisY2 = new AxisAppearance();
            axisX2 = new AxisAppearance();
            axisZ = new AxisAppearance();
            axisZ2 = new AxisAppearance();

            
        }

        /// <summary>
        /// The component may be null. In that case initAxis leaves visibility untouched and no
        /// chart-type subscription is made.
        /// </summary>
        public ChartGridAppearance(IChartComponent component) : base(component)
        {
            
            // This must be set before initialize, because initAxis uses it for every axis.
            cafs = new ChartAxisFormatSource();
            
            initialize(component);
            if (component != null)
            {
                // Axis visibility, label orientation, alignment and series format are re-derived
                // on every chart type change. Any values set by hand on those settings are then
                // overwritten.
                component.Subscribe("+ChartTypeChanged", new EventHandler(handleChartTypeChanged));
            }
        }

        private void initialize(IChartComponent component)
        {
                axisX = initAxis(new AxisAppearance(component, AxisNumber.X_Axis), component);
                axisY = initAxis(new AxisAppearance(component, AxisNumber.Y_Axis), component);
                
                axisX2 = initAxis(new AxisAppearance(component, AxisNumber.X2_Axis), component);
                axisY2 = initAxis(new AxisAppearance(component, AxisNumber.Y2_Axis), component);
                axisZ = initAxis(new AxisAppearance(component, AxisNumber.Z_Axis), component);
                axisZ2 = initAxis(new AxisAppearance(component, AxisNumber.Z2_Axis), component);
                
                // Updates are suppressed while several label settings change, so that a refresh is
                // not triggered for each one. They are turned back on below.
                X.Labels.SetNoUpdate(true);
                X.Labels.Orientation = TextOrientation.VerticalLeftFacing;
                X.Labels.SeriesFormat = AxisSeriesLabelFormat.SeriesLabel;
                
                Y.Labels.SetNoUpdate(true);
                Y.Labels.LabelStyle.HorizontalAlign = StringAlignment.Far;
                Y.Labels.Orientation = TextOrientation.Horizontal;
                
                // Updates are re-enabled only after both X and Y are configured.
                X.Labels.SetNoUpdate(false);
                Y.Labels.SetNoUpdate(false);

                // The secondary X labels copy the primary X orientation and series format. They
                // are also right-aligned.
                X2.Labels.SetNoUpdate(true);
                X2.Labels.Orientation = TextOrientation.VerticalLeftFacing;
                X2.Labels.SeriesFormat = AxisSeriesLabelFormat.SeriesLabel;
                X2.Labels.LabelStyle.HorizontalAlign = StringAlignment.Far;

                
                Y2.Labels.SetNoUpdate(true);
                // The secondary Y labels are near-aligned, mirroring the far alignment of the
                // primary Y labels.
                Y2.Labels.LabelStyle.HorizontalAlign = StringAlignment.Near;
                Y2.Labels.Orientation = TextOrientation.Horizontal;

                X2.Labels.SetNoUpdate(false);
                Y2.Labels.SetNoUpdate(false);
        }

        private void handleChartTypeChanged(object sender, EventArgs e)
        {
            // The sender is expected to be the chart component that raised the event. Any other
            // sender leaves icomp null and fails on the next line.
            IChartComponent icomp = sender as IChartComponent;
            ChartType ct = icomp.ChartType;
            
            axisX.Visible = cafs.IsVisible(ct, AxisNumber.X_Axis);
            axisY.Visible = cafs.IsVisible(ct, AxisNumber.Y_Axis);
            axisZ.Visible = cafs.IsVisible(ct, AxisNumber.Z_Axis);

            axisX2.Visible = cafs.IsVisible(ct, AxisNumber.X2_Axis);
            axisY2.Visible = cafs.IsVisible(ct, AxisNumber.Y2_Axis);
            axisZ2.Visible = cafs.IsVisible(ct, AxisNumber.Z2_Axis);

            axisX.Labels.Orientation = cafs.LabelOrientation(ct, AxisNumber.X_Axis);
            axisY.Labels.Orientation = cafs.LabelOrientation(ct, AxisNumber.Y_Axis);
            axisZ.Labels.Orientation = cafs.LabelOrientation(ct, AxisNumber.Z_Axis);
            axisX2.Labels.Orientation = cafs.LabelOrientation(ct, AxisNumber.X2_Axis);
            axisY2.Labels.Orientation = cafs.LabelOrientation(ct, AxisNumber.Y2_Axis);
            axisZ2.Labels.Orientation = cafs.LabelOrientation(ct, AxisNumber.Z2_Axis);

            axisX.Labels.HorizontalAlign = cafs.HorizontalAlign(ct, AxisNumber.X_Axis);
            axisY.Labels.HorizontalAlign = cafs.HorizontalAlign(ct, AxisNumber.Y_Axis);
            axisZ.Labels.HorizontalAlign = cafs.HorizontalAlign(ct, AxisNumber.Z_Axis);
            axisX2.Labels.HorizontalAlign = cafs.HorizontalAlign(ct, AxisNumber.X2_Axis);
            axisY2.Labels.HorizontalAlign = cafs.HorizontalAlign(ct, AxisNumber.Y2_Axis);
            axisZ2.Labels.HorizontalAlign = cafs.HorizontalAlign(ct, AxisNumber.Z2_Axis);

            // set up series labels.

            axisX.Labels.SeriesFormat = ChartAxisFormatSource.SeriesLabelFormat(ct, AxisNumber.X_Axis);
            axisY.Labels.SeriesFormat = ChartAxisFormatSource.SeriesLabelFormat(ct, AxisNumber.Y_Axis);
            axisX2.Labels.SeriesFormat = ChartAxisFormatSource.SeriesLabelFormat(ct, AxisNumber.X_Axis);
            axisY2.Labels.SeriesFormat = ChartAxisFormatSource.SeriesLabelFormat(ct, AxisNumber.Y_Axis);

        }

		#region Private

		#region Methods
		private AxisAppearance initAxis(AxisAppearance axis, IChartComponent component)
		{
			if (component != null)
			{
				// The caller's update suppression state is saved and restored, so that setting
				// default visibility neither triggers a refresh nor changes the suppression state
				// the axis arrived with.
				bool noUpdate = axis.GetNoUpdate();
				axis.SetNoUpdate(true);
				axis.Visible = cafs.IsVisible(component.ChartType, axis.axisNumber);
				axis.SetNoUpdate(noUpdate);
			}
			return axis;
		}
		#endregion //Methods
		#endregion //Private

		/// <summary>
		/// Returns the string representation of the instance.
		/// </summary>
		public override string ToString() 		 
		{
			return SR.GetString("SR_57");
		}

		#region Properties

		#region Backcolor	

		/// <summary>
		/// The field initialiser, ShouldSerializeBackColor and ResetBackColor share this one
		/// default.
		/// </summary>
		private Color backColor = DefaultConstants.D_Grid3DXYPlaneColor;

		/// <summary>
		/// Gets or sets the Color of the plot area.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_186")]
		public Color BackColor
		{
			get 
			{ 
				return backColor; 
			}
			set 
			{ 
				backColor = value;
				UpdateAll(false, true);
			}		
		}

		/// <summary>
		/// Returns true if the object has changed from its default state.
		/// </summary>
		/// <returns>True if the object has changed from its default state.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeBackColor()
		{
			return	BackColor != DefaultConstants.D_Grid3DXYPlaneColor;
		}

		/// <summary>
		/// Resets the object to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBackColor()
		{
			// The reset writes the field directly, skipping the refresh that the BackColor setter
			// performs.
			backColor = DefaultConstants.D_Grid3DXYPlaneColor;
		}
		#endregion	//Backcolor

		#endregion	//Properties
		#endregion //Public
	}
}
