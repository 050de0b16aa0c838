/*
 * Defines integer flags for axis settings as public static fields, grouped into math style, tick
 * style, tick and grid line visibility, docking, orientation, label visibility, and axis and strip
 * line visibility. Each flag has one bit that no other flag uses, so several flags can be combined
 * with bitwise OR into a single int and tested with AND.
 */
namespace Infragistics.UltraChart.Shared.Styles
{
	#region Using Directives

	using Infragistics.UltraChart.Shared;
	using Infragistics.UltraChart.Shared.Styles;
	using Infragistics.UltraChart.Data.Olap;
    using Infragistics.Shared.Serialization;
    using System.Resources;
    using Infragistics.UltraChart.Shared.Events;

	#endregion

	#region AxisStyle Class

	public class AxisStyle
	{
		#region MathStyle Enumeration

		/// <summary>
		/// Example: MathStyleLinear | MajorTickVisible | DockingStyleLeft gives 2 + 32 + 1024 =
		/// 1058, and (1058 &amp; MajorTickVisible) != 0 is true, while (1058 &amp; MathStyleLog) is
		/// 0.
		/// </summary>
		public static int MathStyleLog = 0x00000001; //1
		public static int MathStyleLinear = 0x00000002; // 2

		#endregion
		#region TickStyle Enumeration

		public static int TickStylePercentage = 0x00000004; //4
		public static int TickStyleDataInterval = 0x00000008; // 8
		public static int TickStyleDataValue = 0x00000010; // 16

		#endregion  TickStyle Enumeration
		#region TickVisible Enumeration

		public static int MajorTickVisible = 0x00000020; // 32
		public static int MinorTickVisible = 0x00000040; // 64

		#endregion  TickVisible Enumeration
		#region GridLineVisible Enumeration

		/// <summary>
		/// The bit 0x80 is skipped here, and 0x4000 is skipped before the orientation flags, so the
		/// values are not contiguous, but no two flags share a bit.
		/// </summary>
		public static int MajorGridLineVisible = 0x00000100; //256
		public static int MinorGridLineVisible = 0x00000200; //512

		#endregion  GridLineVisible Enumeration
		#region Docking Enumeration
		
		public static int DockingStyleLeft = 0x00000400; //1024
		public static int DockingStyleRight = 0x00000800; // 2048
		public static int DockingStyleTop = 0x00001000; // 4096
		public static int DockingStyleBottom = 0x00002000; // 8192

		#endregion
		#region Orientation Enumeration

		public static int OrientationHorizontal = 0x00008000; // 32768
		public static int OrientationVertical = 0x00010000; // 65536
		public static int OrientationAngular = 0x00020000; // 131072

		#endregion
		#region LabelVisible Enumeration

		public static int MajorLabelVisible = 0x00040000; //262144
		public static int MinorLabelVisible = 0x00080000; // 524288
		

		#endregion
		#region Miscellaneous Visible Enumeration

		public static int AxisLineVisible = 0x00100000; // 1048576
		public static int StripLineVisible = 0x00200000; // 2097152

		#endregion

	}
	
	#endregion
}
