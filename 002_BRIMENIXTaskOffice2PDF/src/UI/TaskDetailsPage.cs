using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EPDM.Interop.epdm;
using BRIMENIX.Task.Office2PDF.Model;
using BRIMENIX.Task.Office2PDF.Util;

namespace BRIMENIX.Task.Office2PDF.UI
{
    /// <summary>
    /// Details page of a task run: each source file with its output and secondary output, from the
    /// run's "Office2PDF_Outputlist".
    /// </summary>
    public class TaskDetailsPage : TaskSetupPage
    {
        private System.ComponentModel.IContainer components = null;
        private ListView lst_Files;
        private ColumnHeader sourceColumn;
        private ColumnHeader outputColumn;
        private ColumnHeader secOutputColumn;

        public TaskDetailsPage()
        {
            InitializeComponent();
            this.Name = "Converted Files";
        }

        public void LoadData(ref IEdmTaskInstance taskInstance, IEdmVault11 vault)
        {
            m_vault = vault;
            sourceColumn.Text = TranslationForm.GetString(320, "Source file");
            outputColumn.Text = TranslationForm.GetString(321, "Output file");
            secOutputColumn.Text = TranslationForm.GetString(322, "Secondary output file");

            lst_Files.Items.Clear();
            object oList = taskInstance.GetValEx("Office2PDF_Outputlist");
            if (oList == null || string.IsNullOrEmpty(oList.ToString()))
                return;
            var files = (List<EdmTaskFileInfo>)XML.DeserializeObject<List<EdmTaskFileInfo>>(oList.ToString());
            foreach (EdmTaskFileInfo file in files)
                lst_Files.Items.Add(new ListViewItem(new string[] { file.SourceFilePath, file.OutputFilePath ?? "", file.SecOutputFilePath ?? "" }));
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
            this.lst_Files = new ListView();
            this.sourceColumn = new ColumnHeader();
            this.outputColumn = new ColumnHeader();
            this.secOutputColumn = new ColumnHeader();
            this.SuspendLayout();
            // 
            // lst_Files
            // 
            this.lst_Files.Columns.AddRange(new ColumnHeader[] { this.sourceColumn, this.outputColumn, this.secOutputColumn });
            this.lst_Files.Dock = DockStyle.Fill;
            this.lst_Files.FullRowSelect = true;
            this.lst_Files.Name = "lst_Files";
            this.lst_Files.TabIndex = 0;
            this.lst_Files.View = View.Details;
            this.sourceColumn.Text = "Source file";
            this.sourceColumn.Width = 230;
            this.outputColumn.Text = "Output file";
            this.outputColumn.Width = 230;
            this.secOutputColumn.Text = "Secondary output file";
            this.secOutputColumn.Width = 230;
            // 
            // TaskDetailsPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.lst_Files);
            this.Name = "TaskDetailsPage";
            this.Size = new System.Drawing.Size(701, 479);
            this.ResumeLayout(false);
        }
    }
}
