/*
 * Shows and saves the settings of an Office-to-PDF task: the primary and secondary output path
 * templates, duplicate handling, whether to create a reference, whether the user may change the
 * output path, and the log folder. LoadData reads the settings from the command into the controls,
 * and StoreData writes the controls back under the same "Office2PDF_" keys. Each ">" button
 * rebuilds a variables submenu from the vault, records its text box in curTextBox and opens a
 * context menu. Clicking a menu item inserts a placeholder token at that box's caret. LoadData or
 * StoreData must run before a ">" click, because FillVariables reads m_vault.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using EPDM.Interop.epdm;
using BRIMENIX.Task.Office2PDF.Util;

namespace BRIMENIX.Task.Office2PDF.UI
{
    public partial class OutputFileDetailsPage : TaskSetupPage
    {
        /// <summary>
        /// The box that placeholder menu clicks write into. Each "&gt;" handler sets it before
        /// showing the menu, so the tokens go to the box whose button opened the menu.
        /// </summary>
        private TextBox curTextBox;

        /// <summary>
        /// Kept by LoadData so the Advanced Scripting dialog can later be opened with the same
        /// command.
        /// </summary>
        EdmCmd poCmd;

        // A option to disable the user from modifying the path
        public Boolean ChangeOutputPath { get; set; }

        public OutputFileDetailsPage()
        {
            // With the default of false, LoadData loads every setting; a caller must set true
            // before LoadData to get the path-only layout.
            ChangeOutputPath = false;
            InitializeComponent();
            // Set after InitializeComponent, which also assigns Name; in the other order the
            // designer's value would win.
            Name = "Output PDF Details";
        }

        /// <summary>
        /// Store the options in the add-in setup
        /// </summary>
        /// <param name="poCmd">poCmd-object from which to read the settings</param>
        public void StoreData(ref EdmCmd poCmd)
        {
            // The vault is taken from the command only once; FillVariables and GetRootFolderPath
            // read it afterwards.
            if (m_vault == null) { m_vault = (IEdmVault11)poCmd.mpoVault; }

            // mpoExtra must be task properties; otherwise the cast yields null and the first
            // SetValEx throws.
            IEdmTaskProperties poTaskProps = poCmd.mpoExtra as IEdmTaskProperties;

            poTaskProps.SetValEx("Office2PDF_OutputPath", txt_OutputPath.Text);

            // Only the Replace button is read, so if neither button is checked the stored value is
            // false, the same as choosing a new version.
            Boolean poReplaceDupe = false;
            if (rBtnReplace.Checked == true)
                poReplaceDupe = true;

            poTaskProps.SetValEx("Office2PDF_ReplaceDupe", poReplaceDupe);
            poTaskProps.SetValEx("Office2PDF_CreateReference", chBox_CreateReference.Checked);
            poTaskProps.SetValEx("Office2PDF_ErrorLogPath", logFolderTextBox.Text);
            poTaskProps.SetValEx("Office2PDF_SecOutputPath", txt_Sec_OutputPath.Text);
            poTaskProps.SetValEx("Office2PDF_ChangeOutputPath", chBox_ChangeOutputPath.Checked);
        }

        /// <summary>
        /// Adds the variables in the variable toolstrip item
        /// </summary>
        public void FillVariables()
        {
            // Reads every vault variable name, sorts them, and groups runs that share a first
            // letter into submenus under Variables. Example: Author, Awarded, Date gives a submenu
            // "Aut - Awa" holding the first two names, and Date as a direct item.
            List<String> list = new List<string>();
            String firstCharacter = "";
            String previousFirstCharacter = "";
            String previousName = "";
            String sortName = "";
            String previousVariable = "";
            ToolStripMenuItem VarSortedAlpha = new ToolStripMenuItem();
            // Needed because both ">" handlers call this method on every click; without it the
            // groups would pile up.
            variablesToolStripMenuItem.DropDownItems.Clear();
            IEdmVariableMgr5 variableMgr = (IEdmVariableMgr5)m_vault;
            IEdmPos5 oPos = variableMgr.GetFirstVariablePosition();
            // GetNextVariable advances oPos, and the loop ends when the position becomes null.
            while (!oPos.IsNull)
            {
                IEdmVariable5 var = variableMgr.GetNextVariable(oPos);
                list.Add(var.Name);
            }
            // Sorting keeps names with the same first letter together. Grouping needs this,
            // because a group closes as soon as the first letter changes.
            list.Sort();


            foreach (String variable in list)
            {
                HandleVariable(ref firstCharacter, ref previousFirstCharacter, ref previousName, ref sortName, ref VarSortedAlpha, variable, false);
                // Remembers the last name for the closing call below.
                previousVariable = variable;
            }
            // This call passes end = true so the group still being built is added to the menu.
            // Without variables there is no group.
            if (list.Count > 0)
                HandleVariable(ref firstCharacter, ref previousFirstCharacter, ref previousName, ref sortName, ref VarSortedAlpha, previousVariable, true);

        }

        /// <summary>
        /// Handles the variables so that we can sort them alphabetically
        /// </summary>
        private String HandleVariable(ref String firstCharacter, ref String previous_first_char, ref String previous_name, ref String sort_name, ref ToolStripMenuItem VarSortedAlpha, String variable, Boolean end)
        {
            // The ref parameters carry the open group between calls. First letters are compared in
            // lower case, so "a" and "A" names fall in one group.
            String fChar = variable.Substring(0, 1).ToLower();
            // An empty group opens on this variable and takes its first three characters (all of
            // a shorter name) as the start of its label.
            if (VarSortedAlpha.DropDownItems.Count == 0)
            {
                firstCharacter = fChar;
                sort_name = variable.Substring(0, Math.Min(3, variable.Length));
            }
            // A letter change or the final call closes the open group. The variable that closes it
            // is not added to it.
            if (fChar != firstCharacter || end)
            {
                // A group of several names gets a range label such as "Aut - Awa" from the first
                // three characters of its first and last names, or all of a shorter name.
                if (VarSortedAlpha.DropDownItems.Count > 1)
                    VarSortedAlpha.Text = sort_name + " - " + previous_name.Substring(0, Math.Min(3, previous_name.Length));
                else
                {
                    // A single-name group collapses into a leaf item named after the variable. Its
                    // Text must be exactly the variable name, because the click handler builds the
                    // token from it.
                    VarSortedAlpha.Text = previous_name;
                    VarSortedAlpha.DropDownItems.Clear();
                    VarSortedAlpha.Click += new System.EventHandler(this.variablesToolStripMenuItem_Click);
                }
                // The finished group is added and a fresh, empty group replaces it in the caller's
                // reference.
                variablesToolStripMenuItem.DropDownItems.Add(VarSortedAlpha);
                VarSortedAlpha = new ToolStripMenuItem();
                // The variable that closed the group opens the next one.
                if (!end)
                    HandleVariable(ref firstCharacter, ref previous_first_char, ref previous_name, ref sort_name, ref VarSortedAlpha, variable, false);
            }
            else
            {
                // A name with the group's letter becomes a child item whose click inserts it as a
                // variable token.
                ToolStripItem toolStripItem = VarSortedAlpha.DropDownItems.Add(variable);
                toolStripItem.Click += new System.EventHandler(this.variablesToolStripMenuItem_Click);
            }
            previous_first_char = fChar;
            // Supplies the last name of the group for the range label or the single-item text.
            previous_name = variable;
            return fChar;
        }

        /// <summary>
        /// Load the settings from the add-in setup
        /// </summary>
        /// <param name="poCmd">poCmd-object from which to read the settings</param>
        public void LoadData(ref EdmCmd poCmd)
        {
            if (m_vault == null) { m_vault = (IEdmVault11)poCmd.mpoVault; }
            // Stored for the Advanced Scripting dialog.
            this.poCmd = poCmd;

            IEdmTaskProperties poTaskProps = poCmd.mpoExtra as IEdmTaskProperties;

            // Replace is the default when no stored value exists.
            Boolean bool_replaceDupe = true;
            Boolean bool_createReference = false;
            Boolean change_output_path = false;
            String outputPath = "";
            String secOutputPath = "";
            String errorLogPath = "";

            // settings for the checkin version of the add-in
            if (ChangeOutputPath)
            {
                // This layout hides the secondary path and the permission checkbox. It loads only
                // the primary path, read from the task instance rather than from the task
                // properties, and returns before the other settings and the translations.
                Sec_output_groupBox.Visible = false;
                chBox_ChangeOutputPath.Visible = false;
                IEdmTaskInstance poTaskOutputFileSetting = poCmd.mpoExtra as IEdmTaskInstance;
                if (poTaskOutputFileSetting.GetValEx("Office2PDF_OutputPath") != null)
                    outputPath = poTaskOutputFileSetting.GetValEx("Office2PDF_OutputPath").ToString();
                // An empty or missing path falls back to the default template.
                txt_OutputPath.Text = (String.IsNullOrEmpty(outputPath)) ? @"<RootFolder>\<FolderPath>\<FileName>" : outputPath;
                return;
            }

            // settings for the newstate transition and idle command version of the add-in
            if (poTaskProps.GetValEx("Office2PDF_OutputPath") != null)
                outputPath = poTaskProps.GetValEx("Office2PDF_OutputPath").ToString();
            if (poTaskProps.GetValEx("Office2PDF_SecOutputPath") != null)
                secOutputPath = poTaskProps.GetValEx("Office2PDF_SecOutputPath").ToString();

            // A missing or empty value keeps the default. Any other value is cast straight to
            // Boolean, and the cast throws if the stored value is not a bool.
            Object replaceDupe = poTaskProps.GetValEx("Office2PDF_ReplaceDupe");
            // Logs the raw stored value before it is interpreted.
            Logger.LogMsg(String.Format("Replace dupe: {0}", replaceDupe), Logger.LogLevel.Info);
            if (replaceDupe != null && !String.IsNullOrEmpty(replaceDupe.ToString()))
                bool_replaceDupe = (Boolean)replaceDupe;

            Object createReference = poTaskProps.GetValEx("Office2PDF_CreateReference");
            if (createReference != null && !String.IsNullOrEmpty(createReference.ToString()))
                bool_createReference = (Boolean)createReference;

            Object change_output_path_obj = poTaskProps.GetValEx("Office2PDF_ChangeOutputPath");
            if (change_output_path_obj != null && !String.IsNullOrEmpty(change_output_path_obj.ToString()))
                change_output_path = (Boolean)change_output_path_obj;

            if (poTaskProps.GetValEx("Office2PDF_ErrorLogPath") != null)
                errorLogPath = poTaskProps.GetValEx("Office2PDF_ErrorLogPath").ToString();

            txt_OutputPath.Text = (String.IsNullOrEmpty(outputPath)) ? @"<RootFolder>\<FolderPath>\<FileName>" : outputPath;
            // An empty secondary path means no second copy, as the page's label says.
            txt_Sec_OutputPath.Text = (String.IsNullOrEmpty(secOutputPath)) ? "" : secOutputPath;

            // Exactly one radio button is checked; both share a group box, so checking one clears
            // the other.
            if (bool_replaceDupe)
                rBtnReplace.Checked = true;
            else
                rBtnNewVersion.Checked = true;

            chBox_CreateReference.Checked = bool_createReference;
            chBox_ChangeOutputPath.Checked = change_output_path;

            logFolderTextBox.Text = errorLogPath;

            // Translation
            try
            {
                // Each string has a numeric ID and an English default. If a lookup throws, the
                // catch ends this step, keeping texts already translated and leaving the rest at
                // their designer values.
                this.outputSettings.Text = TranslationForm.GetString(100, "Primary output path");
                this.OutputPath.Text = TranslationForm.GetString(101, "Default path:");
                this.chBox_ChangeOutputPath.Text = TranslationForm.GetString(102, "Allow the user to change the output path");

                this.Sec_output_groupBox.Text = TranslationForm.GetString(103, "Secondary output path");
                this.SecLabel.Text = TranslationForm.GetString(104, "(Leave this field empty if you only want one copy of the file:)");

                this.chBox_CreateReference.Text = TranslationForm.GetString(105, "Create reference from the destination file to the source file");

                this.dupeHandling.Text = TranslationForm.GetString(106, "Duplicate file nane handling");
                this.rBtnReplace.Text = TranslationForm.GetString(107, "Replace existing");
                this.rBtnNewVersion.Text = TranslationForm.GetString(108, "Create new version of existing files");

                this.logging.Text = TranslationForm.GetString(109, "Logging settings");
                this.VaultLogPath.Text = TranslationForm.GetString(110, "Vault log path:");
                this.browseLogFolderBtn.Text = TranslationForm.GetString(111, "Browse...");

                this.AdvanceScripting_button.Text = TranslationForm.GetString(112, "Advanced Scripting Options...");
            }
            catch
            {
                // Not using translation - use default
                return;
            }
        }

        private void setPathBtn_Click(object sender, EventArgs e)
        {
            FillVariables();
            curTextBox = txt_OutputPath;
            // The menu opens at the button's top-left corner.
            outputMenu.Show(setPathBtn, new Point(0, 0));
        }

        private void insertText(String text, TextBox box)
        {
            // Inserts at the caret and puts the caret back at the insertion point, without
            // replacing any selected text. Example: "C:\Out" with the caret at 3 becomes
            // "C:\<Date>Out", with the caret still at 3.
            int i = box.SelectionStart;
            box.Text = box.Text.Insert(i, text);
            box.SelectionStart = i;
        }

        /// <summary>
        /// Opens the shell's folder browser through late-bound COM
        /// (Shell.Application.BrowseForFolder with no owner window, the given title, no options and
        /// the start folder). It reads the chosen path from the result's Self.Path. A cancel gives
        /// a null result, which returns false with an empty path. Any exception shows a warning and
        /// also returns false.
        /// </summary>
        public bool ShowFBD(String rootFolder, String title, out String selectedPath)
        {
            try
            {
                object objShellApp = null;

                Type shellAppType = Type.GetTypeFromProgID("Shell.Application");

                objShellApp = Activator.CreateInstance(shellAppType);
                object objResult = shellAppType.InvokeMember("BrowseForFolder", BindingFlags.InvokeMethod, null, objShellApp, new object[] { 0, title, 0, rootFolder });

                if (objResult == null)
                {
                    selectedPath = string.Empty;
                    return false;
                }

                object objFolder = objResult.GetType().InvokeMember("Self", BindingFlags.GetProperty, null, objResult, null);
                selectedPath = objFolder.GetType().InvokeMember("Path", BindingFlags.GetProperty, null, objFolder, null) as string;

                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, TranslationForm.GetString(212, "Error Opening Folder Browser"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                selectedPath = string.Empty;
                return false;
            }
        }

        #region Create new PDF file from Option dropped elements

        /// <summary>
        /// Each handler below inserts its token at the caret of curTextBox.
        /// </summary>
        private void sourceFileExtensionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            insertText("<FileExt>", curTextBox);
        }

        private void sourceFileNameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            insertText("<FileName>", curTextBox);
        }

        private void sourceFileRevisionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            insertText("<FileRev>", curTextBox);
        }

        private void sourceFileVersionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            insertText("<FileVer>", curTextBox);
        }

        private void sourceFileWorkflowStateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            insertText("<FileState>", curTextBox);
        }

        private void sourceFolderPathToolStripMenuItem_Click(object sender, EventArgs e)
        {
            insertText("<FolderPath>", curTextBox);
        }

        private void vaultRootFolderPathToolStripMenuItem_Click(object sender, EventArgs e)
        {
            insertText("<RootFolder>", curTextBox);
        }

        private void todaysDateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            insertText("<Date>", curTextBox);
        }

        #endregion

        private void browseLogFolderBtn_Click(object sender, EventArgs e)
        {
            String _temp;
            // The browser starts at the vault root, and the log folder box is only changed when
            // the user confirms a folder.
            if (ShowFBD(this.GetRootFolderPath(), "Browse For Folder", out _temp))
                logFolderTextBox.Text = _temp;
        }

        private String GetRootFolderPath()
        {
            // Fallback start folder used before any vault has been taken from a command.
            if (m_vault == null)
                return @"C:\VaultRootFolder";
            return m_vault.RootFolderPath;
        }

        private void variablesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
            // The sender's Text is the variable name, so "Author" inserts "<%Author%>".
            insertText("<%" + tsmi.Text + "%>", curTextBox);
        }

        private void set_Sec_PathBtn_Click(object sender, EventArgs e)
        {
            FillVariables();
            curTextBox = txt_Sec_OutputPath;
            outputMenu.Show(set_Sec_PathBtn, new Point(0, 0));
        }

        private void AdvanceScripting_button_Click(object sender, EventArgs e)
        {           
            // Passes the command stored by LoadData, so LoadData must have run first.
            AdvancedScriptingOptions scripting = new AdvancedScriptingOptions(ref poCmd);
            scripting.ShowDialog();
        }

        internal string GetUpdatedPath()
        {
            // Returns the primary path as currently typed, with its placeholders left unexpanded.
            return  this.txt_OutputPath.Text;
        }
    }
}
