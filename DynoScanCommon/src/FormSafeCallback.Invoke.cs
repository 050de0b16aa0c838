using System;
using System.Windows.Forms;

public partial class FormSafeCallback
{
	/// <summary>
	/// Runs the handler with these arguments on the UI thread: through an open form when called
	/// from another thread (waiting until it has run), directly when already on the UI thread or
	/// when no form is open. A null handler (no subscribers) does nothing.
	/// </summary>
	static public void Invoke(Delegate d, object[] args)
	{
		if (d == null)
			return;
		Form form = null;
		FormCollection forms = Application.OpenForms;
		for (int i = 0; i < forms.Count && form == null; i++)
		{
			if (forms[i].IsHandleCreated && !forms[i].IsDisposed)
				form = forms[i];
		}
		if (form != null && form.InvokeRequired)
			form.Invoke(d, args);
		else
			d.DynamicInvoke(args);
	}
}
