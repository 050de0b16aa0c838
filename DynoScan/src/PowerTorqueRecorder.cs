/*
 * Saves a power/torque run as XML and loads it back. The file holds a header element with run and
 * dyno setup details, followed by one "p" element per RPM sample. WriteFile and WriteHeader
 * produce the layout that ReadFile and ReadHeader parse. Setup numbers go from current-culture
 * strings to invariant text with fixed decimals on the way out, and back to current-culture
 * strings on the way in. ImportPDB loads a PDB database through PowerTorqueDb and saves it in this
 * format. The two export methods read the saved file again and write either a computed HP/torque
 * curve or the raw samples as text. Every method works on the inherited FileName, and the readers,
 * writer and exports show failures in message boxes rather than throwing.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;
using PdbReader;
using DynoScanCommon;

namespace DynoScan
{
    /// <summary>
    /// The power torque recorder class.
    /// </summary>
    public class PowerTorqueRecorder : RecorderBase
    {
        /// <summary>
        /// Initializes a new instance of the PowerTorqueRecorder class.
        /// </summary>
        public PowerTorqueRecorder()
            : base()
        {
        }


        /// <summary>
        /// Creates a new power torque data file.
        /// </summary>
        /// <param name="file">The file name.</param>
        public void Create(string file)
        {
            // The base call comes before WriteFile, which writes to the inherited FileName.
            base.Create(file);

            // An empty collection and a default RunAppInfo give a file holding only the header
            // inside the power_torque element.
            PowerTorqueDb.PowerTorqueRecCollection data = new PowerTorqueDb.PowerTorqueRecCollection();
            WriteFile(new RunAppInfo(), data);
        }


        /// <summary>
        /// Writes the data records to a power torque data file.
        /// </summary>
        /// <param name="header">Header containing various setup 
        /// parameters.</param>
        /// <param name="data">The power torque data.</param>
        public void WriteFile(RunAppInfo header, PowerTorqueDb.PowerTorqueRecCollection data)
        {
            XmlTextWriter writer = null;
        
            try
            {
                // XmlTextWriter creates the file, or overwrites an existing one.
                writer = new XmlTextWriter(FileName, null);
            
                writer.Formatting = Formatting.Indented;
            
                writer.WriteStartDocument();
            
                writer.WriteStartElement("power_torque");

                // The header has to come before the p elements and sit inside power_torque.
                // WriteHeader closes all three of its own elements, which leaves the writer back
                // at the power_torque level.
                WriteHeader(header, writer, "power_torque");
                
                foreach (PowerTorqueDb.PowerTorqueRec rec in data)
                {
                    // Each record becomes one empty element named with short tags that ReadFile
                    // looks for, e.g. RPM 3500 received at tick 1234 gives <p r="3500" t="1234"
                    // />.
                    writer.WriteStartElement("p");
                    
                    writer.WriteAttributeString("r", rec.RPM.ToString());
                    writer.WriteAttributeString("t", rec.recvTimeRPM.ToString());
                
                    writer.WriteEndElement();
                }

                
                writer.WriteEndElement();
                
                writer.WriteEndDocument();
            }
            catch (Exception ex)
            {
                // Any failure, including a bad value met inside WriteHeader, is shown rather than
                // rethrown, and the finally block still closes the writer.
                MessageBox.Show(ex.Message, "Save File Error", 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                if (writer != null)
                {
                    writer.Close();
                }
            }

            // Listeners are notified after every call, whether or not the write succeeded.
            FireFileChanged();
        }


        /// <summary>
        /// Writes header to data file.
        /// </summary>
        /// <param name="header">Header containing various setup 
        /// parameters.</param>
        /// <param name="writer">A reference to a XmlTextWriter object.</param>        
        /// <param name="fileType">The file_type the reader checks (AccelerationRecorder writes
        /// the same header).</param>
        internal static void WriteHeader(RunAppInfo header, XmlTextWriter writer, string fileType)
        {
            // An empty culture name gives the invariant culture, so the setup numbers below are
            // written with '.' as the decimal mark whatever the user's locale is.
            CultureInfo ci = new CultureInfo("");

            writer.WriteStartElement("header");
            
                            
            // ReadFile checks file_type against the type given, so the callers' literals must stay
            // in step with that check.
            writer.WriteElementString("file_type", fileType);
            // file_version, sw_ver and platform are written, but neither ReadFile nor ReadHeader
            // reads them back.
            writer.WriteElementString("file_version", "1");
            writer.WriteElementString("sw_ver", "10.0.1");
            writer.WriteElementString("platform", "windows");



            writer.WriteStartElement("run_app_info");
            
            writer.WriteElementString("make", header.Make);
            writer.WriteElementString("year", header.Year);
            writer.WriteElementString("vin", header.VIN);
            writer.WriteElementString("note", header.Note);
            // ReadHeader parses this element back as a 16-bit unsigned value.
            writer.WriteElementString("ticks_per_second", 
                XmlConvert.ToUInt32(header.TicksPerSecond.ToString()).ToString());

                   
            writer.WriteStartElement("dyno_setup_app_info");


            writer.WriteElementString("weight", Convert.ToDouble(
                header.Weight).ToString("F0", ci));
            writer.WriteElementString("temp", Convert.ToDouble(
                header.Temp).ToString("F0", ci));
            writer.WriteElementString("elevation", Convert.ToDouble(
                header.Elevation).ToString("F0", ci));
            writer.WriteElementString("humidity", Convert.ToDouble(
                header.Humidity).ToString("F0", ci));
            writer.WriteElementString("pressure", Convert.ToDouble(
                header.Pressure).ToString("F2", ci));
            writer.WriteElementString("cd", Convert.ToDouble(
                header.Cd).ToString("F2", ci));
            writer.WriteElementString("frontal_area", Convert.ToDouble(
                header.FrontalArea).ToString("F1", ci));
            writer.WriteElementString("gear_ratio", Convert.ToDouble(
                header.GearRatio).ToString("F2", ci));
            writer.WriteElementString("tire_dia", Convert.ToDouble(
                header.TireDia).ToString("F2", ci));     


            writer.WriteEndElement(); // dyno_setup_app_info
            
            
            writer.WriteEndElement(); // run_app_info
            
            
            writer.WriteEndElement(); // header
        }


        /// <summary>
        /// Reads the power torque data file.
        /// </summary>
        /// <returns>The power torque data.</returns>
        public PowerTorqueDb.PowerTorqueRecCollection ReadFile()
        {
            XmlTextReader reader = null;
            
            PowerTorqueDb.PowerTorqueRecCollection data = null;

            try
            {
                data = new PowerTorqueDb.PowerTorqueRecCollection();
   
                reader = new XmlTextReader(FileName);


                // A zero-length file gives null without any message, and the finally block still
                // closes the reader opened above.
                FileInfo fileInfo = new FileInfo(FileName);

                if (fileInfo.Length == 0)
                {
                    return null;
                }


                // Elements are matched by name wherever they appear. Header elements other than
                // file_type are passed over here, because ReadHeader reads them separately.
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        if (reader.Name == "file_type")
                        {
                            // Moving one node ahead lands on the element's text. If file_type is
                            // empty, the next node is not text and the type check is skipped.
                            reader.Read();
                            
                            if (reader.NodeType == XmlNodeType.Text)
                            {
                                if (reader.Value != "power_torque")
                                {
                                    // This plain Exception is caught by the second handler, which
                                    // shows the message to the user.
                                    throw new Exception("Invalid file type. The file is not " +
                                        "a power torque data file.");
                                }
                            }
                        }
                        else if (reader.Name == "p")
                        {
                            PowerTorqueDb.PowerTorqueRec rec = new PowerTorqueDb.PowerTorqueRec();
                            
                            // A missing or non-numeric r or t attribute makes the parse throw. One
                            // bad sample therefore discards the whole collection and the method
                            // returns null.
                            rec.RPM = XmlConvert.ToInt32(
                                reader.GetAttribute("r"));
                            rec.recvTimeRPM = XmlConvert.ToUInt32(
                                reader.GetAttribute("t"));
                            
                            data.Add(rec);
                        }
                    }
                }
            }
            catch (XmlException)
            {
                // An XmlException means the text is not well-formed XML and gets this fixed
                // wording. Any other failure shows its own message.
                System.Windows.Forms.MessageBox.Show("Cannot open file. The file format is not " +
                    "recognized or the file was stored in an older format that is no longer " +
                    "readable by the software.", "Read File Error", 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);

                data = null;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Read File Error", 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);

                data = null;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }

            // The result is null after a zero-length file or any failure. Otherwise it is a
            // collection, which may be empty.
            return data;
        }


        /// <summary>
        /// Reads only the data file header.
        /// </summary>
        /// <returns>The run time information.</returns>
        public RunAppInfo ReadHeader()
        {
            RunAppInfo header = null;
            XmlTextReader reader = null;
            
            try
            {
                header = new RunAppInfo();
                // The path and name come from FileName, not from the file's contents, and are set
                // before the file is opened.
                header.NameFullPath = FileName;
                header.Name = Path.GetFileName(FileName);
   
                reader = new XmlTextReader(FileName);
            
                // Elements are matched by name in any order and anywhere in the document. A name
                // that is absent leaves that property at RunAppInfo's default.
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        if (reader.Name == "make")
                        {
                            // ReadString returns the element's text content, or an empty string
                            // for an empty element.
                            header.Make = reader.ReadString();
                        }
                        else if (reader.Name == "year")
                        {
                            header.Year = reader.ReadString();
                        }
                        else if (reader.Name == "vin")
                        {
                            header.VIN = reader.ReadString();
                        }
                        else if (reader.Name == "note")
                        {
                            header.Note = reader.ReadString();
                        }
                        else if (reader.Name == "ticks_per_second")
                        {
                            // The value is parsed as UInt16, so a tick rate above 65535 throws and
                            // the whole header comes back null.
                            header.TicksPerSecond = XmlConvert.ToUInt16(reader.ReadString());
                        }
                        else if (reader.Name == "weight")
                        {
                            header.Weight = XmlConvert.ToDouble(
                                reader.ReadString()).ToString(CultureInfo.CurrentCulture);
                        }
                        else if (reader.Name == "temp")
                        {
                            header.Temp = XmlConvert.ToDouble(
                                reader.ReadString()).ToString(CultureInfo.CurrentCulture);
                        }
                        else if (reader.Name == "elevation")
                        {
                            header.Elevation = XmlConvert.ToDouble(
                                reader.ReadString()).ToString(CultureInfo.CurrentCulture);
                        }
                        else if (reader.Name == "humidity")
                        {
                            header.Humidity = XmlConvert.ToDouble(
                                reader.ReadString()).ToString(CultureInfo.CurrentCulture);
                        }
                        else if (reader.Name == "pressure")
                        {
                            header.Pressure = XmlConvert.ToDouble(
                                reader.ReadString()).ToString(CultureInfo.CurrentCulture);
                        }
                        else if (reader.Name == "cd")
                        {
                            header.Cd = XmlConvert.ToDouble(
                                reader.ReadString()).ToString(CultureInfo.CurrentCulture);
                        }
                        else if (reader.Name == "frontal_area")
                        {
                            header.FrontalArea = XmlConvert.ToDouble(
                                reader.ReadString()).ToString(CultureInfo.CurrentCulture);
                        }
                        else if (reader.Name == "gear_ratio")
                        {
                            header.GearRatio = XmlConvert.ToDouble(
                                reader.ReadString()).ToString(CultureInfo.CurrentCulture);
                        }
                        else if (reader.Name == "tire_dia")
                        {
                            header.TireDia = XmlConvert.ToDouble(
                                reader.ReadString()).ToString(CultureInfo.CurrentCulture);
                        }
                    }
                }
            }
            catch (XmlException)
            {
                System.Windows.Forms.MessageBox.Show("Cannot open file. The file format is not " +
                    "recognized or the file was stored in an older format that is no longer " +
                    "readable by the software.", "Read File Error", 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);

                // On failure the partly filled header is discarded and null is returned.
                header = null;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Read File Error", 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
               
                header = null;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
            
            return header;
        }


        /// <summary>
        /// Imports an data file contained in database PDB file format and 
        /// saves as XML file format.
        /// </summary>
        /// <param name="srcFileName">The PDB file name.</param>
        /// <param name="destFileName">The destination file name.</param>
        /// <returns>true if successful; false otherwise.</returns>
        public bool ImportPDB(string srcFileName, string destFileName)
        {
            PowerTorqueDb db = new PowerTorqueDb();

            Db.DatabaseHdrType dbh = new Db.DatabaseHdrType();
            db.GetHeader(srcFileName, dbh);

            RunAppInfo header = new RunAppInfo();
            // GetAppInfo fills the RunAppInfo that becomes the XML header, and GetMessages fills
            // the sample collection.
            db.GetAppInfo(srcFileName, header);
            
            PowerTorqueDb.PowerTorqueRecCollection data = new PowerTorqueDb.PowerTorqueRecCollection();
            db.GetMessages(srcFileName, data);
           
            // Create first writes an empty file with a default header, and WriteFile then
            // overwrites it with the imported header and samples. Listeners therefore receive two
            // file-changed notifications.
            Create(destFileName);
            WriteFile(header, data);

            return true;
        }


        /// <summary>
        /// Exports to CSV files.
        /// </summary>
        /// <param name="file">The file name.</param>
        public void ExportCSV(string file)
        {
            // The caller's culture is saved here and restored in finally, on every exit, including
            // the early returns below.
            CultureInfo ci = Thread.CurrentThread.CurrentCulture;
            CultureInfo en = CultureInfo.CreateSpecificCulture("en");

            try
            {
                Thread.CurrentThread.CurrentCulture = en;
            
                PowerTorque powerTorque = new PowerTorque();
                PowerTorqueDb.PowerTorqueRecCollection collection = ReadFile();
            
                // ReadFile and ReadHeader have already shown their own message when they return
                // null, so these returns show nothing more.
                if (collection == null) return;
            
                RunAppInfo appInfo = ReadHeader();
                if (appInfo == null) return;
            
                appInfo.Setup.Culture = en;
                
            
                PowerTorque.DynoTestParameters testSetup = 
                    new PowerTorque.DynoTestParameters();
            
                testSetup.mass = Convert.ToDouble(appInfo.Weight);
                testSetup.Cd = Convert.ToDouble(appInfo.Cd);
                testSetup.elevation = Convert.ToDouble(appInfo.Elevation);
                testSetup.frontalArea = Convert.ToDouble(appInfo.FrontalArea);
                testSetup.gearRatio = Convert.ToDouble(appInfo.GearRatio);
                testSetup.humidity = Convert.ToDouble(appInfo.Humidity);
                testSetup.temp = Convert.ToDouble(appInfo.Temp);
                testSetup.tireDia = Convert.ToDouble(appInfo.TireDia);
                testSetup.pressure = Convert.ToDouble(appInfo.Pressure);
            
                DynoMath dynoMath = new DynoMath();
            
                // Air density is derived from the four weather values before Create is called, so
                // Create receives the full parameter set.
                testSetup.airDensity = dynoMath.AirDensity(
                    testSetup.pressure, 
                    testSetup.temp, 
                    testSetup.humidity, 
                    testSetup.elevation);
                testSetup.ticksPerSecond = appInfo.TicksPerSecond;
            
                // Create must receive the samples and parameters before ComputeCurve fills the
                // results.
                powerTorque.Create(collection, testSetup);
            
                PowerTorque.ResultCollection results = new PowerTorque.ResultCollection();
                powerTorque.ComputeCurve(results);
            
                // UnicodeEncoding with default settings writes UTF-16 little-endian with a byte
                // order mark. Fields are separated by tabs, and each line ends with "\r".
                UnicodeEncoding unicode = new UnicodeEncoding();
            
                StreamWriter writer = new StreamWriter(file, false, unicode);
            
                // Print header info
            
                RunAppInfo header = ReadHeader(); 
            
                writer.Write(header.Name + "\t" + header.Make + "\t" +  
                            header.Year + "\t" + header.VIN + "\t" 
                            + header.Note + "\r");
            
                // Print data titles
            
                writer.Write("HP\ttorque\tRPM\r");
                
                // Print data
                
                int rpm = 1000;
            
                // Rows are labelled by their position, not by a value stored in the result. The
                // first row is 1000 RPM and each later row adds 100, so the fifth row is 1400 RPM.
                foreach (PowerTorque.Result result in results)
                {
                    writer.Write(result.hp.ToString() + "\t");
                    writer.Write(result.torque.ToString() + "\t");
                    writer.Write(rpm.ToString() + "\r");
                    
                    rpm += 100;
                }
            
                writer.Close();      
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Export CSV Error", 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = ci;
            }
        }


        /// <summary>
        /// Exports a raw sample data to a CSV file.
        /// </summary>
        /// <param name="file">The name of the data file.</param>
        public void ExportRawCSV(string file)
        {
            try
            {
                // A StreamWriter given only a path writes UTF-8 and overwrites an existing file.
                StreamWriter writer = new StreamWriter(file);

                // Print header info
            
                RunAppInfo header = ReadHeader(); 
            
                // Here fields are separated by commas, and lines end with "\r".
                writer.Write(header.Name + "," + header.Make + "," +  
                             header.Year + "," + header.VIN + "," 
                             + header.Note + "\r");
            
                // Print data titles
            
                writer.Write("Sample,RPM,Time (mS)\r");
                
                // Print data
                
                int sampleCount = 1;
                uint timeUnits = 0;
                
                // The samples are read only after the header and title lines have already been
                // written.
                PowerTorqueDb.PowerTorqueRecCollection collection = ReadFile();           
            
                foreach (PowerTorqueDb.PowerTorqueRec rec in collection)
                {
                    writer.Write(sampleCount.ToString() + ",");
                    writer.Write(rec.RPM.ToString() + ",");

                    // The time column is in milliseconds. At 100 ticks per second each tick is 10
                    // ms, so tick 250 becomes 2500; at 1000 ticks per second the ticks are already
                    // milliseconds.
                    if (header.TicksPerSecond == 100)
                    {
                        timeUnits = rec.recvTimeRPM * 10;
                        writer.Write(timeUnits.ToString() + "\r");
                    }
                    else if (header.TicksPerSecond == 1000)
                    {
                        writer.Write(rec.recvTimeRPM.ToString() + "\r");
                    }
                    else
                    {
                        // Any other rate stops the export at the first sample. The file is left
                        // with the header and title lines plus that row's sample number and RPM.
                        // With no samples this check never runs.
                        System.Windows.Forms.MessageBox.Show("Unsupported ticks per second " + 
                            "value.", "Export CSV Error", MessageBoxButtons.OK, 
                            MessageBoxIcon.Warning);
                        
                        writer.Close();
                        return;
                    }

                    sampleCount++;
                }

                writer.Close();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Export CSV Error", 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
