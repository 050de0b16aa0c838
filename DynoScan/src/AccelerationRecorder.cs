using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using PdbReader;
using DynoScanCommon;

namespace DynoScan
{
	/// <summary>
	/// Saves and loads acceleration runs (.ac): the run header of PowerTorqueRecorder's files and
	/// one "a" element per speed sample, s the speed and t its receive time in ticks.
	/// </summary>
	public class AccelerationRecorder : RecorderBase
	{
		public AccelerationRecorder()
			: base()
		{
		}

		/// <summary>
		/// Creates the file with a default header and no samples, so it reads back at once.
		/// </summary>
		public new void Create(string file)
		{
			base.Create(file);
			WriteFile(new RunAppInfo(), new AccelerationDb.AccelerationRecCollection());
		}

		/// <summary>
		/// Errors are shown and not rethrown. FileChanged is raised even when the write failed.
		/// </summary>
		public void WriteFile(RunAppInfo header, AccelerationDb.AccelerationRecCollection data)
		{
			XmlTextWriter writer = null;
			try
			{
				writer = new XmlTextWriter(FileName, null);
				writer.Formatting = Formatting.Indented;
				writer.WriteStartDocument();
				writer.WriteStartElement("acceleration");

				PowerTorqueRecorder.WriteHeader(header, writer, "acceleration");

				foreach (AccelerationDb.AccelerationRec rec in data)
				{
					writer.WriteStartElement("a");
					writer.WriteAttributeString("s", rec.speed.ToString());
					writer.WriteAttributeString("t", rec.recvTimeSpeed.ToString());
					writer.WriteEndElement();
				}

				writer.WriteEndElement();
				writer.WriteEndDocument();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Save File Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally
			{
				if (writer != null)
				{
					writer.Close();
				}
			}

			FireFileChanged();
		}

		/// <summary>
		/// Returns the samples in file order; null for an empty file or after any error (shown).
		/// </summary>
		public AccelerationDb.AccelerationRecCollection ReadFile()
		{
			XmlTextReader reader = null;
			AccelerationDb.AccelerationRecCollection data = null;
			try
			{
				data = new AccelerationDb.AccelerationRecCollection();
				reader = new XmlTextReader(FileName);
				reader.XmlResolver = null;
				if (new FileInfo(FileName).Length == 0)
				{
					return null;
				}
				while (reader.Read())
				{
					if (reader.NodeType != XmlNodeType.Element)
					{
						continue;
					}
					if (reader.Name == "file_type")
					{
						reader.Read();
						if (reader.NodeType == XmlNodeType.Text && reader.Value != "acceleration")
						{
							throw new Exception("Invalid file type. The file is not an acceleration data file.");
						}
					}
					else if (reader.Name == "a")
					{
						AccelerationDb.AccelerationRec rec = new AccelerationDb.AccelerationRec();
						rec.speed = XmlConvert.ToInt32(reader.GetAttribute("s"));
						rec.recvTimeSpeed = XmlConvert.ToUInt32(reader.GetAttribute("t"));
						data.Add(rec);
					}
				}
			}
			catch (XmlException)
			{
				MessageBox.Show("Cannot open file. The file format is not recognized or the file was stored in an older format that is no longer readable by the software.", "Read File Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				data = null;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Read File Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				data = null;
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
			}
			return data;
		}

		/// <summary>
		/// Reads the run header, the one PowerTorqueRecorder writes and reads; numbers come back as
		/// strings of the current culture. Returns null after any error (shown).
		/// </summary>
		public RunAppInfo ReadHeader()
		{
			PowerTorqueRecorder recorder = new PowerTorqueRecorder();
			recorder.FileName = FileName;
			return recorder.ReadHeader();
		}

		/// <summary>
		/// Converts a Palm acceleration database (type 4) into an acceleration file. Errors in the
		/// write are shown by WriteFile.
		/// </summary>
		public bool ImportPDB(string srcFileName, string destFileName)
		{
			AccelerationDb db = new AccelerationDb();
			Db.DatabaseHdrType dbh = new Db.DatabaseHdrType();
			db.GetHeader(srcFileName, dbh);

			RunAppInfo header = new RunAppInfo();
			db.GetAppInfo(srcFileName, header);

			AccelerationDb.AccelerationRecCollection data = new AccelerationDb.AccelerationRecCollection();
			db.GetMessages(srcFileName, data);

			Create(destFileName);
			WriteFile(header, data);
			return true;
		}

		/// <summary>
		/// Seconds from the first sample and horsepower at each sample of a run, as the
		/// Acceleration screen draws them and ExportCSV writes them.
		/// </summary>
		public static void ComputeCurve(RunAppInfo header, AccelerationDb.AccelerationRecCollection data,
			out double[] time, out double[] hp)
		{
			time = new double[data.Count];
			hp = new double[data.Count];
			if (data.Count == 0)
			{
				return;
			}
			Acceleration acceleration = new Acceleration();
			acceleration.Create(data, header.TicksPerSecond);
			double weight = Convert.ToDouble(header.Weight);
			// As Acceleration counts it, a header without a tick rate holds milliseconds.
			double ticks = (header.TicksPerSecond > 0) ? header.TicksPerSecond : 1000;
			for (int i = 0; i < data.Count; i++)
			{
				time[i] = (data[i].recvTimeSpeed - data[0].recvTimeSpeed) / ticks;
				hp[i] = acceleration.Horsepower(time[i], weight);
			}
		}

		/// <summary>
		/// Writes the run as UTF-16 text, tab-separated, rows ending in "\r" (as
		/// PowerTorqueRecorder.ExportCSV): the header line, titles, then time (s), speed and
		/// horsepower of each sample.
		/// </summary>
		public void ExportCSV(string file)
		{
			StreamWriter writer = null;
			try
			{
				AccelerationDb.AccelerationRecCollection collection = ReadFile();
				if (collection == null) return;
				RunAppInfo header = ReadHeader();
				if (header == null) return;

				double[] time;
				double[] hp;
				ComputeCurve(header, collection, out time, out hp);

				writer = new StreamWriter(file, false, new UnicodeEncoding());
				writer.Write(header.Name + "\t" + header.Make + "\t" + header.Year + "\t" + header.VIN + "\t" + header.Note + "\r");
				writer.Write("Time\tSpeed\tHP\r");
				for (int i = 0; i < collection.Count; i++)
				{
					writer.Write(time[i].ToString(CultureInfo.InvariantCulture) + "\t" + collection[i].speed.ToString() + "\t" +
						hp[i].ToString(CultureInfo.InvariantCulture) + "\r");
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Export CSV Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally
			{
				if (writer != null)
				{
					writer.Close();
				}
			}
		}
	}
}
