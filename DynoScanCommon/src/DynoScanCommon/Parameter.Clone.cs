namespace DynoScanCommon
{
	public partial class Parameter
	{
		/// <summary>The shallow copy of ICloneable.Clone, callable on a Parameter.</summary>
		public object Clone()
		{
			return ((System.ICloneable)this).Clone();
		}
	}

	public partial class Formula
	{
		public Formula()
		{
			parameter = new Parameter();
		}
	}
}
