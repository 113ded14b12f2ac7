/*
 * Lets the user decide whether the task adds a File Explorer menu command, and edit that command's
 * name and status bar help text, all kept as three task properties. LoadData reads the checkbox
 * state, name and help text from the command's task property collection. It fills blank texts with
 * translated defaults picked by the stored script type. StoreData checks the two texts only when
 * the box is ticked and cancels the command on a blank one, otherwise SaveSettings writes all
 * three properties back.
 */
using System;
using System.Windows.Forms;
using EPDM.Interop.epdm;
using BRIMENIX.Task.Office2PDF.Util;

namespace BRIMENIX.Task.Office2PDF.UI
{
    public class MenuCommandPage: TaskSetupPage
    {
        private System.ComponentModel.IContainer components = null;
        private CheckBox chBox_displayMenuCmd;
        private TextBox txt_MenuCmd;
        private Label menuCmd;
        private TextBox txt_MenuCmdHelp;
        private Label helpText;

        public MenuCommandPage()
        {
            InitializeComponent();
            this.Name = "Menu Command";
        }

        //save the setting
        public void StoreData(ref EdmCmd poCmd)
        {
            //cast vault
            Logger.LogMsg("cast mpo vault", Logger.LogLevel.Info);
            // The vault is cast only on first use and then kept in the inherited field.
            if (m_vault == null)
                m_vault = (IEdmVault11)poCmd.mpoVault;
            Logger.LogMsg("cast to boolean", Logger.LogLevel.Info);
            bool addMenuCmd = chBox_displayMenuCmd.Checked;
            // With the box unticked nothing is validated and both texts are saved as they are,
            // even when blank.
            if (addMenuCmd)
            {
                //vaildate whether menu command is filled before allow enter to different page
                if (string.IsNullOrEmpty(txt_MenuCmd.Text))
                {
                    MessageBox.Show(TranslationForm.GetString(206, "Menu command name cannot be blank!"), TranslationForm.GetString(207, "Menu command name required"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // A nonzero mbCancel asks the caller to cancel the step, and returning here
                    // also skips SaveSettings, so none of the three properties is written.
                    poCmd.mbCancel = 1;
                    return;
                }
                // The name is checked first, so when both are blank only the name warning appears.
                if (string.IsNullOrEmpty(txt_MenuCmdHelp.Text))
                {
                    MessageBox.Show(TranslationForm.GetString(208, "Status bar help text cannot be blank!"), TranslationForm.GetString(209, "Status bar help text required"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    poCmd.mbCancel = 1;
                    return;
                }
                else poCmd.mbCancel = 0;
            }
            SaveSettings(ref poCmd,addMenuCmd);
        }


        //Load data
        public void LoadData(ref EdmCmd poCmd)
        {
            try
            {
                //cast vault
                if (m_vault == null)
                    m_vault = (IEdmVault11)poCmd.mpoVault;
                // If mpoExtra is not a task property collection this is null, the first GetValEx
                // call throws, and the outer catch logs it with no control changed.
                IEdmTaskProperties tskpropColl = poCmd.mpoExtra as IEdmTaskProperties;
                bool showMenu = false ;
                // Empty strings stand for nothing stored and later select the default texts.
                string menuCmdText = string.Empty, helpTextValue = string.Empty ;
                
                //read the stored menu settings
                if (tskpropColl.GetValEx("Office2PDF_") != null && !string.IsNullOrEmpty(tskpropColl.GetValEx("Office2PDF_").ToString()) )
                {
                    // The value is unboxed straight to bool, so it must have been stored as a
                    // bool, as SaveSettings does; any other type throws before any control is set.
                    showMenu = (bool)(tskpropColl.GetValEx("Office2PDF_"));
                }
                if (tskpropColl.GetValEx("Office2PDF_MenuCommand") != null && !string.IsNullOrEmpty(tskpropColl.GetValEx("Office2PDF_MenuCommand").ToString()))
                {
                    menuCmdText = tskpropColl.GetValEx("Office2PDF_MenuCommand").ToString();
                }
                if (tskpropColl.GetValEx("Office2PDF_HelpText") != null && !string.IsNullOrEmpty(tskpropColl.GetValEx("Office2PDF_HelpText").ToString()))
                {
                    helpTextValue = tskpropColl.GetValEx("Office2PDF_HelpText").ToString();
                }                

                chBox_displayMenuCmd.Checked = showMenu ;
                // A missing script type counts as DWGDXFToPDF, and the type only picks the default
                // texts. For example, with nothing stored and another script type, both fields get
                // the DWG/DXF defaults.
                Constants.ScriptType selectedOpt = tskpropColl.GetValEx("Office2PDF_Script_Type") == null ? Constants.ScriptType.DWGDXFToPDF : (Constants.ScriptType) (tskpropColl.GetValEx("Office2PDF_Script_Type")) ;
                if (selectedOpt == Constants.ScriptType.DWGDXFToPDF)
                {
                    // Each field falls back on its own, so a stored name is kept while a blank
                    // help text still gets its default.
                    txt_MenuCmd.Text = string.IsNullOrEmpty(menuCmdText)
                        ? TranslationForm.GetString(75, "Convert...\\Convert to PDF")
                        : menuCmdText;
                    txt_MenuCmdHelp.Text = string.IsNullOrEmpty(helpTextValue)
                        ? TranslationForm.GetString(76, "Converts the selected files to PDF")
                        : helpTextValue;
                }
                else
                {
                    txt_MenuCmd.Text = string.IsNullOrEmpty(menuCmdText)
                        ? TranslationForm.GetString(80, "Convert...\\Convert to DWG/DXF")
                        : menuCmdText;
                    txt_MenuCmdHelp.Text = string.IsNullOrEmpty(helpTextValue)
                        ? TranslationForm.GetString(81, "Converts the selected files to DWG/DXF")
                        : helpTextValue;
                }
                // Label translation has its own try, so a failure there is dropped silently and
                // the values already filled in stay.
                try
                {
                    chBox_displayMenuCmd.Text = TranslationForm.GetString(77, "Display a menu command in the File Explorer for this task");
                    menuCmd.Text = TranslationForm.GetString(78, "Menu command:");
                    helpText.Text = TranslationForm.GetString(79, "Status bar help text:");
                }
                catch
                {
                    ;
                }
            }
            catch (Exception ex)
            {
                Logger.LogMsg(ex.ToString(), Logger.LogLevel.Error);
            }
        }

        /// <summary>
        /// Writes all three properties unconditionally; a failure is only logged and mbCancel is
        /// left as it was, so the caller sees no sign of it.
        /// </summary>
        private void SaveSettings(ref EdmCmd poCmd, bool displayMenu)
        {
            Logger.LogMsg("Save Settings:", Logger.LogLevel.Info);
            try
            {
                //cast task property
                IEdmTaskProperties tskpropColl = poCmd.mpoExtra as IEdmTaskProperties;
                // The bool stored under this key is the value LoadData later unboxes.
                tskpropColl.SetValEx("Office2PDF_", displayMenu);
                tskpropColl.SetValEx("Office2PDF_MenuCommand", txt_MenuCmd.Text);
                tskpropColl.SetValEx("Office2PDF_HelpText", txt_MenuCmdHelp.Text);
            }
            catch (Exception ex)
            {
                Logger.LogMsg(ex.ToString(), Logger.LogLevel.Error);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.chBox_displayMenuCmd = new CheckBox();
            this.txt_MenuCmd = new TextBox();
            this.menuCmd = new Label();
            this.txt_MenuCmdHelp = new TextBox();
            this.helpText = new Label();
            this.SuspendLayout();
            // 
            // chBox_displayMenuCmd
            // 
            this.chBox_displayMenuCmd.AutoSize = true;
            this.chBox_displayMenuCmd.Location = new System.Drawing.Point(44, 47);
            this.chBox_displayMenuCmd.Name = "chBox_displayMenuCmd";
            this.chBox_displayMenuCmd.Size = new System.Drawing.Size(411, 24);
            this.chBox_displayMenuCmd.TabIndex = 0;
            this.chBox_displayMenuCmd.Text = "Display a menu command in the File Explorer for this task";
            this.chBox_displayMenuCmd.UseVisualStyleBackColor = true;
            // 
            // txt_MenuCmd
            // 
            this.txt_MenuCmd.Location = new System.Drawing.Point(60, 130);
            this.txt_MenuCmd.Name = "txt_MenuCmd";
            this.txt_MenuCmd.Size = new System.Drawing.Size(530, 27);
            this.txt_MenuCmd.TabIndex = 1;
            // 
            // menuCmd
            // 
            this.menuCmd.AutoSize = true;
            this.menuCmd.Location = new System.Drawing.Point(60, 100);
            this.menuCmd.Name = "menuCmd";
            this.menuCmd.Size = new System.Drawing.Size(120, 20);
            this.menuCmd.TabIndex = 2;
            this.menuCmd.Text = "Menu command:";
            // 
            // txt_MenuCmdHelp
            // 
            this.txt_MenuCmdHelp.Location = new System.Drawing.Point(60, 200);
            this.txt_MenuCmdHelp.Name = "txt_MenuCmdHelp";
            this.txt_MenuCmdHelp.Size = new System.Drawing.Size(530, 27);
            this.txt_MenuCmdHelp.TabIndex = 3;
            // 
            // helpText
            // 
            this.helpText.AutoSize = true;
            this.helpText.Location = new System.Drawing.Point(60, 170);
            this.helpText.Name = "helpText";
            this.helpText.Size = new System.Drawing.Size(140, 20);
            this.helpText.TabIndex = 4;
            this.helpText.Text = "Status bar help text:";
            // 
            // MenuCommandPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.helpText);
            this.Controls.Add(this.txt_MenuCmdHelp);
            this.Controls.Add(this.menuCmd);
            this.Controls.Add(this.txt_MenuCmd);
            this.Controls.Add(this.chBox_displayMenuCmd);
            this.Name = "MenuCommandPage";
            this.Size = new System.Drawing.Size(701, 479);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
