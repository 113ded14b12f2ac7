using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EPDM.Interop.epdm;
using BRIMENIX.Task.Office2PDF.ComponentExtension;
using BRIMENIX.Task.Office2PDF.Util;

namespace BRIMENIX.Task.Office2PDF.UI
{
    /// <summary>
    /// Setup page of the file card values written on each PDF: a source (a vault variable of the
    /// source file, or free text) and the PDF's target variable. Kept under "Office2PDF_FileCard"
    /// as the XML of a SerializableDictionary: key the source variable name or the free text, value
    /// the target variable name.
    /// </summary>
    public class FileCardPage : TaskSetupPage
    {
        /// <summary>
        /// The source entry that stands for free text; FileCardComboBox draws it with the pencil.
        /// </summary>
        private const string FreeText = "free text";

        private System.ComponentModel.IContainer components = null;
        private FileCardListView lst_FileCard;
        private ColumnHeader sourceColumn;
        private ColumnHeader targetColumn;
        private Label sourceLabel;
        private FileCardComboBox cmb_Source;
        private TextBox txt_FreeText;
        private Label targetLabel;
        private ComboBox cmb_Target;
        private Button btn_Add;
        private Button btn_Remove;

        public FileCardPage()
        {
            InitializeComponent();
            this.Name = "File Card";
        }

