#region Using Declarations
using System;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Globalization;

using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.Misc;

using DynoScanCommon;

#endregion

#pragma warning disable 1591

namespace DynoScan
{
    /// <summary>
    /// Dialog that creates a DashDyno alarm file.
    /// </summary>
    public partial class DashDynoAlarmFile : System.Windows.Forms.Form
    {
        public DashDynoAlarmFile()
        {
            InitializeComponent();
        }

        private void fileName_Click(object sender, System.EventArgs e)
        {
            string path;
            path = NewFile( @"New DashDyno Alarm File Name", ".al", Constants.AlarmFileFilter, @"Alarm File" );
            if( path != null )
            {
                file.Text = path;
            }	
        }

        
		private string NewFile( string dialogTitle, string defaultExt, string fileFilter, string explorerBarKey )
		{
			// Use the Save File Dialog object.
			SaveFileDialog openFileDialog = new SaveFileDialog();
			openFileDialog.DefaultExt = defaultExt;
			openFileDialog.Filter = fileFilter;
			openFileDialog.Title  = dialogTitle;
			DialogResult result = openFileDialog.ShowDialog( this );
			// Act on the results of the file dialog box.
			if( result == DialogResult.OK && openFileDialog.FileName != @"" )
			{
				return( openFileDialog.FileName );
			}
			else
			{
				return( null );
			}

		}


        /// <summary>
        /// The order must match the Action combo DataValues 0 to 13, because WriteFile casts those
        /// values to this enum. The numeric value is what goes into the file, so reordering the
        /// enum changes the file contents.
        /// </summary>
        private enum AlarmAction
        {
            ALL_LEDS_ON,
            ALL_LEDS_OFF,
            ALL_LEDS_FLASH,
            GREEN_LED_ON,
            GREEN_LED_OFF,
            GREEN_LED_FLASH,
            YELLOW_LED_ON,
            YELLOW_LED_OFF,
            YELLOW_LED_FLASH,
            RED_LED_ON,
            RED_LED_OFF,
            RED_LED_FLASH,
            OUTPUT_SWITCH_CLOSE,
            OUTPUT_SWITCH_OPEN
        }

        private enum AlarmReset
        {
            NEVER,
            BELOW_THRESHOLD,
            DELAY,
        }

        /// <summary>
        /// The order must match the "Set Alarm When" DataValues, which are 0 for greater and 1 for
        /// less.
        /// </summary>
        private enum AlarmLimit
        {
            GREATER_THAN,
            LESS_THAN,
        }

        private void PopulateObdPids()
        {
            alarm1Parameters.Items.Clear();
            alarm2Parameters.Items.Clear();
            alarm3Parameters.Items.Clear();

            ValueListItem item = new ValueListItem();
            item.DisplayText = "<none>";
            alarm1Parameters.Items.Add(item);
            alarm2Parameters.Items.Add(item);
            alarm3Parameters.Items.Add(item);

            // This probes 136 ids × 32 sub ids, which is 4352 LiveDataInfo.Create calls on each
            // load. Only sources whose name is not empty are listed.
            for (ushort OBDId = 0; OBDId <= 135; OBDId++)
            {
                for (ushort sub_id = 0; sub_id < 32; sub_id++)
                {
                    DataSource dataSourceTemp = new DataSource(DataSourceType.OBD_CARB, 1, OBDId, sub_id);
                    LiveDataInfo ldiTemp = new LiveDataInfo();
                    if (ldiTemp.Create(dataSourceTemp))
                    {
                        // when a PID is found (name isn't empty), include it in the drop-downs
                        if (ldiTemp.name != string.Empty)
                        {
                            item = new ValueListItem();
                            item.DisplayText = ldiTemp.name;
                            item.Tag = dataSourceTemp;
                            alarm1Parameters.Items.Add(item);
                            alarm2Parameters.Items.Add(item);
                            alarm3Parameters.Items.Add(item);
                        }
                    }
                }
            }

            alarm1Parameters.SortStyle = ValueListSortStyle.Ascending;
            alarm2Parameters.SortStyle = ValueListSortStyle.Ascending;
            alarm3Parameters.SortStyle = ValueListSortStyle.Ascending;

            // Index 0 selects the first item after the ascending sort is applied.
            alarm1Parameters.SelectedIndex = 0;
            alarm2Parameters.SelectedIndex = 0;
            alarm3Parameters.SelectedIndex = 0;
        }

