/*
 * Drives the two-step task configuration in the PDM administration dialog. OnTaskSetup reads the
 * stored script type, builds the matching custom setup pages, loads each one from the task
 * properties and hands them to the dialog. On OK, OnTaskSetupButton has each page store its data
 * back, validates the menu command fields, and then registers a menu command or passes a null
 * list. The page fields and showMenuCmd are the state shared between the two calls, so OnTaskSetup
 * must first run on the same instance for any page to be saved.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BRIMENIX.Task.Office2PDF.UI;
using BRIMENIX.Task.Office2PDF.Util;
using EPDM.Interop.epdm;
using System.Windows.Forms;

namespace BRIMENIX.Task.Office2PDF
{
    /// <summary>
    /// Class offering methods for setting up task setup pages
    /// </summary>
    class PdfTaskSetupManager
    {
        /// <summary>
        /// Mirrors the "Office2PDF_" task property; when that property is absent the previous value
        /// is kept, starting at false.
        /// </summary>
        private bool showMenuCmd = false;
        /// <summary>
        /// Holds the pages in the order they are handed to the dialog, and is rebuilt on each
        /// OnTaskSetup call.
        /// </summary>
        private List<TaskSetupPage> setupPages_;
        /// <summary>
        /// Each page field stays null until OnTaskSetup creates it, and only non-null pages are
        /// stored on OK.
        /// </summary>
        private MenuCommandPage menuCommandPage_ = null;
        private FileCardPage fileCardPage_ = null;
        private ScriptPage scriptPage_ = null;
        private OutputFileDetailsPage outputPage_ = null;
        private MSOfficeOptions MsOfficeOptionsPage_ = null;
        private DWGDXFOptions DwgDxfOptionsPage_ = null;



        /// <summary>
        /// Method called when "OK" button of the task setup dialog is clicked
        /// </summary>
        /// <param name="poCmd"></param>
        /// <param name="ppoData"></param>
        public void OnTaskSetupButton(ref EdmCmd poCmd, ref EdmCmdData[] ppoData)
        {
            // The command may be "Cancel" or "OK". We just care about "OK".
            if (poCmd.mbsComment != "OK") return;

            //call the Save method of each task setup page
            Logger.LogMsg("Store content of custom setup pages to poCmd.mpoExtra", Logger.LogLevel.Info);
           
            // Button Properties.
            if (menuCommandPage_ != null)
                menuCommandPage_.StoreData(ref poCmd);

            // Pages store their data into poCmd before validation, so the checks below read the
            // values just entered.
            if (fileCardPage_ != null)
                fileCardPage_.StoreData(ref poCmd);

            if (scriptPage_ != null)
                scriptPage_.StoreData(ref poCmd);

            if (outputPage_ != null)
                outputPage_.StoreData(ref poCmd);

            if (MsOfficeOptionsPage_ != null)
                MsOfficeOptionsPage_.StoreData(ref poCmd);

            if (DwgDxfOptionsPage_ != null)
                DwgDxfOptionsPage_.StoreData(ref poCmd);

            // Fetched after every page has stored, so it holds the edited values.
            IEdmTaskProperties taskProps = poCmd.mpoExtra as IEdmTaskProperties;

            // Validate Menu Commands Property Page
            if (!ValidateStoredData(ref poCmd))
                return;

            // write down changes to the EPDM Config.
            if (taskProps.GetValEx("Office2PDF_") != null)
                showMenuCmd = (bool)taskProps.GetValEx("Office2PDF_");

            // This is reached only after validation passed. With the flag set, a single menu entry
            // is built from the stored text; otherwise SetMenuCmds receives null.
            if (showMenuCmd)
                ShowMenuCommand(ref poCmd);
            else
                HideMenuCommand(ref poCmd);
        }

        /// <summary>
        /// Call back method each time the task add-in task setup dialog is invoked for configuration change.
        /// </summary>
        /// <param name="poCmd"></param>
        /// <param name="ppoData"></param>
        public void OnTaskSetup(ref EdmCmd poCmd, ref EdmCmdData[] ppoData)
        {
            // retrieve the poCmd.mpoExtra argument 
            // as if we don't set any flags, it will be a NULL value
            IEdmTaskProperties taskProps = poCmd.mpoExtra as IEdmTaskProperties;

            // indicate which features the task supports
            taskProps.TaskFlags = (int)(EdmTaskFlag.EdmTask_SupportsChangeState |
                                        EdmTaskFlag.EdmTask_SupportsDetails |
                                        EdmTaskFlag.EdmTask_SupportsInitExec |
                                        EdmTaskFlag.EdmTask_SupportsScheduling);
            // If any exception is thrown while building or loading pages, it is logged below and
            // SetSetupPages is skipped, so no custom pages are handed over.
            try
            {
                // create a container for custom setup pages
                setupPages_ = new List<TaskSetupPage>();

                // Retrieve previous settings
                Constants.ScriptType scriptType;

                // A task with no stored script type defaults to General.
                if (taskProps.GetValEx("Office2PDF_Script_Type") == null)
                    scriptType = Constants.ScriptType.General;
                else
                {
                    // The stored value is cast directly to the enum. If the cast fails, General is
                    // used and written back, so the next setup reads a valid value.
                    try
                    {
                        scriptType = (Constants.ScriptType)taskProps.GetValEx("Office2PDF_Script_Type");
                    }
                    catch (Exception)
                    {
                        scriptType = Constants.ScriptType.General;
                        taskProps.SetValEx("Office2PDF_Script_Type", scriptType);
                    }
                }

                // Menu Command page is activated for all cases
                Logger.LogMsg("Set custom setup page \"Menu Command\" to be visible in Administration UI", Logger.LogLevel.Info);

                // The menu command page is added for every script type and is always first in the
                // page list.
                menuCommandPage_ = new MenuCommandPage();
                menuCommandPage_.CreateControl();
                menuCommandPage_.LoadData(ref poCmd);
                setupPages_.Add(menuCommandPage_);

                // Stadart case - PDF File creation
                if (scriptType == Constants.ScriptType.General)
                {
                    // With General, only the script page is added beside the menu command page,
                    // giving two pages in total.
                    Logger.LogMsg("Set custom setup page \"script Card\" to be visible in Administration UI", Logger.LogLevel.Info);

                    scriptPage_ = new ScriptPage();
                    scriptPage_.CreateControl();
                    scriptPage_.LoadData(ref poCmd);
                    setupPages_.Add(scriptPage_);
                }
                else // PDF Print ability
                {
                    // Every non-General type gets the file card and output details pages plus one
                    // options page, giving four pages in total.
                    Logger.LogMsg("Set custom setup page \"File Card\" to be visible in Administration UI", Logger.LogLevel.Info);

                    fileCardPage_ = new FileCardPage();
                    fileCardPage_.CreateControl();
                    fileCardPage_.LoadData(ref poCmd);
                    setupPages_.Add(fileCardPage_);

                    Logger.LogMsg("Set custom setup page \"Output PDf Details\" to be visible in Administration UI", Logger.LogLevel.Info);

                    outputPage_ = new OutputFileDetailsPage();
                    outputPage_.CreateControl();
                    outputPage_.LoadData(ref poCmd);
                    setupPages_.Add(outputPage_);

                    // OfficeToPDF gets the MS Office options page; every other non-General type
                    // falls to the DWG/DXF branch.
                    if (scriptType == Constants.ScriptType.OfficeToPDF)
                    {
                        Logger.LogMsg("Set custom setup page \"MS Office Options\" to be visible in Administration UI", Logger.LogLevel.Info);

                        MsOfficeOptionsPage_ = new MSOfficeOptions();
                        MsOfficeOptionsPage_.CreateControl();
                        MsOfficeOptionsPage_.LoadData(ref poCmd);
                        setupPages_.Add(MsOfficeOptionsPage_);
                    }
                    else // DWG and DXF Case
                    {
                        // Any type other than General or OfficeToPDF is handled here as DWG/DXF.
                        Logger.LogMsg("Set custom setup page \"DWG\\DXF Options\" to be visible in Administration UI", Logger.LogLevel.Info);

                        DwgDxfOptionsPage_ = new DWGDXFOptions();
                        DwgDxfOptionsPage_.CreateControl();
                        DwgDxfOptionsPage_.LoadData(ref poCmd);
                        setupPages_.Add(DwgDxfOptionsPage_);
                    }
                }
                // create an array of EdmTaskSetupPage structures 
                // to be returned as poCmd.mpoExtra
                EdmTaskSetupPage setupPage = new EdmTaskSetupPage();
                // Sized to the page count chosen above, which is 2 for General and 4 otherwise.
                EdmTaskSetupPage[] taskSetupPages = new EdmTaskSetupPage[setupPages_.Count];

                // copy the custom setup page details into the array
                for (int i = 0; i < setupPages_.Count; i++)
                {
                    setupPage.mbsPageName = setupPages_[i].Name;
                    // The page's window handle is passed to the dialog as a 32-bit value,
                    // alongside the page object itself.
                    setupPage.mlPageHwnd = setupPages_[i].Handle.ToInt32();
                    setupPage.mpoPageImpl = setupPages_[i];
                    taskSetupPages.SetValue(setupPage, i);
                }
                // Registers the pages with the dialog; this is reached only if no step above
                // threw.
                taskProps.SetSetupPages(taskSetupPages);
            }

            catch (Exception ex)
            {
                // Errors are only logged, and the caller gets no failure signal.
                Logger.LogMsg(ex.ToString(), Logger.LogLevel.Error);
            }
        }

        /// <summary>
        /// Shows a message box, flags the command as cancelled and returns false when the menu
        /// command option is on but its command text or help text is empty. Otherwise it returns
        /// true, including whenever the option is off.
        /// </summary>
        private bool ValidateStoredData(ref EdmCmd poCmd)
        {
            IEdmTaskProperties taskProps = poCmd.mpoExtra as IEdmTaskProperties;
            
            // Re-reads the flag from the just-stored properties, so validation and the show/hide
            // choice in OnTaskSetupButton use the same value.
            if (taskProps.GetValEx("Office2PDF_") != null)
                showMenuCmd = (bool)taskProps.GetValEx("Office2PDF_");

            // If not validate canceling added and and message showed. We don't give the change to user to use undefined commands.
            if (showMenuCmd)
            {
                // Command text is checked first, so if both fields are empty only this first
                // message appears.
                if (string.IsNullOrEmpty(taskProps.GetValEx("Office2PDF_MenuCommand").ToString()))
                {
                    MessageBox.Show(TranslationForm.GetString(200, "Menu command needs to be defined!"),
                                    TranslationForm.GetString(201, "Menu Command Required"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    poCmd.mbsComment = TranslationForm.GetString(202, "Print to PDF Settings");
                    // Setting mbCancel to 1 together with a comment marks the OK as not accepted.
                    // The caller then returns before touching the menu commands.
                    poCmd.mbCancel = 1;
                    return false;
                }

                if (string.IsNullOrEmpty(taskProps.GetValEx("Office2PDF_HelpText").ToString()))
                {
                    MessageBox.Show(TranslationForm.GetString(203, "Menu command help text needs to be defined!"),
                                    TranslationForm.GetString(204, "Menu Command Help Text Required"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    poCmd.mbsComment = TranslationForm.GetString(205, "Print to PDF Settings");
                    poCmd.mbCancel = 1;

                    return false;
                }

                // Resets the cancel flag to 0 once both fields are filled.
                poCmd.mbCancel = 0;
            }

            // Also reached when the option is off, in which case the text fields are not checked
            // at all.
            return true;
        }

        /// <summary>
        /// Registers exactly one task menu command with ID 1. Its caption and status-bar help come
        /// from the stored properties, which ValidateStoredData has already checked to be
        /// non-empty.
        /// </summary>
        private void ShowMenuCommand(ref EdmCmd poCmd)
        {
            try
            {
                IEdmTaskProperties taskProps = poCmd.mpoExtra as IEdmTaskProperties;

                EdmTaskMenuCmd[] menus = new EdmTaskMenuCmd[1];
                EdmTaskMenuCmd NewMenu = new EdmTaskMenuCmd();

                NewMenu.mlCmdID = 1;
                NewMenu.mlEdmMenuFlags = 2;
                // Both texts are read again from the task properties, not from the page controls.
                NewMenu.mbsMenuString = taskProps.GetValEx("Office2PDF_MenuCommand").ToString();
                NewMenu.mbsStatusBarHelp = taskProps.GetValEx("Office2PDF_HelpText").ToString();

                menus.SetValue(NewMenu, 0);
                // Any exception here is logged by the catch below and does not stop the OK.
                taskProps.SetMenuCmds(menus);
            }
            catch (Exception ex)
            {
                Logger.LogMsg(ex.ToString(), Logger.LogLevel.Error);
            }
        }

        /// <summary>
        /// Used when the option is off. It hands SetMenuCmds a null array in place of the one-entry
        /// list that ShowMenuCommand would build.
        /// </summary>
        private void HideMenuCommand(ref EdmCmd poCmd)
        {
            try
            {
                IEdmTaskProperties taskProps = poCmd.mpoExtra as IEdmTaskProperties;

                EdmTaskMenuCmd[] menus = null;
                taskProps.SetMenuCmds(menus);
            }
            catch (Exception ex)
            {
                Logger.LogMsg(ex.ToString(), Logger.LogLevel.Error);
            }
        }
    }
}
