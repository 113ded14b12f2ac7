using System.ComponentModel;
using System.Windows.Forms;
namespace BRIMENIX.Task.Office2PDF.UI
{
    partial class OutputFileDetailsPage
    {
        private IContainer components = null;
        private System.Windows.Forms.TextBox txt_OutputPath;
        private System.Windows.Forms.Label OutputPath;
        private System.Windows.Forms.Button setPathBtn;
        private System.Windows.Forms.GroupBox outputSettings;
        private System.Windows.Forms.CheckBox chBox_CreateReference;
        private ContextMenuStrip outputMenu;
        private ToolStripMenuItem sourceFileExtensionToolStripMenuItem;
        private ToolStripMenuItem sourceFileNameToolStripMenuItem;
        private ToolStripMenuItem sourceFileRevisionToolStripMenuItem;
        private ToolStripMenuItem sourceFileVersionToolStripMenuItem;
        private ToolStripMenuItem sourceFileWorkflowStateToolStripMenuItem;
        private ToolStripMenuItem sourceFolderPathToolStripMenuItem;
        private ToolStripMenuItem vaultRootFolderPathToolStripMenuItem;
        private ToolStripMenuItem todaysDateToolStripMenuItem;
        private GroupBox logging;
        private TextBox logFolderTextBox;
        private Button browseLogFolderBtn;
        private Label VaultLogPath;
        private GroupBox dupeHandling;
        private System.Windows.Forms.RadioButton rBtnNewVersion;
        private RadioButton rBtnReplace;
        private ToolStripMenuItem variablesToolStripMenuItem;
        private System.Windows.Forms.CheckBox chBox_ChangeOutputPath;
        private GroupBox Sec_output_groupBox;
        private Button set_Sec_PathBtn;
        private Label SecLabel;
        private TextBox txt_Sec_OutputPath;
        private Button AdvanceScripting_button;
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.components = new System.ComponentModel.Container();
            this.txt_OutputPath = new System.Windows.Forms.TextBox();
            this.OutputPath = new System.Windows.Forms.Label();
            this.setPathBtn = new System.Windows.Forms.Button();
            this.outputSettings = new System.Windows.Forms.GroupBox();
            this.chBox_ChangeOutputPath = new System.Windows.Forms.CheckBox();
            this.dupeHandling = new System.Windows.Forms.GroupBox();
            this.rBtnReplace = new System.Windows.Forms.RadioButton();
            this.rBtnNewVersion = new System.Windows.Forms.RadioButton();
            this.chBox_CreateReference = new System.Windows.Forms.CheckBox();
            this.outputMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.sourceFileExtensionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sourceFileNameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sourceFileRevisionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sourceFileVersionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sourceFileWorkflowStateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sourceFolderPathToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vaultRootFolderPathToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.todaysDateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.variablesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logging = new System.Windows.Forms.GroupBox();
            this.VaultLogPath = new System.Windows.Forms.Label();
            this.logFolderTextBox = new System.Windows.Forms.TextBox();
            this.browseLogFolderBtn = new System.Windows.Forms.Button();
            this.Sec_output_groupBox = new System.Windows.Forms.GroupBox();
            this.set_Sec_PathBtn = new System.Windows.Forms.Button();
            this.SecLabel = new System.Windows.Forms.Label();
            this.txt_Sec_OutputPath = new System.Windows.Forms.TextBox();
            this.AdvanceScripting_button = new System.Windows.Forms.Button();
            this.outputSettings.SuspendLayout();
            this.dupeHandling.SuspendLayout();
            this.outputMenu.SuspendLayout();
            this.logging.SuspendLayout();
            this.Sec_output_groupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // txt_OutputPath
            // 
            this.txt_OutputPath.Location = new System.Drawing.Point(18, 45);
            this.txt_OutputPath.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txt_OutputPath.Name = "txt_OutputPath";
            this.txt_OutputPath.Size = new System.Drawing.Size(464, 23);
            this.txt_OutputPath.TabIndex = 0;
            // 
            // OutputPath
            // 
            this.OutputPath.AutoSize = true;
            this.OutputPath.Location = new System.Drawing.Point(18, 22);
            this.OutputPath.Name = "OutputPath";
            this.OutputPath.Size = new System.Drawing.Size(75, 15);
            this.OutputPath.TabIndex = 1;
            this.OutputPath.Text = "Default path:";
            // 
            // setPathBtn
            // 
            this.setPathBtn.BackColor = System.Drawing.SystemColors.Control;
            this.setPathBtn.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.setPathBtn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.setPathBtn.Location = new System.Drawing.Point(490, 45);
            this.setPathBtn.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.setPathBtn.Name = "setPathBtn";
            this.setPathBtn.Size = new System.Drawing.Size(44, 23);
            this.setPathBtn.TabIndex = 2;
            this.setPathBtn.Text = ">";
            this.setPathBtn.UseVisualStyleBackColor = false;
            this.setPathBtn.Click += new System.EventHandler(this.setPathBtn_Click);
            // 
            // outputSettings
            // 
            this.outputSettings.Controls.Add(this.chBox_ChangeOutputPath);
            this.outputSettings.Controls.Add(this.setPathBtn);
            this.outputSettings.Controls.Add(this.OutputPath);
            this.outputSettings.Controls.Add(this.txt_OutputPath);
            this.outputSettings.Location = new System.Drawing.Point(18, 15);
            this.outputSettings.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.outputSettings.Name = "outputSettings";
            this.outputSettings.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.outputSettings.Size = new System.Drawing.Size(569, 107);
            this.outputSettings.TabIndex = 3;
            this.outputSettings.TabStop = false;
            this.outputSettings.Text = "Primary output path";
            // 
            // chBox_ChangeOutputPath
            // 
            this.chBox_ChangeOutputPath.AutoSize = true;
            this.chBox_ChangeOutputPath.Location = new System.Drawing.Point(18, 73);
            this.chBox_ChangeOutputPath.Name = "chBox_ChangeOutputPath";
            this.chBox_ChangeOutputPath.Size = new System.Drawing.Size(243, 19);
            this.chBox_ChangeOutputPath.TabIndex = 3;
            this.chBox_ChangeOutputPath.Text = "Allow the user to change the output path";
            this.chBox_ChangeOutputPath.UseVisualStyleBackColor = true;
            // 
            // dupeHandling
            // 
            this.dupeHandling.Controls.Add(this.rBtnReplace);
            this.dupeHandling.Controls.Add(this.rBtnNewVersion);
            this.dupeHandling.Location = new System.Drawing.Point(18, 257);
            this.dupeHandling.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.dupeHandling.Name = "dupeHandling";
            this.dupeHandling.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.dupeHandling.Size = new System.Drawing.Size(569, 78);
            this.dupeHandling.TabIndex = 6;
            this.dupeHandling.TabStop = false;
            this.dupeHandling.Text = "Duplicate file name handling";
            // 
            // rBtnReplace
            // 
            this.rBtnReplace.AutoSize = true;
            this.rBtnReplace.Location = new System.Drawing.Point(18, 22);
            this.rBtnReplace.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rBtnReplace.Name = "rBtnReplace";
            this.rBtnReplace.Size = new System.Drawing.Size(109, 19);
            this.rBtnReplace.TabIndex = 4;
            this.rBtnReplace.TabStop = true;
            this.rBtnReplace.Text = "Replace existing";
            this.rBtnReplace.UseVisualStyleBackColor = true;
            // 
            // rBtnNewVersion
            // 
            this.rBtnNewVersion.AutoSize = true;
            this.rBtnNewVersion.Location = new System.Drawing.Point(18, 45);
            this.rBtnNewVersion.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rBtnNewVersion.Name = "rBtnNewVersion";
            this.rBtnNewVersion.Size = new System.Drawing.Size(206, 19);
            this.rBtnNewVersion.TabIndex = 5;
            this.rBtnNewVersion.TabStop = true;
            this.rBtnNewVersion.Text = "Create new version of existing files";
            this.rBtnNewVersion.UseVisualStyleBackColor = true;
            // 
            // chBox_CreateReference
            // 
            this.chBox_CreateReference.AutoSize = true;
            this.chBox_CreateReference.Location = new System.Drawing.Point(18, 234);
            this.chBox_CreateReference.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chBox_CreateReference.Name = "chBox_CreateReference";
            this.chBox_CreateReference.Size = new System.Drawing.Size(333, 19);
            this.chBox_CreateReference.TabIndex = 3;
            this.chBox_CreateReference.Text = "Create reference from the destination file to the source file";
            this.chBox_CreateReference.UseVisualStyleBackColor = true;
            // 
            // outputMenu
            // 
            this.outputMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sourceFileExtensionToolStripMenuItem,
            this.sourceFileNameToolStripMenuItem,
            this.sourceFileRevisionToolStripMenuItem,
            this.sourceFileVersionToolStripMenuItem,
            this.sourceFileWorkflowStateToolStripMenuItem,
            this.sourceFolderPathToolStripMenuItem,
            this.vaultRootFolderPathToolStripMenuItem,
            this.todaysDateToolStripMenuItem,
            this.variablesToolStripMenuItem});
            this.outputMenu.Name = "outputMenu";
            this.outputMenu.Size = new System.Drawing.Size(215, 202);
            // 
            // sourceFileExtensionToolStripMenuItem
            // 
            this.sourceFileExtensionToolStripMenuItem.Name = "sourceFileExtensionToolStripMenuItem";
            this.sourceFileExtensionToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
            this.sourceFileExtensionToolStripMenuItem.Text = "Source File Extension";
            this.sourceFileExtensionToolStripMenuItem.Click += new System.EventHandler(this.sourceFileExtensionToolStripMenuItem_Click);
            // 
            // sourceFileNameToolStripMenuItem
            // 
            this.sourceFileNameToolStripMenuItem.Name = "sourceFileNameToolStripMenuItem";
            this.sourceFileNameToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
            this.sourceFileNameToolStripMenuItem.Text = "Source File Name";
            this.sourceFileNameToolStripMenuItem.Click += new System.EventHandler(this.sourceFileNameToolStripMenuItem_Click);
            // 
            // sourceFileRevisionToolStripMenuItem
            // 
            this.sourceFileRevisionToolStripMenuItem.Name = "sourceFileRevisionToolStripMenuItem";
            this.sourceFileRevisionToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
            this.sourceFileRevisionToolStripMenuItem.Text = "Source File Revision";
            this.sourceFileRevisionToolStripMenuItem.Click += new System.EventHandler(this.sourceFileRevisionToolStripMenuItem_Click);
            // 
            // sourceFileVersionToolStripMenuItem
            // 
            this.sourceFileVersionToolStripMenuItem.Name = "sourceFileVersionToolStripMenuItem";
            this.sourceFileVersionToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
            this.sourceFileVersionToolStripMenuItem.Text = "Source File Version";
            this.sourceFileVersionToolStripMenuItem.Click += new System.EventHandler(this.sourceFileVersionToolStripMenuItem_Click);
            // 
            // sourceFileWorkflowStateToolStripMenuItem
            // 
            this.sourceFileWorkflowStateToolStripMenuItem.Name = "sourceFileWorkflowStateToolStripMenuItem";
            this.sourceFileWorkflowStateToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
            this.sourceFileWorkflowStateToolStripMenuItem.Text = "Source File Workflow State";
            this.sourceFileWorkflowStateToolStripMenuItem.Click += new System.EventHandler(this.sourceFileWorkflowStateToolStripMenuItem_Click);
            // 
            // sourceFolderPathToolStripMenuItem
            // 
            this.sourceFolderPathToolStripMenuItem.Name = "sourceFolderPathToolStripMenuItem";
            this.sourceFolderPathToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
            this.sourceFolderPathToolStripMenuItem.Text = "Source Folder Path";
            this.sourceFolderPathToolStripMenuItem.Click += new System.EventHandler(this.sourceFolderPathToolStripMenuItem_Click);
            // 
            // vaultRootFolderPathToolStripMenuItem
            // 
            this.vaultRootFolderPathToolStripMenuItem.Name = "vaultRootFolderPathToolStripMenuItem";
            this.vaultRootFolderPathToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
            this.vaultRootFolderPathToolStripMenuItem.Text = "Vault Root Folder Path";
            this.vaultRootFolderPathToolStripMenuItem.Click += new System.EventHandler(this.vaultRootFolderPathToolStripMenuItem_Click);
            // 
            // todaysDateToolStripMenuItem
            // 
            this.todaysDateToolStripMenuItem.Name = "todaysDateToolStripMenuItem";
            this.todaysDateToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
            this.todaysDateToolStripMenuItem.Text = "Todays Date";
            this.todaysDateToolStripMenuItem.Click += new System.EventHandler(this.todaysDateToolStripMenuItem_Click);
            // 
            // variablesToolStripMenuItem
            // 
            this.variablesToolStripMenuItem.Name = "variablesToolStripMenuItem";
            this.variablesToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
            this.variablesToolStripMenuItem.Text = "Variables";
            // 
            // logging
            // 
            this.logging.Controls.Add(this.VaultLogPath);
            this.logging.Controls.Add(this.logFolderTextBox);
            this.logging.Controls.Add(this.browseLogFolderBtn);
            this.logging.Location = new System.Drawing.Point(18, 339);
            this.logging.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.logging.Name = "logging";
            this.logging.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.logging.Size = new System.Drawing.Size(569, 100);
            this.logging.TabIndex = 4;
            this.logging.TabStop = false;
            this.logging.Text = "Logging settings";
            // 
            // VaultLogPath
            // 
            this.VaultLogPath.AutoSize = true;
            this.VaultLogPath.Location = new System.Drawing.Point(18, 22);
            this.VaultLogPath.Name = "VaultLogPath";
            this.VaultLogPath.Size = new System.Drawing.Size(84, 15);
            this.VaultLogPath.TabIndex = 2;
            this.VaultLogPath.Text = "Vault log path:";
            // 
            // logFolderTextBox
            // 
            this.logFolderTextBox.Location = new System.Drawing.Point(18, 45);
            this.logFolderTextBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.logFolderTextBox.Name = "logFolderTextBox";
            this.logFolderTextBox.Size = new System.Drawing.Size(447, 23);
            this.logFolderTextBox.TabIndex = 1;
            // 
            // browseLogFolderBtn
            // 
            this.browseLogFolderBtn.Location = new System.Drawing.Point(469, 45);
            this.browseLogFolderBtn.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.browseLogFolderBtn.Name = "browseLogFolderBtn";
            this.browseLogFolderBtn.Size = new System.Drawing.Size(65, 23);
            this.browseLogFolderBtn.TabIndex = 0;
            this.browseLogFolderBtn.Text = "Browse...";
            this.browseLogFolderBtn.UseVisualStyleBackColor = true;
            this.browseLogFolderBtn.Click += new System.EventHandler(this.browseLogFolderBtn_Click);
            // 
            // Sec_output_groupBox
            // 
            this.Sec_output_groupBox.Controls.Add(this.set_Sec_PathBtn);
            this.Sec_output_groupBox.Controls.Add(this.SecLabel);
            this.Sec_output_groupBox.Controls.Add(this.txt_Sec_OutputPath);
            this.Sec_output_groupBox.Location = new System.Drawing.Point(18, 126);
            this.Sec_output_groupBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Sec_output_groupBox.Name = "Sec_output_groupBox";
            this.Sec_output_groupBox.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Sec_output_groupBox.Size = new System.Drawing.Size(569, 91);
            this.Sec_output_groupBox.TabIndex = 4;
            this.Sec_output_groupBox.TabStop = false;
            this.Sec_output_groupBox.Text = "Secondary output path";
            // 
            // set_Sec_PathBtn
            // 
            this.set_Sec_PathBtn.BackColor = System.Drawing.SystemColors.Control;
            this.set_Sec_PathBtn.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.set_Sec_PathBtn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.set_Sec_PathBtn.Location = new System.Drawing.Point(490, 45);
            this.set_Sec_PathBtn.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.set_Sec_PathBtn.Name = "set_Sec_PathBtn";
            this.set_Sec_PathBtn.Size = new System.Drawing.Size(44, 23);
            this.set_Sec_PathBtn.TabIndex = 2;
            this.set_Sec_PathBtn.Text = ">";
            this.set_Sec_PathBtn.UseVisualStyleBackColor = false;
            this.set_Sec_PathBtn.Click += new System.EventHandler(this.set_Sec_PathBtn_Click);
            // 
            // SecLabel
            // 
            this.SecLabel.AutoSize = true;
            this.SecLabel.Location = new System.Drawing.Point(18, 22);
            this.SecLabel.Name = "SecLabel";
            this.SecLabel.Size = new System.Drawing.Size(326, 15);
            this.SecLabel.TabIndex = 1;
            this.SecLabel.Text = "(Leave this field empty if you only want one copy of the file:)";
            // 
            // txt_Sec_OutputPath
            // 
            this.txt_Sec_OutputPath.Location = new System.Drawing.Point(18, 45);
            this.txt_Sec_OutputPath.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txt_Sec_OutputPath.Name = "txt_Sec_OutputPath";
            this.txt_Sec_OutputPath.Size = new System.Drawing.Size(464, 23);
            this.txt_Sec_OutputPath.TabIndex = 0;
            // 
            // AdvanceScripting_button
            // 
            this.AdvanceScripting_button.Location = new System.Drawing.Point(301, 455);
            this.AdvanceScripting_button.Name = "AdvanceScripting_button";
            this.AdvanceScripting_button.Size = new System.Drawing.Size(286, 23);
            this.AdvanceScripting_button.TabIndex = 7;
            this.AdvanceScripting_button.Text = "Advanced Scripting Options...";
            this.AdvanceScripting_button.UseVisualStyleBackColor = true;
            this.AdvanceScripting_button.Click += new System.EventHandler(this.AdvanceScripting_button_Click);
            // 
            // OutputFileDetailsPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.AdvanceScripting_button);
            this.Controls.Add(this.Sec_output_groupBox);
            this.Controls.Add(this.chBox_CreateReference);
            this.Controls.Add(this.dupeHandling);
            this.Controls.Add(this.logging);
            this.Controls.Add(this.outputSettings);
            this.Name = "OutputFileDetailsPage";
            this.Size = new System.Drawing.Size(605, 496);
            this.outputSettings.ResumeLayout(false);
            this.outputSettings.PerformLayout();
            this.dupeHandling.ResumeLayout(false);
            this.dupeHandling.PerformLayout();
            this.outputMenu.ResumeLayout(false);
            this.logging.ResumeLayout(false);
            this.logging.PerformLayout();
            this.Sec_output_groupBox.ResumeLayout(false);
            this.Sec_output_groupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
