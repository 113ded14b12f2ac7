namespace BRIMENIX.Task.Office2PDF.UI
{
    /// <summary>
    /// Defines the <see cref="WordOptions" />
    /// </summary>
    partial class WordOptions
    {
        /// <summary>
        /// Defines the components
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The Dispose
        /// </summary>
        /// <param name="disposing">The disposing<see cref="bool"/></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
/// <summary>
/// Required method for Designer support - do not modify
/// the contents of this method with the code editor.
/// </summary>
        private void InitializeComponent()
        {
            this.Tolabel = new System.Windows.Forms.Label();
            this.WordSpecPageEndUPDown = new System.Windows.Forms.NumericUpDown();
            this.radioAllPages = new System.Windows.Forms.RadioButton();
            this.WordSpecPageStartUPDown = new System.Windows.Forms.NumericUpDown();
            this.PageSelLabel = new System.Windows.Forms.Label();
            this.Doc_checkBox = new System.Windows.Forms.CheckBox();
            this.SpecificRadioButton = new System.Windows.Forms.RadioButton();
            this.AllowUserRadioButton = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.WordSpecPageEndUPDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WordSpecPageStartUPDown)).BeginInit();
            this.SuspendLayout();

            this.Tolabel.AutoSize = true;
            this.Tolabel.Location = new System.Drawing.Point(243, 94);
            this.Tolabel.Name = "Tolabel";
            this.Tolabel.Size = new System.Drawing.Size(24, 15);
            this.Tolabel.TabIndex = 15;
            this.Tolabel.Text = "To:";
            this.WordSpecPageEndUPDown.Location = new System.Drawing.Point(273, 88);
            this.WordSpecPageEndUPDown.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.WordSpecPageEndUPDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.WordSpecPageEndUPDown.Name = "WordSpecPageEndUPDown";
            this.WordSpecPageEndUPDown.Size = new System.Drawing.Size(83, 23);
            this.WordSpecPageEndUPDown.TabIndex = 14;
            this.WordSpecPageEndUPDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.radioAllPages.AutoSize = true;
            this.radioAllPages.Location = new System.Drawing.Point(50, 67);
            this.radioAllPages.Name = "radioAllPages";
            this.radioAllPages.Size = new System.Drawing.Size(73, 19);
            this.radioAllPages.TabIndex = 8;
            this.radioAllPages.TabStop = true;
            this.radioAllPages.Text = "All Pages";
            this.radioAllPages.UseVisualStyleBackColor = true;
            this.WordSpecPageStartUPDown.Location = new System.Drawing.Point(154, 88);
            this.WordSpecPageStartUPDown.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.WordSpecPageStartUPDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.WordSpecPageStartUPDown.Name = "WordSpecPageStartUPDown";
            this.WordSpecPageStartUPDown.Size = new System.Drawing.Size(83, 23);
            this.WordSpecPageStartUPDown.TabIndex = 13;
            this.WordSpecPageStartUPDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.PageSelLabel.AutoSize = true;
            this.PageSelLabel.Location = new System.Drawing.Point(47, 40);
            this.PageSelLabel.Name = "PageSelLabel";
            this.PageSelLabel.Size = new System.Drawing.Size(84, 15);
            this.PageSelLabel.TabIndex = 11;
            this.PageSelLabel.Text = "Page Selection";
            this.Doc_checkBox.AutoSize = true;
            this.Doc_checkBox.Location = new System.Drawing.Point(15, 142);
            this.Doc_checkBox.Name = "Doc_checkBox";
            this.Doc_checkBox.Size = new System.Drawing.Size(138, 19);
            this.Doc_checkBox.TabIndex = 7;
            this.Doc_checkBox.Text = "Document Properties";
            this.Doc_checkBox.UseVisualStyleBackColor = true;
            this.SpecificRadioButton.AutoSize = true;
            this.SpecificRadioButton.Location = new System.Drawing.Point(50, 92);
            this.SpecificRadioButton.Name = "SpecificRadioButton";
            this.SpecificRadioButton.Size = new System.Drawing.Size(98, 19);
            this.SpecificRadioButton.TabIndex = 10;
            this.SpecificRadioButton.TabStop = true;
            this.SpecificRadioButton.Text = "Page(s) From:";
            this.SpecificRadioButton.UseVisualStyleBackColor = true;
            this.AllowUserRadioButton.AutoSize = true;
            this.AllowUserRadioButton.Location = new System.Drawing.Point(50, 117);
            this.AllowUserRadioButton.Name = "AllowUserRadioButton";
            this.AllowUserRadioButton.Size = new System.Drawing.Size(229, 19);
            this.AllowUserRadioButton.TabIndex = 9;
            this.AllowUserRadioButton.TabStop = true;
            this.AllowUserRadioButton.Text = "Allow user to change the page settings";
            this.AllowUserRadioButton.UseVisualStyleBackColor = true;

            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Tolabel);
            this.Controls.Add(this.WordSpecPageEndUPDown);
            this.Controls.Add(this.radioAllPages);
            this.Controls.Add(this.WordSpecPageStartUPDown);
            this.Controls.Add(this.PageSelLabel);
            this.Controls.Add(this.Doc_checkBox);
            this.Controls.Add(this.SpecificRadioButton);
            this.Controls.Add(this.AllowUserRadioButton);
            this.Name = "WordOptions";
            this.Size = new System.Drawing.Size(701, 189);
            ((System.ComponentModel.ISupportInitialize)(this.WordSpecPageEndUPDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WordSpecPageStartUPDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.CheckBox Doc_checkBox;
        private System.Windows.Forms.RadioButton radioAllPages;
        private System.Windows.Forms.RadioButton AllowUserRadioButton;
        private System.Windows.Forms.RadioButton SpecificRadioButton;
        private System.Windows.Forms.Label PageSelLabel;
        private System.Windows.Forms.NumericUpDown WordSpecPageStartUPDown;
        private System.Windows.Forms.NumericUpDown WordSpecPageEndUPDown;
        private System.Windows.Forms.Label Tolabel;
    }
}
