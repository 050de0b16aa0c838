using System;
using System.IO;

namespace DynoScan
{
	public class ErrorLog
	{

		public ErrorLog()
		{
		}
		
		/// <summary>
		/// Appends to error.log in the application data directory, creating it if missing. Only one
		/// level of inner exception is written.
		/// </summary>
		public static void LogError(System.Exception e)
		{
			StreamWriter writer = new StreamWriter(MainApp.ApplicationDataDir() + "error.log", true);
			writer.Write(writer.NewLine + "--------BEGIN EXCEPTION--------" + writer.NewLine);
			writer.Write(e.Source + writer.NewLine);
			writer.Write(e.Message + writer.NewLine);
			writer.Write(e.StackTrace + writer.NewLine);
			if (e.InnerException != null)
			{
				writer.Write(e.InnerException.Message + writer.NewLine);
				writer.Write(e.InnerException.StackTrace + writer.NewLine);
			}
			writer.Write("---------END EXCEPTION---------" + writer.NewLine);
			writer.Close();
		}
	}
}