        private void DashDynoAlarmFile_Load(object sender, EventArgs e)
        {
            PopulateObdPids();
            alarm1SetAlarmWhen.SelectedIndex = 0;
            alarm2SetAlarmWhen.SelectedIndex = 0;
            alarm3SetAlarmWhen.SelectedIndex = 0;
            alarm1Action.SelectedIndex = 0;
            alarm2Action.SelectedIndex = 0;
            alarm3Action.SelectedIndex = 0;
        }

        private void createFile_Click(object sender, EventArgs e)
        {
            // The key must match the tab key set in InitializeComponent. Any other selected tab
            // falls through to the shift-file branch.
            if (ultraTabControl1.SelectedTab.Key == @"Alarm LEDs")
            {
                if (alarm1Parameters.SelectedItem.DisplayText != @"<none>")
                {
                    DataSource dataSource = (DataSource)alarm1Parameters.SelectedItem.Tag;
                    if (!ValidateTrigger(dataSource, alarm1Threshold.Text))
                    {
                        // createFile has DialogResult.OK, so the form would close after this
                        // handler. Resetting to None keeps the dialog open so the user can correct
                        // the entry.
                        this.DialogResult = DialogResult.None;
                        return;
                    }
                }

                if (alarm2Parameters.SelectedItem.DisplayText != @"<none>")
                {
                    DataSource dataSource = (DataSource)alarm2Parameters.SelectedItem.Tag;
                    if (!ValidateTrigger(dataSource, alarm2Threshold.Text))
                    {
                        this.DialogResult = DialogResult.None;
                        return;
                    }
                }

                if (alarm3Parameters.SelectedItem.DisplayText != @"<none>")
                {
                    DataSource dataSource = (DataSource)alarm3Parameters.SelectedItem.Tag;
                    if (!ValidateTrigger(dataSource, alarm3Threshold.Text))
                    {
                        this.DialogResult = DialogResult.None;
                        return;
                    }
                }

                // The file is only written after all used alarms have passed validation, so an
                // invalid threshold never produces a file.
                if (!WriteFile(file.Text))
                    this.DialogResult = DialogResult.None;
            }
            else
            {
                // This must stay the same data source that WriteShiftFile writes. Otherwise the
                // RPM entries are range-checked against a different parameter than the one that
                // ends up in the file.
                DataSource dataSource = new DataSource(DataSourceType.OBD_CARB, 1, (ushort)12, 0);
                if (!ValidateTrigger(dataSource, greenRpm.Text))
                {
                    DialogResult = DialogResult.None;
                    return;
                }

                if (!ValidateTrigger(dataSource, yellowRpm.Text))
                {
                    DialogResult = DialogResult.None;
                    return;
                }

                if (!ValidateTrigger(dataSource, redRpm.Text))
                {
                    DialogResult = DialogResult.None;
                    return;
                }

                if (!WriteShiftFile(file.Text))
                    DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Returns false after telling the user why. Empty or non-numeric text throws in
        /// Convert.ToSingle, which parses with the current culture, and is reported as invalid. The
        /// English range is used only when English units are selected and the parameter has a valid
        /// English range. Otherwise the metric range applies.
        /// </summary>
        private bool ValidateTrigger(DataSource dataSource, string triggerStr)
        {
            LiveDataInfo ldiAlarm = new LiveDataInfo();
            try
            {
                ldiAlarm = new LiveDataInfo();
                if (!ldiAlarm.Create(dataSource))
                {
                    DialogResult = DialogResult.None;
                    return false;
                }

                float trigger = Convert.ToSingle(triggerStr);
                if (!MainApp.Options.Metric && ldiAlarm.english.valid)
                {
                    if (trigger < ldiAlarm.english.floatMin || trigger > ldiAlarm.english.floatMax)
                    {
                        string msg = string.Format(@"{0} alarm threshold is out of range. Enter a value between {1} and {2}.", ldiAlarm.name, ldiAlarm.english.strMin, ldiAlarm.english.strMax);
                        MessageBox.Show(msg, @"Alarm Threshold Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                else
                {
                    if (trigger < ldiAlarm.metric.floatMin || trigger > ldiAlarm.metric.floatMax)
                    {
                        string msg = string.Format(@"{0} alarm threshold is out of range. Enter a value between {1} and {2}.", ldiAlarm.name, ldiAlarm.metric.strMin, ldiAlarm.metric.strMax);
                        MessageBox.Show(msg, @"Alarm Threshold Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                string msg = string.Format(@"{0} alarm threshold is invalid. Please enter a valid numeric value.", ldiAlarm.name);
                MessageBox.Show(msg, @"Alarm Threshold Invalid", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        bool WriteShiftFile(string fileName)
        {
            bool retVal = true;
            XmlTextWriter writer = null;
            try
            {
                CultureInfo invc = new CultureInfo(@"");
                writer = new XmlTextWriter(fileName, null);
                writer.Formatting = Formatting.Indented;
                writer.WriteStartDocument();

                writer.WriteStartElement(@"alarm_config");

                writer.WriteStartElement(@"header");
                writer.WriteElementString(@"file_type", @"alarm_config");
                writer.WriteElementString(@"file_version", @"1");
                writer.WriteElementString(@"sw_ver", @"10.0.1");
                writer.WriteElementString(@"platform", @"windows");
                writer.WriteStartElement(@"alarm_config_app_info");

                // The RPM text must be a whole number here. ValidateTrigger accepts fractional
                // text, but "3000.5" throws a FormatException at this point. That exception is
                // shown as a save error and the method returns false.
                float green = Convert.ToInt32(greenRpm.Text);
                float yellow = Convert.ToInt32(yellowRpm.Text);
                float red = Convert.ToInt32(redRpm.Text);
                DataSource dataSource = new DataSource(DataSourceType.OBD_CARB, 1, (ushort)12, 0);

                // All alarm lights flash above the red threshold
                WriteAlarm(ref writer, ref invc, dataSource, AlarmAction.ALL_LEDS_FLASH, AlarmReset.BELOW_THRESHOLD, AlarmLimit.GREATER_THAN, red);

                // Green
                WriteAlarm(ref writer, ref invc, dataSource, AlarmAction.GREEN_LED_ON, AlarmReset.NEVER, AlarmLimit.GREATER_THAN, green);
                // Together with the GREATER_THAN trigger above, this holds green on between the
                // green and red levels. The OFF trigger covers speeds below green. Reset is NEVER
                // on these triggers.
                WriteAlarm(ref writer, ref invc, dataSource, AlarmAction.GREEN_LED_ON, AlarmReset.NEVER, AlarmLimit.LESS_THAN, red);
                WriteAlarm(ref writer, ref invc, dataSource, AlarmAction.GREEN_LED_OFF, AlarmReset.NEVER, AlarmLimit.LESS_THAN, green);

                // Yellow
                WriteAlarm(ref writer, ref invc, dataSource, AlarmAction.YELLOW_LED_ON, AlarmReset.NEVER, AlarmLimit.GREATER_THAN, yellow);
                WriteAlarm(ref writer, ref invc, dataSource, AlarmAction.YELLOW_LED_ON, AlarmReset.NEVER, AlarmLimit.LESS_THAN, red);
                WriteAlarm(ref writer, ref invc, dataSource, AlarmAction.YELLOW_LED_OFF, AlarmReset.NEVER, AlarmLimit.LESS_THAN, yellow);

                // NOTE: red is accomplished by existing generic alarms created above

                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, @"Save File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                retVal = false;
            }
            finally
            {
                // Close also runs after a failure. Whatever was written before the exception stays
                // in the file.
                if (writer != null) writer.Close();
            }
            return (retVal);
        }

        bool WriteFile(string fileName)
        {
            bool retVal = true;
            XmlTextWriter writer = null;
            try
            {
                CultureInfo invc = new CultureInfo(@"");
                writer = new XmlTextWriter(fileName, null);
                writer.Formatting = Formatting.Indented;
                writer.WriteStartDocument();
                writer.WriteStartElement(@"alarm_config");
                writer.WriteStartElement(@"header");
                writer.WriteElementString(@"file_type", @"alarm_config");
                writer.WriteElementString(@"file_version", @"1");
                writer.WriteElementString(@"sw_ver", @"10.0.1");
                writer.WriteElementString(@"platform", @"windows");
                writer.WriteStartElement(@"alarm_config_app_info");
                
                if (alarm1Parameters.SelectedItem.DisplayText != @"<none>")
                {
                    float trigger = Convert.ToSingle(alarm1Threshold.Text);
                    AlarmAction alarmAction = (AlarmAction)Convert.ToInt32(alarm1Action.SelectedItem.DataValue);
                    AlarmLimit limit = (AlarmLimit)Convert.ToInt32(alarm1SetAlarmWhen.SelectedItem.DataValue);
                    DataSource dataSource = (DataSource)alarm1Parameters.SelectedItem.Tag;
                    // User alarms always reset when the value leaves the threshold, whatever the
                    // direction.
                    WriteAlarm(ref writer, ref invc, dataSource, alarmAction, AlarmReset.BELOW_THRESHOLD, limit, trigger);
                }

                if (alarm2Parameters.SelectedItem.DisplayText != @"<none>")
                {
                    float trigger = Convert.ToSingle(alarm2Threshold.Text);
                    AlarmAction alarmAction = (AlarmAction)Convert.ToInt32(alarm2Action.SelectedItem.DataValue);
                    AlarmLimit limit = (AlarmLimit)Convert.ToInt32(alarm2SetAlarmWhen.SelectedItem.DataValue);
                    DataSource dataSource = (DataSource)alarm2Parameters.SelectedItem.Tag;
                    WriteAlarm(ref writer, ref invc, dataSource, alarmAction, AlarmReset.BELOW_THRESHOLD, limit, trigger);
                }

                if (alarm3Parameters.SelectedItem.DisplayText != @"<none>")
                {
                    float trigger = Convert.ToSingle(alarm3Threshold.Text);
                    AlarmAction alarmAction = (AlarmAction)Convert.ToInt32(alarm3Action.SelectedItem.DataValue);
                    AlarmLimit limit = (AlarmLimit)Convert.ToInt32(alarm3SetAlarmWhen.SelectedItem.DataValue);
                    DataSource dataSource = (DataSource)alarm3Parameters.SelectedItem.Tag;
                    WriteAlarm(ref writer, ref invc, dataSource, alarmAction, AlarmReset.BELOW_THRESHOLD, limit, trigger);
                }

                // These close alarm_config_app_info, header and alarm_config, in that order. Every
                // alarm_trigger written above therefore sits inside alarm_config_app_info.
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, @"Save File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                retVal = false;
            }
            finally
            {
                if (writer != null) writer.Close();
            }

            return (retVal);
        }

        void WriteAlarm(ref XmlTextWriter writer, ref CultureInfo invc, DataSource dataSource, AlarmAction action, AlarmReset reset, AlarmLimit limit, float trigger)
        {
            LiveDataInfo ldiAlarm = new LiveDataInfo();
            // If the source cannot be created, this alarm is left out of the file without a
            // message.
            if (!ldiAlarm.Create(dataSource))
                return;
            
            int iMetric = 0;

            // The unit flag comes from the current options when the file is written. The threshold
            // is written as entered and is not converted.
            if (MainApp.Options.Metric)
                iMetric = 1;

            writer.WriteStartElement(@"alarm_trigger");
            writer.WriteElementString(@"action", Convert.ToInt32(action).ToString());
            writer.WriteElementString(@"reset", Convert.ToInt32(reset).ToString());
            // Trigger duration is written as 0 for every alarm.
            writer.WriteElementString(@"duration", Convert.ToInt32(0).ToString());        // always 0
            writer.WriteElementString(@"limit", Convert.ToInt32(limit).ToString());
            // The invariant culture keeps '.' as the decimal separator whatever the PC locale is.
            // For example, 4000 is written as "4000.0000".
            writer.WriteElementString(@"trigger", Convert.ToDouble(trigger).ToString("F4", invc));
            writer.WriteElementString(@"metric", Convert.ToInt32(iMetric).ToString());

            writer.WriteStartElement(@"parameter");
            writer.WriteElementString(@"valid", Convert.ToInt32(0).ToString());
            writer.WriteElementString(@"speed", Convert.ToInt32(0).ToString());

            writer.WriteElementString(@"type", Convert.ToInt32(dataSource.type).ToString());
            writer.WriteElementString(@"mode", Convert.ToInt32(dataSource.mode).ToString());
            writer.WriteElementString(@"id", Convert.ToInt32(dataSource.id).ToString());
            writer.WriteElementString(@"sub_id", Convert.ToInt32(dataSource.subId).ToString());
            writer.WriteEndElement();

            writer.WriteEndElement();
        }
    }
}

#pragma warning restore 1591
