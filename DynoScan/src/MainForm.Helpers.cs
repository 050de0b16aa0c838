using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Security.Cryptography;

using Strings = DynoScanStrings;
using DynoScanCommon;

using DynoScan;


using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinExplorerBar;

// Turn off complaint that interface members are not documented
#pragma warning disable 1591

namespace DynoScan
{
	public partial class MainForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Picks the recorder by file extension, ignoring case. A null name or an unknown extension
        /// leaves every recorder unchanged.
        /// </summary>
        private void OpenFile(string fileName)
        {
            if (fileName == null) 
                return;
            
            string fileExtension=System.IO.Path.GetExtension(fileName).ToLower();
            switch (fileExtension)
            {
                case ".pt":
                    MainApp.PowerTorqueRecorder.FileName=fileName;
                    break;
                case ".ac":
                    MainApp.AccelerationRecorder.FileName=fileName;
                    break;
                case ".ld":
                    MainApp.LiveDataRecorder.FileName=fileName;
                    break;
                case ".ds":
                    MainApp.DynoSetupRecorder.FileName=fileName;
                    break;
            }
        }
        
            /// <summary>
            /// Returns the chosen path, or null when the dialog is cancelled or no name was
            /// entered.
            /// </summary>
            private string OpenFile(string dialogTitle, string defaultExt, string fileFilter, string explorerBarKey)
            {
                OpenFileDialog fileDlg=new OpenFileDialog();
                fileDlg.DefaultExt=defaultExt;
                fileDlg.Filter=fileFilter;
                fileDlg.Title=dialogTitle;
                
                DialogResult dr=fileDlg.ShowDialog(this);
                if (dr==DialogResult.OK && fileDlg.FileName!="")
                {
                    return fileDlg.FileName;
                }
                return null;
            }
            
            /// <summary>
            /// Returns the chosen save path, or null when the dialog is cancelled or no name was
            /// entered.
            /// </summary>
            private string NewFile(string dialogTitle, string defaultExt, string fileFilter, string explorerBarKey)
            {
                SaveFileDialog fileDlg=new SaveFileDialog();
                fileDlg.DefaultExt=defaultExt;
                fileDlg.Filter=fileFilter;
                fileDlg.Title=dialogTitle;
                
                DialogResult dr=fileDlg.ShowDialog(this);
                if (dr==DialogResult.OK && fileDlg.FileName!="")
                {
                    return fileDlg.FileName;
                }
                return null;
            }
            
            /// <summary>
            /// Calls a method that takes no arguments on every matching control in the tree.
            /// </summary>
            private void InvokeMethodOnAllContainedControls(string targetMethod, Control targetObject, Type targetTypeToCall)
            {
                InvokeMethodOnAllContainedControls(targetMethod, targetObject, targetTypeToCall, null);
            }

            /// <summary>
            /// Walks the control tree depth first and calls the method on a parent before its
            /// children. A control matches when it is an instance of targetTypeToCall or of a class
            /// derived from it. Every matched type needs a public instance method with that name
            /// accepting args, or InvokeMember throws.
            /// </summary>
            private void InvokeMethodOnAllContainedControls(string targetMethod, Control targetObject, Type targetTypeToCall, object[] args)
            {
                //If the containing controls inherit from targetTypeToCall or are an instance of targetTypeToCall, call the target method.
                if (targetObject.GetType().IsSubclassOf(targetTypeToCall)  ||  targetTypeToCall.IsInstanceOfType(targetObject))
                {
                    Type t = targetObject.GetType();
                    
                    t.InvokeMember(targetMethod, BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public, null, targetObject, args);
                }
                foreach (Control child in targetObject.Controls)
                {
                    InvokeMethodOnAllContainedControls(targetMethod, child, targetTypeToCall, args);
                }
            }
            /// <summary>
            /// Works like the invoke walk, but targetMethod names a property and args holds the
            /// value to set.
            /// </summary>
            private void SetPropertyOnAllContainedControls(string targetMethod, Control targetObject, Type targetTypeToCall, object[] args)
            {
                //If the containing controls inherit from targetTypeToCall or are an instance of targetTypeToCall, set the target property.
                if (targetObject.GetType().IsSubclassOf(targetTypeToCall)  ||  targetTypeToCall.IsInstanceOfType(targetObject))
                {
                    Type t = targetObject.GetType();
                    
                    t.InvokeMember(targetMethod, BindingFlags.SetProperty | BindingFlags.Public | BindingFlags.Instance, null, targetObject, args);
                }
                foreach (Control child in targetObject.Controls)
                {
                    SetPropertyOnAllContainedControls(targetMethod, child, targetTypeToCall, args);
                }
            }


            /// <summary>
            /// Every live-data window in the tree adds to the same collection, so the result covers
            /// all of them.
            /// </summary>
            private void GetSelectedParameters(ref ParameterCollection parameters, Control ctrl)
            {
                LiveDataControlBase liveDataControl = ctrl as LiveDataControlBase;
                if(liveDataControl != null)
                {
                    liveDataControl.GetSelectedParameters(ref parameters);
                }

                foreach(Control child in ctrl.Controls)
                {
                    GetSelectedParameters(ref parameters, child);
                }
            }

            private static bool lastSamplingEnable = false;
            private static bool lastPause = false;
            private static int uiBusyNestCnt = 0;

            // Save a List of user accessible parameters for Live Data parameters user windows
            private void SaveUserParameters(Control ctrl)
           {
                // Appends to the saved list without clearing it first. Saving twice adds every
                // window twice.
                LiveDataControlBase liveDataControl = ctrl as LiveDataControlBase;
                if (liveDataControl != null)
                {
                    UserOptions.LiveDataParameter guiParameter = new UserOptions.LiveDataParameter();
                    guiParameter.windowParameters = liveDataControl.Parameters;
                    guiParameter.windowType = liveDataControl.GetType();         
                    MainApp.Options.LiveDataParameters.Add(guiParameter);         
               }
                foreach (Control child in ctrl.Controls)
                {
                    SaveUserParameters(child);
                }
            }
            // Load a list of User accessible parameters for Live Data parameters
            // by creating windows of the type and parameters specified in the Options
            // file
   
            private void LoadUserParameters(Control ctrl)
            {
                // Opens one window per saved entry, in saved order. An entry whose type cannot be
                // created as a window is skipped.
                foreach (UserOptions.LiveDataParameter ldParam in MainApp.Options.LiveDataParameters)
                {
                    LiveDataControlBase ldControl = liveDataMainPanelControl.AddWindowByType(ldParam.windowType);
                    if (ldControl != null)
                    {
                        ldControl.Parameters = ldParam.windowParameters;                        
                    }                                       
                }
            }

        private void AddTerminalOptionToMenu()
        {
            ButtonTool terminalTool = new ButtonTool("Terminal...");
            terminalTool.SharedProps.Caption = "Terminal...";
            ultraToolbarsManager1.Tools.Add(terminalTool);
            ((PopupMenuTool)ultraToolbarsManager1.Tools["Tools"]).Tools.AddTool("Terminal...");
        }

		private void ultraTabMainControl_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
		{

		}

	} // end of MainForm class

} // end of DynoScan namespace
