using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using DynoScanCommon;

namespace DynoScan
{
	/// <summary>
	/// One raw message that went to (Sent) or came from the adapter.
	/// </summary>
	public class ComLogRec
	{
		public MessageRaw MessageRaw;
		public bool Sent;
	}

	public class ComLogCollection : CollectionBase
	{
		public int Add(ComLogRec data)
		{
			return List.Add(data);
		}

		public ComLogRec this[int idx]
		{
			get { return (ComLogRec)List[idx]; }
		}
	}

	/// <summary>
	/// Writes the communication log (.cl): a com_log root, the usual header, then one "m" element
	/// a message: s sent (true) or received, t the time stamp, d the bytes in hex.
	/// </summary>
	public class ComLogRecorder : RecorderBase
	{
		public ComLogRecorder()
		{
		}

		public void WriteFile(ComLogCollection data)
		{
			XmlTextWriter writer = null;
			try
			{
				writer = new XmlTextWriter(FileName, null);
				writer.Formatting = Formatting.Indented;
				writer.WriteStartDocument();
				writer.WriteStartElement("com_log");
				writer.WriteStartElement("header");
				writer.WriteElementString("file_type", "com_log");
				writer.WriteElementString("file_version", "1");
				writer.WriteElementString("sw_ver", "10.0.1");
				writer.WriteElementString("platform", "windows");
				writer.WriteEndElement();
				// Counted once: the adapter thread may still be adding messages while this runs.
				int count = data.Count;
				for (int i = 0; i < count; i++)
				{
					ComLogRec rec = data[i];
					writer.WriteStartElement("m");
					writer.WriteAttributeString("s", XmlConvert.ToString(rec.Sent));
					writer.WriteAttributeString("t", XmlConvert.ToString(rec.MessageRaw.timeStamp, XmlDateTimeSerializationMode.RoundtripKind));
					writer.WriteAttributeString("d", BitConverter.ToString(rec.MessageRaw.msg, 0, rec.MessageRaw.msgLen));
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
				writer.WriteEndDocument();
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message, "Save File Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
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
