/*
 * Plugs the PDF conversion task into the PDM vault. When the vault loads the add-in, GetAddInInfo
 * sets up logging, reports the add-in's name and version, registers hooks for five task commands,
 * and creates the setup manager and the executor. OnCmd then routes each hooked command: run,
 * setup and setup-button calls go to those two objects, while details and launch are handled here.
 * At launch, files whose state name is empty or whose extension is not in the accepted set are
 * dropped, and the task is cancelled when none qualifies. Exceptions in these handlers are logged
 * rather than passed back to the vault.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Linq;
using EPDM.Interop.epdm;
using BRIMENIX.Task.Office2PDF.Model;
using BRIMENIX.Task.Office2PDF.UI;
using BRIMENIX.Task.Office2PDF.Util;

namespace BRIMENIX.Task.Office2PDF {
    public class EPDMAddin : IEdmAddIn5
    {
        PdfTaskSetupManager taskSetupManager_;
        PdfTaskExecutor taskExecutor_;

        /// <summary>
        /// Holds the union of the four extension arrays from EdmTaskFileInfo, filled once by the
        /// static constructor; each entry has the leading dot that Path.GetExtension returns.
        /// </summary>
        static HashSet<String> acceptedExtensions;

        static EPDMAddin()
        {
            EPDMAddin.acceptedExtensions = new HashSet<String>();
            // hashset union is usually much faster in combining groups
            EPDMAddin.acceptedExtensions.UnionWith(EdmTaskFileInfo.excelExtensions);
            EPDMAddin.acceptedExtensions.UnionWith(EdmTaskFileInfo.ppExtensions);
            EPDMAddin.acceptedExtensions.UnionWith(EdmTaskFileInfo.wordExtensions);
            EPDMAddin.acceptedExtensions.UnionWith(EdmTaskFileInfo.DwgDxfExtensions);
        }

        public EPDMAddin() 
        {
        
        }

        /// <summary>
        /// Any exception is logged and swallowed. The manager and executor are created only if
        /// every earlier step succeeded, and OnCmd relies on them for run, setup and setup-button
        /// commands.
        /// </summary>
        public void GetAddInInfo(ref EdmAddInInfo poInfo, IEdmVault5 poVault, IEdmCmdMgr5 poCmdMgr)
        {
            try {
                // make sure the log directory is set
                DirectoryInfo installDirectory = new DirectoryInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SWPDFTaskAddIn"));
                if (!installDirectory.Exists)
                {
                    installDirectory.Create();
                }
                // The folder is created first because the logger is pointed at it here.
                Logger.UseSensibleDefaults("SWPDFTaskAddIn", installDirectory.FullName, Logger.LogLevel.Error, false);
                SetAddinInfo(ref poInfo);
                AddHooks(poCmdMgr);

                taskSetupManager_ = new PdfTaskSetupManager();
                taskExecutor_ = new PdfTaskExecutor(poVault);
            } catch (Exception ex) {
                Logger.LogMsg(ex.ToString(), Logger.LogLevel.Error);
            }
        }

        

        /// <summary>
        /// ppoData is passed by reference so that a handler can replace the array, as the launch
        /// handler does when it drops files.
        /// </summary>
        public void OnCmd(ref EdmCmd poCmd, ref EdmCmdData[] ppoData)
        {
            IEdmVault5 vault5 = poCmd.mpoVault as IEdmVault5;
            try {
                switch (poCmd.meCmdType) {
                    case EdmCmdType.EdmCmd_TaskRun:
                        taskExecutor_.OnTaskRun(ref poCmd, ref ppoData);
                        break;
                    case EdmCmdType.EdmCmd_TaskDetails:
                        OnTaskDetails(ref poCmd, ref ppoData);
                        break;
                    case EdmCmdType.EdmCmd_TaskSetup:
                        taskSetupManager_.OnTaskSetup(ref poCmd, ref ppoData);
                        break;
                    case EdmCmdType.EdmCmd_TaskSetupButton:
                        taskSetupManager_.OnTaskSetupButton(ref poCmd, ref ppoData);
                        break;
                    case EdmCmdType.EdmCmd_TaskLaunch:
                        OnTaskLaunch(ref poCmd, ref ppoData);
                        break;
                    default:
                        break;
                }
            } catch (COMException ex) {
                // For a COM error the vault turns the error code into a display message and a log
                // message, and both are logged.
                string msgToDisplay, msgForLog;
                vault5.GetErrorString(ex.ErrorCode, out msgToDisplay, out msgForLog);
                Logger.LogMsg(msgToDisplay, Logger.LogLevel.Error);
                Logger.LogMsg(msgForLog, Logger.LogLevel.Error);
            } catch (Exception ex) {
                Logger.LogMsg(ex.ToString(), Logger.LogLevel.Error);
            }
        }

        protected string GetAddInName() { return "SWPDFTaskAddIn – " + GetProductVersion(); }

        void SetAddinInfo(ref EdmAddInInfo poInfo)
        {
            poInfo.mbsAddInName = GetAddInName();
            poInfo.mbsCompany = "SolidWorks Corporation";
            poInfo.mbsDescription = "SolidWorks Enterprise PDM add-in";
            poInfo.mlAddInVersion = GetProductVersion();
            poInfo.mlRequiredVersionMajor = 10;
            poInfo.mlRequiredVersionMinor = 0;
        }

        public static int GetProductVersion()
        {
            Assembly thisAssembly = Assembly.GetExecutingAssembly();
            FileVersionInfo thisVersion = FileVersionInfo.GetVersionInfo(thisAssembly.Location);
            return (thisVersion.ProductMajorPart * 1000) + thisVersion.ProductBuildPart;
        }

        void AddHooks(IEdmCmdMgr5 poCmdMgr)
        {
            Logger.LogMsg("Adding hooks", Logger.LogLevel.Info);
            
            try {
                Logger.LogMsg("Adding Task Run", Logger.LogLevel.Info);
                // Each hook is registered with null user data. An exception stops registration of
                // the remaining hooks but is only logged.
                poCmdMgr.AddHook(EdmCmdType.EdmCmd_TaskRun, null);
                Logger.LogMsg("Adding Task Setup", Logger.LogLevel.Info);
                poCmdMgr.AddHook(EdmCmdType.EdmCmd_TaskSetup, null);
                Logger.LogMsg("Adding Task Details", Logger.LogLevel.Info);
                poCmdMgr.AddHook(EdmCmdType.EdmCmd_TaskDetails, null);
                Logger.LogMsg("Adding Task Setup Button", Logger.LogLevel.Info);
                poCmdMgr.AddHook(EdmCmdType.EdmCmd_TaskSetupButton, null);
                Logger.LogMsg("Adding Task Launch", Logger.LogLevel.Info);
                poCmdMgr.AddHook(EdmCmdType.EdmCmd_TaskLaunch, null);
            }
            catch (Exception ex) {
                Logger.LogMsg(ex.ToString(), Logger.LogLevel.Error);
            }
        }

        /// <summary>
        /// Builds the details page for a task instance. The page's window handle goes back to the
        /// vault as the parent window, and the page itself is returned through mpoExtra. LoadData
        /// then fills the page from the task instance.
        /// </summary>
        void OnTaskDetails(ref EdmCmd poCmd, ref EdmCmdData[] ppoData)
        {
            // The task instance must be read here, before mpoExtra is overwritten with the page
            // below.
            var taskInstance = poCmd.mpoExtra as IEdmTaskInstance;
            try {
                var details = new TaskDetailsPage();
                // CreateControl forces the window to exist, so Handle is valid on the lines that
                // follow.
                details.CreateControl();
                poCmd.mpoExtra = details;
                poCmd.mlParentWnd = details.Handle.ToInt32();
                poCmd.mbsComment = "Converted Files";
                details.LoadData(ref taskInstance, (IEdmVault11)poCmd.mpoVault);
            } catch (Exception ex) {
                Logger.LogMsg(ex.ToString(), Logger.LogLevel.Error);
                ((IEdmVault11)poCmd.mpoVault).MsgBox(0, ex.Message, EdmMBoxType.EdmMbt_Icon_Exclamation, "Error");
            }
        }

        private void OnTaskLaunch(ref EdmCmd poCmd, ref EdmCmdData[] ppoData)
        {
            Logger.LogMsg("User command initiated", Logger.LogLevel.Info);
            poCmd.mbCancel = IsTaskCancellable((IEdmVault9)poCmd.mpoVault, ref ppoData);
        }

        /// <summary>
        /// Returns 1, which cancels the launch, when no selected file qualifies, and 0 otherwise.
        /// Files with an empty state name or an unlisted extension are removed from cmdData, but
        /// only when at least one file qualifies. A file whose check throws is neither counted nor
        /// removed, so it stays in the list.
        /// </summary>
        short IsTaskCancellable(IEdmVault9 vault, ref EdmCmdData[] cmdData)
        {
            EdmObjectInfo[] objInfos = new EdmObjectInfo[cmdData.Length];
            bool atLeastOneFile = false;

            for (int i = 0; i < cmdData.Length; i++)
            {
                objInfos[i] = new EdmObjectInfo
                {
                    meType = EdmObjectType.EdmObject_File,
                    moObjectID = cmdData[i].mlObjectID1
                };
            }

            // One call resolves all the IDs, and objInfos[i] keeps matching cmdData[i], which the
            // loop below relies on.
            vault.GetObjects(ref objInfos);
            List<int> toRemove = new List<int>();
            for (int i = 0; i < cmdData.Length; i++)
            {
                try
                {
                    IEdmFile5 file = (IEdmFile5)objInfos[i].mpoObject;
                    String curState = file.CurrentState.Name;
                    if (!String.IsNullOrEmpty(curState))
                    {
                        String ext = Path.GetExtension(cmdData[i].mbsStrData1);
                        // The match ignores case, so "Plan.DWG" yields ".DWG" and still matches
                        // ".dwg".
                        if (EPDMAddin.acceptedExtensions.SingleOrDefault(accExt => accExt.Equals(ext, StringComparison.OrdinalIgnoreCase)) != null)
                        {
                            Logger.LogMsg("File '" + cmdData[i].mbsStrData1 + "' is in the database and has valid extension.", Logger.LogLevel.Info);
                            atLeastOneFile = true;
                        }
                        else
                        {
                            toRemove.Add(i);
                            Logger.LogMsg("File '" + cmdData[i].mbsStrData1 + "' is not a valid office file.", Logger.LogLevel.Info);
                        }
                    }
                    else
                    {
                        toRemove.Add(i);
                        Logger.LogMsg("File '" + cmdData[i].mbsStrData1 + "' probably does not yet exist in the EPDM DB.", Logger.LogLevel.Info);
                    }
                }
                catch (Exception exc)
                {
                    Logger.LogMsg("Failed to determine if the task should be cancelled. Task will be queued. Reason was: " + exc.ToString(), Logger.LogLevel.Info);
                }
            }

            // Example: with four files where the second and fourth fail, toRemove is {1, 3}, and
            // the new two-element array holds the first and third in order. Assigning the ref
            // parameter hands that array back through OnTaskLaunch and OnCmd to the vault.
            if (atLeastOneFile && toRemove.Count > 0)
            {
                EdmCmdData[] newCmdData = new EdmCmdData[cmdData.Length - toRemove.Count];
                int index = 0;
                for (int i = 0; i < cmdData.Length; i++)
                {
                    if (!toRemove.Contains(i))
                    {
                        newCmdData[index++] = cmdData[i];
                    }
                }
                cmdData = newCmdData;
            }
            return Convert.ToInt16(!atLeastOneFile);
        }
    }
}
