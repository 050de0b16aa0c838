/*
 * Records, replays and exports vehicle live data kept as an XML file with a header and one element
 * per sample. A recorder is in one of four modes. Record attaches OnParsedLiveData to
 * LiveDataManager.ParsedLiveData so each parsed sample is appended to _playbackData; Stop detaches
 * it and, when recording, writes header and samples back through WriteFile. Play fills
 * _playbackData from the file when it is empty and hands it to the static PlaybackThread, whose
 * progress and completion events are forwarded to this class's own events. ReadFile also rebuilds
 * the GPS positions held by MainApp.GoogleEarth, which the CSV exports then look up by sample
 * time.
 */
using System;
using System.IO;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using DynoScanCommon;

namespace DynoScan
{
	/// <summary>
	/// Each instance keeps one sample list, _playbackData, that recording fills, playback reads,
	/// WriteFile replaces and the exports walk, so the current mode decides which path is changing
	/// it.
	/// </summary>
	public class LiveDataRecorder : RecorderBase
	{
		/// <summary>
		/// _mode starts at LIVE; Stop sets STOP from whatever mode it finds, and only LiveData
		/// returns to LIVE.
		/// </summary>
		public enum Mode {
			LIVE,	// Live data analysis is on
            PLAY,	// Live data file playback is on
            STOP,   // Live data file playback (or recording) is stopped
            RECORD // Live data recording is on
		}
		public delegate void ModeChangedEventHandler(Mode mode);
		public delegate void PercentPlaybackChangedEventHandler(PlaybackThread.PlaybackPosition pos);
		public delegate void PlaybackCompleteEventHandler();

		/// <summary>
		/// Raised directly by most methods, but Stop raises it through FormSafeCallback, and Stop
		/// is also reached from PlaybackCompleteFromPlaybackThread. Several methods raise it with
		/// the unchanged mode when they refuse an action.
		/// </summary>
		public event ModeChangedEventHandler ModeChanged;
		public event PercentPlaybackChangedEventHandler PercentPlaybackChanged;
		public event PlaybackCompleteEventHandler PlaybackComplete;

		private Mode                    _mode = Mode.LIVE;
        /// <summary>
        /// Static, so every recorder shares one playback thread and each constructor adds its own
        /// two handlers to it; Close on any instance closes it for all of them.
        /// </summary>
        private static PlaybackThread    _playbackThread = new PlaybackThread();

        /// <summary>
        /// Header written by Stop after a recording. Record fills its parameter, fuel trim, vehicle
        /// make and interface fields; the public WriteHeader replaces the whole object.
        /// </summary>
        private PdbReader.LiveDataAppInfo _recordedLiveDataAppInfo = new PdbReader.LiveDataAppInfo();
		/// <summary>
		/// Kept non-null: ReadFile clears it rather than dropping it, and WriteFile and ImportPDB
		/// replace it with another collection.
		/// </summary>
		private LiveDataCollection      _playbackData = new LiveDataCollection();
		/// <summary>
		/// Data sources of the current file's or recording's parameters, rebuilt by the FileName
		/// setter and by Record and emptied by Create.
		/// </summary>
		private DataSourceCollection    _dataSources = new DataSourceCollection();

		/// <summary>
		/// Subscribes this instance to the shared thread's progress and completion events, which it
		/// forwards to its own listeners.
		/// </summary>
		public LiveDataRecorder()
		{
			_playbackThread.PercentPlaybackChanged += new PlaybackThread.PercentPlaybackChangedEventHandler(PercentPlaybackChangedFromPlaybackThread);
			_playbackThread.PlaybackComplete += new PlaybackThread.PlaybackCompleteEventHandler(PlaybackCompleteFromPlaybackThread);
		}

		public DataSourceCollection DataSources
		{
			get {return _dataSources;}
		}

		/// <summary>
		/// Stop runs before base.Create, while FileName still names the old file, so a recording in
		/// progress is saved there and not into the new file. The new file then gets a default
		/// header and no samples; WriteFile also makes the empty collection the recorder's data,
		/// and the Clear calls after it empty the source list and the GPS positions.
		/// </summary>
		public void Create(string file)
		{
            if (_mode != Mode.LIVE)
            {
                Stop();
            }
            base.Create(file);
			this.WriteFile(new PdbReader.LiveDataAppInfo(), new LiveDataCollection());
			_dataSources.Clear();
			_playbackData.Clear();
            MainApp.GoogleEarth.GpsPositionCollection.Clear();
		}

		/// <summary>
		/// Stops any recording or playback first, so a recording in progress is written before the
		/// shared thread is closed.
		/// </summary>
		public void Close()
		{
			this.Stop();
			if (_playbackThread != null)
			{
				_playbackThread.Close();
			}
		}

		/// <summary>
		/// Loads a file. ReadFile gets the new name as its argument, but ReadHeader reads
		/// this.FileName, so base.FileName must be set between the two calls. The name is kept even
		/// when ReadFile fails or the header cannot be read; _dataSources then stays empty. Being
		/// declared new, this setter is skipped when the property is set through a RecorderBase
		/// reference.
		/// </summary>
		public new string FileName
		{
            set
            {
                MainApp.GoogleEarth.GpsPositionCollection.Clear();
                this.ReadFile(value);
                base.FileName = value;
                _dataSources.Clear();
                PdbReader.LiveDataAppInfo header = this.ReadHeader();
                if (header == null)
                {
                    return;
                }
                // One source per header parameter, in header order.
                foreach (Parameter p in header.ParameterCollection)
                {
                    _dataSources.Add(p.Source);
                }
            }
            get { return base.FileName; }
        }

		/// <summary>
		/// Returns the member collection itself, not a copy; its contents change with any later
		/// ReadFile, recording or WriteFile call, and WriteFile or ImportPDB may swap in another
		/// collection so an earlier reference no longer tracks the recorder.
		/// </summary>
		public LiveDataCollection LiveDataCollection
		{
			get {return _playbackData;}
		}

