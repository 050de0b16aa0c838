/*
 * Wraps a single argument, or none, into an object array and forwards it to the array-taking
 * Invoke overload.
 */
using System;
using System.Windows.Forms;

public partial class FormSafeCallback
{
	static public void Invoke(Delegate d, object args)
	{
		// A null args becomes a one-element array holding null, not an empty array.
		object[] argArray = new object[]{args};
		FormSafeCallback.Invoke(d, argArray);
	}
	static public void Invoke(Delegate d)
	{
		object[] argArray = new object[]{};
		FormSafeCallback.Invoke(d, argArray);
	}
}
