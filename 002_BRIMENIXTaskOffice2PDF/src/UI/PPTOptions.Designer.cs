using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BRIMENIX.Task.Office2PDF.UI
{
	/// <summary>
	/// Description of PPTOptions.
	/// </summary>
	public class PPTOptions : TaskSetupPage
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.CheckBox PPTDocPropCheckBox;
		private System.Windows.Forms.RadioButton PPTAllSlidesradioButton;
		private System.Windows.Forms.RadioButton PPTAllowUserradioButton;
		private System.Windows.Forms.RadioButton PPTSlideRangeRadioButton;
		private System.Windows.Forms.Label SlideSelection_text;
		private System.Windows.Forms.NumericUpDown PPTSpecPageStartUPDown;
		private System.Windows.Forms.NumericUpDown PPTSpecPageEndUPDown;
		private System.Windows.Forms.Label Tolabel;
		#region Constructor
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public PPTOptions()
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
				if (mpoExtra != null)
				{
					object lAllPagesRange= mpoExtra.GetValEx("Office2PDF_MSPPTAllPage");
					if((lAllPagesRange!=null) && !string.IsNullOrEmpty(lAllPagesRange.ToString()))			
	 					allpage=(bool)lAllPagesRange;
					
					object lSpecPagesRange= mpoExtra.GetValEx("Office2PDF_MSPPTSpecPage");
					if((lSpecPagesRange!=null) && !string.IsNullOrEmpty(lSpecPagesRange.ToString()))			
	 					specificpage=(bool)lSpecPagesRange;
					
					object lallowUSerPagesRange= mpoExtra.GetValEx("Office2PDF_MSPPTAllowUSer");
					if((lallowUSerPagesRange!=null) && !string.IsNullOrEmpty(lallowUSerPagesRange.ToString()))			
	 					allowusercheck=(bool)lallowUSerPagesRange;
					
					object lDocProp= mpoExtra.GetValEx("Office2PDF_MSPPTDocProp");
					if((lDocProp!=null) && !string.IsNullOrEmpty(lDocProp.ToString()))			
	 					DocProp=(bool)lDocProp;
					
					object lstartPagesRange= mpoExtra.GetValEx("Office2PDF_MSPPTSpecPageStart");
					if((lstartPagesRange!=null) && !string.IsNullOrEmpty(lstartPagesRange.ToString()))			
	 					getstartRange=Convert.ToInt32(lstartPagesRange);
					
					object lendPagesRange= mpoExtra.GetValEx("Office2PDF_MSPPTSpecPageEnd");
					if((lendPagesRange!=null) && !string.IsNullOrEmpty(lendPagesRange.ToString()))			
	 					getendRange=Convert.ToInt32(lendPagesRange);
					
					
				}
				else
				{
					//Display options
					this.PPTAllowUserradioButton.Visible=false;
					this.PPTAllSlidesradioButton.Enabled =true;
					this.PPTSlideRangeRadioButton.Enabled =true;
					this.PPTDocPropCheckBox.Enabled =true;
					this.PPTSpecPageEndUPDown.Enabled =true;
					this.PPTSpecPageStartUPDown.Enabled =true;
					
					
				}
				this.PPTAllSlidesradioButton.Checked =allpage;
				this.PPTSlideRangeRadioButton.Checked=specificpage;
				this.PPTSpecPageEndUPDown.Value=getendRange;
				this.PPTSpecPageStartUPDown.Value=getstartRange;
				this.PPTAllowUserradioButton.Checked=allowusercheck;
				this.PPTDocPropCheckBox.Checked=DocProp;
				
				try{
					//Translate media forms
					SlideSelection_text.Text = TranslationForm.GetString(4,"Slide Selection");
					PPTAllSlidesradioButton.Text = TranslationForm.GetString(5,"All Slides");
					PPTSlideRangeRadioButton.Text=TranslationForm.GetString(6,"Slide(s) From:");
					PPTAllowUserradioButton.Text = TranslationForm.GetString(7,"Allow user to change slides settings");
					PPTDocPropCheckBox.Text = TranslationForm.GetString(8,"Document Properties");
					Tolabel.Text = TranslationForm.GetString(9,"To:");}
					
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
			mpoExtra.SetValEx("Office2PDF_MSPPTAllPage", PPTAllSlidesradioButton.Checked);
			mpoExtra.SetValEx("Office2PDF_MSPPTSpecPage", PPTSlideRangeRadioButton.Checked);
			mpoExtra.SetValEx("Office2PDF_MSPPTAllowUSer", PPTAllowUserradioButton.Checked);
			mpoExtra.SetValEx("Office2PDF_MSPPTDocProp", PPTDocPropCheckBox.Checked);
			mpoExtra.SetValEx("Office2PDF_MSPPTSpecPageStart", PPTSpecPageStartUPDown.Value.ToString());
			mpoExtra.SetValEx("Office2PDF_MSPPTSpecPageEnd", PPTSpecPageEndUPDown.Value.ToString());
		}
		
		#endregion

		#region Public methods
		internal bool getDocProp()
		{ return this.PPTDocPropCheckBox.Checked;}
		internal int getstartRange()
		{return Convert.ToInt32(this.PPTSpecPageStartUPDown.Value);}
		internal int getendRange()
		{return Convert.ToInt32(this.PPTSpecPageEndUPDown.Value);}
		internal bool GetAllPage()
		{return PPTAllSlidesradioButton.Checked;}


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
			this.Tolabel = new System.Windows.Forms.Label();
			this.PPTSpecPageEndUPDown = new System.Windows.Forms.NumericUpDown();
			this.PPTSpecPageStartUPDown = new System.Windows.Forms.NumericUpDown();
			this.PPTDocPropCheckBox = new System.Windows.Forms.CheckBox();
			this.SlideSelection_text = new System.Windows.Forms.Label();
			this.PPTAllSlidesradioButton = new System.Windows.Forms.RadioButton();
			this.PPTSlideRangeRadioButton = new System.Windows.Forms.RadioButton();
			this.PPTAllowUserradioButton = new System.Windows.Forms.RadioButton();
			((System.ComponentModel.ISupportInitialize)(this.PPTSpecPageEndUPDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PPTSpecPageStartUPDown)).BeginInit();
			this.SuspendLayout();
			// 
			// Tolabel
			// 
			this.Tolabel.AutoSize = true;
			this.Tolabel.Location = new System.Drawing.Point(242, 94);
			this.Tolabel.Name = "Tolabel";
			this.Tolabel.Size = new System.Drawing.Size(24, 15);
			this.Tolabel.TabIndex = 21;
			this.Tolabel.Text = "To:";
			// 
			// PPTSpecPageEndUPDown
			// 
			this.PPTSpecPageEndUPDown.Location = new System.Drawing.Point(272, 88);
			this.PPTSpecPageEndUPDown.Maximum = new decimal(new int[] {
			1000,
			0,
			0,
			0});
			this.PPTSpecPageEndUPDown.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.PPTSpecPageEndUPDown.Name = "PPTSpecPageEndUPDown";
			this.PPTSpecPageEndUPDown.Size = new System.Drawing.Size(83, 23);
			this.PPTSpecPageEndUPDown.TabIndex = 20;
			this.PPTSpecPageEndUPDown.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			// 
			// PPTSpecPageStartUPDown
			// 
			this.PPTSpecPageStartUPDown.Location = new System.Drawing.Point(153, 88);
			this.PPTSpecPageStartUPDown.Maximum = new decimal(new int[] {
			1000,
			0,
			0,
			0});
			this.PPTSpecPageStartUPDown.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.PPTSpecPageStartUPDown.Name = "PPTSpecPageStartUPDown";
			this.PPTSpecPageStartUPDown.Size = new System.Drawing.Size(83, 23);
			this.PPTSpecPageStartUPDown.TabIndex = 19;
			this.PPTSpecPageStartUPDown.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			// 
			// PPTDocPropCheckBox
			// 
			this.PPTDocPropCheckBox.AutoSize = true;
			this.PPTDocPropCheckBox.Location = new System.Drawing.Point(15, 142);
			this.PPTDocPropCheckBox.Name = "PPTDocPropCheckBox";
			this.PPTDocPropCheckBox.Size = new System.Drawing.Size(138, 19);
			this.PPTDocPropCheckBox.TabIndex = 14;
			this.PPTDocPropCheckBox.Text = "Document Properties";
			this.PPTDocPropCheckBox.UseVisualStyleBackColor = true;
			// 
			// SlideSelection_text
			// 
			this.SlideSelection_text.AutoSize = true;
			this.SlideSelection_text.Location = new System.Drawing.Point(47, 40);
			this.SlideSelection_text.Name = "SlideSelection_text";
			this.SlideSelection_text.Size = new System.Drawing.Size(83, 15);
			this.SlideSelection_text.TabIndex = 18;
			this.SlideSelection_text.Text = "Slide Selection";
			// 
			// PPTAllSlidesradioButton
			// 
			this.PPTAllSlidesradioButton.AutoSize = true;
			this.PPTAllSlidesradioButton.Location = new System.Drawing.Point(50, 67);
			this.PPTAllSlidesradioButton.Name = "PPTAllSlidesradioButton";
			this.PPTAllSlidesradioButton.Size = new System.Drawing.Size(72, 19);
			this.PPTAllSlidesradioButton.TabIndex = 15;
			this.PPTAllSlidesradioButton.TabStop = true;
			this.PPTAllSlidesradioButton.Text = "All Slides";
			this.PPTAllSlidesradioButton.UseVisualStyleBackColor = true;
			// 
			// PPTSlideRangeRadioButton
			// 
			this.PPTSlideRangeRadioButton.AutoSize = true;
			this.PPTSlideRangeRadioButton.Location = new System.Drawing.Point(50, 92);
			this.PPTSlideRangeRadioButton.Name = "PPTSlideRangeRadioButton";
			this.PPTSlideRangeRadioButton.Size = new System.Drawing.Size(97, 19);
			this.PPTSlideRangeRadioButton.TabIndex = 17;
			this.PPTSlideRangeRadioButton.TabStop = true;
			this.PPTSlideRangeRadioButton.Text = "Slide(s) From:";
			this.PPTSlideRangeRadioButton.UseVisualStyleBackColor = true;
			// 
			// PPTAllowUserradioButton
			// 
			this.PPTAllowUserradioButton.AutoSize = true;
			this.PPTAllowUserradioButton.Location = new System.Drawing.Point(50, 117);
			this.PPTAllowUserradioButton.Name = "PPTAllowUserradioButton";
			this.PPTAllowUserradioButton.Size = new System.Drawing.Size(212, 19);
			this.PPTAllowUserradioButton.TabIndex = 16;
			this.PPTAllowUserradioButton.TabStop = true;
			this.PPTAllowUserradioButton.Text = "Allow user to change slides settings";
			this.PPTAllowUserradioButton.UseVisualStyleBackColor = true;
			// 
			// PPTOptions
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.Tolabel);
			this.Controls.Add(this.PPTSpecPageEndUPDown);
			this.Controls.Add(this.PPTSpecPageStartUPDown);
			this.Controls.Add(this.PPTDocPropCheckBox);
			this.Controls.Add(this.SlideSelection_text);
			this.Controls.Add(this.PPTAllSlidesradioButton);
			this.Controls.Add(this.PPTSlideRangeRadioButton);
			this.Controls.Add(this.PPTAllowUserradioButton);
			this.Name = "PPTOptions";
			this.Size = new System.Drawing.Size(701, 179);
			((System.ComponentModel.ISupportInitialize)(this.PPTSpecPageEndUPDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PPTSpecPageStartUPDown)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
