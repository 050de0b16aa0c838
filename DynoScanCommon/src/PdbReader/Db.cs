using System;
using System.Windows.Forms;

using DynoScanCommon;

namespace PdbReader
{
	//-------Db--------------------------------------------------------//
	public partial class Db
	{
		/// <summary>
		/// Packs four characters into one 32-bit tag, first character in the high byte.
		/// </summary>
		public const UInt32 ObD2 = 'O' << 24 | 'b' << 16 | 'D' << 8 | '2';
		public const UInt16 CURRENT_DATABASE_VER = 30006;

		/// <summary>
		/// Header fields of a stored database; the dates and counters are kept as raw 32-bit
		/// values.
		/// </summary>
		public class DatabaseHdrType
		{
			public string name;			// database name
			public UInt16 attributes;	// database attributes
			public UInt16 version;		// version of the database
			public UInt32 creationDate;	// creation date of database
			public UInt32 modificationDate;	// latest modification date
			public UInt32 lastBackupDate;	// latest backup date
			public UInt32 modificationNumber;	// modification number of database
			public UInt32 type;			// database type
			public UInt32 creator;		// database creator
			public UInt32 uniqueIDSeed;
		};
	}
}
