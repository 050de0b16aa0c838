/*
 * Exception for an invalid path that adds no members of its own; each constructor forwards its
 * arguments unchanged to the matching Exception constructor.
 */
namespace Infragistics.UltraChart.Shared.Exceptions
{
	#region Using Directives

	using System;				

	#endregion

	#region PathInvalidException Class

	public class PathInvalidException : Exception
	{
		#region Constructor

		public PathInvalidException() : base(){}
		public PathInvalidException(string message) : base(message){}
		public PathInvalidException(string message, Exception innerEx) : base(message, innerEx){}

		#endregion
	}

	#endregion
}
