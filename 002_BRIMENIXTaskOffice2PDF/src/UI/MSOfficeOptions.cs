/*
 * Hosts the Word, Excel and PowerPoint option pages in three tabs and passes load and store calls
 * on to them. LoadData and StoreData both take the task property collection from the command's
 * extra object and hand that one collection to each page in Word, Excel, PowerPoint order. A load
 * failure is logged and not thrown, while a store failure reaches the caller.
 */
using System;
using System.Windows.Forms;
using EPDM.Interop.epdm;
using BRIMENIX.Task.Office2PDF.Util;

namespace BRIMENIX.Task.Office2PDF.UI
{
    
    public class MSOfficeOptions : TaskSetupPage
    {
        private WordOptions wordOptionPage;
        private ExcelOptions excelOptionPage;
        private PPTOptions PPTOptionPage;
        private System.ComponentModel.IContainer components = null;
        private TabControl tabControl;
        private TabPage Word;
        private TabPage Excel;
        private TabPage PowerPoint;

        public MSOfficeOptions()
        {
            InitializeComponent();
            // The child pages are created here but are only placed into their tabs by LoadData, so
            // the tabs stay empty until LoadData runs.
            wordOptionPage = new WordOptions();
            excelOptionPage = new ExcelOptions();
            PPTOptionPage = new PPTOptions();
            this.Name = "Office Options";
        }

        internal void LoadData(ref EdmCmd poCmd)
        {
            try
            {
                //cast vault
                if (m_vault == null)
                    m_vault = (IEdmVault11)poCmd.mpoVault;
                // The as cast gives null instead of throwing when mpoExtra is some other type, and
                // that null is passed on to every page.
                IEdmTaskProperties tskpropColl = poCmd.mpoExtra as IEdmTaskProperties;
                //load all pages
                wordOptionPage.LoadData(ref tskpropColl);
                // Each page loads its values before it is added to its tab, and an exception in
                // one page skips loading and adding every later page.
                Word.Controls.Add(wordOptionPage);

                excelOptionPage.LoadData(ref tskpropColl);
                Excel.Controls.Add(excelOptionPage);

                PPTOptionPage.LoadData(ref tskpropColl);
                PowerPoint.Controls.Add(PPTOptionPage);
            }
            catch (Exception ex)
            {
                Logger.LogMsg(ex.ToString(), Logger.LogLevel.Error);
            }
        }
        
        internal void StoreData(ref EdmCmd poCmd)
        {
            //cast vault
            if (m_vault == null)
                m_vault = (IEdmVault11)poCmd.mpoVault;
            IEdmTaskProperties tskpropColl = poCmd.mpoExtra as IEdmTaskProperties;

            //store all pages
            wordOptionPage.StoreData(tskpropColl);
            excelOptionPage.StoreData(tskpropColl);
            PPTOptionPage.StoreData(tskpropColl);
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
            this.tabControl = new TabControl();
            this.Word = new TabPage();
            this.Excel = new TabPage();
            this.PowerPoint = new TabPage();
            this.tabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.Word);
            this.tabControl.Controls.Add(this.Excel);
            this.tabControl.Controls.Add(this.PowerPoint);
            this.tabControl.Location = new System.Drawing.Point(7, 3);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(694, 543);
            this.tabControl.TabIndex = 0;
            // 
            // Word
            // 
            this.Word.Location = new System.Drawing.Point(4, 24);
            this.Word.Name = "Word";
            this.Word.Padding = new Padding(3);
            this.Word.Size = new System.Drawing.Size(686, 515);
            this.Word.TabIndex = 0;
            this.Word.Text = "Word";
            this.Word.UseVisualStyleBackColor = true;
            // 
            // Excel
            // 
            this.Excel.Location = new System.Drawing.Point(4, 24);
            this.Excel.Name = "Excel";
            this.Excel.Padding = new Padding(3);
            this.Excel.Size = new System.Drawing.Size(686, 515);
            this.Excel.TabIndex = 1;
            this.Excel.Text = "Excel";
            this.Excel.UseVisualStyleBackColor = true;
            // 
            // PowerPoint
            // 
            this.PowerPoint.Location = new System.Drawing.Point(4, 24);
            this.PowerPoint.Name = "PowerPoint";
            this.PowerPoint.Padding = new Padding(3);
            this.PowerPoint.Size = new System.Drawing.Size(686, 515);
            this.PowerPoint.TabIndex = 2;
            this.PowerPoint.Text = "PowerPoint";
            this.PowerPoint.UseVisualStyleBackColor = true;
            // 
            // MSOfficeOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tabControl);
            this.Name = "MSOfficeOptions";
            this.Size = new System.Drawing.Size(701, 561);
            this.tabControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
