using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BRIMENIX.Task.Office2PDF;
using EPDM.Interop.epdm;

namespace Office2PDF.Tests
{
    /// <summary>A vault stand-in in a new temporary folder, with the add-in loaded on it.</summary>
    class TestVault
    {
        public readonly EdmVault5 Vault;
        public readonly EPDMAddin Addin = new EPDMAddin();
        public readonly EdmCmdMgr CmdMgr = new EdmCmdMgr();
        public EdmAddInInfo Info;

        public TestVault()
        {
            Vault = new EdmVault5(Path.Combine(Path.GetTempPath(), "vault-" + Guid.NewGuid()));
            Addin.GetAddInInfo(ref Info, Vault, CmdMgr);
        }

        public string Root { get { return Vault.RootFolderPath; } }

        /// <summary>Writes a file into the vault folder and, unless told not to, checks it in.</summary>
        public EdmCmdData AddFile(string relPath, string content = "x", bool checkIn = true)
        {
            string path = Path.Combine(Root, relPath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, content);
            IEdmFolder5 folder;
            IEdmFile5 file = Vault.GetFileFromPath(path, out folder);
            if (checkIn)
            {
                file.LockFile(folder.ID, 0);
                file.UnlockFile(0, "first check-in");
            }
            return new EdmCmdData { mlObjectID1 = file.ID, mlObjectID2 = folder.ID, mbsStrData1 = path };
        }

        public EdmCmd Cmd(EdmCmdType type, object extra, string comment = "")
        {
            return new EdmCmd { meCmdType = type, mpoVault = Vault, mpoExtra = extra, mbsComment = comment };
        }

        public EdmTaskProperties Setup(EdmTaskProperties task = null)
        {
            task = task ?? Vault.GetTaskProperties();
            var cmd = Cmd(EdmCmdType.EdmCmd_TaskSetup, task);
            var data = new EdmCmdData[0];
            Addin.OnCmd(ref cmd, ref data);
            return task;
        }

        /// <summary>Presses OK on the setup dialog; message boxes it opens are closed at once.</summary>
        public EdmCmd PressOK(EdmTaskProperties task)
        {
            var cmd = Cmd(EdmCmdType.EdmCmd_TaskSetupButton, task, "OK");
            var data = new EdmCmdData[0];
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) => { foreach (var form in Application.OpenForms.Cast<Form>().ToList()) form.Close(); };
            timer.Start();
            Addin.OnCmd(ref cmd, ref data);
            timer.Stop();
            return cmd;
        }

        public static T Control<T>(EdmTaskProperties task, string page, string name) where T : Control
        {
            var control = (Control)task.SetupPages.Single(p => p.mbsPageName == page).mpoPageImpl;
            return (T)control.Controls.Find(name, true).Single();
        }
    }
}
