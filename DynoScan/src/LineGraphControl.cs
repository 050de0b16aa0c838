/*
 * A Windows Forms control that plots up to two live data parameters as Y plots on one line graph,
 * with zoom buttons, scrollbars and min, max, value and unit labels for each plot. Assigning
 * Parameters pauses sampling, stores the new pair and calls InitCtrl to set the plot count, Y
 * limits and labels, then fires update requests so that OnUpdateRequestMessages can start sampling
 * each valid source. OnParsedLiveData turns each matching sample into an integer in thousandths
 * and adds it to the plot with the same index as its parameter slot; the labels divide by 1000
 * again for display. Both scrollbars run opposite to the graph's scroll offsets, so every scroll
 * handler and setup method converts between the two. Moving the graph marker calls MarkerUpdate,
 * which refreshes the labels.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;

using DynoScanCommon;
using DynoScanStrings;

namespace DynoScan
{
	/// <summary>
	/// Slot 1 is only ever shown when slot 0 is valid; UpdateLabels and InitCtrl both depend on
	/// that rule.
	/// </summary>
	public class LineGraphControl : LiveDataControlBase
	{
		#region Variables

		/// <summary>
		/// Every drawing, zoom, scroll and point-storage call goes through its LG member, and plots
		/// 0 and 1 index its Y plots.
		/// </summary>
		private LineGraph lineGraph1;
		private Infragistics.Win.UltraWinScrollBar.UltraScrollBar ultraScrollBarX;
		private Infragistics.Win.UltraWinScrollBar.UltraScrollBar ultraScrollBarY0;
		private Infragistics.Win.UltraWinScrollBar.UltraScrollBar ultraScrollBarY1;
		private Infragistics.Win.Misc.UltraButton buttonZoomInY0;
		private Infragistics.Win.Misc.UltraButton buttonZoomOutY0;
		private Infragistics.Win.Misc.UltraButton buttonZoomInY1;
		private Infragistics.Win.Misc.UltraButton buttonZoomOutY1;
		private Infragistics.Win.Misc.UltraButton buttonZoomInX;
		private Infragistics.Win.Misc.UltraButton buttonZoomOutX;
		private Infragistics.Win.Misc.UltraLabel labelMaxY1;
		private Infragistics.Win.Misc.UltraLabel labelMinY1;
		private Infragistics.Win.Misc.UltraLabel labelMaxY0;
		private Infragistics.Win.Misc.UltraLabel labelMinY0;
		private Infragistics.Win.Misc.UltraLabel labelValueY0;
		private Infragistics.Win.Misc.UltraLabel labelUnitsY0;
		private Infragistics.Win.Misc.UltraLabel labelValueY1;
		private Infragistics.Win.Misc.UltraLabel labelUnitsY1;
		private Infragistics.Win.Misc.UltraLabel labelNameY1;
		private Infragistics.Win.Misc.UltraLabel labelNameY0;
		private System.Windows.Forms.ImageList imageList1;
		private System.ComponentModel.IContainer components;

		// obd controller
		private OBD m_obd = new OBD();

		// live data parameters
		private Parameter[] m_parameter = new Parameter[2];

		#endregion

		#region Constructor/Destructor

		public LineGraphControl() : base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Both slots must hold objects before any setup runs, because InitCtrl, UpdateLabels
			// and OnParsedLiveData read m_parameter[0] and m_parameter[1] without null checks.
			m_parameter[0] = new Parameter();
			m_parameter[1] = new Parameter();

			// initialize windows controls
			this.SetXScrollBarValues( ultraScrollBarX );
			// The scrollbar ranges are read from the graph, so this step has to follow
			// InitializeComponent.
			this.SetYScrollBarValues( ultraScrollBarY0, 0 );
			this.SetYScrollBarValues( ultraScrollBarY1, 1 );

			// initialize line graph
			this.lineGraph1.LG.EnableMarker();
			// Marker moves on the child graph come back through MarkerUpdate so the value labels
			// follow the marker.
			this.lineGraph1.MarkerUpdate +=
				new LineGraph.MarkerUpdateEventHandler( MarkerUpdate );

			//initialize line graph control
			this.InitCtrl();

			// Enable Live Data capturing
			this.LiveDataEnabled = true;
		}

		/// <summary>
		/// m_obd is released here in the finalizer; Dispose(bool) does not touch it.
		/// </summary>
		~LineGraphControl()
		{
			m_obd.Dispose();
		}

		/// <summary>
		/// Redraw the graph. Used by the parent to manually cause the graph to redraw
		/// after temporarily disabling automatic redraws with EnableRedraw.
		/// </summary>
		public void Draw()
		{
			this.lineGraph1.LG.Draw();
		}
		
		/// <summary>
		/// Enables the marker on the graph
		/// </summary>
		public void EnableMarker()
		{
			this.lineGraph1.LG.EnableMarker();
		}

		/// <summary>
		/// Disables the marker on the graph
		/// </summary>
		public void DisableMarker()
		{
			this.lineGraph1.LG.DisableMarker();
		}

		/// <summary>
		/// Zoom the full X graph in one increment 
		/// </summary>
		public void ZoomInX()
		{
			// Zooming changes the visible X span, so the scrollbar handle size and position are
			// recomputed before the labels are refreshed.
			lineGraph1.LG.ZoomInX();
			this.SetXScrollBarValues( ultraScrollBarX );
			this.UpdateLabels();
		}

		/// <summary>
		/// Zoom the full X graph out one increment 
		/// </summary>
		public void ZoomOutX()
		{
			lineGraph1.LG.ZoomOutX();
			this.SetXScrollBarValues( ultraScrollBarX );
			this.UpdateLabels();
		}

		/// <summary>
		/// Zoom into the desired Y plot one increment 
		/// </summary>
		public void ZoomInY( int plot )
		{
			lineGraph1.LG.ZoomInY( plot, false );
			// Any plot number other than 0 updates the Y1 scrollbar.
			if( plot == 0 )
				this.SetYScrollBarValues( ultraScrollBarY0, 0 );
			else
				this.SetYScrollBarValues( ultraScrollBarY1, 1 );
			this.UpdateLabels();
		}

		/// <summary>
		/// Zoom out of the desired Y plot one increment 
		/// </summary>
		public void ZoomOutY( int plot )
		{
			lineGraph1.LG.ZoomOutY( plot, false );
			if( plot == 0 )
				this.SetYScrollBarValues( ultraScrollBarY0, 0 );
			else
				this.SetYScrollBarValues( ultraScrollBarY1, 1 );
			this.UpdateLabels();
		}

		/// <summary>
		/// Clear the display and the contents of the data array.
		/// </summary>
		public void ResetDisplay()
		{
			// Unlike ResetCtrl, this leaves the labels and parameters as they are and clears only
			// the drawing and the stored points.
			this.lineGraph1.LG.Erase();				// erase the window contents
			this.lineGraph1.LG.DeleteData();		// delete line graph's internal data storage
		}

		#endregion

		#region Properties

		[ DesignerSerializationVisibility(
			 DesignerSerializationVisibility.Hidden ) ]
		public override DynoScanCommon.Parameter[] Parameters
		{
			// Callers get Clone() of each entry rather than the stored objects; changing what the
			// graph shows has to go through the setter.
			get
			{
				Parameter[] parameterArray;

				parameterArray = new Parameter[m_parameter.Length];
				for( int i=0; i<m_parameter.Length; i++ )
					parameterArray[i] = (Parameter)m_parameter[i].Clone();

				return( parameterArray );
			}
			set
			{
				// Sampling is turned off while the parameter pair is replaced and reconfigured,
				// and set back to its earlier state at the end.
				bool enable = LiveDataManager.SamplingEnable;

				// The old objects are then marked invalid before CopyTo replaces the references,
				// so a value with fewer than two entries leaves the slots it does not fill
				// invalid. For example, the empty array from ClearParameters leaves both slots
				// invalid.
				if( enable )
					LiveDataManager.SamplingEnable = false;

				// set all Parameter members to false
				foreach( Parameter parameter in m_parameter )
					parameter.Valid = false;

				// set them to the new values
				value.CopyTo( m_parameter, 0 );

				// if first parameter is invalid, disable them all
				if( !m_parameter[0].Valid )
					m_parameter[1].Valid = false;

				// Re-initialize the line graph control
				InitCtrl();

				// reinitialize the graph scale
				this.SetYScrollBarValues( ultraScrollBarY0, 0 );
				this.SetYScrollBarValues( ultraScrollBarY1, 1 );

				// Reestablish update mask
				MessageHandler.FireUpdateRequestMessages();

				// Sampling is restored only after InitCtrl and the scrollbar reset have finished.
				LiveDataManager.SamplingEnable = enable;
			}
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Live data is switched off before the child components are disposed, whether or not
		/// disposing is true.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disable live data
			this.LiveDataEnabled = false;

			// dispose all components
			if( disposing && (components != null) )
			{
				components.Dispose();
			}

			// dispose base control
			base.Dispose( disposing );
		}

		#endregion Methods

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LineGraphControl));
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
			this.lineGraph1 = new LineGraph();
			this.ultraScrollBarX = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
			this.ultraScrollBarY0 = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
			this.ultraScrollBarY1 = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
			this.buttonZoomInY0 = new Infragistics.Win.Misc.UltraButton();
			this.buttonZoomOutY0 = new Infragistics.Win.Misc.UltraButton();
			this.buttonZoomInY1 = new Infragistics.Win.Misc.UltraButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.buttonZoomOutY1 = new Infragistics.Win.Misc.UltraButton();
			this.buttonZoomInX = new Infragistics.Win.Misc.UltraButton();
			this.buttonZoomOutX = new Infragistics.Win.Misc.UltraButton();
			this.labelMaxY1 = new Infragistics.Win.Misc.UltraLabel();
			this.labelMinY1 = new Infragistics.Win.Misc.UltraLabel();
			this.labelMaxY0 = new Infragistics.Win.Misc.UltraLabel();
			this.labelMinY0 = new Infragistics.Win.Misc.UltraLabel();
			this.labelValueY0 = new Infragistics.Win.Misc.UltraLabel();
			this.labelUnitsY0 = new Infragistics.Win.Misc.UltraLabel();
			this.labelValueY1 = new Infragistics.Win.Misc.UltraLabel();
			this.labelUnitsY1 = new Infragistics.Win.Misc.UltraLabel();
			this.labelNameY1 = new Infragistics.Win.Misc.UltraLabel();
			this.labelNameY0 = new Infragistics.Win.Misc.UltraLabel();
			this.SuspendLayout();
			// 
			// lineGraph1
			// 
			this.lineGraph1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lineGraph1.Location = new System.Drawing.Point(90, 24);
			this.lineGraph1.Name = "lineGraph1";
			this.lineGraph1.Size = new System.Drawing.Size(452, 192);
			this.lineGraph1.TabIndex = 0;
			this.lineGraph1.Text = "lineGraph1";
			// 
			// ultraScrollBarX
			// 
			this.ultraScrollBarX.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ultraScrollBarX.Location = new System.Drawing.Point(124, 216);
			this.ultraScrollBarX.Name = "ultraScrollBarX";
			this.ultraScrollBarX.NonAutoSize = new System.Drawing.Size(176, 17);
			this.ultraScrollBarX.ScrollBarInfo.Enabled = true;
			this.ultraScrollBarX.ScrollBarInfo.LargeChange = 100;
			this.ultraScrollBarX.Size = new System.Drawing.Size(418, 17);
			this.ultraScrollBarX.TabIndex = 1;
			this.ultraScrollBarX.Scroll += new System.Windows.Forms.ScrollEventHandler(this.ultraScrollBarX_Scroll);
			// 
			// ultraScrollBarY0
			// 
			this.ultraScrollBarY0.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.ultraScrollBarY0.Location = new System.Drawing.Point(73, 58);
			this.ultraScrollBarY0.Name = "ultraScrollBarY0";
			this.ultraScrollBarY0.NonAutoSize = new System.Drawing.Size(17, 144);
			this.ultraScrollBarY0.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.ultraScrollBarY0.ScrollBarInfo.Enabled = true;
			this.ultraScrollBarY0.ScrollBarInfo.LargeChange = 20;
			this.ultraScrollBarY0.ScrollBarInfo.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.ultraScrollBarY0.Size = new System.Drawing.Size(17, 158);
			this.ultraScrollBarY0.TabIndex = 2;
			this.ultraScrollBarY0.Scroll += new System.Windows.Forms.ScrollEventHandler(this.ultraScrollBarY0_Scroll);
			// 
			// ultraScrollBarY1
			// 
			this.ultraScrollBarY1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ultraScrollBarY1.Location = new System.Drawing.Point(542, 58);
			this.ultraScrollBarY1.Name = "ultraScrollBarY1";
			this.ultraScrollBarY1.NonAutoSize = new System.Drawing.Size(17, 144);
			this.ultraScrollBarY1.ScrollBarInfo.Enabled = true;
			this.ultraScrollBarY1.ScrollBarInfo.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.ultraScrollBarY1.Size = new System.Drawing.Size(17, 158);
			this.ultraScrollBarY1.TabIndex = 3;
			this.ultraScrollBarY1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.ultraScrollBarY1_Scroll);
			// 
			// buttonZoomInY0
			// 
			this.buttonZoomInY0.AcceptsFocus = false;
			appearance1.ForeColor = System.Drawing.Color.Red;
			appearance1.Image = ((object)(resources.GetObject("appearance1.Image")));
			this.buttonZoomInY0.Appearance = appearance1;
			this.buttonZoomInY0.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
			this.buttonZoomInY0.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonZoomInY0.ImageSize = new System.Drawing.Size(17, 17);
			this.buttonZoomInY0.Location = new System.Drawing.Point(73, 24);
			this.buttonZoomInY0.Name = "buttonZoomInY0";
			appearance2.Image = ((object)(resources.GetObject("appearance2.Image")));
			this.buttonZoomInY0.PressedAppearance = appearance2;
			this.buttonZoomInY0.ShowFocusRect = false;
			this.buttonZoomInY0.ShowOutline = false;
			this.buttonZoomInY0.Size = new System.Drawing.Size(17, 17);
			this.buttonZoomInY0.SupportThemes = false;
			this.buttonZoomInY0.TabIndex = 4;
			this.buttonZoomInY0.Click += new System.EventHandler(this.buttonZoomInY0_Click);
			// 
			// buttonZoomOutY0
			// 
			this.buttonZoomOutY0.AcceptsFocus = false;
			appearance3.ForeColor = System.Drawing.Color.Red;
			appearance3.Image = ((object)(resources.GetObject("appearance3.Image")));
			this.buttonZoomOutY0.Appearance = appearance3;
			this.buttonZoomOutY0.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
			this.buttonZoomOutY0.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonZoomOutY0.ImageSize = new System.Drawing.Size(17, 17);
			this.buttonZoomOutY0.Location = new System.Drawing.Point(73, 41);
			this.buttonZoomOutY0.Name = "buttonZoomOutY0";
			appearance4.Image = ((object)(resources.GetObject("appearance4.Image")));
			this.buttonZoomOutY0.PressedAppearance = appearance4;
			this.buttonZoomOutY0.ShowFocusRect = false;
			this.buttonZoomOutY0.ShowOutline = false;
			this.buttonZoomOutY0.Size = new System.Drawing.Size(17, 17);
			this.buttonZoomOutY0.SupportThemes = false;
			this.buttonZoomOutY0.TabIndex = 8;
			this.buttonZoomOutY0.Click += new System.EventHandler(this.buttonZoomOutY0_Click);
			// 
			// buttonZoomInY1
			// 
			this.buttonZoomInY1.AcceptsFocus = false;
			this.buttonZoomInY1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			appearance5.ForeColor = System.Drawing.Color.Blue;
			appearance5.Image = ((object)(resources.GetObject("appearance5.Image")));
			this.buttonZoomInY1.Appearance = appearance5;
			this.buttonZoomInY1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
			this.buttonZoomInY1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonZoomInY1.ImageSize = new System.Drawing.Size(17, 17);
			this.buttonZoomInY1.ImageTransparentColor = System.Drawing.Color.White;
			this.buttonZoomInY1.Location = new System.Drawing.Point(542, 24);
			this.buttonZoomInY1.Name = "buttonZoomInY1";
			appearance6.Image = ((object)(resources.GetObject("appearance6.Image")));
			this.buttonZoomInY1.PressedAppearance = appearance6;
			this.buttonZoomInY1.ShowFocusRect = false;
			this.buttonZoomInY1.ShowOutline = false;
			this.buttonZoomInY1.Size = new System.Drawing.Size(17, 17);
			this.buttonZoomInY1.SupportThemes = false;
			this.buttonZoomInY1.TabIndex = 9;
			this.buttonZoomInY1.Click += new System.EventHandler(this.buttonZoomInY1_Click);
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// buttonZoomOutY1
			// 
			this.buttonZoomOutY1.AcceptsFocus = false;
			this.buttonZoomOutY1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			appearance7.ForeColor = System.Drawing.Color.Blue;
			appearance7.Image = ((object)(resources.GetObject("appearance7.Image")));
			this.buttonZoomOutY1.Appearance = appearance7;
			this.buttonZoomOutY1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
			this.buttonZoomOutY1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonZoomOutY1.ImageSize = new System.Drawing.Size(17, 17);
			this.buttonZoomOutY1.Location = new System.Drawing.Point(542, 41);
			this.buttonZoomOutY1.Name = "buttonZoomOutY1";
			appearance8.Image = ((object)(resources.GetObject("appearance8.Image")));
			this.buttonZoomOutY1.PressedAppearance = appearance8;
			this.buttonZoomOutY1.ShowFocusRect = false;
			this.buttonZoomOutY1.ShowOutline = false;
			this.buttonZoomOutY1.Size = new System.Drawing.Size(17, 17);
			this.buttonZoomOutY1.SupportThemes = false;
			this.buttonZoomOutY1.TabIndex = 10;
			this.buttonZoomOutY1.Click += new System.EventHandler(this.buttonZoomOutY1_Click);
			// 
			// buttonZoomInX
			// 
			this.buttonZoomInX.AcceptsFocus = false;
			this.buttonZoomInX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			appearance9.Image = ((object)(resources.GetObject("appearance9.Image")));
			this.buttonZoomInX.Appearance = appearance9;
			this.buttonZoomInX.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
			this.buttonZoomInX.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonZoomInX.ImageSize = new System.Drawing.Size(17, 17);
			this.buttonZoomInX.Location = new System.Drawing.Point(90, 216);
			this.buttonZoomInX.Name = "buttonZoomInX";
			appearance10.Image = ((object)(resources.GetObject("appearance10.Image")));
			this.buttonZoomInX.PressedAppearance = appearance10;
			this.buttonZoomInX.ShowFocusRect = false;
			this.buttonZoomInX.ShowOutline = false;
			this.buttonZoomInX.Size = new System.Drawing.Size(17, 17);
			this.buttonZoomInX.SupportThemes = false;
			this.buttonZoomInX.TabIndex = 11;
			this.buttonZoomInX.Click += new System.EventHandler(this.buttonZoomInX_Click);
			// 
			// buttonZoomOutX
			// 
			this.buttonZoomOutX.AcceptsFocus = false;
			this.buttonZoomOutX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			appearance11.Image = ((object)(resources.GetObject("appearance11.Image")));
			this.buttonZoomOutX.Appearance = appearance11;
			this.buttonZoomOutX.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
			this.buttonZoomOutX.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonZoomOutX.ImageSize = new System.Drawing.Size(17, 17);
			this.buttonZoomOutX.Location = new System.Drawing.Point(107, 216);
			this.buttonZoomOutX.Name = "buttonZoomOutX";
			appearance12.Image = ((object)(resources.GetObject("appearance12.Image")));
			this.buttonZoomOutX.PressedAppearance = appearance12;
			this.buttonZoomOutX.ShowFocusRect = false;
			this.buttonZoomOutX.ShowOutline = false;
			this.buttonZoomOutX.Size = new System.Drawing.Size(17, 17);
			this.buttonZoomOutX.SupportThemes = false;
			this.buttonZoomOutX.TabIndex = 12;
			this.buttonZoomOutX.Click += new System.EventHandler(this.buttonZoomOutX_Click);
			// 
			// labelMaxY1
			// 
			this.labelMaxY1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			appearance13.ForeColor = System.Drawing.Color.Blue;
			appearance13.TextHAlign = Infragistics.Win.HAlign.Left;
			this.labelMaxY1.Appearance = appearance13;
			this.labelMaxY1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelMaxY1.Location = new System.Drawing.Point(568, 24);
			this.labelMaxY1.Name = "labelMaxY1";
			this.labelMaxY1.Size = new System.Drawing.Size(64, 23);
			this.labelMaxY1.TabIndex = 13;
			this.labelMaxY1.Text = "max";
			// 
			// labelMinY1
			// 
			this.labelMinY1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			appearance14.ForeColor = System.Drawing.Color.Blue;
			appearance14.TextHAlign = Infragistics.Win.HAlign.Left;
			this.labelMinY1.Appearance = appearance14;
			this.labelMinY1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelMinY1.Location = new System.Drawing.Point(568, 191);
			this.labelMinY1.Name = "labelMinY1";
			this.labelMinY1.Size = new System.Drawing.Size(64, 23);
			this.labelMinY1.TabIndex = 14;
			this.labelMinY1.Text = "min";
			// 
			// labelMaxY0
			// 
			appearance15.ForeColor = System.Drawing.Color.Red;
			appearance15.TextHAlign = Infragistics.Win.HAlign.Right;
			this.labelMaxY0.Appearance = appearance15;
			this.labelMaxY0.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelMaxY0.Location = new System.Drawing.Point(0, 24);
			this.labelMaxY0.Name = "labelMaxY0";
			this.labelMaxY0.Size = new System.Drawing.Size(64, 23);
			this.labelMaxY0.TabIndex = 15;
			this.labelMaxY0.Text = "max";
			// 
			// labelMinY0
			// 
			this.labelMinY0.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			appearance16.ForeColor = System.Drawing.Color.Red;
			appearance16.TextHAlign = Infragistics.Win.HAlign.Right;
			this.labelMinY0.Appearance = appearance16;
			this.labelMinY0.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelMinY0.Location = new System.Drawing.Point(0, 191);
			this.labelMinY0.Name = "labelMinY0";
			this.labelMinY0.Size = new System.Drawing.Size(64, 23);
			this.labelMinY0.TabIndex = 16;
			this.labelMinY0.Text = "min";
			// 
			// labelValueY0
			// 
			this.labelValueY0.Anchor = System.Windows.Forms.AnchorStyles.Left;
			appearance17.ForeColor = System.Drawing.Color.Red;
			appearance17.TextHAlign = Infragistics.Win.HAlign.Right;
			this.labelValueY0.Appearance = appearance17;
			this.labelValueY0.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelValueY0.Location = new System.Drawing.Point(0, 96);
			this.labelValueY0.Name = "labelValueY0";
			this.labelValueY0.Size = new System.Drawing.Size(64, 23);
			this.labelValueY0.TabIndex = 17;
			this.labelValueY0.Text = "50";
			// 
			// labelUnitsY0
			// 
			this.labelUnitsY0.Anchor = System.Windows.Forms.AnchorStyles.Left;
			appearance18.ForeColor = System.Drawing.Color.Red;
			appearance18.TextHAlign = Infragistics.Win.HAlign.Right;
			this.labelUnitsY0.Appearance = appearance18;
			this.labelUnitsY0.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelUnitsY0.Location = new System.Drawing.Point(0, 120);
			this.labelUnitsY0.Name = "labelUnitsY0";
			this.labelUnitsY0.Size = new System.Drawing.Size(64, 32);
			this.labelUnitsY0.TabIndex = 18;
			this.labelUnitsY0.Text = "RPM";
			// 
			// labelValueY1
			// 
			this.labelValueY1.Anchor = System.Windows.Forms.AnchorStyles.Right;
			appearance19.ForeColor = System.Drawing.Color.Blue;
			appearance19.TextHAlign = Infragistics.Win.HAlign.Left;
			this.labelValueY1.Appearance = appearance19;
			this.labelValueY1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelValueY1.Location = new System.Drawing.Point(568, 96);
			this.labelValueY1.Name = "labelValueY1";
			this.labelValueY1.Size = new System.Drawing.Size(64, 23);
			this.labelValueY1.TabIndex = 19;
			this.labelValueY1.Text = "100";
			// 
			// labelUnitsY1
			// 
			this.labelUnitsY1.Anchor = System.Windows.Forms.AnchorStyles.Right;
			appearance20.ForeColor = System.Drawing.Color.Blue;
			appearance20.TextHAlign = Infragistics.Win.HAlign.Left;
			this.labelUnitsY1.Appearance = appearance20;
			this.labelUnitsY1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelUnitsY1.Location = new System.Drawing.Point(568, 120);
			this.labelUnitsY1.Name = "labelUnitsY1";
			this.labelUnitsY1.Size = new System.Drawing.Size(64, 32);
			this.labelUnitsY1.TabIndex = 20;
			this.labelUnitsY1.Text = "RPM";
			// 
			// labelNameY1
			// 
			this.labelNameY1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			appearance21.ForeColor = System.Drawing.Color.Blue;
			appearance21.TextHAlign = Infragistics.Win.HAlign.Right;
			this.labelNameY1.Appearance = appearance21;
			this.labelNameY1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelNameY1.Location = new System.Drawing.Point(144, 0);
			this.labelNameY1.Name = "labelNameY1";
			this.labelNameY1.Size = new System.Drawing.Size(416, 23);
			this.labelNameY1.TabIndex = 21;
			this.labelNameY1.Text = "-empty-";
			// 
			// labelNameY0
			// 
			appearance22.ForeColor = System.Drawing.Color.Red;
			appearance22.TextHAlign = Infragistics.Win.HAlign.Left;
			this.labelNameY0.Appearance = appearance22;
			this.labelNameY0.AutoSize = true;
			this.labelNameY0.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelNameY0.Location = new System.Drawing.Point(72, 0);
			this.labelNameY0.Name = "labelNameY0";
			this.labelNameY0.Size = new System.Drawing.Size(53, 17);
			this.labelNameY0.TabIndex = 22;
			this.labelNameY0.Text = "-empty-";
			// 
			// LineGraphControl
			// 
			this.Controls.Add(this.labelNameY0);
			this.Controls.Add(this.labelNameY1);
			this.Controls.Add(this.labelUnitsY1);
			this.Controls.Add(this.labelValueY1);
			this.Controls.Add(this.labelUnitsY0);
			this.Controls.Add(this.labelValueY0);
			this.Controls.Add(this.labelMinY0);
			this.Controls.Add(this.labelMaxY0);
			this.Controls.Add(this.labelMinY1);
			this.Controls.Add(this.labelMaxY1);
			this.Controls.Add(this.buttonZoomOutX);
			this.Controls.Add(this.buttonZoomInX);
			this.Controls.Add(this.buttonZoomOutY1);
			this.Controls.Add(this.buttonZoomInY1);
			this.Controls.Add(this.buttonZoomOutY0);
			this.Controls.Add(this.buttonZoomInY0);
			this.Controls.Add(this.ultraScrollBarY1);
			this.Controls.Add(this.ultraScrollBarY0);
			this.Controls.Add(this.ultraScrollBarX);
			this.Controls.Add(this.lineGraph1);
			this.Name = "LineGraphControl";
			this.Size = new System.Drawing.Size(632, 234);
			this.Resize += new System.EventHandler(this.LineGraphControl_Resize);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Notify DynoScanCommon.MessageHandler what OBD commands we need serviced.
		/// </summary>
		protected override void OnUpdateRequestMessages()
		{
			LiveDataManager liveDataManager;

			// This is reached after the Parameters setter calls
			// MessageHandler.FireUpdateRequestMessages. Each valid slot starts its source at its
			// own speed, and invalid slots request nothing.
			liveDataManager = LiveDataManager.Instance();

			foreach( Parameter parameter in m_parameter )
			{
				if( parameter.Valid )
					liveDataManager.Start( parameter.Source,
						(ushort)parameter.Speed );
			}
		}

		/// <summary>
		/// Make sure the data refers to our variable types before we store it.
		/// </summary>
		/// <param name="data"></param>
		protected override void OnParsedLiveData( DynoScanCommon.LiveData data )
		{
			// plot follows the slot index, so slot 0 always feeds plot 0 and slot 1 feeds plot 1,
			// whether or not an earlier slot matched.
			int plot = 0;

			// Any exception thrown while handling a sample is caught and dropped, so that sample
			// is simply lost.
			try
			{
				// skip PID data read in mode 2
				if( data.dataSource.type == DataSourceType.modePid &&
					data.dataSource.mode == 2 )
				{
					return;
				}
			
				foreach( Parameter parameter in m_parameter )
				{
					// The data object is converted in place to the unit system that this slot asks
					// for before its value is read.
					if( IsMatchingData( data, parameter ) )
					{
						// Convert to metric/english
						if( parameter.Metric )
							data.ToMetric();
						else
							data.ToEnglish();

						// For example, 12.3456 becomes 12345.6, and Convert.ToInt32 rounds that to
						// 12346. Three decimals are kept as an integer, which matches the ×1000
						// limits set in InitCtrl. Labels are redrawn only when AddPoint returns
						// true.
						float val = data.valueFloat * 1000;		// convert to thousandths

						// Store this data into the graph
						if( lineGraph1.LG.AddPoint( plot, Convert.ToInt32(val) ) )
							this.UpdateLabels();		// refresh the window labels
					}
					plot++;
				}
			}
			catch( Exception )
			{
			}
		}

		/// <summary>
		/// Resets the display to blank by clearing out all parameters for both Y plots.
		/// </summary>
		public void ClearParameters()
		{
			// Going through the setter invalidates both slots and runs InitCtrl, which sees no
			// valid slot, sets one plot and resets the display without re-entering here.
			Parameters = new Parameter[0];
			ResetCtrl();
		}

		/// <summary>
		/// Receives the MarkerUpdate event from its child LineGraph control.
		/// </summary>
		private void MarkerUpdate()
		{
			UpdateLabels();
		}

		/// <summary>
		/// Resizing recomputes all three scrollbars from the graph's current ranges.
		/// </summary>
		private void LineGraphControl_Resize(object sender, System.EventArgs e)
		{
			this.SetXScrollBarValues( ultraScrollBarX );
			this.SetYScrollBarValues( ultraScrollBarY0, 0 );
			this.SetYScrollBarValues( ultraScrollBarY1, 1 );
		}

		private void ultraScrollBarX_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			// This inverts the bar position. With GetScrollMaxX at 400, NewValue 0 gives
			// ScrollX(1199) and NewValue 1199 gives ScrollX(0).
			lineGraph1.LG.ScrollX( 1599 -
				lineGraph1.LG.GetScrollMaxX() - e.NewValue );
		}

		/// <summary>
		/// With Minimum 0, Maximum 10000 and LargeChange 2000, NewValue 0 (top) gives ScrollY(0,
		/// 8000) and NewValue 8000 gives ScrollY(0, 0).
		/// </summary>
		private void ultraScrollBarY0_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			// NewValue uses maximum instead of minimum because working in reverse
			lineGraph1.LG.ScrollY( 0, ultraScrollBarY0.Maximum -
				ultraScrollBarY0.LargeChange - e.NewValue + ultraScrollBarY0.Minimum );
			this.UpdateLabels();
		}

		private void ultraScrollBarY1_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			// NewValue uses maximum instead of minimum because working in reverse
			lineGraph1.LG.ScrollY( 1, ultraScrollBarY1.Maximum -
				ultraScrollBarY1.LargeChange - e.NewValue + ultraScrollBarY1.Minimum );
			this.UpdateLabels();
		}

		/// <summary>
		/// The six button handlers only pick the axis and, for Y, the plot index.
		/// </summary>
		private void buttonZoomInY0_Click(object sender, System.EventArgs e)
		{
			this.ZoomInY( 0 );
		}

		private void buttonZoomOutY0_Click(object sender, System.EventArgs e)
		{
			this.ZoomOutY( 0 );
		}

		private void buttonZoomInY1_Click(object sender, System.EventArgs e)
		{
			this.ZoomInY( 1 );
		}

		private void buttonZoomOutY1_Click(object sender, System.EventArgs e)
		{
			this.ZoomOutY( 1 );
		}

		private void buttonZoomInX_Click(object sender, System.EventArgs e)
		{
			this.ZoomInX();
		}

		private void buttonZoomOutX_Click(object sender, System.EventArgs e)
		{
			this.ZoomOutX();
		}

		///  <summary>
		/// Adjusts the Y-axis scrollbar range, the large and small change values
		/// according to the zoom level.
		/// </summary>
		/// <param name="plot">Whether to adjust the first (0) or second (1) Y plot</param>
		private void SetYScrollBarValues( Infragistics.Win.UltraWinScrollBar.UltraScrollBar ultraScrollBar, int plot )
		{
			// first set the non-zoom values
			int min=0, max=0;
			// The full Y range sets the bar's limits, and the zoomed range then sizes the handle.
			lineGraph1.LG.GetMinMaxY( plot, ref min, ref max );
			ultraScrollBar.Minimum = min;
			ultraScrollBar.Maximum = max;

			// now set the zoomed values
			lineGraph1.LG.GetZoomMinMaxY( plot, ref min, ref max );
			// The handle is as large as the visible zoomed span.
			ultraScrollBar.LargeChange = max - min;
			ultraScrollBar.SmallChange = ultraScrollBar.LargeChange / 4;
			// This is the reverse of the scroll handler. With a full range of 0..10000 and a
			// zoomed range of 2000..4000, LargeChange is 2000, SmallChange is 500 and Value =
			// 10000 - 3000 - 1000 + 0 = 6000. The handler then gives 10000 - 2000 - 6000 = 2000,
			// the zoomed minimum.
			ultraScrollBar.Value = ultraScrollBar.Maximum - ( ( ( max - min ) / 2 ) + min )
				- ultraScrollBar.SmallChange * 2 + ultraScrollBar.Minimum;
		}

		///  <summary>
		/// Adjusts the X-axis scrollbar range, the large and small change values
		/// according to the zoom level.
		/// </summary>
		private void SetXScrollBarValues( Infragistics.Win.UltraWinScrollBar.UltraScrollBar ultraScrollBar )
		{
			ultraScrollBar.Minimum = 0;		// start from the left
			ultraScrollBar.Maximum = 1599;		// end at the right
			// The handle width is the visible X span reported by the graph.
			ultraScrollBar.LargeChange = lineGraph1.LG.GetScrollMaxX();	// size of handle
			ultraScrollBar.SmallChange = ultraScrollBar.LargeChange / 4;

			// prevent the control from generating errors due to value being out of range
			int val = 1599 - lineGraph1.LG.GetScrollMaxX()
				- lineGraph1.LG.GetScrollPosX();
			// The value is clamped into 0..1599. For example, a scroll position past 1599 minus
			// the span makes val negative, and it becomes 0.
			if( val > 1599 )
				ultraScrollBar.Value = 1599;
			else if( val < 0 )
				ultraScrollBar.Value = 0;
			else
				ultraScrollBar.Value = val;		// setting goes from right to left
		}

		/// <summary>
		/// Refresh the value of the two (X and Y) graph description labels according
		/// to marker position.
		/// </summary>
		private void UpdateLabels()
		{
			// Must have at least one parameter or we won't know units or dimensions
			if( !m_parameter[0].Valid )
				return;

			// The same variables are reused for plot 1 below.
			int minVal=0, maxVal=0, markerVal=0;

			// write Y0 data
			lineGraph1.LG.GetZoomMinMaxY( 0, ref minVal, ref maxVal );
			SetScaledLabel( 0, labelMinY0, minVal );
			SetScaledLabel( 0, labelMaxY0, maxVal );

			// A marker index at or past this plot's point count has no sample, so the label is
			// cleared instead of calling GetPoint.
			if( lineGraph1.LG.GetMarker() < lineGraph1.LG.GetPointCount( 0 ) )
			{
				markerVal = lineGraph1.LG.GetPoint( 0, lineGraph1.LG.GetMarker() );
				SetScaledLabel( 0, labelValueY0, markerVal );
			}
			else
			{
				labelValueY0.Text = "";		// clear label if null data point
			}

			// write Y1 data (if Y1 is vacant, skip)
			if( m_parameter[1].Valid )
			{
				lineGraph1.LG.GetZoomMinMaxY( 1, ref minVal, ref maxVal );
				SetScaledLabel( 1, labelMinY1, minVal );
				SetScaledLabel( 1, labelMaxY1, maxVal );

				if( lineGraph1.LG.GetMarker() < lineGraph1.LG.GetPointCount( 1 ) )
				{
					markerVal = lineGraph1.LG.GetPoint( 1, lineGraph1.LG.GetMarker () );
					SetScaledLabel( 1, labelValueY1, markerVal );
				}
				else
				{
					labelValueY1.Text = "";		// clear label if null data point
				}
			}
		}

		/// <summary>
		/// Formats the string used for a value label according to its live data attributes.
		/// </summary>
		/// <param name="plot">The Y plot whose parameter gives units and precision</param>
		/// <param name="label">The label to write to</param>
		/// <param name="val">The value to write with</param>
		private void SetScaledLabel( int plot, Infragistics.Win.Misc.UltraLabel label, int val )
		{
			// Must have at least one parameter or we won't know units or dimensions
			if( !m_parameter[plot].Valid )
				return;

			// convert to live data scale
			double fVal = (double)val / 1000;

			// get precision digits
			LiveDataInfo liveDataInfo = new LiveDataInfo();
			// The format becomes "F" plus the parameter's precision digits. With precision 2, a
			// stored 12346 is shown as 12.346 formatted as "12.35".
			liveDataInfo.Create( m_parameter[plot].Source );
			string precision = "F";
			if( m_parameter[plot].Metric )
				precision += liveDataInfo.metric.precision;
			else
				precision += liveDataInfo.english.precision;

			// write data
			label.Text = fVal.ToString( precision );
		}

		/// <summary>
		/// Clears all controls/data and redraws the graphic window
		/// </summary>
		public void ResetCtrl()
		{
			// The placeholder texts come from the string resources; the value and unit labels stay
			// blank until a parameter is drawn.
			this.labelNameY0.Text = Strings.GetString( "IDS_EMPTY" );
			this.labelValueY0.Text = "";
			this.labelUnitsY0.Text = "";
			this.labelMinY0.Text = Strings.GetString( "IDS_MIN" );
			this.labelMaxY0.Text = Strings.GetString( "IDS_MAX" );

			this.labelNameY1.Text = Strings.GetString( "IDS_EMPTY" );
			this.labelValueY1.Text = "";
			this.labelUnitsY1.Text = "";
			this.labelMinY1.Text = Strings.GetString( "IDS_MIN" );
			this.labelMaxY1.Text = Strings.GetString( "IDS_MAX" );

			// This clears both the drawing and the stored points, so old samples are not carried
			// over to new parameters.
			lineGraph1.LG.Erase();		// erase the window contents
			lineGraph1.LG.DeleteData();	// empty the internal data storage
		}

		/// <summary>
		/// Initializes the line graph control with new parameters.
		/// </summary>
		private void InitCtrl()
		{
			// Find out how many Y plots to set (1 or 2)
			if( m_parameter[0].Valid && m_parameter[1].Valid )
				lineGraph1.LG.SetPlots( 2 );
			else
				lineGraph1.LG.SetPlots( 1 );

			// Reset displays to empty
			this.ResetCtrl();

			// now init visible contents
			if( m_parameter[0].Valid )
			{
				// use helper object to get strings
				LiveDataInfo liveDataInfo = new LiveDataInfo();
				// If the source has no name, ClearParameters runs and re-enters InitCtrl with both
				// slots invalid. That nested call resets the display and returns, and this call
				// then stops as well.
				liveDataInfo.Create( m_parameter[0].Source );
			
				// check for errors
				if( liveDataInfo.name == null )
				{
					this.ClearParameters();
					return;
				}

				// set limits
				if( m_parameter[0].Metric )
					lineGraph1.LG.SetMinMaxY( 0, (int)(liveDataInfo.metric.floatMin*1000),
						(int)(liveDataInfo.metric.floatMax*1000) );
				else
					lineGraph1.LG.SetMinMaxY( 0, (int)(liveDataInfo.english.floatMin*1000),
						(int)(liveDataInfo.english.floatMax*1000) );

				// write labels
				this.DrawLabels( m_parameter[0].Source, m_parameter[0].Metric,
					labelNameY0, labelUnitsY0, labelMinY0, labelMaxY0 );
			}

			// now init second parameter (if valid)
			if( m_parameter[0].Valid && m_parameter[1].Valid )
			{
				// use helper object to get strings
				LiveDataInfo liveDataInfo = new LiveDataInfo();
				// This branch runs only when slot 0 is valid too, which keeps the rule that slot 1
				// never shows on its own. The limits are scaled by 1000 to match the thousandths
				// that AddPoint receives.
				liveDataInfo.Create( m_parameter[1].Source );
			
				// check for errors
				if( liveDataInfo.name == null )
				{
					this.ClearParameters();
					return;
				}

				// set limits
				if( m_parameter[1].Metric )
					lineGraph1.LG.SetMinMaxY( 1, (int)(liveDataInfo.metric.floatMin*1000),
						(int)(liveDataInfo.metric.floatMax*1000) );
				else
					lineGraph1.LG.SetMinMaxY( 1, (int)(liveDataInfo.english.floatMin*1000),
						(int)(liveDataInfo.english.floatMax*1000) );

				// write labels
				this.DrawLabels( m_parameter[1].Source, m_parameter[1].Metric, labelNameY1,
					labelUnitsY1, labelMinY1, labelMaxY1 );
			}
		}

		/// <summary>
		/// Updates the data labels according to the parameter.
		/// </summary>
		/// <param name="metric">Label formatting will be metric or english</param>
		private void DrawLabels( DataSource dataSource, bool metric, Infragistics.Win.Misc.UltraLabel nameLabel, Infragistics.Win.Misc.UltraLabel unitsLabel, Infragistics.Win.Misc.UltraLabel minLabel, Infragistics.Win.Misc.UltraLabel maxLabel )
		{
			// use helper object to get strings
			LiveDataInfo liveDataInfo = new LiveDataInfo();
			// This looks the source up again and applies the same empty-name check as InitCtrl.
			liveDataInfo.Create( dataSource );
			
			// check for errors
			if( liveDataInfo.name == null )
			{
				this.ClearParameters();
				return;
			}

			// write DataID name
			nameLabel.Text = liveDataInfo.name;

			// write min, max and units, correct for formatting
			if( metric || liveDataInfo.english.units == null )
			{
				// Metric units and limits are used when metric is requested, and also when the
				// source has no English units.
				unitsLabel.Text = liveDataInfo.metric.units;
				minLabel.Text = liveDataInfo.metric.strMin;
				maxLabel.Text = liveDataInfo.metric.strMax;
			}
			else
			{
				unitsLabel.Text = liveDataInfo.english.units;
				minLabel.Text = liveDataInfo.english.strMin;
				maxLabel.Text = liveDataInfo.english.strMax;
			}
		}
	}
}
