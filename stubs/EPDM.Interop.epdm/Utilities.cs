// Stand-in for the vault program's batch utilities (get, add, check in, variable update, custom
// references), doing their work on the vault folder and its data file (see EdmVault5).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace EPDM.Interop.epdm
{
    public class EdmBatchGet : IEdmBatchGet
    {
        readonly EdmVault5 vault;
        readonly List<EdmSelItem> selection = new List<EdmSelItem>();

        internal EdmBatchGet(EdmVault5 vault)
        {
            this.vault = vault;
        }

        public void AddSelection(EdmVault5 poVault, ref EdmSelItem[] ppoSelection)
        {
            selection.AddRange(ppoSelection);
        }

        /// <summary>
        /// The body is empty in this stub and lEdmGetCmdFlags is ignored. In PDM, CreateTree builds
        /// the list of files that GetFiles then fetches. Here GetFiles works straight from the
        /// selection.
        /// </summary>
        public void CreateTree(int lParentWnd, int lEdmGetCmdFlags)
        {
        }

        public void GetFiles(int lParentWnd, IEdmGetOpCallback poCallback)
        {
            foreach (var item in selection)
            {
                object version = null, folder = item.mlProjID;
                vault.FileById(item.mlDocID).GetFileCopy(lParentWnd, ref version, ref folder, 0, "");
                if (poCallback != null)
                    poCallback.SetStatusMessage(item.mlDocID, "Got latest version");
            }
        }
    }

    public class EdmBatchAdd : IEdmBatchAdd
    {
        readonly EdmVault5 vault;
        readonly List<string> folders = new List<string>();
        /// <summary>Each file to add: its path, the ID of its vault folder and its new name.</summary>
        readonly List<Tuple<string, int, string>> files = new List<Tuple<string, int, string>>();

        internal EdmBatchAdd(EdmVault5 vault)
        {
            this.vault = vault;
        }

        public void AddFolderPath(string bsFolderPath, int lParentFolderID, int lEdmAddFlags)
        {
            folders.Add(bsFolderPath);
        }

        public void AddFileFromPath(string bsSrcPath, int lDestFolderID, int lID, string bsNewName, int lEdmAddFlags)
        {
            files.Add(Tuple.Create(bsSrcPath, lDestFolderID, bsNewName));
        }

        /// <summary>Adds the folders, then the files (a missing one is reported and left out); hands back each added file, checked out until it is checked in.</summary>
        public void CommitAdd(int lParentWnd, ref EdmFileInfo[] ppoRetFiles, int lEdmAddFlags, IEdmCallback6 poCallback)
        {
            foreach (var folder in folders)
            {
                vault.AddFolder(folder);
                if (poCallback != null)
                    poCallback.SetStatusMessage(0, "Added folder " + folder);
            }
            var added = new List<EdmFileInfo>();
            foreach (var add in files)
            {
                if (!File.Exists(add.Item1.Replace('\\', '/')))
                {
                    if (poCallback != null)
                        poCallback.SetStatusMessage(0, "Not added, no such file: " + add.Item1);
                    continue;
                }
                var folder = vault.GetObject(EdmObjectType.EdmObject_Folder, add.Item2) as EdmFolder;
                var file = vault.AddFileToFolder(add.Item1, folder, add.Item3);
                added.Add(new EdmFileInfo { mbsPath = file.DiskPath, mlFileID = file.ID, mlFolderID = folder.ID });
                if (poCallback != null)
                    poCallback.SetStatusMessage(file.ID, "Added file " + file.DiskPath);
            }
            folders.Clear();
            files.Clear();
            ppoRetFiles = added.ToArray();
        }
    }

    public class EdmBatchUnlock : IEdmBatchUnlock
    {
        readonly EdmVault5 vault;
        readonly List<EdmSelItem> selection = new List<EdmSelItem>();

        internal EdmBatchUnlock(EdmVault5 vault)
        {
            this.vault = vault;
        }

        public string Comment { get; set; }

        public void AddSelection(EdmVault5 poVault, ref EdmSelItem[] ppoSelection)
        {
            selection.AddRange(ppoSelection);
        }

        /// <summary>
        /// The body is empty in this stub, and the flags and callback are ignored. In PDM,
        /// CreateTree builds the list of files, with their references, that UnlockFiles then checks
        /// in. Here UnlockFiles checks in only the selected files.
        /// </summary>
        public void CreateTree(int lParentWnd, int lEdmUnlockBuildTreeFlags, IEdmUnlockOpCallback poCallback)
        {
        }

        /// <summary>Checks in every selected file that is checked out; the others are reported and left as they are.</summary>
        public void UnlockFiles(int lParentWnd, IEdmUnlockOpCallback poCallback)
        {
            foreach (var item in selection)
            {
                var file = vault.FileById(item.mlDocID);
                if (file != null && file.IsLocked)
                    file.UnlockFile(lParentWnd, Comment);
                if (poCallback != null)
                    poCallback.SetStatusMessage(item.mlDocID, file != null && !file.IsLocked ? "Checked in " + file.Name : "Not checked out: " + item.mlDocID);
            }
        }
    }

    public class EdmBatchUpdate : IEdmBatchUpdate2
    {
        readonly EdmVault5 vault;
        readonly List<object[]> updates = new List<object[]>();

        internal EdmBatchUpdate(EdmVault5 vault)
        {
            this.vault = vault;
        }

        public void SetVar(int lFileID, int lVariableID, ref object poValue, string bsConfiguration)
        {
            updates.Add(new object[] { lFileID, lVariableID, poValue, bsConfiguration });
        }

        /// <summary>Writes the values; the errors name each value that could not be written (none: an empty array).</summary>
        public void CommitUpdate(out EdmBatchError2[] ppoErrors, IEdmCallback poCallback)
        {
            var errors = new List<EdmBatchError2>();
            foreach (var update in updates)
            {
                int fileId = (int)update[0], variableId = (int)update[1];
                object id = variableId;
                var file = vault.FileById(fileId);
                var variable = vault.GetVariable(ref id);
                if (file == null || variable == null)
                {
                    errors.Add(new EdmBatchError2 { mlFileID = fileId, mlVariableID = variableId, mbsMessage = "No such file or variable" });
                    continue;
                }
                string config = (string)update[3] ?? "@";
                var value = EdmEnumeratorVariable.Value(file.Item, variable.Name, config);
                if (value == null)
                    file.Item.Add(value = new XElement("value", new XAttribute("variable", variable.Name), new XAttribute("config", config)));
                value.Value = update[2] == null ? "" : update[2].ToString();
                if (poCallback != null)
                    poCallback.SetStatusMessage(fileId, "Set " + variable.Name);
            }
            updates.Clear();
            vault.Save();
            ppoErrors = errors.ToArray();
        }
    }

    public class EdmAddCustomRefs : IEdmAddCustomRefs
    {
        readonly EdmVault5 vault;
        readonly List<KeyValuePair<int, string>> refs = new List<KeyValuePair<int, string>>();

        internal EdmAddCustomRefs(EdmVault5 vault)
        {
            this.vault = vault;
        }

        public void AddReferencesPath(int lParentFileID, ref string[] ppoRefPaths)
        {
            refs.AddRange(ppoRefPaths.Select(p => new KeyValuePair<int, string>(lParentFileID, p)));
        }

        public void CreateTree(int lEdmCreateReferenceFlags)
        {
        }

        /// <summary>Records each reference on its file as a &lt;reference path="..."/&gt;: the vault path, or the full path outside the vault.</summary>
        public void CreateReferences()
        {
            foreach (var r in refs)
            {
                var file = vault.FileById(r.Key);
                if (file == null)
                    throw new COMException("No such file: " + r.Key, EdmVault5.E_NOT_FOUND);
                string path = vault.Relative(r.Value) ?? r.Value;
                if (!file.Item.Elements("reference").Any(e => (string)e.Attribute("path") == path))
                    file.Item.Add(new XElement("reference", new XAttribute("path", path)));
            }
            refs.Clear();
            vault.Save();
        }
    }
}
