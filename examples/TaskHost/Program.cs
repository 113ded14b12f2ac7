// Example host: does the vault program's part for the add-in, on the vault stand-in (stubs/).
//   TaskHost <vault folder> setup            the task's setup dialog
//   TaskHost <vault folder> launch <file>... the task's menu command on those files, then its run
//   TaskHost <vault folder> details          the details of the last run
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BRIMENIX.Task.Office2PDF;
using EPDM.Interop.epdm;

namespace TaskHost
{
    static class Program
    {
        /// <summary>
        /// Set once in Main before any command is built; Command copies it into every EdmCmd, so no
        /// helper below may run before that assignment.
        /// </summary>
        static EdmVault5 vault;
        static EPDMAddin addin = new EPDMAddin();

        [STAThread]
        static int Main(string[] args)
        {
            // Exits with 2 when the folder or verb is missing or the verb is unknown; "launch"
            // with no files still passes and reaches Launch with an empty array.
            if (args.Length < 2 || !new[] { "setup", "launch", "details" }.Contains(args[1]))
            {
                Console.Error.WriteLine("usage: TaskHost <vault folder> setup | launch <file>... | details");
                return 2;
            }
            Application.EnableVisualStyles();
            // The vault object creates the folder if it is missing and records the files under it
            // in EdmVault.xml.
            vault = new EdmVault5(args[0]);
            var info = new EdmAddInInfo();
            addin.GetAddInInfo(ref info, vault, new EdmCmdMgr());
            Console.WriteLine("Loaded " + info.mbsAddInName);

            if (args[1] == "setup")
                Setup();
            else if (args[1] == "launch")
                Launch(args.Skip(2).ToArray());
            else
                Details();
            return 0;
        }

        /// <summary>
        /// Every command carries the vault; extra is the task settings for setup, the run for run
        /// and details, and null for launch, and only the setup buttons set comment.
        /// </summary>
        static EdmCmd Command(EdmCmdType type, object extra, string comment = "")
        {
            return new EdmCmd { meCmdType = type, mpoVault = vault, mpoExtra = extra, mbsComment = comment };
        }

        /// <summary>
        /// The pages are laid out for a 9 pt font; the host's dialogs use a slightly larger one, so
        /// that the pages, scaled, stay readable where the system font is smaller.
        /// </summary>
        static Form SetupForm(string title)
        {
            return new Form
            {
                Text = title, Width = 820, Height = 720, StartPosition = FormStartPosition.CenterScreen,
                Font = new System.Drawing.Font(System.Drawing.SystemFonts.MessageBoxFont.FontFamily, 9.75F)
            };
        }

        static void Setup()
        {
            // This one settings object is mpoExtra of the setup command and of both button
            // commands, so the add-in's pages are read from it and OK saves it.
            var task = vault.GetTaskProperties();
            var cmd = Command(EdmCmdType.EdmCmd_TaskSetup, task);
            var data = new EdmCmdData[0];
            addin.OnCmd(ref cmd, ref data);

            var form = SetupForm("Task setup");
            var tabs = new TabControl { Dock = DockStyle.Fill };
            foreach (var page in task.SetupPages)
            {
                var tab = new TabPage(page.mbsPageName);
                tab.Controls.Add((Control)page.mpoPageImpl);
                tabs.TabPages.Add(tab);
            }
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            var cancel = new Button { Text = "Cancel", AutoSize = true };
            var ok = new Button { Text = "OK", AutoSize = true };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            // The filled tabs go in first so that WinForms docks them after the bottom-docked
            // buttons and they take only the space left.
            form.Controls.Add(tabs);
            form.Controls.Add(buttons);

            ok.Click += (s, e) =>
            {
                var okCmd = Command(EdmCmdType.EdmCmd_TaskSetupButton, task, "OK");
                addin.OnCmd(ref okCmd, ref data);
                // The add-in keeps the dialog open by setting mbCancel.
                if (okCmd.mbCancel != 0)
                    return;
                // Reached only when the add-in leaves mbCancel at 0; the task element in
                // EdmVault.xml is replaced by this one.
                vault.SaveTask(task);
                Console.WriteLine("Settings saved.");
                form.Close();
            };
            cancel.Click += (s, e) =>
            {
                var cancelCmd = Command(EdmCmdType.EdmCmd_TaskSetupButton, task, "Cancel");
                addin.OnCmd(ref cancelCmd, ref data);
                form.Close();
            };
            Application.Run(form);

            // Read back from the vault, so after Cancel this lists the menu commands of the
            // settings saved earlier, not of this dialog.
            foreach (var menu in vault.GetTaskProperties().MenuCmds)
                Console.WriteLine("Menu command: " + menu.mbsMenuString + " (" + menu.mbsStatusBarHelp + ")");
        }

        static void Launch(string[] paths)
        {
            // Paths outside the vault folder or naming no existing file give null and are dropped
            // after the message; each entry keeps file ID, folder ID and full path.
            var data = paths.Select(p => Path.GetFullPath(p)).Select(path =>
            {
                IEdmFolder5 folder;
                var file = vault.GetFileFromPath(path, out folder);
                if (file == null)
                    Console.WriteLine("Not in the vault: " + path);
                return file == null ? (EdmCmdData?)null : new EdmCmdData { mlObjectID1 = file.ID, mlObjectID2 = folder.ID, mbsStrData1 = path };
            }).Where(d => d != null).Select(d => d.Value).ToArray();

            // Taken before OnCmd because the add-in may replace the array through ref; e.g.
            // launching a.docx and b.txt and getting back only a.docx prints "Dropped:" for b.txt.
            var selected = data.Select(d => d.mbsStrData1).ToList();
            var cmd = Command(EdmCmdType.EdmCmd_TaskLaunch, null);
            addin.OnCmd(ref cmd, ref data);
            foreach (var path in selected.Except(data.Select(d => d.mbsStrData1)))
                Console.WriteLine("Dropped: " + path);
            // A cancelled launch creates no run and keeps none, so Details still shows the
            // previous run.
            if (cmd.mbCancel != 0)
            {
                Console.WriteLine("Launch cancelled.");
                return;
            }

            // The run gets the settings as saved in the vault now, and runs on the data array as
            // the launch command left it.
            var run = vault.CreateTaskInstance();
            run.Reported += Console.WriteLine;
            var runCmd = Command(EdmCmdType.EdmCmd_TaskRun, run);
            addin.OnCmd(ref runCmd, ref data);
            Console.WriteLine("Final status: " + run.GetStatus() + (run.StatusMessage == "" ? "" : " - " + run.StatusMessage));
            // Replaces the one kept run, so Details only ever shows the latest launch that was not
            // cancelled.
            vault.KeepRun(run);
        }

        static void Details()
        {
            var run = vault.LastRun;
            if (run == null)
            {
                Console.WriteLine("No run yet.");
                return;
            }
            var cmd = Command(EdmCmdType.EdmCmd_TaskDetails, run);
            var data = new EdmCmdData[0];
            addin.OnCmd(ref cmd, ref data);
            // The add-in answers through the command itself: its page in mpoExtra, replacing the
            // run, and the window title in mbsComment; anything but a Control shows nothing.
            var page = cmd.mpoExtra as Control;
            if (page == null)
                return;
            var form = SetupForm(cmd.mbsComment);
            page.Dock = DockStyle.Fill;
            form.Controls.Add(page);
            Application.Run(form);
        }
    }
}
