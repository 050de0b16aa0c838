/*
 * An exception that keeps its text in the public m_errMsg field; the base Message keeps its
 * default text.
 */
using System;

namespace DynoScanCommon
{
	public class ManagedSIOException : System.Exception
	{

		public string m_errMsg;

		public ManagedSIOException(string msg)
		{
		    m_errMsg = msg;
		}

	}
}
