// Stand-in for the Iocomp plot library's enumerations (Iocomp.Types) used by the Analyze Live Data screen.
namespace Iocomp.Types
{
	public enum PlotBrushStyle
	{
		Solid,
		Gradient
	}

	/// <summary>What the data cursor's hint reports: a point of its channel, one coordinate, or a difference.</summary>
	public enum PlotDataCursorMultipleStyle
	{
		ValueXY,
		ValueX,
		ValueY,
		DeltaX,
		DeltaY
	}

	public enum PlotToolBarCommandStyle
	{
		TrackingResume,
		TrackingPause,
		AxisScroll,
		AxisZoom,
		ZoomOut,
		ZoomIn,
		ModeSelect,
		ModeZoomBox,
		ModeDataCursor,
		BitmapCopy,
		BitmapSave,
		PrintPage,
		PrintPreview,
		PrintSetup,
		Nothing
	}
}
