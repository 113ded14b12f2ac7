/*
 * Runs a document-management task over the files selected for it. It either hands each file path
 * to a user script or, for Office and DWG/DXF conversion, fills a script template per file and
 * runs it to print a PDF into a local temporary folder, then places the PDFs at paths built from
 * each source file's properties. OnTaskRun reads the script type from the task instance and
 * dispatches. RunPDFScripts then works in a fixed order: resolve output paths, fetch the latest
 * source versions, convert each file, add or update the outputs in the vault, optionally link them
 * back to their sources, set the final task status, and finally delete the temporary PDFs and
 * upload the run log. The task instance and the temporary folder are kept in fields so that the
 * helpers and the error handlers share them, while per-file results travel in EdmTaskFileInfo
 * objects whose success flag and output IDs, set by earlier steps, decide what later steps touch.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;

using EPDM.Interop.epdm;
using BRIMENIX.Task.Office2PDF.Util;
using BRIMENIX.Task.Office2PDF.Model;
using BRIMENIX.Task.Office2PDF.Util.Callback;
using BRIMENIX.Task.Office2PDF.UI;
using BRIMENIX.Task.Office2PDF.Properties;

namespace BRIMENIX.Task.Office2PDF
{
    /// <summary>
    /// Holds one vault connection for its lifetime, while instance and dInfo are assigned at the
    /// start of each run and read by later helpers, so they refer to the run that set them last.
    /// </summary>
    internal class PdfTaskExecutor
    {
        /// <summary>
        /// Adapts a raw native window handle to IWin32Window, the owner type that Windows Forms
        /// accepts for modal dialogs.
        /// </summary>
        public class WindowWrapper : IWin32Window
        {
            private IntPtr _hwnd;

            public WindowWrapper(IntPtr handle)
            {
                _hwnd = handle;
            }

            public IntPtr Handle => _hwnd;
        }
        /// <summary>
        /// Vault as the newer interface; the as-cast leaves it null when the object passed in does
        /// not implement IEdmVault11, and every vault call below goes through this field.
        /// </summary>
        IEdmVault11 vault_;
        /// <summary>
        /// Task instance of the current run, set by RunGeneralScript and RunPDFScripts from
        /// poCmd.mpoExtra; SetFileAttributes and the catch blocks read it from here instead of
        /// taking it as a parameter.
        /// </summary>
        IEdmTaskInstance instance;
        public PdfTaskExecutor(IEdmVault5 poVault)
        {
            vault_ = poVault as IEdmVault11;
        }
        /// <summary>
        /// Per-user temporary folder created by RunPDFScripts; the temporary PDFs and the log copy
        /// made by SaveLogsToVault live here, so SaveLogsToVault depends on RunPDFScripts having
        /// set it first.
        /// </summary>
        DirectoryInfo dInfo;
        bool debug = false;

        /// <summary>
        /// Entry point for a task run. The script type comes from the task variable
        /// Office2PDF_Script_Type: when unset the run is treated as General, both PDF types go to
        /// RunPDFScripts, and any other value falls through the switch without doing anything.
        /// Errors escaping either branch mark the task as failed, keeping the COM error code when
        /// the failure is a COMException.
        /// </summary>
        public void OnTaskRun(ref EdmCmd poCmd, ref EdmCmdData[] ppoData)
        {
            try
            {
                var taskInstance = poCmd.mpoExtra as IEdmTaskInstance;
                // GetValEx is called twice, once to test for null and once to unbox the stored
                // value into the enum.
                var type = taskInstance.GetValEx("Office2PDF_Script_Type") == null ? Constants.ScriptType.General : (Constants.ScriptType)taskInstance.GetValEx("Office2PDF_Script_Type");
                switch (type)
                {
                    case Constants.ScriptType.OfficeToPDF:
                    case Constants.ScriptType.DWGDXFToPDF:
                        RunPDFScripts(type, ref poCmd, ref ppoData);
                        break;
                    case Constants.ScriptType.General:
                        RunGeneralScript(ref poCmd, ref ppoData);
                        break;
                }
            }
            catch (COMException oCOMException)
            {
                instance.SetStatus(EdmTaskStatus.EdmTaskStat_DoneFailed, oCOMException.ErrorCode, oCOMException.Message, Type.Missing, null);
                Util.Logger.LogMsg(oCOMException.ToString(), Util.Logger.LogLevel.Error);
            }
            catch (Exception ex)
            {
                instance.SetStatus(EdmTaskStatus.EdmTaskStat_DoneFailed, 0, ex.Message + "\r\n" + ex.StackTrace, Type.Missing, null);
                Util.Logger.LogMsg(ex.ToString(), Util.Logger.LogLevel.Error);
            }
        }

        /// <summary>
        /// Runs the task's script once per selected file, passing that file's path (mbsStrData1) as
        /// the single argument, with no compile folder and no extra assemblies. A failure on one
        /// file marks the whole task failed and is logged, but the loop still continues with the
        /// next file.
        /// </summary>
        private void RunGeneralScript(ref EdmCmd poCmd, ref EdmCmdData[] ppoData)
        {
            try
            {
                instance = poCmd.mpoExtra as IEdmTaskInstance;
                Util.Logger.LogMsg("Initiating task run...", Util.Logger.LogLevel.Info);

                var oScript = instance.GetValEx("Office2PDF_Script");
                if (oScript != null)
                {
                    foreach (var ioData in ppoData)
                    {
                        try
                        {
                            Util.Converter.RunCodeAtRuntime(oScript.ToString(), new List<string>() { ioData.mbsStrData1 }, "", new List<string>());
                        }
                        catch (Exception ex)
                        {
                            instance.SetStatus(EdmTaskStatus.EdmTaskStat_DoneFailed, 0, ex.Message + "\r\n" + ex.StackTrace, Type.Missing, null);
                            Util.Logger.LogMsg("Failed to handle file '" + ioData.mbsStrData1 + "': " + ex.ToString(), Util.Logger.LogLevel.Info);
                        }
                    }
                }
                else
                    Util.Logger.LogMsg("No script to run...", Util.Logger.LogLevel.Error);
            }
            catch (COMException oCOMException)
            {
                instance.SetStatus(EdmTaskStatus.EdmTaskStat_DoneFailed, oCOMException.ErrorCode, oCOMException.Message, Type.Missing, null);
                Util.Logger.LogMsg(oCOMException.ToString(), Util.Logger.LogLevel.Error);
            }
            catch (Exception ex)
            {
                instance.SetStatus(EdmTaskStatus.EdmTaskStat_DoneFailed, 0, ex.Message + "\r\n" + ex.StackTrace, Type.Missing, null);
                Util.Logger.LogMsg(ex.ToString(), Util.Logger.LogLevel.Error);
            }
        }

        /// <summary>
        /// The main conversion pipeline. It first builds one EdmTaskFileInfo per selected file,
        /// then converts the files one at a time with pause and cancel checks between them, and
        /// only after every file has been tried adds the results to the vault in one batch. The
        /// finally block runs even on the cancel return, so temporary PDFs are deleted and the log
        /// is uploaded in every outcome, while vault adds, references and the final OK or failed
        /// status are skipped on cancel.
        /// </summary>
        private void RunPDFScripts(Constants.ScriptType type, ref EdmCmd poCmd, ref EdmCmdData[] ppoData)
        {
            var script_path = string.Empty;
            var extraScriptAssemblies = new List<string>();
            var outputpath = string.Empty;
            var script = string.Empty;
            var showdialog = false;

            //create temp logging folder (for task run)
            dInfo = new DirectoryInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SWPDFTaskAddIn"));
            if (!dInfo.Exists)
            {
                dInfo.Create();
            }

            Util.Logger.LogMsg("Initiating task run...", Util.Logger.LogLevel.Info);
            instance = poCmd.mpoExtra as IEdmTaskInstance;
            instance.SetStatus(EdmTaskStatus.EdmTaskStat_Running, 0);

            // When Office2PDF_ChangeOutputPath holds true the user is asked for an output path; an
            // unset or empty variable leaves the dialog off.
            var change_opath = instance.GetValEx("Office2PDF_ChangeOutputPath");
            if (change_opath != null && !string.IsNullOrEmpty(change_opath.ToString()))
                showdialog = (bool)change_opath;

            if (showdialog)
            {
                var poForm = new ChangeOutputPath(ref poCmd);
                poForm.ShowInTaskbar = false;
                // A cancelled dialog leaves outputpath empty, so each file falls back to the
                // configured Office2PDF_OutputPath below.
                if (poForm.ShowDialog() == DialogResult.OK)
                    outputpath = poForm.updatedPath;
            }

            List<EdmTaskFileInfo> files = new List<EdmTaskFileInfo>();

            // Each command entry becomes one EdmTaskFileInfo. An entry that throws while being
            // prepared is logged and left out of the list, so it is neither converted nor counted
            // in the progress range or the final status.
            foreach (EdmCmdData oData in ppoData)
            {
                try
                {
                    // The raw command fields are wrapped in EdmCmdTaskRun so the file ID, path and
                    // parent folder can be read by name.
                    var taskdata = new EdmCmdTaskRun(oData.mlObjectID1, oData.mlObjectID2, oData.mbsStrData1, oData.mbsStrData2, oData.mlLongData1);
                    var task = new EdmTaskFileInfo();
                    task.SourceFileID = taskdata.FileID;
                    task.SourceFilePath = taskdata.FilePath;
                    task.SourceParentFolderID = taskdata.ParentFolderID;

                    // A path chosen in the dialog replaces the configured template for every file
                    // in the run; either value is a template that ParseOutputPath resolves
                    // separately for each file.
                    var ovar = outputpath == "" ? instance.GetValEx("Office2PDF_OutputPath") : outputpath;
                    if (ovar != null && !string.IsNullOrEmpty(ovar.ToString()))
                    {
                        Util.Logger.LogMsg(string.Format("OutputPath: {0}", ovar.ToString()));
                        task.OutputFilePath = ParseOutputPath(taskdata.FileID, taskdata.ParentFolderID, ovar.ToString());
                    }
                    // The temporary PDF takes the output's file name, so the later vault add from
                    // the temporary path lands under the intended name: output
                    // C:\Vault\PDF\Part_B.pdf gives Part_B.pdf inside the SWPDFTaskAddIn folder.
                    // With no output path the null file name makes Path.Combine throw, and the
                    // catch below leaves the file out.
                    task.TempOutputFilePath = Path.Combine(dInfo.FullName, Path.ChangeExtension(Path.GetFileNameWithoutExtension(task.OutputFilePath), ".pdf"));

                    // The secondary output is optional; AddFiles only places a second PDF when
                    // SecOutputFilePath holds a non-empty value.
                    var osecvar = instance.GetValEx("Office2PDF_SecOutputPath");
                    if (osecvar != null && !string.IsNullOrEmpty(osecvar.ToString()))
                    {
                        Util.Logger.LogMsg(string.Format("Secondary Output Path: {0}", osecvar.ToString()));
                        task.SecOutputFilePath = ParseOutputPath(taskdata.FileID, taskdata.ParentFolderID, osecvar.ToString());
                        // The secondary temporary PDF goes into a Sec_path subfolder, so a primary
                        // and a secondary output with the same file name do not overwrite each
                        // other in the temporary folder.
                        task.TempSecOutputFilePath = Path.Combine(Path.Combine(dInfo.FullName, "Sec_path"), Path.ChangeExtension(Path.GetFileNameWithoutExtension(task.SecOutputFilePath), ".pdf"));
                    }
                    files.Add(task);
                }
                catch (Exception ex)
                {
                    Util.Logger.LogMsg("Failed to handle file '" + oData.mbsStrData1 + "': " + ex.ToString());
                }
            }

            // Both PDF scripts are compiled into the add-in's folder, so that the automation
            // classes of the programs they drive are found from them.
            script_path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SWPDFTaskAddIn");
            if (type == Constants.ScriptType.DWGDXFToPDF)
            {
                // The interop assembly is written from the add-in's resources on every DWG/DXF
                // run, overwriting any earlier copy, and its file name is passed along so the
                // script can reference it.
                File.WriteAllBytes(Path.Combine(script_path, "DraftSight.Interop.dsAutomation.dll"), Resources.DraftSight_Interop_dsAutomation);
                extraScriptAssemblies.Add("DraftSight.Interop.dsAutomation.dll");
            }

            try
            {
                // The output list is stored on the task instance before any conversion, so it
                // records the planned outputs of every prepared file regardless of later success.
                instance.SetValEx("Office2PDF_Outputlist", XML.SerializeObject(files));
                // Progress runs from zero to the file count; the position advances once per
                // finished file and is set to the count for the vault steps.
                instance.SetProgressRange(files.Count, 0, "Starting...");
                var currenttaskfilecount = 0;
                // Runs before the loop so that the scripts, which receive the local folder and
                // file name of each source, work on the latest version.
                GetLatestVersions(poCmd, files);
                instance.SetProgressPos(currenttaskfilecount, "File count:" + files.Count);
                // With no Office2PDF_Script value the template stays empty text.
                var oScript = instance.GetValEx("Office2PDF_Script");
                if (oScript != null)
                    script = (string)oScript;

                foreach (EdmTaskFileInfo file in files)
                {
                    var insert_script = "";
                    // The progress text names the file about to be printed while the position
                    // still shows how many files are already done.
                    instance.SetProgressPos(currenttaskfilecount, "Printing " + vault_.GetObject(EdmObjectType.EdmObject_File, file.SourceFileID).Name);
                    // Common placeholders are filled first, then the type-specific ones; for
                    // Office sources the Word, PowerPoint and Excel settings are all applied, each
                    // from its own task variables.
                    insert_script = ParseScript(script, file);
                    if (type == Constants.ScriptType.OfficeToPDF)
                        insert_script = ParseMSOfficeScript(instance, insert_script, file);
                    else if (type == Constants.ScriptType.DWGDXFToPDF)
                        insert_script = ParseDWGScript(instance, insert_script, file);
                    Util.Logger.LogMsg("Convert file to PDF");
                    // The boolean returned by Converter.RunCodeAtRuntime is kept on the file; it
                    // later decides whether the file is added, referenced, given card values and
                    // reported as failed.
                    file.success = Converter.RunCodeAtRuntime(insert_script, new List<string>(), script_path, extraScriptAssemblies);
                    if (file.success)
                        Util.Logger.LogMsg("Conversion successful!");
                    else
                        Util.Logger.LogMsg("Conversion failed!", Util.Logger.LogLevel.Warning);

                    // Cancel and pause are only honoured between files, so the current conversion
                    // always finishes first; returning here still runs the finally block below.
                    if (instance.GetStatus() == EdmTaskStatus.EdmTaskStat_CancelPending)
                    {
                        instance.SetStatus(EdmTaskStatus.EdmTaskStat_DoneCancelled);
                        return;
                    }

                    // Pause handshake: the task reports Suspended, then polls once a second until
                    // the status changes. Only ResumePending switches it back to Running; any
                    // other new status is left as it is and the loop moves on to the next file.
                    if (instance.GetStatus() == EdmTaskStatus.EdmTaskStat_SuspensionPending)
                    {
                        //signal that we're done pausing...
                        instance.SetStatus(EdmTaskStatus.EdmTaskStat_Suspended);

                        while (instance.GetStatus() == EdmTaskStatus.EdmTaskStat_Suspended)
                        {
                            Thread.Sleep(1000); //wait while paused status...
                        }

                        if (instance.GetStatus() == EdmTaskStatus.EdmTaskStat_ResumePending) //user has resumed execution.
                        {
                            instance.SetStatus(EdmTaskStatus.EdmTaskStat_Running);
                        }
                    }
                    currenttaskfilecount++;
                }

                Util.Logger.LogMsg("Add files to vault");
                instance.SetProgressPos(files.Count, "Adding files to vault...");
                // AddFiles fills in the output file and folder IDs that CreateReferences and
                // SetFileAttributes need, so it must run before both.
                AddFiles(instance, ref files);

                Util.Logger.LogMsg("Check if files need references");
                var oCreateReference = instance.GetValEx("Office2PDF_CreateReference");
                // References are created only when Office2PDF_CreateReference holds true; an unset
                // or empty value skips them.
                if (oCreateReference != null && !string.IsNullOrEmpty(oCreateReference.ToString()) && (bool)oCreateReference)
                {
                    instance.SetProgressPos(files.Count, "Adding references to files");
                    CreateReferences(files);
                }

                instance.SetProgressPos(files.Count, "Completed.");

                // Only files that made it into the list count here. With failures the message
                // joins one sentence per file without a separator, so two failures give "Print
                // failed: A.docx.Print failed: B.xlsx.".
                var failedFiles = files.FindAll(i => i.success == false);
                if (failedFiles == null || failedFiles.Count() == 0)
                    instance.SetStatus(EdmTaskStatus.EdmTaskStat_DoneOK);
                else
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (var f in failedFiles)
                        sb.Append(string.Format("Print failed: {0}.", f.SourceFileName));
                    instance.SetStatus(EdmTaskStatus.EdmTaskStat_DoneFailed, 0, sb.ToString());
                }
            }
            catch (COMException oCOMException)
            {
                instance.SetStatus(EdmTaskStatus.EdmTaskStat_DoneFailed, oCOMException.ErrorCode, oCOMException.Message, Type.Missing, null);
                Util.Logger.LogMsg(oCOMException.ToString(), Util.Logger.LogLevel.Error);
            }
            catch (Exception ex)
            {
                instance.SetStatus(EdmTaskStatus.EdmTaskStat_DoneFailed, 0, ex.Message + "\r\n" + ex.StackTrace, Type.Missing, null);
                Util.Logger.LogMsg(ex.ToString(), Util.Logger.LogLevel.Error);
            }
            finally
            {
                // The cleanup has its own try so that a failure while deleting or uploading is
                // only logged and does not replace the status already set on the task.
                try
                {
                    //Clean up - get rid of temp PDF
                    DeleteTempPDFs(files);

                    //export logs to a vault folder
                    Util.Logger.LogMsg("Import logs to vault");
                    // An empty Office2PDF_ErrorLogPath keeps the log local; otherwise
                    // SaveLogsToVault uploads it to the vault folder at that path.
                    var error_log_path = instance.GetValEx("Office2PDF_ErrorLogPath").ToString();
                    if (!string.IsNullOrEmpty(error_log_path))
                        SaveLogsToVault(error_log_path, files);
                    else
                        Util.Logger.LogMsg("Vault Log path has not been defined!", Util.Logger.LogLevel.Error);
                }
                catch (Exception ex)
                {
                    Util.Logger.LogMsg(ex.ToString(), Util.Logger.LogLevel.Error);
                }
            }
        }

        /// <summary>
        /// Fills the DWG/DXF placeholders. The defaults (all sheets, no specific sheet, width 297,
        /// height 210, unit value 8) apply unless Office2PDF_DWGOverrideSettings holds true, in
        /// which case the task variables replace them and, when allowed, a dialog can replace them
        /// again. Every value is substituted as text, booleans as "True" or "False".
        /// </summary>
        private string ParseDWGScript(IEdmTaskInstance instance, string script, EdmTaskFileInfo info)
        {
            bool individual_settings = false;
            bool all_page = true;
            bool spec_page = false;
            bool user = false;
            
            // Without override settings this default is substituted unchanged; with them it is
            // reshaped into a quoted list by the loop further down.
            string named_sheet = @"()";
            string custom_size_width = "297";
            string custom_size_height = "210";
            string custom_size_unit = "8";
            
            var individualsetting = instance.GetValEx("Office2PDF_DWGOverrideSettings");
            if (individualsetting != null && !string.IsNullOrEmpty(individualsetting.ToString()))
                individual_settings = (bool)individualsetting;

            if (individual_settings)
            {
                var allpage = instance.GetValEx("Office2PDF_DWGAllPage");
                if (allpage != null && !string.IsNullOrEmpty(allpage.ToString()))
                    all_page = (bool)allpage;

                var specpage = instance.GetValEx("Office2PDF_DWGSpecPage");
                if (specpage != null && !string.IsNullOrEmpty(specpage.ToString()))
                    spec_page = (bool)specpage;

                var namedsheet = instance.GetValEx("Office2PDF_DWGNamedSheet");
                if (namedsheet != null && !string.IsNullOrEmpty(namedsheet.ToString()))
                    named_sheet = (string)namedsheet;

                var customsizewidth = instance.GetValEx("Office2PDF_DWGCustmSizeWidth");
                if (customsizewidth != null && !string.IsNullOrEmpty(customsizewidth.ToString()))
                    custom_size_width = (string)customsizewidth;

                var customsizeheight = instance.GetValEx("Office2PDF_DWGCustmSizeHeight");
                if (customsizeheight != null && !string.IsNullOrEmpty(customsizeheight.ToString()))
                    custom_size_height = (string)customsizeheight;

                var customsizeunit = instance.GetValEx("Office2PDF_DWGCustmSizeUnit");
                if (customsizeunit != null && !string.IsNullOrEmpty(customsizeunit.ToString()))
                    custom_size_unit = (string)customsizeunit;

                var allowuser = instance.GetValEx("Office2PDF_DWGAllowUSer");
                if (allowuser != null && !string.IsNullOrEmpty(allowuser.ToString()))
                    user = (bool)allowuser;

                // ParseDWGScript runs once per file, so this dialog appears for each file and its
                // values apply to that file only; Cancel keeps the values read from the task.
                if (user)
                {
                    var cmd = new EdmCmd();
                    var poForm = new ChangeDWGSetting(ref cmd);
                    if (poForm.ShowDialog() == DialogResult.OK)
                    {
                        all_page = poForm.getAllPage();
                        spec_page = poForm.getSpecPage();
                        named_sheet = poForm.getNamedSheet();
                        custom_size_width = poForm.getcustom_size_width();
                        custom_size_height = poForm.getcustom_size_height();
                        custom_size_unit = poForm.getcustom_size_unit();
                    }
                }

                // Turns a comma-separated list into a quoted list: Sheet1,Sheet2 becomes From {
                // "Sheet1", "Sheet2"} with a leading space, and a single name Layout becomes From
                // { "Layout"}. Names are not trimmed, so a space after a comma stays inside the
                // quotes.
                if (!string.IsNullOrEmpty(named_sheet))
                {
                    var splitnames = named_sheet.Split(',').ToList();
                    for (int i = 0; i < splitnames.Count(); i++)
                    {
                        if (i == 0)
                            named_sheet = @" From { """;
                        named_sheet += splitnames[i];
                        if (i != splitnames.Count() - 1)
                            named_sheet += @""", """;
                        else
                            named_sheet += @"""}";
                    }
                }
            }

            var dwgscripttable = new Dictionary<string, string>() {
                { "[__DWG_EXPORTALL_SHEET]", all_page.ToString()},
                { "[__DWG_EXPORTSPEC_SHEET]", spec_page.ToString() },
                { "[__DWG_EXPORTSPEC_NAMEDSHEET]", named_sheet },
                { "[__DWG_EXPORT_WIDTH]", custom_size_width },
                { "[__DWG_EXPORT_HEIGHT]", custom_size_height },
                { "[__DWG_EXPORT_UNIT]", custom_size_unit }
            };

            // Replace substitutes every occurrence of each placeholder, so a template may use one
            // more than once, and placeholders absent from the template are ignored.
            foreach (var item in dwgscripttable)
                script = script.Replace(item.Key, item.Value);

            return script;
        }

        /// <summary>
        /// All three Office parsers run on every script. Each dialog only appears for its own file
        /// type, but the task-variable values of all three are written into whatever placeholders
        /// the template contains.
        /// </summary>
        private string ParseMSOfficeScript(IEdmTaskInstance instance, string script, EdmTaskFileInfo info)
        {
            script = ParseWord(info.GetFileType(), instance, script);
            script = ParsePPT(info.GetFileType(), instance, script);
            script = ParseExcel(info.GetFileType(), instance, script);
            return script;
        }

        /// <summary>
        /// Fills the Word placeholders from the Office2PDF_MSWord variables, with the page range
        /// defaulting to 1 through 1. Start and end go through Convert.ToInt32, so a non-numeric
        /// value throws, which reaches the catch in RunPDFScripts and fails the task.
        /// </summary>
        private static string ParseWord(EdmTaskFileInfo.FileType type,IEdmTaskInstance instance, string script)
        {
            //•Office2PDF_MSWordAllPage
            //•Office2PDF_MSWordSpecPage
            //•Office2PDF_MSWordAllowUSer
            //•Office2PDF_MSWordDocProp
            //•Office2PDF_MSWordSpecPageStart
            //•Office2PDF_MSWordSpecPageEnd
            bool all_page = false;
            bool spec_page = false;
            bool user = false;
            bool doc_prop = false;
            int range = 0;
            int startrange = 1;
            int endrange = 1;

            var allpage = instance.GetValEx("Office2PDF_MSWordAllPage");
            if (allpage != null && !string.IsNullOrEmpty(allpage.ToString()))
                all_page = (bool)allpage;

            var specpage = instance.GetValEx("Office2PDF_MSWordSpecPage");
            if (specpage != null && !string.IsNullOrEmpty(specpage.ToString()))
                spec_page = (bool)specpage;

            var allowuser = instance.GetValEx("Office2PDF_MSWordAllowUSer");
            if (allowuser != null && !string.IsNullOrEmpty(allowuser.ToString()))
                user = (bool)allowuser;

            var docprop = instance.GetValEx("Office2PDF_MSWordDocProp");
            if (docprop != null && !string.IsNullOrEmpty(docprop.ToString()))
                doc_prop = (bool)docprop;

            var startrange_var = instance.GetValEx("Office2PDF_MSWordSpecPageStart");
            if (startrange_var != null && !string.IsNullOrEmpty(startrange_var.ToString()))
                startrange = Convert.ToInt32(startrange_var);

            var endrange_var = instance.GetValEx("Office2PDF_MSWordSpecPageEnd");
            if (endrange_var != null && !string.IsNullOrEmpty(endrange_var.ToString()))
                endrange = Convert.ToInt32(endrange_var);

            // The dialog is offered only for Word sources when Office2PDF_MSWordAllowUSer holds
            // true; OK replaces all five settings and Cancel keeps the task values.
            if (user && type == EdmTaskFileInfo.FileType.Word)
            {
                var poForm = new ChangeOfficeSetting(type);
                if (poForm.ShowDialog() == DialogResult.OK)
                {
                    doc_prop = poForm.getDocProp();
                    startrange = poForm.getstartRange();
                    endrange = poForm.getendRange();
                    all_page = poForm.GetAllPage();
                    spec_page = poForm.GetSpecPage();
                }
            }
            // The range code is 0 for all pages and 3 for a specific range; it stays 0 when
            // neither flag is set, and all pages wins when both are set.
            if (all_page)
                range = 0;
            else if (spec_page)
                range = 3;

            // These placeholder names contain a space before the closing bracket, and Replace
            // matches them only with that space.
            var wordscripttable = new Dictionary<string, string>() {
                { "[__MS_WORD_DOC_PROP]", doc_prop.ToString()},
                { "[__MS_WORD_EXPORT_RANGE ]", range.ToString() },
                { "[__MS_WORD_START_RANGE ]", startrange.ToString() },
                { "[__MS_WORD_END_RANGE ]", endrange.ToString() }
            };

            foreach (var item in wordscripttable)
                script = script.Replace(item.Key, item.Value);

            return script;
        }

        /// <summary>
        /// Fills the Excel placeholders the same way ParseWord does, plus the print-area flag. The
        /// range is not written as a code: the export-all placeholder gets "True" when the computed
        /// range is 0 and "False" when it is 3.
        /// </summary>
        private static string ParseExcel(EdmTaskFileInfo.FileType type,IEdmTaskInstance instance, string script)
        {
            //•Office2PDF_MSExcAllPage
            //•Office2PDF_MSExcSpecPage
            //•Office2PDF_MSExcelAllowUSer
            //•Office2PDF_MSExcelDocProp
            //•Office2PDF_MSExcelPrintArea
            //•Office2PDF_MSExcSpecPageStart
            //•Office2PDF_MSExcSpecPageEnd
            bool all_page = false;
            bool spec_page = false;
            bool user = false;
            bool doc_prop = false;
            bool print_area = false;
            int range = 0;
            int startrange = 1;
            int endrange = 1;

            var allpage = instance.GetValEx("Office2PDF_MSExcAllPage");
            if (allpage != null && !string.IsNullOrEmpty(allpage.ToString()))
                all_page = (bool)allpage;

            var specpage = instance.GetValEx("Office2PDF_MSExcSpecPage");
            if (specpage != null && !string.IsNullOrEmpty(specpage.ToString()))
                spec_page = (bool)specpage;

            var allowuser = instance.GetValEx("Office2PDF_MSExcelAllowUSer");
            if (allowuser != null && !string.IsNullOrEmpty(allowuser.ToString()))
                user = (bool)allowuser;

            var docprop = instance.GetValEx("Office2PDF_MSExcelDocProp");
            if (docprop != null && !string.IsNullOrEmpty(docprop.ToString()))
                doc_prop = (bool)docprop;

            var printarea = instance.GetValEx("Office2PDF_MSExcelPrintArea");
            if (printarea != null && !string.IsNullOrEmpty(printarea.ToString()))
                print_area = (bool)printarea;

            var startrange_var = instance.GetValEx("Office2PDF_MSExcSpecPageStart");
            if (startrange_var != null && !string.IsNullOrEmpty(startrange_var.ToString()))
                startrange = Convert.ToInt32(startrange_var);

            var endrange_var = instance.GetValEx("Office2PDF_MSExcSpecPageEnd");
            if (endrange_var != null && !string.IsNullOrEmpty(endrange_var.ToString()))
                endrange = Convert.ToInt32(endrange_var);

            // Offered only for Excel sources when Office2PDF_MSExcelAllowUSer holds true; OK
            // replaces all six settings and Cancel keeps the task values.
            if (user && type == EdmTaskFileInfo.FileType.Excel)
            {
                var poForm = new ChangeOfficeSetting(type);
                if (poForm.ShowDialog() == DialogResult.OK)
                {
                    doc_prop = poForm.getDocProp();
                    startrange = poForm.getstartRange();
                    endrange = poForm.getendRange();
                    all_page = poForm.GetAllPage();
                    spec_page = poForm.GetSpecPage();
                    print_area = poForm.GetPrintArea();
                }
            }
            if (all_page)
                range = 0;
            else if (spec_page)
                range = 3;

            // The print-area value fills the placeholder named [__MS_WORD_PRINT_AREA], so an Excel
            // template has to use that name.
            var excelscripttable = new Dictionary<string, string>() {
                { "[__MS_EXCEL_DOC_PROP]", doc_prop.ToString()},
                { "[__MS_EXCEL_EXPORTALL_PAGE]", range == 0 ? "True" : "False" },
                { "[__MS_EXCEL_START_RANGE]", startrange.ToString() },
                { "[__MS_EXCEL_END_RANGE]", endrange.ToString() },
                { "[__MS_WORD_PRINT_AREA]", print_area.ToString() }
            };

            foreach (var item in excelscripttable)
                script = script.Replace(item.Key, item.Value);

            return script;
        }

        /// <summary>
        /// Fills the PowerPoint placeholders. Unlike Word and Excel, no range code is derived: the
        /// export-all placeholder takes the all-page flag directly, so with that flag unset it is
        /// "False".
        /// </summary>
        private static string ParsePPT(EdmTaskFileInfo.FileType type,IEdmTaskInstance instance, string script)
        {
            //•Office2PDF_MSPPTAllPage
            //•Office2PDF_MSPPTSpecPage
            //•Office2PDF_MSPPTAllowUSer
            //•Office2PDF_MSPPTDocProp
            //•Office2PDF_MSPPTSpecPageStart
            //•Office2PDF_MSPPTSpecPageEnd
            bool all_page = false;
            bool spec_page = false;
            bool user = false;
            bool doc_prop = false;
            int startrange = 1;
            int endrange = 1;

            var allpage = instance.GetValEx("Office2PDF_MSPPTAllPage");
            if (allpage != null && !string.IsNullOrEmpty(allpage.ToString()))
                all_page = (bool)allpage;

            var specpage = instance.GetValEx("Office2PDF_MSPPTSpecPage");
            if (specpage != null && !string.IsNullOrEmpty(specpage.ToString()))
                spec_page = (bool)specpage;

            var allowuser = instance.GetValEx("Office2PDF_MSPPTAllowUSer");
            if (allowuser != null && !string.IsNullOrEmpty(allowuser.ToString()))
                user = (bool)allowuser;

            var docprop = instance.GetValEx("Office2PDF_MSPPTDocProp");
            if (docprop != null && !string.IsNullOrEmpty(docprop.ToString()))
                doc_prop = (bool)docprop;

            var startrange_var = instance.GetValEx("Office2PDF_MSPPTSpecPageStart");
            if (startrange_var != null && !string.IsNullOrEmpty(startrange_var.ToString()))
                startrange = Convert.ToInt32(startrange_var);

            var endrange_var = instance.GetValEx("Office2PDF_MSPPTSpecPageEnd");
            if (endrange_var != null && !string.IsNullOrEmpty(endrange_var.ToString()))
                endrange = Convert.ToInt32(endrange_var);

            // Offered only for PowerPoint sources when Office2PDF_MSPPTAllowUSer holds true;
            // Cancel keeps the task values.
            if (user && type == EdmTaskFileInfo.FileType.PowerPoint)
            {
                var poForm = new ChangeOfficeSetting(type);
                if (poForm.ShowDialog() == DialogResult.OK)
                {
                    doc_prop = poForm.getDocProp();
                    startrange = poForm.getstartRange();
                    endrange = poForm.getendRange();
                    all_page = poForm.GetAllPage();
                }
            }

            var pptscripttable = new Dictionary<string, string>() {
                { "[__MS_PPT_DOC_PROP]", doc_prop.ToString()},
                { "[__MS_PPT_EXPORTALL_PAGE]", all_page.ToString() },
                { "[__MS_PPT_START_RANGE]", startrange.ToString() },
                { "[__MS_PPT_END_RANGE]", endrange.ToString() }
            };

            foreach (var item in pptscripttable)
                script = script.Replace(item.Key, item.Value);

            return script;
        }

        /// <summary>
        /// Fills the placeholders shared by both PDF script types. The output placeholders receive
        /// the temporary paths, so a script writes into the local temporary folder and AddFiles
        /// later places the results; the two logger values give the script the current log folder
        /// and log file name.
        /// </summary>
        private string ParseScript(string script, EdmTaskFileInfo file)
        {
            var scripttable = new Dictionary<string, string>() {
                { "<SourceFolderPath>",file.SourceFolderPath },
                { "<SourceFileName>",file.SourceFileName },
                { "[OutputPath]",file.TempOutputFilePath },
                { "[Sec_OutputPath]",file.TempSecOutputFilePath },
                { "<FileType>",file.GetFileType().ToString() },
                { "[TempErrorLogPath]",Logger.GetFolder() },
                { "<TaskInstanceGuid>",Logger.GetFileName() }
            };
            foreach (var item in scripttable)
                script = script.Replace(item.Key, item.Value);
            return script;
        }

        /// <summary>
        /// Collects the selected files whose local copy differs from the vault's current version
        /// and fetches them in one batch get; when every copy is current no batch runs. A file
        /// listed twice is added once, since duplicates are found by document ID.
        /// </summary>
        private void GetLatestVersions(EdmCmd poCmd, List<EdmTaskFileInfo> files)
        {
            Util.Logger.LogMsg("Getting latest versions of files, file count: " + files.Count);

            IEdmBatchGet batch = (IEdmBatchGet)vault_.CreateUtility(EdmUtility.EdmUtil_BatchGet);
            List<EdmSelItem> selItems = new List<EdmSelItem>();
            foreach (EdmTaskFileInfo info in files)
            {
                Util.Logger.LogMsg("Get latest version of: " + info.SourceFileName);
                IEdmFile5 file = (IEdmFile5)vault_.GetObject(EdmObjectType.EdmObject_File, info.SourceFileID);
                object info_path = info.SourceParentFolderID;
                // GetLocalVersionNo takes the parent folder ID through a ref object, which is why
                // the ID is boxed into info_path first.
                if ((file.CurrentVersion != file.GetLocalVersionNo(ref info_path))) //check to see if the local file is not the latest version
                {
                    Util.Logger.LogMsg("Current version is different from the one on the file server");
                    EdmSelItem item = new EdmSelItem();
                    item.mlDocID = info.SourceFileID;
                    item.mlProjID = info.SourceParentFolderID;
                    if (selItems.FindIndex(i => i.mlDocID == info.SourceFileID) < 0)
                        selItems.Add(item);
                }
            }

            if (selItems.Count > 0)
            {
                EdmSelItem[] array_selItems = selItems.ToArray();
                // The selection has to be added before CreateTree builds the list that GetFiles
                // then fetches.
                batch.AddSelection(vault_ as EdmVault5, ref array_selItems);

                batch.CreateTree(poCmd.mlParentWnd, 12);
                batch.GetFiles(poCmd.mlParentWnd, null);
            }
        }

        /// <summary>
        /// Resolves an output path template for one file: the fixed tokens are replaced first, then
        /// each &lt;%Name%&gt; token by that variable's value, and ".pdf" is appended before the
        /// path is made absolute. With vault root C:\Vault, source C:\Vault\Docs\Spec.docx whose
        /// variable Number holds 42, and template
        /// &lt;RootFolder&gt;\PDF\&lt;FolderPath&gt;\&lt;FileName&gt;_&lt;%Number%&gt;, the result
        /// is C:\Vault\PDF\Docs\Spec_42.pdf.
        /// </summary>
        private string ParseOutputPath(int fileId, int folderId, string path)
        {
            string scriptVar;
            var file = (IEdmFile5)vault_.GetObject(EdmObjectType.EdmObject_File, fileId);
            var fileInfo = new FileInfo(file.GetLocalPath(folderId));
            var outputPathDict = new Dictionary<string, string>() {
            {"<FileExt>",fileInfo.Extension.TrimStart('.') },
            {"<FileName>",Path.GetFileNameWithoutExtension(fileInfo.FullName)},
            {"<FileRev>", file.CurrentRevision},
            {"<FileVer>", file.CurrentVersion.ToString()},
            {"<FileState>", file.CurrentState.Name}
            };

            //If the file is located inside a vault folder, parse the folder path below the root.
            //But the folder path must not be the same as [root]
            if (string.Compare(vault_.RootFolderPath, fileInfo.DirectoryName, true) != 0)
                outputPathDict.Add("<FolderPath>", fileInfo.DirectoryName.Substring(vault_.RootFolderPath.Length).Trim('\\', '/'));
            else
                outputPathDict.Add("<FolderPath>", "");
            outputPathDict.Add("<RootFolder>", vault_.RootFolderPath);
            // <Date> is the local date as year, month and day joined by dashes, taken when the
            // path is built.
            outputPathDict.Add("<Date>", $"{DateTime.Now:yyyy-MM-dd}");

            foreach (var temp in outputPathDict)
                path = path.Replace(temp.Key, temp.Value);

            IEdmEnumeratorVariable8 ppVar = (IEdmEnumeratorVariable8)file.GetEnumeratorVariable();
            // Each pass handles the first remaining "<%": the name runs up to the next "%>", and
            // Replace swaps every occurrence of that token at once. An unclosed "<%" makes
            // Substring throw, which reaches the per-file catch in RunPDFScripts and leaves that
            // file out.
            for (var i = path.IndexOf("<%"); i != -1; i = path.IndexOf("<%"))
            {
                object outVal = "";
                if (i != -1)
                {
                    var endIndex = path.IndexOf("%>", i);
                    scriptVar = path.Substring(i + 2, endIndex - i - 2);

                    ppVar.GetVar(scriptVar, "", out outVal); //try to get file level variables first
                    if (outVal == null)
                        ppVar.GetVar(scriptVar, "@", out outVal);  //% var is empty, so attempt local var
                    // A variable with no value in either lookup becomes empty text in the path.
                    path = path.Replace("<%" + scriptVar + "%>", outVal == null ? "" : outVal.ToString());
                }
            }
            // Closes the variable enumerator opened above; nothing is written through it here.
            ppVar.CloseFile(false);
            // The template must not carry the extension itself, since ".pdf" is always appended
            // here.
            return Path.GetFullPath($"{path}.pdf");
        }

        /// <summary>
        /// Places one PDF at its output path. Outside the vault it is a plain file copy. Inside, a
        /// new file is queued on the shared batchAdd, while an existing one is either deleted and
        /// re-queued or checked out, overwritten and queued in selItems for check-in, depending on
        /// Office2PDF_ReplaceDupe, which counts as true when unset. OutputFileID and OutputFolderID
        /// are set only in the check-out branch; the other branches leave them for AddFiles to fill
        /// after the batch is committed.
        /// </summary>
        private void Addfile(IEdmTaskInstance instance, IEdmBatchAdd batchAdd, EdmCallback6Impl callback, List<EdmSelItem> selItems, 
            string OutputFilename, string OutputFilePath, string TempOutputFilePath,ref int OutputFileID, ref int OutputFolderID)
        {
            EdmFileInfo[] erroritems = null;

            // Outside the vault any existing file's read-only flag is cleared first so the
            // overwriting copy can succeed.
            if (!IsFolderInVault(OutputFilePath))
            {
                if (File.Exists(OutputFilePath))
                    File.SetAttributes(OutputFilePath, FileAttributes.Normal);
                File.Copy(TempOutputFilePath, OutputFilePath, true);
                return;
            }

            IEdmFolder5 folder;
            IEdmFile5 outputFile = vault_.GetFileFromPath(OutputFilePath, out folder);
            if (outputFile == null)
            {
                // A missing target folder is created through a separate batch committed at once,
                // so the folder has an ID before the file is queued on the shared batch.
                folder = vault_.GetFolderFromPath(Path.GetDirectoryName(OutputFilePath));
                if (folder == null)
                {
                    erroritems = null;
                    var folderAdd = vault_.CreateUtility(EdmUtility.EdmUtil_BatchAdd) as IEdmBatchAdd;
                    folderAdd.AddFolderPath(Path.GetDirectoryName(OutputFilePath), 0, 0);
                    folderAdd.CommitAdd(0, ref erroritems, 0, callback);
                    folder = vault_.GetFolderFromPath(Path.GetDirectoryName(OutputFilePath));

                }
                // Without the required folder rights the PDF is not queued and only an error is
                // logged.
                if (folder.HasRightsEx(8, 0))
                    batchAdd.AddFileFromPath(TempOutputFilePath, folder.ID, 0, "", 0);
                else
                    Util.Logger.LogMsg("No rights to add files", Util.Logger.LogLevel.Error);
            }
            else
            {
                object versionNo = null;
                object pathOrFolderId = null;
                // A local copy of the existing vault file is fetched to the output path and its
                // read-only flag cleared before it is replaced or overwritten.
                outputFile.GetFileCopy(0, ref versionNo, ref pathOrFolderId, 1, "");
                File.SetAttributes(OutputFilePath, FileAttributes.Normal);
                var replacedup = true;
                var dupefile = instance.GetValEx("Office2PDF_ReplaceDupe");
                if (dupefile != null && !string.IsNullOrEmpty(dupefile.ToString()))
                    replacedup = (bool)dupefile;

                if (replacedup)
                {
                    // After the delete the file is queued again from the temporary PDF; for
                    // primary outputs its ID is picked up from the CommitAdd results in AddFiles.
                    folder.DeleteFile(0, outputFile.ID, true);
                    batchAdd.AddFileFromPath(TempOutputFilePath, folder.ID, 0, "", 0);
                }
                else
                {
                    OutputFileID = outputFile.ID;
                    //prevent user from adding and locking an existing file.
                    if (outputFile.IsLocked)
                    {
                        Util.Logger.LogMsg(string.Format("File {0} could not be updated, the file is currently checked out!", OutputFilename), Util.Logger.LogLevel.Error);
                        return;
                    }

                    // The file is checked out, the temporary PDF overwrites the local copy, and
                    // the entry added to selItems lets the check-in at the end of AddFiles store
                    // it as a new version.
                    outputFile.LockFile(folder.ID, 0);
                    File.Copy(TempOutputFilePath, OutputFilePath, true);
                    var item = new EdmSelItem();
                    item.mlDocID = outputFile.ID;
                    OutputFileID = outputFile.ID;
                    item.mlProjID = folder.ID;
                    OutputFolderID = folder.ID;
                    selItems.Add(item);
                }
            }
        }

        /// <summary>
        /// Places every successful conversion, commits all queued adds in one batch, copies card
        /// values, and then checks in the new and checked-out outputs together with the comment
        /// "TaskToPDF Check-In". Files whose conversion failed are skipped entirely.
        /// </summary>
        private void AddFiles(IEdmTaskInstance instance, ref List<EdmTaskFileInfo> files)
        {
            Util.Logger.LogMsg("Adding files to vault");
            var batchAdd = vault_.CreateUtility(EdmUtility.EdmUtil_BatchAdd) as IEdmBatchAdd;
            var batchUnlock = vault_.CreateUtility(EdmUtility.EdmUtil_BatchUnlock) as IEdmBatchUnlock;
            var batchget = vault_.CreateUtility(EdmUtility.EdmUtil_BatchGet) as IEdmBatchGet;
            EdmCallback6Impl callback = new EdmCallback6Impl();
            EdmUnlockCallbackImpl unlockcb = new EdmUnlockCallbackImpl();
            EdmGetCallbackImpl getcb = new EdmGetCallbackImpl();
            EdmFileInfo[] erroritems = null;
            var selItems = new List<EdmSelItem>();

            foreach (EdmTaskFileInfo file in files)
            {
                // A file whose conversion failed has no PDF, so the output it would replace stays.
                if (!file.success)
                    continue;
                int fileID = 0;
                int folderID = 0;
                Addfile(instance,
                    batchAdd, callback, selItems, file.OutputFilename, file.OutputFilePath, file.TempOutputFilePath, ref fileID, ref folderID);
                file.OutputFileID = fileID;
                file.OutputFolderID = folderID;

                // The secondary output follows the same placement rules; its ref IDs are reset
                // first so values from the primary do not carry over.
                if(file.SecOutputFilePath != null && !string.IsNullOrEmpty(file.SecOutputFilePath.ToString()))
                {
                    fileID = folderID = 0;
                    Addfile(instance,
                        batchAdd, callback, selItems, file.SecOutputFilename, file.SecOutputFilePath, file.TempSecOutputFilePath, ref fileID, ref folderID);
                    file.SecOutputFileID = fileID;
                    file.SecOutputFolderID = folderID;
                }
            }
            erroritems = null;

            // Every entry CommitAdd hands back in erroritems is treated below as an added file
            // whose ID and folder are copied back and queued for check-in.
            batchAdd.CommitAdd(0, ref erroritems, 0, callback);
            Util.Logger.LogMsg("File add complete!");

            if (erroritems != null)
            {
                foreach (EdmFileInfo errfile in erroritems)
                {
                    EdmSelItem item = new EdmSelItem();
                    // Only primary outputs are matched, by full path compared case-insensitively;
                    // an entry that matches no primary path is still queued for check-in.
                    EdmTaskFileInfo fileinfo = files.Find(f => string.Compare(Path.GetFullPath(f.OutputFilePath), Path.GetFullPath(errfile.mbsPath), true) == 0);
                    if (fileinfo != null)
                    {
                        fileinfo.OutputFileID = errfile.mlFileID;
                        fileinfo.OutputFolderID = errfile.mlFolderID;
                    }

                    item.mlDocID = errfile.mlFileID;
                    item.mlProjID = errfile.mlFolderID;
                    selItems.Add(item);
                }
            }

            // Runs after the IDs from CommitAdd are known and before the check-in below.
            SetFileAttributes(files);

            EdmSelItem[] array_selItems = selItems.ToArray();
            batchUnlock.AddSelection(vault_ as EdmVault5, ref array_selItems);
            // CreateTree builds the check-in list from the selection; UnlockFiles then checks it
            // in with the comment set just before.
            batchUnlock.CreateTree(0, 1, unlockcb);
            batchUnlock.Comment = "TaskToPDF Check-In";
            batchUnlock.UnlockFiles(0, unlockcb);
        }

        /// <summary>
        /// Removes each file's temporary primary PDF, clearing read-only first; a failed delete is
        /// logged and the loop goes on with the next file.
        /// </summary>
        private void DeleteTempPDFs(List<EdmTaskFileInfo> files)
        {
            string file;
            Util.Logger.LogMsg("Deleting temp PDFs");
            foreach (EdmTaskFileInfo task_file in files)
            {
                file = task_file.TempOutputFilePath;
                if (File.Exists(file))
                {
                    File.SetAttributes(file, FileAttributes.Normal);
                    try
                    {
                        File.Delete(file);
                    }
                    catch(Exception ex)
                    {
                        Util.Logger.LogMsg(ex.ToString(), Util.Logger.LogLevel.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Vault membership is a case-sensitive prefix test of the path against the vault root
        /// path.
        /// </summary>
        private bool IsFolderInVault(string path)
        {
            if (path.StartsWith(vault_.RootFolderPath))
                return true;
            return false;
        }

        /// <summary>
        /// Links each successful in-vault output to its source: every such output is checked out
        /// again, given its source path as a custom reference, and after CreateReferences all of
        /// them are checked in with the comment "Office2PDF Reference added". It relies on the
        /// output file and folder IDs filled in by AddFiles.
        /// </summary>
        private void CreateReferences(List<EdmTaskFileInfo> list)
        {
            Util.Logger.LogMsg("Creating references");
            var AddCustomRefs = vault_.CreateUtility(EdmUtility.EdmUtil_AddCustomRefs) as IEdmAddCustomRefs;
            var batchUnlock = vault_.CreateUtility(EdmUtility.EdmUtil_BatchUnlock) as IEdmBatchUnlock;
            var cb = new EdmUnlockCallbackImpl();

            foreach (var item in list)
            {
                // Same filter as the check-in loop below, so every file checked out here is also
                // checked in there.
                if (IsFolderInVault(item.OutputFolderPath) && item.success)
                {
                    Util.Logger.LogMsg("Checking out, " + item.OutputFilename);
                    var outputFile = vault_.GetObject(EdmObjectType.EdmObject_File, item.OutputFileID) as IEdmFile5;
                    outputFile.LockFile(item.OutputFolderID, 0);

                    Util.Logger.LogMsg("Setting source file info to array, " + item.SourceFileName);
                    string[] array_paths = new string[1];
                    array_paths.SetValue(item.SourceFilePath, 0);
                    AddCustomRefs.AddReferencesPath(item.OutputFileID, ref array_paths);
                }
            }

            Util.Logger.LogMsg("Create actual references");
            // CreateTree builds the list from all queued outputs, and only CreateReferences then
            // writes the references.
            AddCustomRefs.CreateTree(0);
            AddCustomRefs.CreateReferences();

            Util.Logger.LogMsg("Check in files");
            List<EdmSelItem> lst = new List<EdmSelItem>();
            foreach (var item in list)
            {
                if (IsFolderInVault(item.OutputFolderPath) && item.success)
                {
                    var selitem = new EdmSelItem();
                    selitem.mlDocID = item.OutputFileID;
                    selitem.mlProjID = item.OutputFolderID;
                    lst.Add(selitem);
                }
            }

            EdmSelItem[] array_lst = lst.ToArray();
            batchUnlock.AddSelection(vault_ as EdmVault5, ref array_lst);
            batchUnlock.CreateTree(0, 1, cb);
            batchUnlock.Comment = "Office2PDF Reference added";
            batchUnlock.UnlockFiles(0, cb);
        }

        /// <summary>
        /// Copies data-card values onto each successful in-vault output. Office2PDF_FileCard holds
        /// a serialized dictionary from source names to target variable names: when the source name
        /// is a vault variable its value is read from the source file's first configuration,
        /// otherwise the name itself is written as a literal, and a target that is not a variable
        /// is skipped. All writes are queued and committed in one batch update.
        /// </summary>
        private void SetFileAttributes(List<EdmTaskFileInfo> files)
        {
            Util.Logger.LogMsg("Set file attributes!");
            
            var secFileCard = instance.GetValEx("Office2PDF_FileCard");
            if (secFileCard != null && !string.IsNullOrEmpty(secFileCard.ToString()))
            {
                var fileCard = (SerializableDictionary<string, string>)XML.DeserializeObject<SerializableDictionary<string, string>>((string)instance.GetValEx("Office2PDF_FileCard"));
                var varMgr = vault_.CreateUtility(EdmUtility.EdmUtil_VariableMgr) as IEdmVariableMgr5;
                var batchupdate = vault_.CreateUtility(EdmUtility.EdmUtil_BatchUpdate) as IEdmBatchUpdate2;

                foreach (var file in files)
                {
                    if (IsFolderInVault(file.OutputFilePath) && file.success)
                    {
                        var outputFile = vault_.GetObject(EdmObjectType.EdmObject_File, file.OutputFileID) as IEdmFile5;
                        var sourceFile = vault_.GetObject(EdmObjectType.EdmObject_File, file.SourceFileID) as IEdmFile5;
                        var srcVars = sourceFile.GetEnumeratorVariable() as IEdmEnumeratorVariable8;

                        var sourceConfigs = new List<string>();
                        object vardisname = null;
                        // Configuration names are collected by walking the list from its head
                        // position; the first name, or empty text when there is none, is the
                        // configuration read from or written to.
                        var pos = ((IEdmStrLst5)sourceFile.GetConfigurations(ref vardisname)).GetHeadPosition();
                        while (!pos.IsNull)
                        {
                            vardisname = null;
                            sourceConfigs.Add(((IEdmStrLst5)sourceFile.GetConfigurations(ref vardisname)).GetNext(pos));
                        }

                        var outputConfigs = new List<string>();
                        vardisname = null;
                        pos = ((IEdmStrLst5)outputFile.GetConfigurations(ref vardisname)).GetHeadPosition();
                        while (!pos.IsNull)
                        {
                            vardisname = null;
                            outputConfigs.Add(((IEdmStrLst5)outputFile.GetConfigurations(ref vardisname)).GetNext(pos));
                        }

                        foreach (var f in fileCard.Keys)
                        {
                            object sourceVarName = f;
                            var var1 = varMgr.GetVariable(ref sourceVarName);
                            object targetVarName = fileCard[f];
                            var var2 = varMgr.GetVariable(ref targetVarName);
                            if (var2 != null)
                            {
                                string config_var1 = "";
                                if (outputConfigs.Count > 0)
                                    config_var1 = outputConfigs[0];

                                if (var1 != null)
                                {
                                    string vardata = "";
                                    if (sourceConfigs.Count > 0)
                                    vardata = sourceConfigs[0];
                                    object outValue;
                                    // When the source variable yields no value, empty text is
                                    // written, which clears the target.
                                    if (!srcVars.GetVar(f, vardata, out outValue))
                                    {
                                        outValue = string.Empty;
                                    }

                                    batchupdate.SetVar(outputFile.ID, var2.ID, ref outValue, config_var1);
                                }
                                else
                                {
                                    // A key that is not a vault variable becomes the value itself,
                                    // so key Generated mapped to Description writes the text
                                    // Generated into Description.
                                    object staticValue = f;
                                    batchupdate.SetVar(outputFile.ID, var2.ID, ref staticValue, config_var1);
                                }

                                srcVars.CloseFile(true);
                            }
                        }
                    }
                }

                var cb = new EdmCallbackImpl();
                EdmBatchError2[] batchErrors;
                // Batch errors are only logged as warnings and leave the task status unchanged.
                batchupdate.CommitUpdate(out batchErrors, cb);
                Util.Logger.LogMsg("Update done!");
                foreach (EdmBatchError2 batchError in batchErrors)
                    Util.Logger.LogMsg(string.Format("BatchUpdate errors: {0}", batchError.ToString()), Util.Logger.LogLevel.Warning);
            }
        }

        /// <summary>
        /// Uploads the run log to the vault folder at error_log_path. The live log is copied to a
        /// timestamped name so each run adds its own vault file, which is added, checked in with a
        /// comment naming the outputs, and then both local files are deleted.
        /// </summary>
        private void SaveLogsToVault(string error_log_path, List<EdmTaskFileInfo> files)
        {
            // The timestamp runs down to ten-thousandths of a second, keeping log names distinct
            // between runs.
            string timestamp = DateTime.Now.ToString("yyyy-MM-dd_HH_mm_ss_ffff");

            //1. Get the folder
            var f = vault_.GetFolderFromPath(error_log_path);

            //2. Copy the local error log file to the Vault
            var ioSrc = Path.Combine(dInfo.FullName, "SWPDFTaskAddIn.log");
            var ioDest = Path.Combine(dInfo.FullName, "SWPDFTaskAddIn" + timestamp + ".log");
            File.Copy(ioSrc, ioDest, true);

            //3. Add and check in the log file
            var fileID = f.AddFile(0, ioDest, "", 0);
            var file = (IEdmFile5)vault_.GetObject(EdmObjectType.EdmObject_File, fileID);

            StringBuilder sb = new StringBuilder();
            sb.Append("Log file for: ");
            // The comma is skipped for any entry named like the last one, so outputs A.pdf and
            // B.pdf give "Log file for: A.pdf, B.pdf".
            foreach (var _file in files)
            {
                sb.Append(_file.OutputFilename);
                if (_file.OutputFilename != files[files.Count - 1].OutputFilename)
                    sb.Append(", ");
            }

            file.UnlockFile(0, sb.ToString());

            //4. Removed temp logs 
            File.Delete(ioSrc);
            File.Delete(ioDest);
        }
    }
}
