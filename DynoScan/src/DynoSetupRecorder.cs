/*
 * Saves and loads dyno setup parameters as a small XML file at the path held in FileName. Create
 * calls the base first, then writes a default setup so the new file is readable at once. WriteFile
 * writes the values with invariant formatting and then raises the change notification. ReadFile
 * parses the values back into current-culture strings. Both methods show failures in a message box
 * instead of throwing, and ReadFile signals a failure by returning null.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Globalization;

namespace DynoScan
{
	public class DynoSetupRecorder : RecorderBase
	{
		public DynoSetupRecorder()
		{
		}

		public void Create(string file)
		{
			base.Create(file);
			// A freshly constructed setup is written so that a new file already has the complete
			// element layout that ReadFile looks for.
			WriteFile(new PdbReader.DynoSetupAppInfo());
		}

		public void WriteFile(PdbReader.DynoSetupAppInfo data)
		{
			XmlTextWriter writer = null;

			try 
			{
				// An empty culture name gives the invariant culture, so numbers are written with a
				// period as the decimal separator whatever the user's locale is.
				CultureInfo ci = new CultureInfo("");

				writer = new XmlTextWriter(FileName, null);
				writer.Formatting = Formatting.Indented;

				writer.WriteStartDocument();
				writer.WriteStartElement("dyno_setup");
				writer.WriteStartElement("header");
				writer.WriteElementString("file_type", "dyno_setup");
				writer.WriteElementString("file_version", "1");
				writer.WriteElementString("sw_ver", "10.0.1");
				writer.WriteElementString("platform", "windows");
				writer.WriteStartElement("dyno_setup_app_info");

				// Each value is rounded to a fixed number of decimals for its element: a weight of
				// 3250.6 is written as "3251", and a pressure of 29.921 further down becomes
				// "29.92".
				writer.WriteElementString("weight", Convert.ToDouble(data.Weight).ToString("F0", ci));
				writer.WriteElementString("temp", Convert.ToDouble(data.Temp).ToString("F0", ci));
				writer.WriteElementString("elevation", Convert.ToDouble(data.Elevation).ToString("F0", ci));
				writer.WriteElementString("humidity", Convert.ToDouble(data.Humidity).ToString("F0", ci));
				writer.WriteElementString("pressure", Convert.ToDouble(data.Pressure).ToString("F2", ci));
				writer.WriteElementString("cd", Convert.ToDouble(data.Cd).ToString("F2", ci));
				writer.WriteElementString("frontal_area", Convert.ToDouble(data.FrontalArea).ToString("F1", ci));
				writer.WriteElementString("gear_ratio", Convert.ToDouble(data.GearRatio).ToString("F2", ci));
				writer.WriteElementString("tire_dia", Convert.ToDouble(data.TireDia).ToString("F2", ci));
				writer.WriteElementString("note", data.Note);

				writer.WriteEndElement();
				writer.WriteEndElement();
				writer.WriteEndDocument();
			}
			catch(Exception e) 
			{
				// Any error ends here in a message box, and the method goes on normally
				// afterwards.
				MessageBox.Show(e.Message, "Save File Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			finally
			{
				// The writer is null only if its constructor threw; closing it flushes the
				// indented output to disk.
				if (writer != null) 
					writer.Close();
			}

			// Runs after a successful write and after a reported failure alike.
			FireFileChanged();
		}

		public PdbReader.DynoSetupAppInfo ReadFile() 
		{
			XmlTextReader reader = null;
			PdbReader.DynoSetupAppInfo data = null;

			try 
			{
				data = new PdbReader.DynoSetupAppInfo();
				reader = new XmlTextReader(FileName);
				// A null resolver stops the reader from fetching any external DTD or entity the
				// file refers to.
				reader.XmlResolver = null;

				data.NameFullPath = FileName;
				data.Name = Path.GetFileName(FileName);
				FileInfo fi = new FileInfo(FileName);

				// An empty file returns null at once; the finally block still closes the reader on
				// this path.
				if (fi.Length == 0) 
					return null;

				// Elements are matched by local name alone, at any depth. Unknown elements are
				// skipped, and any value that is missing keeps the default of the new setup
				// object. Each number is parsed in XML invariant form and stored as a
				// current-culture string, so "29.92" becomes "29,92" under a comma-decimal locale.
				while(reader.Read()) 
				{
					if (reader.NodeType == XmlNodeType.Element) 
					{
						if (reader.Name == "file_type") 
						{
							// Steps onto the element's content; for an empty file_type element the
							// node is not Text, so no type check takes place.
							reader.Read();

							if (reader.NodeType == XmlNodeType.Text && reader.Value != "dyno_setup")
								throw new Exception("Invalid file type. The file is not a dyno setup file.");
						}
						else if (reader.Name == "weight") data.Weight = XmlConvert.ToDouble(reader.ReadString()).ToString(CultureInfo.CurrentCulture);
						else if (reader.Name == "temp") data.Temp = XmlConvert.ToDouble(reader.ReadString()).ToString(CultureInfo.CurrentCulture);
						else if (reader.Name == "elevation") data.Elevation = XmlConvert.ToDouble(reader.ReadString()).ToString(CultureInfo.CurrentCulture);
						else if (reader.Name == "humidity") data.Humidity = XmlConvert.ToDouble(reader.ReadString()).ToString(CultureInfo.CurrentCulture);
						else if (reader.Name == "pressure") data.Pressure = XmlConvert.ToDouble(reader.ReadString()).ToString(CultureInfo.CurrentCulture);
						else if (reader.Name == "cd") data.Cd = XmlConvert.ToDouble(reader.ReadString()).ToString(CultureInfo.CurrentCulture);
						else if (reader.Name == "frontal_area") data.FrontalArea = XmlConvert.ToDouble(reader.ReadString()).ToString(CultureInfo.CurrentCulture);
						else if (reader.Name == "gear_ratio") data.GearRatio = XmlConvert.ToDouble(reader.ReadString()).ToString(CultureInfo.CurrentCulture);
						else if (reader.Name == "tire_dia") data.TireDia = XmlConvert.ToDouble(reader.ReadString()).ToString(CultureInfo.CurrentCulture);
						else if (reader.Name == "note") data.Note = reader.ReadString();
					}
				}
			}
			catch(XmlException)
			{
				// Malformed XML lands here with a fixed message. A number that XmlConvert cannot
				// parse raises a FormatException instead, which reaches the general handler below
				// with its own message.
				MessageBox.Show("Cannot open file. The file format is not recognized or the file was stored in an older format that is no longer readable by the software.", "Read File Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				data = null;
			}
			catch(Exception e) 
			{
				MessageBox.Show(e.Message, "Read File Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				data = null;
			}
			finally 
			{
				if (reader != null)
					reader.Close();
			}

			return data;
		}
	}
}
