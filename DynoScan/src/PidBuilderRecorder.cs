/*
 * Saves one PID definition (a LiveDataInfo's name and metric fields) to an indented XML file and
 * loads it back. WriteFile emits a pid_config root holding a header and one pid element. ReadFile
 * matches elements by name, fills a new LiveDataInfo, and rejects a file whose file_type text is
 * not "pid". The send message bytes are stored as dash-separated hex, which ToByteArray parses
 * back. Both methods show errors in a message box: WriteFile then returns false and ReadFile
 * returns null.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.Globalization;
using DynoScanCommon;
using System.IO;
namespace DynoScan
{
	public class PidBuilderRecorder
	{
		public PidBuilderRecorder ()
		{
		}
		/// <summary>
		/// Returns true unless any exception occurs while creating or writing the file, in which
		/// case the message is shown and false is returned.
		/// </summary>
		public bool WriteFile (string fileName, LiveDataInfo liveDataInfo)
		{ 
			// create the xml file holding the PID properties
			bool success=true;
			XmlTextWriter xmlWriter=null;
			try
			{
				// Scale and offset are written with the invariant culture, which ReadFile's
				// XmlConvert reads.
				CultureInfo culture = new CultureInfo("");
				xmlWriter = new XmlTextWriter(fileName,null);
				xmlWriter.Formatting = Formatting.Indented;
				xmlWriter.WriteStartDocument();
				xmlWriter.WriteStartElement("pid_config");  // root element
				xmlWriter.WriteStartElement("header");
				xmlWriter.WriteElementString("file_type","pid");
				xmlWriter.WriteElementString("file_version","1");
				xmlWriter.WriteElementString("sw_ver","10.0.1");
				xmlWriter.WriteElementString("platform","windows");
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("pid");

			    xmlWriter.WriteElementString("name",liveDataInfo.name);
			    xmlWriter.WriteElementString("units",liveDataInfo.metric.units);
			    // BitConverter.ToString writes two hex digits per byte joined by dashes, for
			    // example {0x01, 0x0C} becomes "01-0C", the form ToByteArray expects.
			    xmlWriter.WriteElementString("send_msg",BitConverter.ToString(liveDataInfo.metric.obdSendMsg,0,liveDataInfo.metric.obdSendMsg.Length));
			    xmlWriter.WriteElementString("send_msg_length",liveDataInfo.metric.obdSendMsgLen.ToString());
			    xmlWriter.WriteElementString("data_type","numeric");
			    xmlWriter.WriteElementString("precision",liveDataInfo.metric.precision.ToString());
			    xmlWriter.WriteElementString("scale",liveDataInfo.metric.scale.ToString(culture));
			    xmlWriter.WriteElementString("offset",liveDataInfo.metric.offset.ToString(culture));
			    // Max and min are kept as strings here; ReadFile converts them to floats only
			    // after the whole file is read.
			    xmlWriter.WriteElementString("max",liveDataInfo.metric.strMax);
			    xmlWriter.WriteElementString("min",liveDataInfo.metric.strMin);
			    xmlWriter.WriteElementString("bit_length",liveDataInfo.metric.bitLength.ToString());
			    xmlWriter.WriteElementString("bit_offset",liveDataInfo.metric.bitOffset.ToString());
				xmlWriter.WriteEndElement();

				xmlWriter.WriteEndElement();
				xmlWriter.WriteEndDocument();
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message,"Save File Error",MessageBoxButtons.OK, MessageBoxIcon.Error);
				success=false;
			}
			finally
			{
				// Closing in finally releases the file whether or not writing failed.
				if(xmlWriter!=null)
					xmlWriter.Close();
			}
			return success;
		}



		/// <summary>
		/// Returns a filled LiveDataInfo, or null for an empty file or after any reported error.
		/// </summary>
		public LiveDataInfo ReadFile(string fileName)
		{ 
			// reads in the selected PID file
			LiveDataInfo liveDataInfo=null;
			XmlTextReader xmlReader=null;

			try
			{
				liveDataInfo = new LiveDataInfo();

				xmlReader = new XmlTextReader(fileName);
				// With no resolver, external resources such as a DTD are not fetched.
				xmlReader.XmlResolver = null;
				FileInfo fileInfo = new FileInfo(fileName);
				// This early return still runs the finally block, so the reader is closed.
				if(fileInfo.Length<1)  // empty file
					return null;
				// Elements are matched by name at any depth. A repeated element overwrites the
				// earlier value, and a missing one leaves the LiveDataInfo default.
				while(xmlReader.Read())
				{
					if(xmlReader.NodeType==XmlNodeType.Element)
					{
						if(xmlReader.Name=="file_type")
						{ 
							// find file type
							xmlReader.Read();
							// Only a text child is checked, so an empty file_type element is
							// accepted.
							if(xmlReader.NodeType==XmlNodeType.Text)
							{ 
								if(xmlReader.Value!="pid")
									throw new Exception("Invalid file type. The file is not a PID file.");
							}
						}
						else if(xmlReader.Name=="name")
						{ 
							liveDataInfo.name=xmlReader.ReadString();
							liveDataInfo.nameShort=liveDataInfo.name;
						}
						else if(xmlReader.Name=="units")
						{ 
							liveDataInfo.metric.units=xmlReader.ReadString();
						}
						else if(xmlReader.Name=="max")
						{ 
							liveDataInfo.metric.strMax=xmlReader.ReadString();
						}
						else if(xmlReader.Name=="min")
						{ 
							liveDataInfo.metric.strMin=xmlReader.ReadString();
						}
						else if(xmlReader.Name=="precision")
						{ 
							liveDataInfo.metric.precision=XmlConvert.ToInt32(xmlReader.ReadString());
						}
						else if(xmlReader.Name=="scale")
						{ 
							liveDataInfo.metric.scale=(float)XmlConvert.ToSingle(xmlReader.ReadString());
						}
						else if(xmlReader.Name=="offset")
						{ 
							liveDataInfo.metric.offset=(float)XmlConvert.ToSingle(xmlReader.ReadString());
						}
						else if(xmlReader.Name=="bit_length")
						{ 
							liveDataInfo.metric.bitLength=XmlConvert.ToInt32(xmlReader.ReadString());
						}
						else if(xmlReader.Name=="bit_offset")
						{ 
							liveDataInfo.metric.bitOffset=XmlConvert.ToInt32(xmlReader.ReadString());
						}
						else if(xmlReader.Name=="send_msg_length")
						{ 
							liveDataInfo.metric.obdSendMsgLen=XmlConvert.ToInt32(xmlReader.ReadString());
						}
						else if(xmlReader.Name=="send_msg")
						{ 
							liveDataInfo.metric.obdSendMsg=ToByteArray(xmlReader.ReadString());
						}
					}
				}
				// A non-numeric max or min throws here, and the general handler turns the result
				// into null.
				liveDataInfo.metric.floatMax=Convert.ToSingle(liveDataInfo.metric.strMax);
				liveDataInfo.metric.floatMin=Convert.ToSingle(liveDataInfo.metric.strMin);
			}
			catch(XmlException)
			{
				MessageBox.Show("Cannot open file. The file format is not recognized or the file was stored in an older format that is no longer readable by the software.","Read File Error",MessageBoxButtons.OK, MessageBoxIcon.Warning);
				liveDataInfo=null;
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message,"Read File Error",MessageBoxButtons.OK, MessageBoxIcon.Warning);
				liveDataInfo=null;
			}
			finally
			{
				if(xmlReader!=null)
					xmlReader.Close();
			}
			return liveDataInfo;
		}

		
		private byte[] ToByteArray(string s)
		{
			// Each byte takes three characters "HH-" except the last, which has no dash, hence
			// (length+1)/3. For "01-0C", (5+1)/3 = 2 bytes, read from offsets 0 and 3 as 0x01 and
			// 0x0C. An empty string gives an empty array.
			int arraySize = (s.Length+1)/3;
			byte[] byteArray = new byte[arraySize];
			for(int i=0;i<arraySize;i++)
			{
				byteArray[i]=Convert.ToByte(s.Substring(3*i,2),16);
			}
			return byteArray;
		}
	}

}
