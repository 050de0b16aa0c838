/*
 * Holds one formula definition (name, units, scale, offset and text limits) linked to a Parameter,
 * and a typed list of such formulas. Cloning is shallow, so a clone shares the original's
 * Parameter object. The collection stores items through CollectionBase and casts them back on
 * every read.
 */
using System;
using System.Collections;

namespace DynoScanCommon
{
	public partial class Formula : System.ICloneable
	{
		private string name;
		private string units;
		private float scale;
		private float offset;
		/// <summary>
		/// The limits are kept as strings, and nothing here parses them.
		/// </summary>
		private string max;
		private string min;
		private Parameter parameter;

		/// <summary>
		/// MemberwiseClone copies each field as it is, so the Parameter reference is shared, not
		/// duplicated.
		/// </summary>
		object System.ICloneable.Clone()
		{
			Formula formula = new Formula();
			return MemberwiseClone();
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public string Units
		{
			get
			{
				return units;
			}
			set
			{
				units = value;
			}
		}

		public string Max
		{
			get
			{
				return max;
			}
			set
			{
				max = value;
			}
		}

		public string Min
		{
			get
			{
				return min;
			}
			set
			{
				min = value;
			}
		}

		public Parameter Parameter
		{
			get
			{
				return parameter;
			}
			set
			{
				parameter = value;
			}
		}

		public float Scale
		{
			get
			{
				return scale;
			}
			set
			{
				scale = value;
			}
		}

		public float Offset
		{
			get
			{
				return offset;
			}
			set
			{
				offset = value;
			}
		}
	}

	public class FormulaCollection : CollectionBase
	{
		public int Add(Formula data)
		{ 
			// Returns the position the new item was stored at, as reported by IList.Add.
			return (int)List.Add(data); 
		}
		/// <summary>
		/// Does the same lookup as the indexer getter. An item of another type stored through the
		/// untyped IList surface throws InvalidCastException when read.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public Formula get_Indexer(int idx)
		{
			return (Formula)List[idx];
		}
		public Formula this[int index]
		{
			get {return (Formula)List[index];}
			set {List[index] = value;}
		}
	}// end of class FormulaCollection
} // end namespace DynoScanCommon