		/// <summary>
		/// Fills and returns _playbackData itself, not a copy, so callers share the member
		/// collection. On any failure a message is shown, _playbackData is left empty and null is
		/// returned.
		/// </summary>
		public LiveDataCollection ReadFile(string fileName)
		{
			// bReturnCursor records whether this call set the wait cursor, so the finally block
			// restores the default cursor only then and leaves a caller's own wait cursor in
			// place.
			bool bSuccess = true;
			bool bReturnCursor = false;
			XmlTextReader reader = null;
			try
			{
				if (Cursor.Current != Cursors.WaitCursor)
				{
					Cursor.Current = Cursors.WaitCursor;
					bReturnCursor = true;
				}
				if (_playbackData == null)
				{
					_playbackData = new LiveDataCollection();
				}
				else
				{
					_playbackData.Clear();
				}
                // Positions are rebuilt from the file's "g" elements below, so the old ones must
                // go first.
                MainApp.GoogleEarth.GpsPositionCollection.Clear();
				reader = new XmlTextReader(fileName);
				// With no resolver the reader does not fetch external resources named in the file.
				reader.XmlResolver = null;
				// For a missing file, reading Length throws, and the general catch below shows
				// that exception's message.
				FileInfo fi = new FileInfo(fileName);
				// A zero-length file returns null from inside the try, with no message; the
				// finally block still closes the reader and restores the cursor, and _playbackData
				// is already empty.
				if (fi.Length == 0)
				{
					return null;
				}
				// timeAdder and lastTime are shared by the "l", "a" and "g" branches,
				// so all three kinds of sample lie on one continuous timeline.
				uint timeAdder = 0;
				uint lastTime = 0;
				while (reader.Read())
				{
					if (reader.NodeType == XmlNodeType.Element)
					{
						// Only the text node right after file_type is checked; if the next node is
						// not text, as for an empty element, no check is made and reading goes on.
						if (reader.Name == "file_type")
						{
							reader.Read();
							if (reader.NodeType==XmlNodeType.Text && reader.Value != "live_data")
							{
								throw new Exception("Invalid file type. The file is not a live data file.");
							}
						}
						else
						{
							// An "l" element is one sample: r the raw receive time in ms, v the
							// value text, and o, i, s, t and m the source mode, id, sub-id, type
							// number and metric flag that WriteFile writes.
							if (reader.Name == "l")
							{
								uint time = XmlConvert.ToUInt32(reader.GetAttribute("r"));
								uint t = time + timeAdder;
								// A backward step of at most 10000 ms is kept as it is: with last
								// 5000 and sample 4000 the time stays 4000 and lastTime drops to
								// it.
								if (t < lastTime)
								{
									if (lastTime-t > 10000)
									{
										// A backward jump of more than 10000 ms is taken as a
										// recorder clock restart or wrap: later samples are
										// shifted to start just past the last time. Example: last
										// 90000, sample 200 gives adder 89801, so the time becomes
										// 90001.
										timeAdder = lastTime - time + 1;
										t = time + timeAdder;
									}
								}
								lastTime = t;
								LiveData data = new LiveData();
								data.valueStr = reader.GetAttribute("v");
								// Any attribute that is missing or fails to convert throws; the
								// general catch shows the message and the whole read returns null
								// with nothing kept.
								data.valueFloat = XmlConvert.ToSingle(data.valueStr);
								data.recvTime = t;
								data.dataSource.mode = XmlConvert.ToByte(reader.GetAttribute("o"));
								data.dataSource.id = XmlConvert.ToUInt16(reader.GetAttribute("i"));
								data.dataSource.subId = XmlConvert.ToUInt16(reader.GetAttribute("s"));
								data.dataSource.type = (DataSourceType)XmlConvert.ToInt32(reader.GetAttribute("t"));
								data.metric = XmlConvert.ToBoolean(reader.GetAttribute("m"));
								_playbackData.Add(data);
							}
							else
							{
								// An "a" element carries three accelerometer readings taken at one
								// time. It follows the same 10000 ms rule as "l", with t here the
								// raw time and time the adjusted one, and yields ACCEL samples
								// with ids 0, 1 and 2 for x, y and z, all metric, with mode and
								// sub-id left at their defaults.
								if (reader.Name == "a")
								{
									uint t = XmlConvert.ToUInt32(reader.GetAttribute("r"));
									uint time = t + timeAdder;
									if (time < lastTime)
									{
										if (lastTime-time > 10000)
										{
											timeAdder = lastTime - t + 1;
											time = t + timeAdder;
										}
									}
									lastTime = time;
									LiveData x = new LiveData();
									x.valueStr = reader.GetAttribute("x");
									x.valueFloat = XmlConvert.ToSingle(x.valueStr);
									x.recvTime = time;
									x.dataSource.type = DataSourceType.ACCEL;
									x.dataSource.id = 0;
									x.metric = true;
									_playbackData.Add(x);
									LiveData y = new LiveData();
									y.valueStr = reader.GetAttribute("y");
									y.valueFloat = XmlConvert.ToSingle(y.valueStr);
									y.recvTime = time;
									y.dataSource.type = DataSourceType.ACCEL;
									y.dataSource.id = 1;
									y.metric = true;
									_playbackData.Add(y);
									LiveData z = new LiveData();
									z.valueStr = reader.GetAttribute("z");
									z.valueFloat = XmlConvert.ToSingle(z.valueStr);
									z.recvTime = time;
									z.dataSource.type = DataSourceType.ACCEL;
									z.dataSource.id = 2;
									z.metric = true;
									_playbackData.Add(z);
								}
								else
								{
									// Unlike "l" and "a", a "g" element re-bases on any backward
									// step, however small: last 5000, raw 4990 and adder 0 give
									// adder 11 and time 5001.
									if (reader.Name == "g")
									{
										uint time = XmlConvert.ToUInt32(reader.GetAttribute("r"));
										uint t = time + timeAdder;
										if (t < lastTime)
										{
											timeAdder = lastTime - time + 1;
											t = time + timeAdder;
										}
										lastTime = t;
										// The s text and the time in seconds (12500 ms is passed
										// as 12.5) go to MainApp.GoogleEarth.Add, which keeps the
										// position the exports later find with GetPosition. The
										// two samples built here carry its latitude and longitude
										// as invariant text, with ids 0 and 1 and valueFloat 0.
										string gpsDateTime = reader.GetAttribute("s");
										double seconds = (double)t / 1000;
										GE.GpsPosition position = MainApp.GoogleEarth.Add(gpsDateTime, seconds);
										LiveData latitude = new LiveData();
										latitude.valueStr = XmlConvert.ToString(position.latitude);
										latitude.valueFloat = 0;
										latitude.recvTime = t;
										latitude.dataSource.mode = 0;
										latitude.dataSource.id = 0;
										latitude.dataSource.subId = 0;
										latitude.dataSource.type = DataSourceType.GPS;
										latitude.metric = true;
										_playbackData.Add(latitude);
										LiveData longitude = new LiveData();
										longitude.valueStr = XmlConvert.ToString(position.longitude);
										longitude.valueFloat = 0;
										longitude.recvTime = t;
										longitude.dataSource.mode = 0;
										longitude.dataSource.id = 1;
										longitude.dataSource.subId = 0;
										longitude.dataSource.type = DataSourceType.GPS;
										longitude.metric = true;
										_playbackData.Add(longitude);
									}
								}
							}
						}
					}
				}
			}
			catch(XmlException)
			{
				MessageBox.Show("Cannot open file. The file format is not recognized or the file was stored in an older format that is no longer readable by the software.", "Read File Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				bSuccess = false;
			}
			catch(OutOfMemoryException)
			{
				MessageBox.Show("System is out of memory. The file was too large.", "Read File Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				_playbackData.Clear();
				bSuccess = false;
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message, "Read File Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				bSuccess = false;
			}
			finally
			{
				if (bReturnCursor)
				{
					Cursor.Current = Cursors.Default;
				}
				if (reader != null)
				{
					reader.Close();
				}
			}
			// On success the caller gets the member collection, the same one LiveDataCollection
			// returns.
			if (bSuccess)
			{
				return _playbackData;
			}
			// Every failure path ends here, so samples read before the error are dropped; the
			// out-of-memory branch has already cleared them before its message.
			_playbackData.Clear();
			return null;
		}

		/// <summary>
		/// Reads this.FileName rather than an argument, so the name must be set before calling.
		/// Each call builds a new header object and scans the whole document, samples included,
		/// since the loop does not stop at the header's end. Elements it does not know, such as
		/// file_type and sw_ver, are passed over.
		/// </summary>
		public PdbReader.LiveDataAppInfo ReadHeader()
		{
			PdbReader.LiveDataAppInfo header = null;
			XmlTextReader reader  = null;
			try
			{
				header = new PdbReader.LiveDataAppInfo();
				header.NameFullPath = this.FileName;
				header.Name = Path.GetFileName(this.FileName);
				reader = new XmlTextReader(this.FileName);
				reader.XmlResolver = null;
				FileInfo fi = new FileInfo(this.FileName);
                // An empty file yields null without a message and leaves the installed formulas as
                // they were.
                if (fi.Length == 0)
                {
                    return null;
                }
				while (reader.Read())
				{
					if (reader.NodeType == XmlNodeType.Element)
					{
                        if (reader.Name == "fuel_trim_parse_mode")
                        {
                            // ReadString returns the element's text; empty or non-numeric text
                            // makes Convert throw, and the catch below turns any such error into a
                            // null header.
                            header.FuelTrimParseMode = (OBD.FuelTrimParseMode)Convert.ToInt32(reader.ReadString());
                        }
                        else if (reader.Name == "make")
                        {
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
                        else if (reader.Name == "vehicle_make")
                        {
                            header.VehicleMake = (Vehicle.Make)Convert.ToInt32(reader.ReadString());
                        }
                        else if (reader.Name == "interface_type")
                        {
                            header.InterfaceType = (InterfaceType)Convert.ToInt32(reader.ReadString());
                        }
                        else if (reader.Name == "formula_app_info")
                        {
                            // The inner loop reads the formula's children up to its own end tag.
                            // The nested parameter element that WriteHeader puts inside each
                            // formula is consumed here, so its valid, speed, type, mode, id and
                            // sub_id fill formula.Parameter and never reach the outer parameter
                            // branch.
                            Formula formula = new Formula();
                            while(reader.Read())
                            {
                                if (reader.NodeType == XmlNodeType.Element)
                                {
                                    if (reader.Name == "name")
                                    {
                                        formula.Name = reader.ReadString();
                                    }
                                    else if (reader.Name == "units")
                                    {
                                        formula.Units = reader.ReadString();
                                    }
                                    else if (reader.Name == "min")
                                    {
                                        formula.Min = reader.ReadString();
                                    }
                                    else if (reader.Name == "max")
                                    {
                                        formula.Max = reader.ReadString();
                                    }
                                    else if (reader.Name == "scale")
                                    {
                                        // Convert.ToSingle parses with the current culture, the
                                        // same culture Scale.ToString and Offset.ToString use in
                                        // WriteHeader.
                                        formula.Scale = Convert.ToSingle(reader.ReadString());
                                    }
                                    else if (reader.Name == "offset")
                                    {
                                        formula.Offset = Convert.ToSingle(reader.ReadString());
                                    }
                                    else if (reader.Name == "valid")
                                    {
                                        // Only the first character is tested: "0", which
                                        // WriteHeader writes for false, gives false and anything
                                        // else true; empty text throws on the index and fails the
                                        // whole header.
                                        if (reader.ReadString()[0] == '0')
                                        {
                                            formula.Parameter.Valid = false;
                                        }
                                        else
                                        {
                                            formula.Parameter.Valid = true;
                                        }
                                    }
                                    else if (reader.Name == "speed")
                                    {
                                        formula.Parameter.Speed = (Parameter.SampleSpeed)Convert.ToInt32(reader.ReadString());
                                    }
                                    else if (reader.Name == "type")
                                    {
                                        formula.Parameter.Source.type = (DataSourceType)Convert.ToInt32(reader.ReadString());
                                    }
                                    else if (reader.Name == "mode")
                                    {
                                        formula.Parameter.Source.mode = Convert.ToByte(reader.ReadString());
                                    }
                                    else if (reader.Name == "id")
                                    {
                                        formula.Parameter.Source.id = Convert.ToUInt16(reader.ReadString());
                                    }
                                    else if (reader.Name == "sub_id")
                                    {
                                        formula.Parameter.Source.subId = Convert.ToUInt16(reader.ReadString());
                                    }
                                }
                                else if (reader.NodeType == XmlNodeType.EndElement)
                                {
                                    if (reader.Name == "formula_app_info")
                                    {
                                        break;
                                    }
                                }
                            }
                            header.FormulaCollection.Add(formula);
                        }
                        else if (reader.Name == "parameter")
                        {
                            // A top-level parameter is read up to its own end tag and added to
                            // ParameterCollection in file order.
                            Parameter p = new Parameter();
                            while(reader.Read())
                            {
                                if (reader.NodeType == XmlNodeType.Element)
                                {
                                    if (reader.Name == "valid")
                                    {
                                        if (reader.ReadString()[0] == '0')
                                        {
                                            p.Valid = false;
                                        }
                                        else
                                        {
                                            p.Valid = true;
                                        }
                                    }
                                    else if (reader.Name == "speed")
                                    {
                                        p.Speed = (Parameter.SampleSpeed)Convert.ToInt32(reader.ReadString());
                                    }
                                    else if (reader.Name == "type")
                                    {
                                        p.Source.type = (DataSourceType)Convert.ToInt32(reader.ReadString());
                                    }
                                    else if (reader.Name == "mode")
                                    {
                                        p.Source.mode = Convert.ToByte(reader.ReadString());
                                    }
                                    else if (reader.Name == "id")
                                    {
                                        p.Source.id = Convert.ToUInt16(reader.ReadString());
                                    }
                                    else if (reader.Name == "sub_id")
                                    {
                                        p.Source.subId = Convert.ToUInt16(reader.ReadString());
                                    }
                                }
                                else if (reader.NodeType == XmlNodeType.EndElement)
                                {
                                    if (reader.Name == "parameter")
                                    {
                                        break;
                                    }
                                }
                            }
                            header.ParameterCollection.Add(p);
                        }
					}
				}
			}
			catch(XmlException)
			{
				MessageBox.Show("Cannot open file. The file format is not recognized or the file was stored in an older format that is no longer readable by the software.", "Read File Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                header = null;
			}
			catch(OutOfMemoryException)
			{
				MessageBox.Show("System is out of memory. The file was too large.", "Read File Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				_playbackData.Clear();
                header = null;
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message, "Read File Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                header = null;
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
			}
            // Only a successfully read header replaces the formulas that
            // SupportedFormulas.LiveDataFile uses, so each such call changes that shared setting.
            if (header != null)
            {
                SupportedFormulas.LiveDataFile.FormulaCollection = header.FormulaCollection;
            }
			return header;
		}

		/// <summary>
		/// Writes header and samples as the file ReadFile, ReadHeader, MergeFiles and WriteHeader
		/// read: the live_data root, the header, then one element a line ("l" a sample, "a" the
		/// x, y and z accelerometer samples of one time, "g" a GPS sentence) and the closing tag.
		/// The written samples become the recorder's data, then FileChanged is raised.
		/// </summary>
		public void WriteFile(PdbReader.LiveDataAppInfo header, LiveDataCollection data)
		{
			XmlTextWriter writer = null;
			try
			{
				// Creates or overwrites this.FileName; the null encoding gives UTF-8 output.
				writer = new XmlTextWriter(this.FileName, null);
				writer.Formatting = Formatting.Indented;
				writer.WriteStartDocument();
				writer.WriteStartElement("live_data");
				// WriteHeader opens and closes the header element itself, leaving live_data open
				// for the sample elements.
				WriteHeader(header, writer);
				// xyz holds the latest accelerometer sample per axis, and id % 3 keeps the index
				// in range. Example: ids 0, 1 and 2 at 1200 ms give one "a" element with r 1200; a
				// z sample seen before any x or y is skipped, and r always comes from the z
				// sample.
				LiveData[] xyz = new LiveData[3];
				foreach (LiveData d in data)
				{
					if (d.dataSource.type == DataSourceType.ACCEL)
					{
						// ReadFile splits one "a" back into ids 0, 1 and 2, so it is written when
						// the z sample arrives.
						xyz[d.dataSource.id % 3] = d;
						if (d.dataSource.id != 2 || xyz[0] == null || xyz[1] == null)
						{
							continue;
						}
						writer.WriteStartElement("a");
						writer.WriteAttributeString("r", d.recvTime.ToString());
						writer.WriteAttributeString("x", xyz[0].valueStr);
						writer.WriteAttributeString("y", xyz[1].valueStr);
						writer.WriteAttributeString("z", xyz[2].valueStr);
					}
					else if (d.dataSource.type == DataSourceType.GPS)
					{
						// Latitude (id 0) and longitude (id 1) come from one sentence.
						if (d.dataSource.id == 1)
						{
							continue;
						}
						// The latitude sample supplies the "g" element: its time as r and its
						// valueStr as s.
						writer.WriteStartElement("g");
						writer.WriteAttributeString("r", d.recvTime.ToString());
						writer.WriteAttributeString("s", d.valueStr);
					}
					else
					{
						writer.WriteStartElement("l");
						writer.WriteAttributeString("r", d.recvTime.ToString());
						writer.WriteAttributeString("v", d.valueStr);
						// Numbers are written as plain integers and the metric flag through
						// XmlConvert, the forms ReadFile parses back with XmlConvert.
						writer.WriteAttributeString("o", d.dataSource.mode.ToString());
						writer.WriteAttributeString("i", d.dataSource.id.ToString());
						writer.WriteAttributeString("s", d.dataSource.subId.ToString());
						writer.WriteAttributeString("t", Convert.ToInt32(d.dataSource.type).ToString());
						writer.WriteAttributeString("m", XmlConvert.ToString(d.metric));
					}
					// Closes whichever element the branch opened; the continue paths for held-back
					// axes and longitude opened none and skip this.
					writer.WriteEndElement();
				}
				// Closes live_data; WriteEndDocument then ends the document.
				writer.WriteEndElement();
				writer.WriteEndDocument();
			}
			catch(Exception e)
			{
				// A write error is only shown; the method still goes on to adopt data and raise
				// FileChanged.
				MessageBox.Show(e.Message, "Save File Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally
			{
				if (writer != null)
				{
					writer.Close();
				}
			}
			// The passed collection itself becomes the recorder's data: Stop passes _playbackData,
			// so nothing changes, while Create passes a new empty collection and so empties the
			// recorder.
			_playbackData = data;
			FireFileChanged();
		}

		/// <summary>
		/// Replaces only the header of the current file and keeps its samples. It also stores
		/// header as _recordedLiveDataAppInfo, so that is what a later Stop writes after a
		/// recording.
		/// </summary>
		public void WriteHeader(PdbReader.LiveDataAppInfo header)
		{
			_recordedLiveDataAppInfo = header;
			XmlTextWriter header_writer = null;
			try
			{
				// Saving file takes place in two stages.
				// 1. Write the Header file to temp location.
				// 2. Copy the contents from the file to the end of the Header file.
				// Copy completes the header file.

				string file  = MainApp.ApplicationDataDir() + "lorralia_tempfile";
				// Deleted first so the writer starts from an empty file.
				if (File.Exists(file))
				{
					File.Delete(file);
				}
				header_writer = new XmlTextWriter(file, null);
				header_writer.Formatting = Formatting.Indented;
				header_writer.WriteStartDocument();
				// Written raw so the live_data root stays open. The closing tag is expected to
				// come from the data part copied from the old file. The writer starts the header
				// on a new line itself; an empty line there would end Merge Files' copy of it.
				header_writer.WriteRaw("\r\n<live_data>");
				WriteHeader(_recordedLiveDataAppInfo, header_writer);
				// The writer did not open the raw root, so WriteEndDocument leaves it open; header
				// and live_data_app_info were already closed by the private WriteHeader.
				header_writer.WriteEndDocument();
				header_writer.Flush();
				// Closing here releases the temp file before File.AppendText opens it again.
				header_writer.Close();

				StreamWriter tempFile = File.AppendText(file);
				StreamReader dataFile = File.OpenText(this.FileName);

				string line;
				bool headerComplete = false;
				// Lines up to and including the one holding </header> are dropped, and every later
				// line, including the closing live_data tag that WriteFile wrote, is appended. If
				// no such line exists, nothing is appended.
				while ((line=dataFile.ReadLine ()) != null)
				{
					if (!headerComplete)
					{
						if (line.IndexOf("</header>") >= 0)
						{
							headerComplete = true;
							// Ends the new header's last line so the first copied line starts on a
							// line of its own.
							tempFile.Write("\r\n");
						}
					}
					else
					{
						tempFile.WriteLine(line);
					}
				}
				tempFile.Close();
				dataFile.Close();
				// Only after both streams are closed does the temp file overwrite this.FileName,
				// and then it is removed.
				File.Copy(file, this.FileName, true);
				File.Delete(file);
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message, "Save File Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally
			{
				if (header_writer != null)
				{
					header_writer.Close();
				}
			}
		}

		/// <summary>
		/// Writes the header element that ReadHeader parses: constant file_type, version, software
		/// and platform entries, then live_data_app_info with the vehicle fields, one parameter
		/// element per parameter and one formula_app_info per formula, each formula holding its own
		/// nested parameter. Enums and booleans are written as integers, so valid is "0" or "1". It
		/// closes live_data_app_info and header and leaves the caller's root open.
		/// </summary>
		private void WriteHeader(PdbReader.LiveDataAppInfo header, XmlTextWriter writer)
		{
			writer.WriteStartElement("header");
			writer.WriteElementString("file_type", "live_data");
			writer.WriteElementString("file_version", "1");
			writer.WriteElementString("sw_ver", "10.0.1");
			writer.WriteElementString("platform", "windows");
			writer.WriteStartElement("live_data_app_info");
			writer.WriteElementString("fuel_trim_parse_mode", Convert.ToInt32(header.FuelTrimParseMode).ToString());
			writer.WriteElementString("make", header.Make);
			writer.WriteElementString("vin", header.VIN);
			writer.WriteElementString("year", header.Year);
			writer.WriteElementString("note", header.Note);
			writer.WriteElementString("vehicle_make", Convert.ToInt32(header.VehicleMake).ToString());
			writer.WriteElementString("interface_type", Convert.ToInt32(header.InterfaceType).ToString());
            foreach (Parameter source in header.ParameterCollection)
            {
                writer.WriteStartElement("parameter");
                writer.WriteElementString("valid", Convert.ToInt32(source.Valid).ToString());
                writer.WriteElementString("speed", Convert.ToInt32(source.Speed).ToString());
                writer.WriteElementString("type", Convert.ToInt32(source.Source.type).ToString());
                writer.WriteElementString("mode", source.Source.mode.ToString());
                writer.WriteElementString("id", source.Source.id.ToString());
                writer.WriteElementString("sub_id", source.Source.subId.ToString());
                writer.WriteEndElement();
            }
            foreach (Formula formula in header.FormulaCollection)
            {
                writer.WriteStartElement("formula_app_info");
                writer.WriteElementString("name", formula.Name);
                writer.WriteElementString("units", formula.Units);
                writer.WriteElementString("scale", formula.Scale.ToString());
                writer.WriteElementString("offset", formula.Offset.ToString());
                writer.WriteElementString("min", formula.Min);
                writer.WriteElementString("max", formula.Max);
                writer.WriteStartElement("parameter");
                writer.WriteElementString("valid", Convert.ToInt32(formula.Parameter.Valid).ToString());
                writer.WriteElementString("speed", Convert.ToInt32(formula.Parameter.Speed).ToString());
                writer.WriteElementString("type", Convert.ToInt32(formula.Parameter.Source.type).ToString());
                writer.WriteElementString("mode", formula.Parameter.Source.mode.ToString());
                writer.WriteElementString("id", formula.Parameter.Source.id.ToString());
                writer.WriteElementString("sub_id", formula.Parameter.Source.subId.ToString());
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
			writer.WriteEndElement();
			writer.WriteEndElement();
		}

        /// <summary>
        /// Returns true only once the recorder is subscribed and in RECORD mode. It refuses with a
        /// message when not connected, when no file exists under FileName, when already recording,
        /// or when the user declines to overwrite; the missing-file and declined paths also raise
        /// ModeChanged with the unchanged mode.
        /// </summary>
        public bool Record(ParameterCollection parameters)
		{
            if (!MainApp.Connected)
            {
                MessageBox.Show("Not conneted to a vehicle. Before recording, connect to a vehicle by selecting the File | Connect menu option.", "Not Connected To Vehicle", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
			if (!File.Exists(this.FileName))
			{
				MessageBox.Show("Please open a Live Data file first before selecting Record.", "File Not Selected", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                if (ModeChanged != null)
                {
                    ModeChanged(_mode);
                }
                return false;
			}
			if (_mode == Mode.RECORD)
			{
				MessageBox.Show("Record is already in progress.", "Record In Progress", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			if (_mode == Mode.PLAY)
			{
				// Only the thread is stopped; _mode stays PLAY until RECORD is set below, so a
				// declined overwrite leaves it PLAY with playback halted.
				_playbackThread.Stop();
			}
			// ReadFile is non-null whenever the file parses, even with no samples, so any readable
			// file prompts and an empty or unreadable one does not. The call also replaces
			// _playbackData and the GPS positions with the file's contents.
			if (this.ReadFile(this.FileName) != null)
			{
				DialogResult result  = MessageBox.Show("Do you want to overwrite the existing recorded data in file " + this.FileName + "?", "File Overwrite", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
				if (result == DialogResult.No)
				{
					if (ModeChanged != null)
					{
						ModeChanged(_mode);
					}
					return false;
				}
			}
			// Make, Year, VIN and Note are not set here and keep whatever the stored header held.
			_recordedLiveDataAppInfo.ParameterCollection = parameters;
			_recordedLiveDataAppInfo.FuelTrimParseMode = AutoDetect.GetFuelTrimParseMode();
			_recordedLiveDataAppInfo.VehicleMake = Vehicle.VehicleMake;
			_recordedLiveDataAppInfo.InterfaceType = SIO.Instance().CurrentInterface;
			_dataSources.Clear();
            MainApp.GoogleEarth.GpsPositionCollection.Clear();
			foreach (Parameter p in parameters)
			{
				_dataSources.Add(p.Source);
			}
			_mode = Mode.RECORD;
			if (ModeChanged != null)
			{
				ModeChanged(_mode);
			}
            // Sampling is off while the display is reset, the old samples cleared and the handler
            // attached, and only then switched back on, so new samples arrive after all three
            // steps.
            MessageHandler.SamplingEnable = false;
			LiveDataControlBase.FireResetDisplayedData();
			_playbackData.Clear();
			// The RECORD check above keeps this from being attached twice; Stop, Play and LiveData
			// detach it.
			LiveDataManager.ParsedLiveData += new LiveDataManager.ParsedLiveDataEventHandler(this.OnParsedLiveData);
            MessageHandler.SamplingEnable = true;
			return true;
		}

		/// <summary>
		/// Runs the same steps from any mode: stops the playback thread, detaches the recording
		/// handler (removing one that is not attached has no effect), saves the samples only when
		/// leaving RECORD with the file still present, and sets STOP. Sampling is left off.
		/// </summary>
		public void Stop()
		{
			_playbackThread.Stop();
			LiveDataManager.ParsedLiveData -= new LiveDataManager.ParsedLiveDataEventHandler(this.OnParsedLiveData);
			if (this._mode == Mode.RECORD && File.Exists(this.FileName))
			{
				// WriteFile raises FileChanged and keeps _playbackData as the recorder's data, so
				// a later Play uses it without rereading the file.
				WriteFile(_recordedLiveDataAppInfo, _playbackData);
			}
			_mode = Mode.STOP;
			if (ModeChanged != null)
			{
				FormSafeCallback.Invoke(ModeChanged, _mode);
			}
            MessageHandler.SamplingEnable = false;
        }

		/// <summary>
		/// Refuses while recording or without a file. Samples already in _playbackData, for
		/// instance from a recording just stopped, are played as they are; the file is read only
		/// when the list is empty.
		/// </summary>
		public bool Play()
		{
			if (_mode == Mode.RECORD)
			{
				MessageBox.Show("Record is already in progress.", "Record In Progress", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
			}
			if (!File.Exists(this.FileName))
			{
				MessageBox.Show("Please open a Live Data file first before selecting Play.", "File Not Selected", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                if (ModeChanged != null)
                {
                    ModeChanged(_mode);
                }
                return false;
			}
			if (_playbackData == null || _playbackData.Count == 0)
			{
                // ReadFile leaves _playbackData empty rather than null on failure, so the count
                // test below also works after an error.
                this.ReadFile(this.FileName);
                if (_playbackData.Count == 0)
				{
                    MessageBox.Show("No recorded data within the Live Data file. Record data first before selecting Play.", "No Recorded Data", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    if (ModeChanged != null)
                    {
                        ModeChanged(_mode);
                    }
                    return false;
				}
			}
			_mode = Mode.PLAY;
			if (ModeChanged != null)
			{
				ModeChanged(_mode);
			}
            MessageHandler.SamplingEnable = false;
            LiveDataManager.ParsedLiveData -= new LiveDataManager.ParsedLiveDataEventHandler(this.OnParsedLiveData);
            LiveDataControlBase.FireResetDisplayedData();
            // The fuel trim parse mode saved with the file is applied before playback; if the
            // header cannot be read the current mode stays. ReadHeader also installs the file's
            // formulas.
            PdbReader.LiveDataAppInfo appInfo = this.ReadHeader();
            if (appInfo != null)
            {
                OBD.SetFuelTrimParseMode(appInfo.FuelTrimParseMode);
            }
			_playbackThread.Start(ref _playbackData);
			return true;
		}

		/// <summary>
		/// Returns to live analysis and always returns true. From RECORD it first calls Stop, which
		/// saves the recording and raises ModeChanged with STOP before LIVE is raised here.
		/// Sampling is switched back on and the fuel trim parse mode is again taken from
		/// AutoDetect, replacing the one Play applied from the file.
		/// </summary>
		public bool LiveData()
		{
			if (this.GetMode() == Mode.LIVE)
			{
				return true;
			}
            if (this.GetMode() == Mode.RECORD)
			{
				this.Stop();
			}
			_mode = Mode.LIVE;
			if (ModeChanged != null)
			{
				ModeChanged(_mode);
			}
			_playbackThread.Stop();
			LiveDataControlBase.FireResetDisplayedData();
			LiveDataManager.ParsedLiveData -= new LiveDataManager.ParsedLiveDataEventHandler(this.OnParsedLiveData);
            MessageHandler.SamplingEnable = true;
			OBD.SetFuelTrimParseMode(AutoDetect.GetFuelTrimParseMode());
            return true;
		}

		/// <summary>
		/// Passes straight through to the shared playback thread.
		/// </summary>
		public bool Pause
		{
			get {return _playbackThread.Pause;}
			set {_playbackThread.Pause = value;}
		}

		public Mode GetMode()
		{
			return _mode;
		}

		/// <summary>
		/// Setting a position resets the displayed data first, so values shown before the jump are
		/// not kept beside those replayed after it.
		/// </summary>
		public PlaybackThread.PlaybackPosition PlaybackPosition
		{
			get {return _playbackThread.Position;}
			set
			{
				LiveDataControlBase.FireResetDisplayedData();
				_playbackThread.Position = value;
			}
		}

		/// <summary>
		/// Converts a PDB live data database into a live data file: its stored messages are fed one
		/// by one to a private OBD parser, whose ParsedDataLiveData event appends each parsed
		/// sample to a fresh _playbackData, and the result is written under destFileName with the
		/// PDB's app info as header. Errors are shown as a message, and the method returns true in
		/// every case.
		/// </summary>
		public bool ImportPDB(string srcFileName, string destFileName)
		{
			OBD obdPDB = new OBD();
			try
			{
				_playbackData = new LiveDataCollection();

				PdbReader.LiveDataDb pdb = new PdbReader.LiveDataDb();
				PdbReader.Db.DatabaseHdrType header = new PdbReader.Db.DatabaseHdrType();
				pdb.GetHeader(srcFileName, header);
				PdbReader.LiveDataAppInfo appInfo = new PdbReader.LiveDataAppInfo();
				pdb.GetAppInfo(srcFileName, appInfo);

				AdapterFrameInCollection pdbMessages = new AdapterFrameInCollection();
				pdb.GetMessages(srcFileName, pdbMessages);
				obdPDB.ParsedDataLiveData += new OBD.ParsedDataLiveDataEventHandler(OBD_ParsedDataLiveData);
				uint i = 0;
				foreach (AdapterFrameIn m in pdbMessages)
				{
					// Each message is stamped with its position in place of a time, so the parser
					// sees recvTime 1 for the first message, 2 for the second and so on.
					m.recvTime = ++i;
					obdPDB.ParseData(m);
				}

				// Named without raising FileChanged: listeners would read the file before it is written.
				base.Create(destFileName);
				WriteFile(appInfo, _playbackData);
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message, "Export CSV Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally
			{
				// The handler is removed and the parser disposed even when the import failed.
				obdPDB.ParsedDataLiveData -= new OBD.ParsedDataLiveDataEventHandler(OBD_ParsedDataLiveData);
				obdPDB.Dispose();
			}
            return true;
		}

		/// <summary>
		/// Attached only during ImportPDB, where it collects the parser's samples in order.
		/// </summary>
		private void OBD_ParsedDataLiveData(LiveData data)
		{
			_playbackData.Add(data);
		}

		/// <summary>
		/// Writes one tab-separated UTF-16 line per exportable sample of the current
		/// LiveDataCollection, in collection order: sample number, name, time since the first
		/// sample, metric value and units, and the English value and units where LiveDataInfo marks
		/// them valid. The header comes from ReadHeader, so FileName must name the file the samples
		/// belong to; a null header throws and is shown as an error.
		/// </summary>
		public void ExportSinglePointRowCSV(string file)
		{
			StreamWriter sw = null;
			try
			{
				UnicodeEncoding unicode = new UnicodeEncoding();
				sw = new StreamWriter(file, false, unicode);

                PdbReader.LiveDataAppInfo header = ReadHeader();

				// This line and the column titles end with a bare carriage return, the sample
				// lines with carriage return and line feed.
				sw.Write(header.Name + "\t" + header.Make + "\t" + header.Year + "\t" + header.VIN + "\t" + header.Note + "\r");
				sw.Write("Sample\tName\tSample Time\tValue Metric\tUnits Metric\tValue English\tUnits English\r");
				LiveDataInfo info = new LiveDataInfo();
				LiveDataCollection playbackData = this.LiveDataCollection;
				int count = 0;
				foreach (LiveData d in playbackData)
				{
					bool bSupported = false;
                    // A sample qualifies when its source matches a header parameter; GPS samples
                    // qualify too, but only when the header has at least one parameter, since the
                    // test sits inside this loop.
                    foreach (Parameter p in header.ParameterCollection)
                    {
                        if (d.dataSource == p.Source || d.dataSource.type == DataSourceType.GPS)
						{
							bSupported = true;
							break;
						}
					}
					if (!bSupported)
					{
						continue;
					}
					// Samples whose source LiveDataInfo cannot describe are skipped and not
					// counted.
					if (info.Create(d.dataSource, header.VehicleMake, header.InterfaceType) == false)
					{
						continue;
					}
					sw.Write(count.ToString() + "\t");
					sw.Write(info.name + "\t");
					// Time is measured from the first sample in the collection, exported or not:
					// first at 1000 ms and this one at 3500 ms give 2.5, written in the current
					// culture.
					double time = (double)(d.recvTime - ((LiveData)playbackData[0]).recvTime) / 1000;
					sw.Write(time + "\t");
					// valueStr is read back from d after the call, so the conversion changes the
					// shared sample itself, which is left in English units whenever the English
					// column is written.
					d.ToMetric();
					sw.Write(d.valueStr + "\t");
					sw.Write(info.metric.units);
					if (info.english.valid)
					{
						d.ToEnglish();
						sw.Write("\t" + d.valueStr + "\t");
						sw.Write(info.english.units);
					}
					sw.Write("\r\n");
					count++;
				}
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message, "Export CSV Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally
			{
				if (sw != null)
				{
					sw.Close();
				}
			}
		}

        /// <summary>
        /// Maps the twelve OBD data sources accepted by IsDataSourceSupported to the column names
        /// of the comma-separated export; every other source is rejected.
        /// </summary>
        private class ExportCol
        {
            public string Name;
            private DataSource dataSource;
            public static bool IsDataSourceSupported(DataSource d)
            {
                if (d.type == DataSourceType.OBD)
                {
                    switch (d.id)
                    {
                        case (uint)SIO.PID.HS_CO_OBD.COOLANT: // 5
                        case (uint)SIO.PID.HS_CO_OBD.FUEL_PRESSURE: // 10
                        case (uint)SIO.PID.HS_CO_OBD.MAP: // 11
                        case (uint)SIO.PID.HS_CO_OBD.ENGINE_RPM: // 12
                        case (uint)SIO.PID.HS_CO_OBD.VEHICLE_SPEED: // 13
                        case (uint)SIO.PID.HS_CO_OBD.O2S1: // 20
                        case (uint)SIO.PID.HS_CO_OBD.O2S2: // 21
                        case (uint)SIO.PID.HS_CO_OBD.IAT: // 15
                        case (uint)SIO.PID.HS_CO_OBD.MAF_AIR_FLOW_RATE: // 16
                        case (uint)SIO.PID.HS_CO_OBD.THROTTLE_POS: // 17
                        case (uint)SIO.PID.HS_CO_OBD.O2S1_WR: // 36
                        case (uint)SIO.PID.HS_CO_OBD.O2S2_WR: // 37
                            return true;
                        default:
                            return false;
                    }
                }
                return false;
            }
            public DataSource Source
            {
                get {return dataSource;}
                set
                {
                    // An unsupported source is ignored, leaving Source and Name as they were.
                    if(!IsDataSourceSupported(value))
                    {
                        return;
                    }
                    dataSource = value;
                    if (dataSource.type == DataSourceType.OBD)
                    {
                        switch (dataSource.id)
                        {
                            case (uint)SIO.PID.HS_CO_OBD.COOLANT: // 5
                                Name = "coolant_temp";
                                break;
                            case (uint)SIO.PID.HS_CO_OBD.FUEL_PRESSURE: // 10
                                Name = "fuel_pressure";
                                break;
                            case (uint)SIO.PID.HS_CO_OBD.MAP: // 11
                                Name = "manifold_pressure";
                                break;
                            case (uint)SIO.PID.HS_CO_OBD.ENGINE_RPM: // 12
                                Name = "rpm";
                                break;
                            case (uint)SIO.PID.HS_CO_OBD.VEHICLE_SPEED: // 13
                                Name = "speed_mph";
                                break;
                            case (uint)SIO.PID.HS_CO_OBD.IAT: // 15
                                Name = "air_temp";
                                break;
                            case (uint)SIO.PID.HS_CO_OBD.MAF_AIR_FLOW_RATE: // 16
                                Name = "mass_air";
                                break;
                            case (uint)SIO.PID.HS_CO_OBD.THROTTLE_POS: // 17
                                Name = "throttle_position";
                                break;
                            case (uint)SIO.PID.HS_CO_OBD.O2S1: // 20
                                Name = "o2_1";
                                break;
                            case (uint)SIO.PID.HS_CO_OBD.O2S2: // 21
                                Name = "o2_2";
                                break;
                            case (uint)SIO.PID.HS_CO_OBD.O2S1_WR: // 36
                                Name = "wide_o2_1";
                                break;
                            case (uint)SIO.PID.HS_CO_OBD.O2S2_WR: // 37
                                Name = "wide_o2_2";
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Typed list of ExportCol over CollectionBase's inner list.
        /// </summary>
        private class ExportColCollection : CollectionBase
        {
            public int Add(ExportCol data)
            {
                return this.List.Add(data);
            }
            public ExportCol this[ int idx ]  
            {
                get  {return (ExportCol)List[idx];}
                set{List[idx] = value;}
            }
        }

        /// <summary>
        /// Writes a tab-separated UTF-16 table with time and GPS columns plus one column per header
        /// parameter, and one row per group of samples. Samples gather in prevData until a source
        /// repeats; that repeat closes the group and writes a row, each column taken from the
        /// group, else from the last value seen in earlier groups, else left empty. Example with
        /// sources A, B, A: the second A writes a row holding the first A and B, then starts a new
        /// group with itself.
        /// </summary>
        public void ExportMultiPointRowCSV(string file)
        {
            StreamWriter sw = null;
            try
            {
                // The empty name gives the invariant culture, so times and coordinates use a dot
                // as the decimal mark.
                System.Globalization.CultureInfo invInfo = new System.Globalization.CultureInfo("");
                UnicodeEncoding unicode = new UnicodeEncoding();
                sw = new StreamWriter(file, false, unicode);

                PdbReader.LiveDataAppInfo header = ReadHeader();
                // An empty parameter list is reported, but the export continues and writes only
                // the title lines.
                if (header.ParameterCollection.Count == 0)
                {
                    MessageBox.Show("No exportable data found within the file.", "Export CSV Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                sw.Write(header.Name + "\t" + header.Make + "\t" + header.Year + "\t" + header.VIN + "\t" + header.Note + "\r\n");
                sw.Write("Sample Time");
                sw.Write("\tPosition Latitude");
                sw.Write("\tPosition Longitude");
                sw.Write("\tHeading");
                sw.Write("\tGPS Time");
                foreach (Parameter p in header.ParameterCollection)
                {
                    LiveDataInfo info = new LiveDataInfo();
                    info.Create(p.Source, header.VehicleMake, header.InterfaceType);
                    sw.Write("\t" + info.name);
                }
                sw.Write("\r\n");
                LiveDataCollection playbackData = this.LiveDataCollection;
                int count = 0;
                LiveDataCollection prevData = new LiveDataCollection();
                LiveDataCollection lastKnownData = new LiveDataCollection();
                foreach (LiveData d in playbackData)
                {
                    bool bSupported = false;
                    foreach (Parameter p in header.ParameterCollection)
                    {
                        // Only samples whose source matches a header parameter take part; GPS
                        // samples do only if a parameter names a GPS source, and the position
                        // columns come from MainApp.GoogleEarth instead.
                        if (d.dataSource == p.Source)
                        {
                            bSupported = true;
                            break;
                        }
                    }
                    if (!bSupported)
                    {
                        continue;
                    }
                    bool bSame = false;
                    foreach (LiveData pd in prevData)
                    {
                        if (pd.dataSource == d.dataSource)
                        {
                            bSame = true;
                            break;
                        }
                    }
                    if (!bSame)
                    {
                        d.ToEnglish();
                        prevData.Add(d);
                        continue;
                    }
                    // The row's time and position come from the sample that closes the group, not
                    // from the group's own samples. The lookup uses absolute seconds, matching the
                    // seconds ReadFile passed to MainApp.GoogleEarth.Add.
                    double time = (double)d.recvTime / 1000;
                    GE.GpsPosition position = MainApp.GoogleEarth.GetPosition(time);
                    string latitude = "";
                    string longitude = "";
                    string heading = "";
                    string gpsDateTime = "";
                    if (position != null)
                    {
                        latitude = position.latitude.ToString(invInfo);
                        longitude = position.longitude.ToString(invInfo);
                        heading = position.heading.ToString(invInfo);
                        gpsDateTime = position.gpsDateTime.ToString(invInfo);
                    }
                    // The written time is relative to the first sample in the collection.
                    time = (double)(d.recvTime - ((LiveData)playbackData[0]).recvTime) / 1000;
                    sw.Write(time.ToString(invInfo) + "\t");
                    sw.Write(latitude + "\t");
                    sw.Write(longitude + "\t");
                    sw.Write(heading + "\t");
                    sw.Write(gpsDateTime);
                    foreach (Parameter p in header.ParameterCollection)
                    {
                        bool bFound = false;
                        foreach (LiveData pd in prevData)
                        {
                            if (pd.dataSource == p.Source)
                            {
                                // Each value is converted in place to the unit chosen in the
                                // options as it is written, whatever ToEnglish did when the sample
                                // joined the group.
                                if (MainApp.Options.Metric)
                                {
                                    pd.ToMetric();
                                }
                                else
                                {
                                    pd.ToEnglish();
                                }
                                sw.Write("\t" + pd.valueStr);
                                bFound = true;
                                break;
                            }
                        }
                        if (!bFound)
                        {
                            foreach (LiveData pd in lastKnownData)
                            {
                                if (pd.dataSource == p.Source)
                                {
                                    if (MainApp.Options.Metric)
                                    {
                                        pd.ToMetric();
                                    }
                                    else
                                    {
                                        pd.ToEnglish();
                                    }
                                    sw.Write("\t" + pd.valueStr);
                                    bFound = true;
                                    break;
                                }
                            }
                        }
                        if (!bFound)
                        {
                            sw.Write("\t");
                        }
                    }
                    sw.Write("\r\n");
                    count++;

                    // Each source of the finished group replaces its older entry in lastKnownData;
                    // the break right after RemoveAt ends the enumeration of lastKnownData before
                    // the changed list is stepped again.
                    foreach (LiveData pd in prevData)
                    {
                        foreach (LiveData ld in lastKnownData)
                        {
                            if(ld.dataSource != pd.dataSource)
                            {
                                continue;
                            }
                            lastKnownData.RemoveAt(lastKnownData.IndexOf(ld));
                            break;
                        }
                        lastKnownData.Add(pd);
                    }
                    // The closing sample starts the next group.
                    prevData.Clear();
                    prevData.Add(d);
                }
            }
            catch(Exception e)
            {
                MessageBox.Show(e.Message, "Export CSV Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                if (sw != null)
                {
                    sw.Close();
                }
            }
        }

		/// <summary>
		/// Writes an ASCII comma-separated table in the same grouped form as
		/// ExportMultiPointRowCSV, but with latitude and longitude only and with columns limited to
		/// header parameters that ExportCol supports, named by ExportCol. All values are in English
		/// units.
		/// </summary>
		public void ExportTrackVisionCSV(string file)
		{
			StreamWriter sw = null;
			try
			{
                System.Globalization.CultureInfo invInfo = new System.Globalization.CultureInfo("");
                ASCIIEncoding ascii  = new ASCIIEncoding();
				sw = new StreamWriter(file, false, ascii);

                PdbReader.LiveDataAppInfo header = ReadHeader();

                ExportColCollection exportCols = new ExportColCollection();
                foreach (Parameter p in header.ParameterCollection)
                {
                    if (ExportCol.IsDataSourceSupported(p.Source))
                    {
                        ExportCol e = new ExportCol();
                        e.Source = p.Source;
                        exportCols.Add(e);
                    }
                }
                // With no supported columns it warns and goes on, but no sample can qualify, so
                // only the title lines are written.
                if (exportCols.Count == 0)
                {
                    MessageBox.Show("No TrackVision compatible data found within the file.", "Export CSV Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                sw.Write(header.Name + "," + header.Make + "," + header.Year + "," + header.VIN + "," + header.Note + "\r\n");
                sw.Write("sample_time,position_latitude,position_longitude");
                foreach (ExportCol d in exportCols)
                {
                    sw.Write("," + d.Name);
                }
                sw.Write("\r\n");
                // Unlike the other exports this rereads the file, which replaces the recorder's
                // samples and GPS positions with the file's contents; if the read fails, the null
                // result makes the loop throw and the error is shown.
                LiveDataCollection playbackData = this.ReadFile(FileName);
				int count = 0;
                LiveDataCollection prevData = new LiveDataCollection();
                LiveDataCollection lastKnownData = new LiveDataCollection();
                foreach (LiveData d in playbackData)
				{
					bool bSupported = false;
					foreach (Parameter p in header.ParameterCollection)
					{
                        if (d.dataSource == p.Source && ExportCol.IsDataSourceSupported(d.dataSource))
                        {
                            bSupported = true;
                            break;
                        }
					}
					if (!bSupported)
					{
						continue;
					}
					bool bSame = false;
					foreach (LiveData pd in prevData)
					{
						if (pd.dataSource == d.dataSource)
						{
							bSame = true;
							break;
						}
					}
					if (!bSame)
					{
						// Values are turned to English once, as each sample joins a group, and
						// written without further conversion.
						d.ToEnglish();
						prevData.Add(d);
						continue;
					}
					double time = (double)d.recvTime / 1000;
					GE.GpsPosition position = MainApp.GoogleEarth.GetPosition(time);
					string latitude = "";
					string longitude = "";
					if (position != null)
					{
                        latitude = position.latitude.ToString(invInfo);
                        longitude = position.longitude.ToString(invInfo);
					}
					time = (double)(d.recvTime - ((LiveData)playbackData[0]).recvTime) / 1000;
                    sw.Write(time.ToString(invInfo) + ",");
                    sw.Write(latitude + ",");
                    sw.Write(longitude);
                    foreach (ExportCol p in exportCols)
					{
						bool bFound = false;
						foreach (LiveData pd in prevData)
						{
							// Columns are matched through ExportCol.Source, which was set from the
							// header parameter.
							if (pd.dataSource == p.Source)
							{
								sw.Write("," + pd.valueStr);
								bFound = true;
								break;
							}
						}
						if (!bFound)
						{
							foreach (LiveData pd in lastKnownData)
							{
								if (pd.dataSource == p.Source)
								{
									sw.Write("," + pd.valueStr);
									bFound = true;
									break;
								}
							}
						}
						if (!bFound)
						{
							sw.Write(",");
						}
					}
					sw.Write("\r\n");
					count++;

					foreach (LiveData pd in prevData)
					{
						foreach (LiveData ld in lastKnownData)
						{
							if(ld.dataSource != pd.dataSource)
							{
								continue;
							}
							lastKnownData.RemoveAt(lastKnownData.IndexOf(ld));
							break;
						}
						lastKnownData.Add(pd);
					}
					prevData.Clear();
					// The sample that opens the new group is converted here, since the earlier
					// ToEnglish branch is not reached for it.
					d.ToEnglish();
					prevData.Add(d);
				}
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message, "Export CSV Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally
			{
				if (sw != null)
				{
					sw.Close();
				}
			}
		}

		/// <summary>
		/// Attached only between Record and Stop, Play or LiveData; appends each parsed sample in
		/// arrival order.
		/// </summary>
		private void OnParsedLiveData(LiveData data)
		{
			_playbackData.Add(data);
		}

		/// <summary>
		/// Forwards the thread's progress through FormSafeCallback, only when someone listens.
		/// </summary>
		private void PercentPlaybackChangedFromPlaybackThread(PlaybackThread.PlaybackPosition pos)
		{
			if (PercentPlaybackChanged != null)
			{
				FormSafeCallback.Invoke(PercentPlaybackChanged, pos);
			}
		}

		/// <summary>
		/// Stop runs before PlaybackComplete is raised, so listeners already see STOP; when the
		/// mode was PLAY, Stop writes nothing.
		/// </summary>
		private void PlaybackCompleteFromPlaybackThread()
		{
			this.Stop();
			if (PlaybackComplete != null)
			{
				FormSafeCallback.Invoke(PlaybackComplete);
			}
		}
	}
}
