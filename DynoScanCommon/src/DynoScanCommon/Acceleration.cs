/*
 * Wraps one native acceleration object that every instance of this class shares through static
 * fields. The first constructor call allocates and constructs it. Create copies the managed speed
 * records into a freshly allocated unmanaged array and passes them to it. Horsepower then queries
 * that same object.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using PdbReader;

namespace DynoScanCommon
{
	//-------Acceleration------------------------------------------------//
	public class Acceleration
	{
		public class Result
		{
			public double speed;
		}

		[StructLayout(LayoutKind.Sequential, Pack=1)]
			public class ResultCollection : CollectionBase
		{
			public int Add(Result data)
			{
				return (List.Add(data));
			}
			[System.Runtime.CompilerServices.IndexerName("Indexer")]
			public Result this[int idx] { get { return ((Result)List[idx]); } }
		}

		/// <summary>
		/// Static, so every instance uses one native object; it stays null if AllocateObject
		/// returned null.
		/// </summary>
		unsafe static Unmanaged.Acceleration*	m_pC;
		static int								m_refCount;

		unsafe public Acceleration()
		{
			// Only a construction made while the count is 0 builds the native object; later
			// instances just raise the count and reuse it.
			if (m_refCount++ == 0)
			{
				Unmanaged.Acceleration* p = (Unmanaged.Acceleration*)Unmanaged.AllocateObject(508);
				m_pC = (p != null) ? Unmanaged.ConstructAcceleration(p) : null;
			}
		}

		unsafe public void Create(AccelerationDb.AccelerationRecCollection records, UInt32 ticksPerSecond)
		{
			AccelerationDb.AccelerationRec accRec;
			Int32 i;

			Unmanaged.AccelerationRec* pArec = (Unmanaged.AccelerationRec*)Unmanaged.AllocateMemory((uint)records.Count * (uint)sizeof(Unmanaged.AccelerationRec));
			Unmanaged.AccelerationRec* p = pArec;

			// Walks from the last record to the first, so the unmanaged array holds the records
			// reversed: records A, B, C are written as C, B, A.
			for (i = records.Count; 0 < i; )
			{
				accRec = records[--i];
				p->recvTimeSpeed = accRec.recvTimeSpeed;
				// The cast keeps only the low byte, so a stored speed of 300 arrives as 44.
				p->speed = (sbyte)accRec.speed;

				++p;
			}
			Unmanaged.CreateAcceleration(m_pC, pArec, (UInt16)records.Count, (Int32)ticksPerSecond);
		}

		unsafe public double Horsepower(double time, double weight)
		{
			return Unmanaged.AccelerationHorsepower(m_pC, time, weight);
		}
	}
}
