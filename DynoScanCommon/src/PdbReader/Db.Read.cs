using System;
using System.IO;
using System.Text;

namespace PdbReader
{
	/// <summary>
	/// Palm database (.pdb) files as the handheld recorder writes them, all numbers big-endian:
	/// a 78-byte header (name[32], attributes, version, creation, modification and backup dates,
	/// modification number, app-info offset, sort-info offset, type, creator, unique-ID seed,
	/// next record list, record count), one 8-byte entry per record (offset, attributes, 3-byte
	/// unique id), then the app-info block and the records, each running to the next one's
	/// offset (the last to the end of the file). The app-info blocks and records of each
	/// database type are described in its class.
	/// </summary>
	public partial class Db
	{
		/// <summary>Reads the header; false when the file is not a Palm database.</summary>
		public bool GetHeader(string source, DatabaseHdrType header)
		{
			byte[] appInfo;
			byte[][] records;
			return Read(source, header, out appInfo, out records);
		}

		/// <summary>Reads the header, the app-info block (empty when there is none) and the
		/// records of a Palm database.</summary>
		protected static bool Read(string source, DatabaseHdrType header, out byte[] appInfo, out byte[][] records)
		{
			appInfo = new byte[0];
			records = new byte[0][];
			byte[] file = File.ReadAllBytes(source);
			if (file.Length < 78)
				return false;
			header.name = Text(file, 0, 32);
			header.attributes = U16(file, 32);
			header.version = U16(file, 34);
			header.creationDate = U32(file, 36);
			header.modificationDate = U32(file, 40);
			header.lastBackupDate = U32(file, 44);
			header.modificationNumber = U32(file, 48);
			uint appInfoOffset = U32(file, 52);
			header.type = U32(file, 60);
			header.creator = U32(file, 64);
			header.uniqueIDSeed = U32(file, 68);
			int count = U16(file, 76);
			if (78 + 8 * count > file.Length)
				return false;
			uint[] offsets = new uint[count + 1];
			for (int i = 0; i < count; i++)
				offsets[i] = U32(file, 78 + 8 * i);
			offsets[count] = (uint)file.Length;
			if (appInfoOffset != 0)
				appInfo = Slice(file, appInfoOffset, count > 0 ? offsets[0] : (uint)file.Length);
			records = new byte[count][];
			for (int i = 0; i < count; i++)
				records[i] = Slice(file, offsets[i], offsets[i + 1]);
			return true;
		}

		static byte[] Slice(byte[] file, uint from, uint to)
		{
			if (to > file.Length || from > to)
				throw new InvalidDataException("Palm database record outside the file");
			byte[] part = new byte[to - from];
			Array.Copy(file, from, part, 0, part.Length);
			return part;
		}

		protected static ushort U16(byte[] b, int at)
		{
			return (ushort)(b[at] << 8 | b[at + 1]);
		}

		protected static uint U32(byte[] b, int at)
		{
			return (uint)(b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]);
		}

		protected static double F64(byte[] b, int at)
		{
			long bits = 0;
			for (int i = 0; i < 8; i++)
				bits = bits << 8 | b[at + i];
			return BitConverter.Int64BitsToDouble(bits);
		}

		/// <summary>A zero-terminated Latin-1 string in a field of the given length.</summary>
		protected static string Text(byte[] b, int at, int length)
		{
			int end = at;
			while (end < at + length && end < b.Length && b[end] != 0)
				end++;
			return Encoding.GetEncoding(28591).GetString(b, at, end - at);
		}

		/// <summary>The first line of a CSV export: file name and the run's vehicle.</summary>
		protected static string CsvHeader(string source, string make, string year, string vin, string note)
		{
			return Path.GetFileName(source) + "," + make + "," + year + "," + vin + "," + note;
		}
	}
}
