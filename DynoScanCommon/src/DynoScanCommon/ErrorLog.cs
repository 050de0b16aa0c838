namespace DynoScanCommon
{
	//-------ErrorLog----------------------------------------------------//
	public class ErrorLog
	{
	}
}
