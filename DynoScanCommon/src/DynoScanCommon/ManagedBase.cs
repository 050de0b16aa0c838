namespace DynoScanCommon
{
	//-------ManagedBase-------------------------------------------------//
	public class ManagedBase
	{
	}
}
