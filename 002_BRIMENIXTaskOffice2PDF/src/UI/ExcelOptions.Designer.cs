using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BRIMENIX.Task.Office2PDF.UI
{
	/// <summary>
	/// Description of ExcelOptions.
	/// </summary>
	public class ExcelOptions : TaskSetupPage
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.CheckBox ExcelIgnorePrintAreacheckBox;
		private System.Windows.Forms.Label SheetSelection_text;
		private System.Windows.Forms.RadioButton ExcelSheetRangeradioButton;
		private System.Windows.Forms.RadioButton ExcelAllowUserChangeRadioButton;
		private System.Windows.Forms.RadioButton ExcelAllSheetsradioButton;
		private System.Windows.Forms.CheckBox ExcelDocProp_checkBox;
		private System.Windows.Forms.Label To_text;
		private System.Windows.Forms.NumericUpDown ExcelSpecPageEndUPDown;
		private System.Windows.Forms.NumericUpDown ExcelSpecPageStartUPDown;
		
		#region Constructor
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public ExcelOptions()
		{
			InitializeComponent();
		}
		
		#endregion
		
		#region Load/Store data from/to install settings
		
		/// <summary>
		/// Loads the data.
		/// </summary>
		/// <param name="mpoExtra"></param>
		internal void LoadData(ref EPDM.Interop.epdm.IEdmTaskProperties mpoExtra)
		{
	
			try
			{
							
				bool allpage=true;
				bool specificpage=false;
				bool allowusercheck=false;
				bool DocProp =false;
				int getstartRange=1;
				int getendRange=1;
				bool PrintAreIgnore=false;
				if (mpoExtra != null)
				{
					object lAllPagesRange= mpoExtra.GetValEx("Office2PDF_MSExcAllPage");
					if((lAllPagesRange!=null) && !string.IsNullOrEmpty(lAllPagesRange.ToString()))			
	 					allpage=(bool)lAllPagesRange;
					
					object lSpecPagesRange= mpoExtra.GetValEx("Office2PDF_MSExcSpecPage");
					if((lSpecPagesRange!=null) && !string.IsNullOrEmpty(lSpecPagesRange.ToString()))			
	 					specificpage=(bool)lSpecPagesRange;
					
					object lallowUSerPagesRange= mpoExtra.GetValEx("Office2PDF_MSExcelAllowUSer");
					if((lallowUSerPagesRange!=null) && !string.IsNullOrEmpty(lallowUSerPagesRange.ToString()))			
	 					allowusercheck=(bool)lallowUSerPagesRange;
					
					object lDocProp= mpoExtra.GetValEx("Office2PDF_MSExcelDocProp");
					if((lDocProp!=null) && !string.IsNullOrEmpty(lDocProp.ToString()))			
	 					DocProp=(bool)lDocProp;
					
					object lstartPagesRange= mpoExtra.GetValEx("Office2PDF_MSExcSpecPageStart");
					if((lstartPagesRange!=null) && !string.IsNullOrEmpty(lstartPagesRange.ToString()))			
	 					getstartRange=Convert.ToInt32(lstartPagesRange);
					
					object lendPagesRange= mpoExtra.GetValEx("Office2PDF_MSExcSpecPageEnd");
					if((lendPagesRange!=null) && !string.IsNullOrEmpty(lendPagesRange.ToString()))			
	 					getendRange=Convert.ToInt32(lendPagesRange);
					
					object lPrintArea= mpoExtra.GetValEx("Office2PDF_MSExcelPrintArea");
					if((lPrintArea!=null) && !string.IsNullOrEmpty(lPrintArea.ToString()))			
	 					PrintAreIgnore=(bool)lPrintArea;
					
					
				}
				else
				{
					//Display options
					this.ExcelAllowUserChangeRadioButton.Visible=false;
					this.ExcelAllSheetsradioButton.Enabled =true;
					this.ExcelSheetRangeradioButton.Enabled=true;
					this.ExcelSpecPageEndUPDown.Enabled =true;
					this.ExcelSpecPageStartUPDown.Enabled =true;
					this.ExcelDocProp_checkBox.Enabled =true;
					this.ExcelIgnorePrintAreacheckBox.Enabled =true;
				}
				this.ExcelAllSheetsradioButton.Checked =allpage;
				this.ExcelSheetRangeradioButton.Checked=specificpage;
				this.ExcelSpecPageEndUPDown.Value=getendRange;
				this.ExcelSpecPageStartUPDown.Value=getstartRange;
				this.ExcelAllowUserChangeRadioButton.Checked=allowusercheck;
				this.ExcelDocProp_checkBox.Checked=DocProp;
				this.ExcelIgnorePrintAreacheckBox.Checked=PrintAreIgnore;
				
				try
				{
					//Translate media forms
					SheetSelection_text.Text = TranslationForm.GetString(26,"Sheet Selection");
					ExcelAllSheetsradioButton.Text = TranslationForm.GetString(27,"All Sheets/ Entire Workbook");
					ExcelSheetRangeradioButton.Text = TranslationForm.GetString(28,"Sheet(s) From:");
					To_text.Text = TranslationForm.GetString(29,"To:");
					ExcelAllowUserChangeRadioButton.Text = TranslationForm.GetString(30,"Allow user to change sheet settings");
					ExcelDocProp_checkBox.Text = TranslationForm.GetString(31,"Document Properties.");
					ExcelIgnorePrintAreacheckBox.Text = TranslationForm.GetString(32,"Ignore Print Areas in sheets if exist.");
				}
				catch{}
			}
			catch (Exception lproblem)
			{
				Office2PDF.Util.Logger.LogMsg(lproblem.ToString(), Office2PDF.Util.Logger.LogLevel.Error);
			}
		}

		/// <summary>
		/// Stores the data.
		/// </summary>
		/// <param name="mpoExtra"></param>
		internal void StoreData(EPDM.Interop.epdm.IEdmTaskProperties mpoExtra)
		{

			if (mpoExtra == null)
				return;
			mpoExtra.SetValEx("Office2PDF_MSExcAllPage", this.ExcelAllSheetsradioButton.Checked);
			mpoExtra.SetValEx("Office2PDF_MSExcSpecPage", this.ExcelSheetRangeradioButton.Checked);
			mpoExtra.SetValEx("Office2PDF_MSExcelAllowUSer", this.ExcelAllowUserChangeRadioButton.Checked);
			mpoExtra.SetValEx("Office2PDF_MSExcelDocProp", this.ExcelDocProp_checkBox.Checked);
			mpoExtra.SetValEx("Office2PDF_MSExcSpecPageStart", this.ExcelSpecPageStartUPDown.Value.ToString());
			mpoExtra.SetValEx("Office2PDF_MSExcSpecPageEnd", this.ExcelSpecPageEndUPDown.Value.ToString());
			mpoExtra.SetValEx("Office2PDF_MSExcelPrintArea", this.ExcelIgnorePrintAreacheckBox.Checked);
		
		}
		
		#endregion

		#region Public methods
		internal bool getDocProp()
		{ return this.ExcelDocProp_checkBox.Checked;}
		internal int getstartRange()
		{return Convert.ToInt32(this.ExcelSpecPageStartUPDown.Value);}
		internal int getendRange()
		{return Convert.ToInt32(this.ExcelSpecPageEndUPDown.Value);}
		internal bool GetSpecPage()
		{return this.ExcelSheetRangeradioButton.Checked;}
		internal bool GetAllPage()
		{return ExcelAllSheetsradioButton.Checked;}
		internal bool GetPrintArea()
		{return this.ExcelIgnorePrintAreacheckBox.Checked;}
		#endregion

		#region Private methods
		#endregion

		#region Component designer generated code
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if(components != null)	{components.Dispose();}}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.To_text = new System.Windows.Forms.Label();
			this.ExcelSpecPageEndUPDown = new System.Windows.Forms.NumericUpDown();
			this.ExcelSpecPageStartUPDown = new System.Windows.Forms.NumericUpDown();
			this.ExcelDocProp_checkBox = new System.Windows.Forms.CheckBox();
			this.ExcelIgnorePrintAreacheckBox = new System.Windows.Forms.CheckBox();
			this.ExcelAllSheetsradioButton = new System.Windows.Forms.RadioButton();
			this.SheetSelection_text = new System.Windows.Forms.Label();
			this.ExcelAllowUserChangeRadioButton = new System.Windows.Forms.RadioButton();
			this.ExcelSheetRangeradioButton = new System.Windows.Forms.RadioButton();
			((System.ComponentModel.ISupportInitialize)(this.ExcelSpecPageEndUPDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ExcelSpecPageStartUPDown)).BeginInit();
			this.SuspendLayout();
			// 
			// To_text
			// 
			this.To_text.AutoSize = true;
			this.To_text.Location = new System.Drawing.Point(246, 94);
			this.To_text.Name = "To_text";
			this.To_text.Size = new System.Drawing.Size(24, 15);
			this.To_text.TabIndex = 23;
			this.To_text.Text = "To:";
			// 
			// ExcelSpecPageEndUPDown
			// 
			this.ExcelSpecPageEndUPDown.Location = new System.Drawing.Point(276, 88);
			this.ExcelSpecPageEndUPDown.Maximum = new decimal(new int[] {
			1000,
			0,
			0,
			0});
			this.ExcelSpecPageEndUPDown.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.ExcelSpecPageEndUPDown.Name = "ExcelSpecPageEndUPDown";
			this.ExcelSpecPageEndUPDown.Size = new System.Drawing.Size(83, 23);
			this.ExcelSpecPageEndUPDown.TabIndex = 22;
			this.ExcelSpecPageEndUPDown.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			// 
			// ExcelSpecPageStartUPDown
			// 
			this.ExcelSpecPageStartUPDown.Location = new System.Drawing.Point(157, 88);
			this.ExcelSpecPageStartUPDown.Maximum = new decimal(new int[] {
			1000,
			0,
			0,
			0});
			this.ExcelSpecPageStartUPDown.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.ExcelSpecPageStartUPDown.Name = "ExcelSpecPageStartUPDown";
			this.ExcelSpecPageStartUPDown.Size = new System.Drawing.Size(83, 23);
			this.ExcelSpecPageStartUPDown.TabIndex = 21;
			this.ExcelSpecPageStartUPDown.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			// 
			// ExcelDocProp_checkBox
			// 
			this.ExcelDocProp_checkBox.AutoSize = true;
			this.ExcelDocProp_checkBox.Location = new System.Drawing.Point(15, 142);
			this.ExcelDocProp_checkBox.Name = "ExcelDocProp_checkBox";
			this.ExcelDocProp_checkBox.Size = new System.Drawing.Size(138, 19);
			this.ExcelDocProp_checkBox.TabIndex = 14;
			this.ExcelDocProp_checkBox.Text = "Document Properties";
			this.ExcelDocProp_checkBox.UseVisualStyleBackColor = true;
			// 
			// ExcelIgnorePrintAreacheckBox
			// 
			this.ExcelIgnorePrintAreacheckBox.AutoSize = true;
			this.ExcelIgnorePrintAreacheckBox.Location = new System.Drawing.Point(15, 167);
			this.ExcelIgnorePrintAreacheckBox.Name = "ExcelIgnorePrintAreacheckBox";
			this.ExcelIgnorePrintAreacheckBox.Size = new System.Drawing.Size(208, 19);
			this.ExcelIgnorePrintAreacheckBox.TabIndex = 20;
			this.ExcelIgnorePrintAreacheckBox.Text = "Ignore Print Areas in sheets if exist.";
			this.ExcelIgnorePrintAreacheckBox.UseVisualStyleBackColor = true;
			// 
			// ExcelAllSheetsradioButton
			// 
			this.ExcelAllSheetsradioButton.AutoSize = true;
			this.ExcelAllSheetsradioButton.Location = new System.Drawing.Point(50, 67);
			this.ExcelAllSheetsradioButton.Name = "ExcelAllSheetsradioButton";
			this.ExcelAllSheetsradioButton.Size = new System.Drawing.Size(172, 19);
			this.ExcelAllSheetsradioButton.TabIndex = 15;
			this.ExcelAllSheetsradioButton.TabStop = true;
			this.ExcelAllSheetsradioButton.Text = "All Sheets/ Entire Workbook";
			this.ExcelAllSheetsradioButton.UseVisualStyleBackColor = true;
			// 
			// SheetSelection_text
			// 
			this.SheetSelection_text.AutoSize = true;
			this.SheetSelection_text.Location = new System.Drawing.Point(47, 40);
			this.SheetSelection_text.Name = "SheetSelection_text";
			this.SheetSelection_text.Size = new System.Drawing.Size(87, 15);
			this.SheetSelection_text.TabIndex = 18;
			this.SheetSelection_text.Text = "Sheet Selection";
			// 
			// ExcelAllowUserChangeRadioButton
			// 
			this.ExcelAllowUserChangeRadioButton.AutoSize = true;
			this.ExcelAllowUserChangeRadioButton.Location = new System.Drawing.Point(50, 117);
			this.ExcelAllowUserChangeRadioButton.Name = "ExcelAllowUserChangeRadioButton";
			this.ExcelAllowUserChangeRadioButton.Size = new System.Drawing.Size(211, 19);
			this.ExcelAllowUserChangeRadioButton.TabIndex = 16;
			this.ExcelAllowUserChangeRadioButton.TabStop = true;
			this.ExcelAllowUserChangeRadioButton.Text = "Allow user to change sheet settings";
			this.ExcelAllowUserChangeRadioButton.UseVisualStyleBackColor = true;
			// 
			// ExcelSheetRangeradioButton
			// 
			this.ExcelSheetRangeradioButton.AutoSize = true;
			this.ExcelSheetRangeradioButton.Location = new System.Drawing.Point(50, 92);
			this.ExcelSheetRangeradioButton.Name = "ExcelSheetRangeradioButton";
			this.ExcelSheetRangeradioButton.Size = new System.Drawing.Size(101, 19);
			this.ExcelSheetRangeradioButton.TabIndex = 17;
			this.ExcelSheetRangeradioButton.TabStop = true;
			this.ExcelSheetRangeradioButton.Text = "Sheet(s) From:";
			this.ExcelSheetRangeradioButton.UseVisualStyleBackColor = true;
			// 
			// ExcelOptions
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.To_text);
			this.Controls.Add(this.ExcelSpecPageEndUPDown);
			this.Controls.Add(this.ExcelSpecPageStartUPDown);
			this.Controls.Add(this.ExcelDocProp_checkBox);
			this.Controls.Add(this.ExcelIgnorePrintAreacheckBox);
			this.Controls.Add(this.ExcelAllSheetsradioButton);
			this.Controls.Add(this.SheetSelection_text);
			this.Controls.Add(this.ExcelAllowUserChangeRadioButton);
			this.Controls.Add(this.ExcelSheetRangeradioButton);
			this.Name = "ExcelOptions";
			this.Size = new System.Drawing.Size(701, 223);
			((System.ComponentModel.ISupportInitialize)(this.ExcelSpecPageEndUPDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ExcelSpecPageStartUPDown)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
