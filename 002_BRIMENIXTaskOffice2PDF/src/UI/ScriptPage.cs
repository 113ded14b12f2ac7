using System;
using System.Windows.Forms;
using EPDM.Interop.epdm;
using BRIMENIX.Task.Office2PDF.Properties;
using BRIMENIX.Task.Office2PDF.Util;

namespace BRIMENIX.Task.Office2PDF.UI
{
    /// <summary>
    /// Setup page of the task's script: its type and its VB.NET code, kept under
    /// "Office2PDF_Script_Type" (as a number) and "Office2PDF_Script".
    /// </summary>
    public class ScriptPage : TaskSetupPage
    {
        private System.ComponentModel.IContainer components = null;
        private Label scriptTypeLabel;
        private ComboBox cmb_ScriptType;
        private Label scriptLabel;
        private TextBox txt_Script;

        public ScriptPage()
        {
            InitializeComponent();
            this.Name = "Script";
        }

        /// <summary>
        /// The script a new task of the given type starts with.
        /// </summary>
        internal static string GetDefaultScript(Constants.ScriptType type)
        {
            if (type == Constants.ScriptType.OfficeToPDF)
                return Resources.OfficeToPDFScript;
            if (type == Constants.ScriptType.DWGDXFToPDF)
                return Resources.DWGDXFToPDFScript;
            return Resources.GeneralScript;
        }

        public void LoadData(ref EdmCmd poCmd)
        {
            try
            {
                if (m_vault == null)
                    m_vault = (IEdmVault11)poCmd.mpoVault;
                IEdmTaskProperties tskpropColl = poCmd.mpoExtra as IEdmTaskProperties;

                Constants.ScriptType type = Constants.ScriptType.General;
                object oType = tskpropColl.GetValEx("Office2PDF_Script_Type");
                if (oType != null && !string.IsNullOrEmpty(oType.ToString()))
                    type = (Constants.ScriptType)oType;
                object oScript = tskpropColl.GetValEx("Office2PDF_Script");

                cmb_ScriptType.Items.Clear();
                cmb_ScriptType.Items.Add(TranslationForm.GetString(302, "General"));
                cmb_ScriptType.Items.Add(TranslationForm.GetString(303, "Office to PDF"));
                cmb_ScriptType.Items.Add(TranslationForm.GetString(304, "DWG/DXF to PDF"));
                // The type is set before the handler is attached, so the stored script is not
                // replaced by the default one.
                cmb_ScriptType.SelectedIndexChanged -= cmb_ScriptType_SelectedIndexChanged;
                cmb_ScriptType.SelectedIndex = (int)type;
                cmb_ScriptType.SelectedIndexChanged += cmb_ScriptType_SelectedIndexChanged;
                txt_Script.Text = (oScript == null || string.IsNullOrEmpty(oScript.ToString())) ? GetDefaultScript(type) : oScript.ToString();

                scriptTypeLabel.Text = TranslationForm.GetString(300, "Script type:");
                scriptLabel.Text = TranslationForm.GetString(301, "VB.NET script:");
            }
            catch (Exception ex)
            {
                Logger.LogMsg(ex.ToString(), Logger.LogLevel.Error);
            }
        }

        public void StoreData(ref EdmCmd poCmd)
        {
            if (m_vault == null)
                m_vault = (IEdmVault11)poCmd.mpoVault;
            IEdmTaskProperties tskpropColl = poCmd.mpoExtra as IEdmTaskProperties;
            tskpropColl.SetValEx("Office2PDF_Script_Type", cmb_ScriptType.SelectedIndex);
            tskpropColl.SetValEx("Office2PDF_Script", txt_Script.Text);
        }

        /// <summary>
        /// Choosing another type puts that type's default script into the box.
        /// </summary>
        private void cmb_ScriptType_SelectedIndexChanged(object sender, EventArgs e)
        {
            txt_Script.Text = GetDefaultScript((Constants.ScriptType)cmb_ScriptType.SelectedIndex);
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
            this.scriptTypeLabel = new Label();
            this.cmb_ScriptType = new ComboBox();
            this.scriptLabel = new Label();
            this.txt_Script = new TextBox();
            this.SuspendLayout();
            // 
            // scriptTypeLabel
            // 
            this.scriptTypeLabel.AutoSize = true;
            this.scriptTypeLabel.Location = new System.Drawing.Point(18, 18);
            this.scriptTypeLabel.Name = "scriptTypeLabel";
            this.scriptTypeLabel.Text = "Script type:";
            // 
            // cmb_ScriptType
            // 
            this.cmb_ScriptType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmb_ScriptType.Location = new System.Drawing.Point(120, 15);
            this.cmb_ScriptType.Name = "cmb_ScriptType";
            this.cmb_ScriptType.Size = new System.Drawing.Size(250, 23);
            this.cmb_ScriptType.TabIndex = 0;
            this.cmb_ScriptType.SelectedIndexChanged += new EventHandler(this.cmb_ScriptType_SelectedIndexChanged);
            // 
            // scriptLabel
            // 
            this.scriptLabel.AutoSize = true;
            this.scriptLabel.Location = new System.Drawing.Point(18, 50);
            this.scriptLabel.Name = "scriptLabel";
            this.scriptLabel.Text = "VB.NET script:";
            // 
            // txt_Script
            // 
            this.txt_Script.AcceptsReturn = true;
            this.txt_Script.AcceptsTab = true;
            this.txt_Script.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9F);
            this.txt_Script.Location = new System.Drawing.Point(18, 72);
            this.txt_Script.Multiline = true;
            this.txt_Script.Name = "txt_Script";
            this.txt_Script.ScrollBars = ScrollBars.Both;
            this.txt_Script.Size = new System.Drawing.Size(660, 390);
            this.txt_Script.TabIndex = 1;
            this.txt_Script.WordWrap = false;
            // 
            // ScriptPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.txt_Script);
            this.Controls.Add(this.scriptLabel);
            this.Controls.Add(this.cmb_ScriptType);
            this.Controls.Add(this.scriptTypeLabel);
            this.Name = "ScriptPage";
            this.Size = new System.Drawing.Size(701, 479);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
