/*
 * Describes one value to be sampled: its DataSource, its SampleSpeed, its ECU address, and whether
 * it is valid and metric. A typed list of such parameters goes with it. The class is marked
 * Serializable and clones shallowly.
 */
using System;
using System.Collections;

namespace DynoScanCommon
{
	[Serializable()]
	public partial class Parameter : System.ICloneable
	{
		private bool valid;
		private Parameter.SampleSpeed speed;
		private byte ecuAddr;
		private bool metric;
		private DataSource dataSource;

		object System.ICloneable.Clone()
		{
			Parameter parameter = new Parameter();
			
			// MemberwiseClone copies each field as it is; no field is deep-copied here.
			return MemberwiseClone();
		}
		/// <summary>
		/// Defaults are not valid, SPEED_HIGH (0), not metric, address 0 and a fresh DataSource, so
		/// Source is set as soon as an instance exists.
		/// </summary>
		public Parameter()
		{
			valid = false;
			speed = Parameter.SampleSpeed.SPEED_HIGH;
			metric = false;
			dataSource = new DataSource();
		}

		public bool Valid
		{
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				return valid;
			}
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			set
			{
				valid = (value);
			}
		}

		public Parameter.SampleSpeed Speed
		{
			get
			{
				return speed;
			}
			set
			{
				speed = value;
			}
		}

		public byte EcuAddr
		{
			get
			{
				return ecuAddr;
			}
			set
			{
				ecuAddr = value;
			}
		}

		public bool Metric
		{
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				return metric;
			}
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			set
			{
				metric = (value);
			}
		}

		public DataSource Source
		{
			get
			{
				return dataSource;
			}
			set
			{
				dataSource = value;
			}
		}

		/// <summary>
		/// SPEED_HIGH is 0 and slower speeds have larger values, with SPEED_ONCE set apart at
		/// 65535. HIGH, MEDIUM and LOW are aliases and compare equal to their SPEED_ counterparts.
		/// </summary>
		public enum SampleSpeed : int
		{
			SPEED_LOW = 5000,
			SPEED_MEDIUM = 1000,
			SPEED_HIGH = 0,
			SPEED_ONCE = 65535,
			HIGH = SPEED_HIGH, MEDIUM = SPEED_MEDIUM, LOW = SPEED_LOW,
		}
	}

	public class ParameterCollection : CollectionBase
	{
		/// <summary>
		/// Returns the index the parameter was stored at.
		/// </summary>
		public int Add(Parameter data)
		{ 
			return (int)List.Add(data); 
		}
		/// <summary>
		/// Same as reading the indexer, including the cast on the way out.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public Parameter get_Indexer(int idx)
		{
			return (Parameter)List[idx];
		}
		public Parameter this[int index]
		{
			get {return (Parameter)List[index];}
			set {List[index] = value;}
		}
	} // end of class ParameterCollection
} // end of namespace DynoScanCommon
