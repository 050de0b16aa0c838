/*
 * Passes the View3DCtrl type to the ChartUIEditorBase constructor and adds nothing else of its
 * own.
 */
namespace Infragistics.UltraChart.Resources.Editor
{
	#region Using Directives

    using System.Drawing.Design;
    using Infragistics.UltraChart.Resources.Appearance;
    using System.Runtime.CompilerServices;

	#endregion

	#region View3DEditor Class

	public class View3DEditor : ChartUIEditorBase
	{
		public View3DEditor( ) : base( typeof(View3DCtrl) ){}
	}

	#endregion
}