        public void LoadData(ref EdmCmd poCmd)
        {
            try
            {
                if (m_vault == null)
                    m_vault = (IEdmVault11)poCmd.mpoVault;
                IEdmTaskProperties tskpropColl = poCmd.mpoExtra as IEdmTaskProperties;

                List<string> variables = new List<string>();
                IEdmVariableMgr5 varMgr = (IEdmVariableMgr5)m_vault;
                IEdmPos5 oPos = varMgr.GetFirstVariablePosition();
                while (!oPos.IsNull)
                    variables.Add(varMgr.GetNextVariable(oPos).Name);
                variables.Sort();

                lst_FileCard.InitializeListView(variables);
                cmb_Source.Items.Clear();
                cmb_Source.Items.Add(FreeText);
                cmb_Target.Items.Clear();
                foreach (string variable in variables)
                {
                    cmb_Source.Items.Add(variable);
                    cmb_Target.Items.Add(variable);
                }
                cmb_Source.SelectedIndex = 0;

                lst_FileCard.Items.Clear();
                object oFileCard = tskpropColl.GetValEx("Office2PDF_FileCard");
                if (oFileCard != null && !string.IsNullOrEmpty(oFileCard.ToString()))
                {
                    var fileCard = (SerializableDictionary<string, string>)XML.DeserializeObject<SerializableDictionary<string, string>>(oFileCard.ToString());
                    foreach (var entry in fileCard)
                        lst_FileCard.Items.Add(new ListViewItem(new string[] { entry.Key, entry.Value }));
                }

                sourceColumn.Text = TranslationForm.GetString(310, "Source");
                targetColumn.Text = TranslationForm.GetString(311, "Target variable");
                sourceLabel.Text = TranslationForm.GetString(312, "Source variable or free text:");
                targetLabel.Text = TranslationForm.GetString(313, "Target variable:");
                btn_Add.Text = TranslationForm.GetString(314, "Add");
                btn_Remove.Text = TranslationForm.GetString(315, "Remove");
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

            var fileCard = new SerializableDictionary<string, string>();
            foreach (ListViewItem item in lst_FileCard.Items)
                fileCard[item.SubItems[0].Text] = item.SubItems[1].Text;
            tskpropColl.SetValEx("Office2PDF_FileCard", XML.SerializeObject(fileCard));
        }

        private void cmb_Source_SelectedIndexChanged(object sender, EventArgs e)
        {
            txt_FreeText.Enabled = cmb_Source.SelectedIndex == 0;
        }

        /// <summary>
        /// Adds the chosen source and target; a source already in the list gets the new target.
        /// </summary>
        private void btn_Add_Click(object sender, EventArgs e)
        {
            string source = cmb_Source.SelectedIndex == 0 ? txt_FreeText.Text : (string)cmb_Source.SelectedItem;
            string target = (string)cmb_Target.SelectedItem;
            if (string.IsNullOrEmpty(source) || string.IsNullOrEmpty(target))
                return;
            foreach (ListViewItem item in lst_FileCard.Items)
            {
                if (item.SubItems[0].Text == source)
                {
                    item.SubItems[1].Text = target;
                    return;
                }
            }
            lst_FileCard.Items.Add(new ListViewItem(new string[] { source, target }));
        }

        private void btn_Remove_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in lst_FileCard.SelectedItems)
                lst_FileCard.Items.Remove(item);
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
            this.lst_FileCard = new FileCardListView();
            this.sourceColumn = new ColumnHeader();
            this.targetColumn = new ColumnHeader();
            this.sourceLabel = new Label();
            this.cmb_Source = new FileCardComboBox();
            this.txt_FreeText = new TextBox();
            this.targetLabel = new Label();
            this.cmb_Target = new ComboBox();
            this.btn_Add = new Button();
            this.btn_Remove = new Button();
            this.SuspendLayout();
            // 
            // lst_FileCard
            // 
            this.lst_FileCard.Columns.AddRange(new ColumnHeader[] { this.sourceColumn, this.targetColumn });
            this.lst_FileCard.FullRowSelect = true;
            this.lst_FileCard.HideSelection = false;
            this.lst_FileCard.Location = new System.Drawing.Point(18, 18);
            this.lst_FileCard.Name = "lst_FileCard";
            this.lst_FileCard.Size = new System.Drawing.Size(569, 280);
            this.lst_FileCard.TabIndex = 0;
            this.lst_FileCard.View = View.Details;
            this.sourceColumn.Text = "Source";
            this.sourceColumn.Width = 280;
            this.targetColumn.Text = "Target variable";
            this.targetColumn.Width = 280;
            // 
            // sourceLabel
            // 
            this.sourceLabel.AutoSize = true;
            this.sourceLabel.Location = new System.Drawing.Point(18, 312);
            this.sourceLabel.Name = "sourceLabel";
            this.sourceLabel.Text = "Source variable or free text:";
            // 
            // cmb_Source
            // 
            this.cmb_Source.Location = new System.Drawing.Point(18, 334);
            this.cmb_Source.Name = "cmb_Source";
            this.cmb_Source.Size = new System.Drawing.Size(200, 23);
            this.cmb_Source.TabIndex = 1;
            this.cmb_Source.SelectedIndexChanged += new EventHandler(this.cmb_Source_SelectedIndexChanged);
            // 
            // txt_FreeText
            // 
            this.txt_FreeText.Location = new System.Drawing.Point(226, 334);
            this.txt_FreeText.Name = "txt_FreeText";
            this.txt_FreeText.Size = new System.Drawing.Size(361, 23);
            this.txt_FreeText.TabIndex = 2;
            // 
            // targetLabel
            // 
            this.targetLabel.AutoSize = true;
            this.targetLabel.Location = new System.Drawing.Point(18, 368);
            this.targetLabel.Name = "targetLabel";
            this.targetLabel.Text = "Target variable:";
            // 
            // cmb_Target
            // 
            this.cmb_Target.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmb_Target.Location = new System.Drawing.Point(18, 390);
            this.cmb_Target.Name = "cmb_Target";
            this.cmb_Target.Size = new System.Drawing.Size(200, 23);
            this.cmb_Target.TabIndex = 3;
            // 
            // btn_Add
            // 
            this.btn_Add.Location = new System.Drawing.Point(406, 390);
            this.btn_Add.Name = "btn_Add";
            this.btn_Add.Size = new System.Drawing.Size(85, 23);
            this.btn_Add.TabIndex = 4;
            this.btn_Add.Text = "Add";
            this.btn_Add.Click += new EventHandler(this.btn_Add_Click);
            // 
            // btn_Remove
            // 
            this.btn_Remove.Location = new System.Drawing.Point(502, 390);
            this.btn_Remove.Name = "btn_Remove";
            this.btn_Remove.Size = new System.Drawing.Size(85, 23);
            this.btn_Remove.TabIndex = 5;
            this.btn_Remove.Text = "Remove";
            this.btn_Remove.Click += new EventHandler(this.btn_Remove_Click);
            // 
            // FileCardPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btn_Remove);
            this.Controls.Add(this.btn_Add);
            this.Controls.Add(this.cmb_Target);
            this.Controls.Add(this.targetLabel);
            this.Controls.Add(this.txt_FreeText);
            this.Controls.Add(this.cmb_Source);
            this.Controls.Add(this.sourceLabel);
            this.Controls.Add(this.lst_FileCard);
            this.Name = "FileCardPage";
            this.Size = new System.Drawing.Size(605, 496);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
