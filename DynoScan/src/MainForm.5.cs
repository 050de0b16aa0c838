using System;
using System.Windows.Forms;

namespace DynoScan
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Calls a method that takes no arguments on every matching control in the tree.
		/// </summary>
		private void InvokeMethodOnAllContainedControls(string targetMethod, Control targetObject, Type targetTypeToCall)
		{
			InvokeMethodOnAllContainedControls(targetMethod, targetObject, targetTypeToCall, null);
		}
	}
}
