using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BRIMENIX.Task.Office2PDF;
using EPDM.Interop.epdm;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Office2PDF.Tests
{
    /// <summary>A vault stand-in in a new temporary folder, with the add-in loaded on it.</summary>
    class TestVault
    {
        public readonly EdmVault5 Vault;
        public readonly EPDMAddin Addin = new EPDMAddin();
        public readonly EdmCmdMgr CmdMgr = new EdmCmdMgr();
        public EdmAddInInfo Info;

        /// <summary>A new vault defining the given variables.</summary>
        public TestVault(params string[] variables)
        {
            string root = Path.Combine(Path.GetTempPath(), "vault-" + Guid.NewGuid());
            Directory.CreateDirectory(root);
            new XElement("vault", new XAttribute("nextId", 1), new XAttribute("initialState", "Work in Progress"),
                         variables.Select(v => new XElement("variable", new XAttribute("name", v)))).Save(Path.Combine(root, EdmVault5.DataFileName));
            Vault = new EdmVault5(root);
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

        /// <summary>Gives a file a variable value, as the vault's batch update does.</summary>
        public void SetVar(EdmCmdData file, string variable, string value)
        {
            object name = variable, text = value;
            var update = (IEdmBatchUpdate2)Vault.CreateUtility(EdmUtility.EdmUtil_BatchUpdate);
            update.SetVar(file.mlObjectID1, Vault.GetVariable(ref name).ID, ref text, "@");
            EdmBatchError2[] errors;
            update.CommitUpdate(out errors, null);
        }

        /// <summary>Makes the task of the given type as its administrator does: the type chosen on the script page, OK, then OK on that type's pages.</summary>
        public void SetUpType(int scriptType)
        {
            var task = Setup();
            Control<ComboBox>(task, "Script", "cmb_ScriptType").SelectedIndex = scriptType;
            PressOK(task);
            Vault.SaveTask(task);
            task = Setup();
            PressOK(task);
            Vault.SaveTask(task);
        }

        public EdmCmd Cmd(EdmCmdType type, object extra, string comment = "")
        {
            return new EdmCmd { meCmdType = type, mpoVault = Vault, mpoExtra = extra, mbsComment = comment };
        }

        /// <summary>Stores the task's settings, then runs the task on the files through the add-in.</summary>
        public EdmTaskInstance Run(Dictionary<string, object> settings, params EdmCmdData[] data)
        {
            var task = Vault.GetTaskProperties();
            foreach (var setting in settings)
                task.SetValEx(setting.Key, setting.Value);
            Vault.SaveTask(task);
            var run = Vault.CreateTaskInstance();
            var cmd = Cmd(EdmCmdType.EdmCmd_TaskRun, run);
            Addin.OnCmd(ref cmd, ref data);
            return run;
        }

        /// <summary>The vault's record of a file, as kept in its data file.</summary>
        public XElement Record(string relPath)
        {
            return XElement.Load(Path.Combine(Root, EdmVault5.DataFileName)).Elements("file").Single(f => (string)f.Attribute("path") == relPath);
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
