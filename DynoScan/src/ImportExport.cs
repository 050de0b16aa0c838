/*
 * Imports Palm PDB databases into the app's own recorder files, exports recorder or PDB files to
 * CSV, and merges several live data files into one, each driven by open and save dialogs. Import
 * and export read the PDB header first and use its type to pick the save filter, the recorder that
 * does the work and the header checks. Merging copies the first selected file to the output, then
 * rebuilds the output through a temporary file once per further input. LineGraph is a control that
 * hands painting, resizing and marker placement to a shared graph object bound to its window
 * handle.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using PdbReader;

namespace DynoScan
{
	/// <summary>
	/// Holds only static workflows; the empty constructor keeps no state.
	/// </summary>
	public class ImportExport {
		/// <summary>
		/// Picks the CSV layout for .ld sources; TRACK_VISION and MULTI_POINT_ROW also switch the
		/// open dialog to the TrackVision source filter.
		/// </summary>
		public enum ExportType {SINGLE_POINT_ROW, MULTI_POINT_ROW, TRACK_VISION};

		public ImportExport()
		{
		}

		/// <summary>
		/// Header type selects the target: 1 saves as .pt through the power torque recorder, 4 as
		/// .ac through the acceleration recorder, 2 as .ld through the live data recorder.
		/// </summary>
		public static void ImportPDB() {
			OpenFileDialog openFileDialog1 = new OpenFileDialog();
			SaveFileDialog saveFileDialog1 = new SaveFileDialog();

			openFileDialog1.DefaultExt = ".pdb";
			openFileDialog1.Filter = Constants.PalmPdbFileFilter;
			openFileDialog1.Title = DynoScanStrings.Strings.GetString("IDS_OPEN_PALM_PDB_FILE");

			DialogResult result;
			result = openFileDialog1.ShowDialog();

			if (result == DialogResult.OK && openFileDialog1.FileName != "") {
				PdbReader.Db pdbDatabase = new PdbReader.Db();
				Db.DatabaseHdrType pdbHeader = new Db.DatabaseHdrType();

				pdbDatabase.GetHeader(openFileDialog1.FileName, pdbHeader);

				// Any other type warns and returns before header validation, so that message is
				// shown instead of a creator or version error.
				if (pdbHeader.type == 1u) {
					saveFileDialog1.Filter = Constants.PowerTorqueFileFilter;
					saveFileDialog1.DefaultExt = ".pt";
				}
				else if (pdbHeader.type == 4u) {
					saveFileDialog1.Filter = Constants.AccelerationFileFilter;
					saveFileDialog1.DefaultExt = ".ac";
				}
				else if (pdbHeader.type == 2u) {
					saveFileDialog1.Filter = Constants.LiveDataFileFilter;
					saveFileDialog1.DefaultExt = ".ld";
				}
				else {
					MessageBox.Show("This file type cannot be imported.", "Import Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				// Header validation runs only after a known type has set the save filter, and
				// stops the import before the save dialog opens.
				if (!ErrorCheckPdbHeader(pdbHeader)) return;

				saveFileDialog1.Title = DynoScanStrings.Strings.GetString("IDS_SAVE_PALM_PDB_FILE_AS");
				result = saveFileDialog1.ShowDialog();

				if (result == DialogResult.OK && saveFileDialog1.FileName != "") {
					if (pdbHeader.type == 1u) {
						MainApp.PowerTorqueRecorder.ImportPDB(
							openFileDialog1.FileName, saveFileDialog1.FileName);
					}
					if (pdbHeader.type == 4u) {
						MainApp.AccelerationRecorder.ImportPDB(
							openFileDialog1.FileName, saveFileDialog1.FileName);
					}
					// Only the live data import reports success; when it does, the recorder's
					// FileName is pointed at the newly written file.
					if (pdbHeader.type == 2u) {
						if (MainApp.LiveDataRecorder.ImportPDB(
							openFileDialog1.FileName, saveFileDialog1.FileName)) {
							MainApp.LiveDataRecorder.FileName = saveFileDialog1.FileName;
						}
					}
				}
			}
		}

		/// <summary>
		/// The output starts as a copy of the first selected file, and each later file is appended
		/// in FileNames order; the first failed append stops the merge, since AppendFile has
		/// already shown its error.
		/// </summary>
		public static void MergeFiles () {
			try {
				OpenFileDialog openFileDialog = new OpenFileDialog ();
				SaveFileDialog saveFileDialog = new SaveFileDialog ();

				// Initialize and show file open dialog
				openFileDialog.Multiselect = true;
				openFileDialog.DefaultExt = ".ld";
				openFileDialog.Filter = Constants.LiveDataFileFilter;
				openFileDialog.Title = "Merge Input Files";

				// Reopens the dialog until two or more files are chosen; Cancel leaves the method
				// with nothing written.
				while (true) {
					DialogResult result = openFileDialog.ShowDialog ();
					if (result != DialogResult.OK) return;

					if (openFileDialog.FileNames.Length > 1) break;
					MessageBox.Show ("You must select two or more files to merge. Hold the CTRL key and click each file to\nselect multiple files. Or hold the SHIFT key and click a start file, then click an end\nfile to select a range of files.\n\nOrder of selection is important! Select oldest files to newest files. Files are merged in\nthe order listed within the 'File name:' drop down box.", "Merge Files Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}

				// Initialize and show file save as dialog
				saveFileDialog.Title = "Merge Output File";
				saveFileDialog.Filter = Constants.LiveDataFileFilter;

				while (true) {
					DialogResult result = saveFileDialog.ShowDialog ();
					if (result != DialogResult.OK) return;

					if (saveFileDialog.FileName != "") break;
					MessageBox.Show ("Enter a file name for the merge output destination file.", "Merge Files Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}

				// The two-argument File.Copy throws when the destination exists, so any existing
				// output is removed first.
				System.IO.File.Delete (saveFileDialog.FileName);

				Cursor.Current = Cursors.WaitCursor;

				File.Copy (openFileDialog.FileNames [0], saveFileDialog.FileName);

				// The first name is skipped here because the copy above already holds it.
				bool first = true;
				foreach (string fileName in openFileDialog.FileNames) {
					if (first) {
						first = false;
					} else {
						bool rtc = AppendFile (fileName, saveFileDialog.FileName);
						if (!rtc) return;
					}
				}
			} catch (Exception error) {
				Cursor.Current = Cursors.Arrow;
				MessageBox.Show (error.Message, "Merge Files Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			} finally {
				Cursor.Current = Cursors.Arrow;
			}

			// Removes the temporary file AppendFile writes to, in case it was left behind after an
			// exception; errors here are ignored.
			try {
				if (File.Exists ("mergetmp")) File.Delete ("mergetmp");
			} catch (Exception) {
			}
		}

		/// <summary>
		/// Builds "mergetmp" from the output's lines up to its closing live_data tag, then the
		/// input's lines after its header, closes it with the tag and moves it over the output.
		/// Returns false after showing the message when an exception occurs, otherwise true.
		/// </summary>
		private static bool AppendFile (string inputFile, string outputFile) {
			bool rtc = true;
			StreamWriter tempFileW = null;
			StreamReader tempFileR = null;

			try {
				tempFileW = new StreamWriter ("mergetmp", false);
				tempFileR = new StreamReader (outputFile);
				string line;
				bool foundHeaderEnd = false;

				// Stops at the closing tag so it is not written mid-file, or at the first line
				// with no '>', which is taken as the end of the text content. E.g. lines
				// "<live_data>", "<header>", "</header>", "<r/>", "</live_data>" give the first
				// four.
				while ((line = tempFileR.ReadLine ()) != null) {
					if (line.IndexOf ("</live_data>") != -1) break;
					if (line.IndexOf ("</header>") != -1) foundHeaderEnd = true;
					if (line.IndexOf(">") == -1) break;

					tempFileW.WriteLine (line);
				}

				// If we did not find the header then we can't merge these files in ASCII format. In this
				// case, we simply copy the new file over the existing file. This will happen if the storage
				// format is binary.
				if (!foundHeaderEnd) {
					tempFileW.Close ();
					tempFileR.Close ();

					File.Delete (outputFile);
					File.Copy (inputFile, outputFile);
					return true;
				}

				// Reopens the reader on the input file now that the output's body is in the
				// temporary file.
				tempFileR.Close ();
				tempFileR = new StreamReader (inputFile);

				// Skip past the file header
				bool pastHeaderEnd = false;
				bool foundEOFLine = false;
				// Header lines, including the one holding "</header>", are skipped; later lines
				// are copied until one lacks '>' or holds the closing tag, which is copied and
				// ends the loop.
				while ((line = tempFileR.ReadLine ()) != null) {
					if (!pastHeaderEnd) {
						if (line.IndexOf ("</header>") != -1) pastHeaderEnd = true;
						continue;
					}
					if (line.IndexOf(">") == -1) break;

					tempFileW.WriteLine (line);

					if (line.IndexOf ("</live_data>") != -1) {
						foundEOFLine = true;
						break;
					}
				}
				// Closes the document when the input had no closing tag or ended at a non-markup
				// line.
				if (!foundEOFLine) tempFileW.WriteLine ("</live_data>");

				tempFileW.Close ();

				// File.Move throws if the destination exists, so the old output is deleted before
				// the temporary file takes its name.
				File.Delete (outputFile);
				File.Move ("mergetmp", outputFile);
			} catch (Exception error) {
				Cursor.Current = Cursors.Arrow;
				rtc = false;
				MessageBox.Show (error.Message, "Merge Files Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			} finally {
				// Closing again after an earlier Close is allowed, so both streams are closed here
				// on every path.
				if (tempFileW != null) tempFileW.Close ();
				if (tempFileR != null) tempFileR.Close ();
			}
			return rtc;
		}

		/// <summary>
		/// The first switch only validates .pdb sources before the save dialog; the second, after a
		/// CSV name is chosen, dispatches on the source extension. .cl and unlisted extensions pass
		/// both switches and write nothing.
		/// </summary>
		public static void ExportCSV(ImportExport.ExportType exportType) {
			OpenFileDialog openFileDialog1 = new OpenFileDialog();
			SaveFileDialog saveFileDialog1 = new SaveFileDialog();

			if (exportType == ExportType.TRACK_VISION || exportType == ExportType.MULTI_POINT_ROW) {
				openFileDialog1.Filter = Constants.ExportToTrackVisionFileFilter;
			}
			else {
				openFileDialog1.Filter = Constants.ExportToCSVFileFilter;
			}
			openFileDialog1.DefaultExt = ".ld";
			openFileDialog1.Title = DynoScanStrings.Strings.GetString("IDS_OPEN_SOURCE_EXPORT_FILE");

			DialogResult result;
			result = openFileDialog1.ShowDialog();

			if (result == DialogResult.OK && openFileDialog1.FileName != "") {
				// Declared outside the switches so the header read in the first is still available
				// to the second.
				Db.DatabaseHdrType pdbHeader = new Db.DatabaseHdrType();

				string extension = System.IO.Path.GetExtension(openFileDialog1.FileName);

				switch (extension.ToLower()) {
					case ".cl": {
						break;
					}
					case ".ac": {
						break;
					}
					case ".ld": {
						break;
					}
					case ".pt": {
						break;
					}
					case ".pdb": {
						Db pdbDatabase = new Db();
						pdbDatabase.GetHeader(openFileDialog1.FileName, pdbHeader);
						// Power torque PDBs are refused here, so only types 4 and 2 reach the
						// conversion in the second switch.
						if (pdbHeader.type == 1u) {
							MessageBox.Show("A Power Torque PDB file type cannot be converted to a CSV file directly. First Import the PDB file, then Export the resulting PT file.", "Export Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
							return;
						}
						if (pdbHeader.type != 4u && pdbHeader.type != 2u) {
							MessageBox.Show("This file type cannot be exported to a CSV file.", "Export Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
							return;
						}
						if (!ErrorCheckPdbHeader(pdbHeader)) return;
						break;
					}
					default: {
						break;
					}
				}

				saveFileDialog1.Title = DynoScanStrings.Strings.GetString("IDS_SAVE_DESTINATION_CSV_FILE_AS");
				saveFileDialog1.Filter = Constants.CsvFileFilter;
				saveFileDialog1.DefaultExt = ".csv";
				result = saveFileDialog1.ShowDialog();

				if (result == DialogResult.OK && saveFileDialog1.FileName != "") {
					extension = System.IO.Path.GetExtension(openFileDialog1.FileName);

					switch (extension.ToLower()) {
						case ".cl": {
							break;
						}

						case ".ac": {
							AccelerationRecorder accelerationRecorder = new AccelerationRecorder();
							accelerationRecorder.FileName = openFileDialog1.FileName;
							accelerationRecorder.ExportCSV(saveFileDialog1.FileName);
							break;
						}

						case ".ld": {
							LiveDataRecorder liveDataRecorder = new LiveDataRecorder();
							liveDataRecorder.FileName = openFileDialog1.FileName;
							// exportType matters only for .ld sources; other recorders have a
							// single CSV layout.
							if (exportType == ExportType.TRACK_VISION) {
								liveDataRecorder.ExportTrackVisionCSV (saveFileDialog1.FileName);
							}
							else if (exportType == ExportType.SINGLE_POINT_ROW) {
								liveDataRecorder.ExportSinglePointRowCSV (saveFileDialog1.FileName);
							}
							else if (exportType == ExportType.MULTI_POINT_ROW) {
								liveDataRecorder.ExportMultiPointRowCSV (saveFileDialog1.FileName);
							}
							break;
						}

						case ".pt": {
							PowerTorqueRecorder powerTorqueRecorder = new PowerTorqueRecorder ();
							powerTorqueRecorder.FileName = openFileDialog1.FileName;
							powerTorqueRecorder.ExportCSV (saveFileDialog1.FileName);
							break;
						}

						case ".pdb": {
							if (pdbHeader.type == 1u) {
								PowerTorqueDb pdbDatabase = new PowerTorqueDb();
								pdbDatabase.ConvertPDBToCSV(openFileDialog1.FileName, saveFileDialog1.FileName);
							}
							if (pdbHeader.type == 4u) {
								AccelerationDb pdbDatabase = new AccelerationDb();
								pdbDatabase.ConvertPDBToCSV(openFileDialog1.FileName, saveFileDialog1.FileName);
							}
							if (pdbHeader.type == 2u) {
								LiveDataDb pdbDatabase = new LiveDataDb();
								pdbDatabase.ConvertPDBToCSV(openFileDialog1.FileName, saveFileDialog1.FileName);
							}
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Accepts a header only when creator equals the fixed id and version is exactly 30006.
		/// E.g. 30005 gets the HotSync upgrade hint, 30007 the unreadable format message.
		/// </summary>
		private static bool ErrorCheckPdbHeader(Db.DatabaseHdrType header)
		{
			if (header.creator != 1331840050u) {
				MessageBox.Show("This PDB file is not an Lorralia file.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			if (header.version < 30006) {
				MessageBox.Show("This PDB file is stored in an older format. Please open and close the file on the Palm, then re-HotSync to automatically up-convert to the new format.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			if (header.version != 30006) {
				MessageBox.Show("This PDB file is stored in an older or newer format not readable by the software.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			return true;
		}
	}

	/// <summary>
	/// Two series, each 0 to 100, drawn right to left with up to MAX_X_POINTS points; MarkerUpdate
	/// is raised when the marker is placed by mouse.
	/// </summary>
	public class LineGraph : System.Windows.Forms.Control
	{
		public delegate void MarkerUpdateEventHandler();
		public event MarkerUpdateEventHandler MarkerUpdate;
		public DynoScanCommon.LineGraph LG = new DynoScanCommon.LineGraph();
		/// <summary>
		/// Serves both as the graph's point capacity and as the upper bound on mouse X for marker
		/// placement.
		/// </summary>
		public const int MAX_X_POINTS = 1599;

		public LineGraph() {
				System.Drawing.Rectangle r = new System.Drawing.Rectangle ();

				r.X = 0;
				r.Y = 0;
				r.Width = 199;
				r.Height = 199;
				// The series count 2 matches the loop bounds below; the 199 by 199 rectangle holds
				// only until OnResize passes the real bounds.
				DynoScanCommon.LineGraph.Init initp = new DynoScanCommon.LineGraph.Init (2, r);
				for (int i = 0; i < 2; i++) {
						initp.maxY[i] = 100;
						initp.minY[i] = 0;
				}
				initp.graphDirX = DynoScanCommon.LineGraph.DirectionX.RIGHT_TO_LEFT;
				initp.maxPoints = MAX_X_POINTS;
				// Reading Handle creates the window handle if needed, so the graph is bound to
				// this control's window from construction.
				LG.Create (initp, this.Handle);
		}

		/// <summary>
		/// The graph is drawn before base.OnPaint raises the Paint event.
		/// </summary>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
		{
			// Call the OnPaint method of the base class.
			LG.Draw ();
			base.OnPaint (pe);
		}

		protected override void OnResize(System.EventArgs e)
		{
			// Bounds is in parent coordinates; Invalidate(true) also repaints child controls after
			// the resize.
			System.Drawing.Rectangle r = this.Bounds;
			LG.Resize (ref r);
			this.Invalidate (true);
			base.OnResize (e);
		}

		protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e) {
			// A marker is placed only while the left button is held and X is 1 to 1598, inside the
			// graph's point range.
			if ((e.Button == System.Windows.Forms.MouseButtons.Left) && e.X > 0 && e.X < MAX_X_POINTS) {
				LG.SetMarker(e.X, e.Y);
				MarkerUpdate();
			}
			base.OnMouseMove(e);
		}

		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e) {
			if ((e.Button == System.Windows.Forms.MouseButtons.Left) && e.X > 0 && e.X < MAX_X_POINTS) {
				LG.SetMarker (e.X, e.Y);
				MarkerUpdate ();
			}
			base.OnMouseDown (e);
			MarkerUpdate();
		}
	}
}
