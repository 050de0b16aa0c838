/*
 * Exception type for invalid charted data; its three constructors pass nothing, a message, or a
 * message and an inner exception straight to Exception.
 */
namespace Infragistics.UltraChart.Shared.Exceptions
{
	#region Using Directives

	using System;

	#endregion

	#region ChartedDataInvalidException

	public class ChartedDataInvalidException : Exception
	{
		public ChartedDataInvalidException( ) : base( ){}
		public ChartedDataInvalidException( string message ) : base( message ){}
		public ChartedDataInvalidException( string message, Exception innerEx ) : base( message, innerEx ){}
	}
	#endregion
}
