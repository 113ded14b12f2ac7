// Stand-in for the vault program's file, folder, state, variable and list objects: views on the
// records of the vault's data file (see EdmVault5), saved as soon as they change.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace EPDM.Interop.epdm
{
    public class EdmFile : IEdmFile5
    {
        readonly EdmVault5 vault;
        internal readonly XElement Item;

        internal EdmFile(EdmVault5 vault, XElement item)
        {
            this.vault = vault;
            Item = item;
        }

        public int ID { get { return (int)Item.Attribute("id"); } }
        public string Name { get { return Path.GetFileName(DiskPath); } }
        internal string DiskPath { get { return vault.DiskPath(Item); } }

        internal EdmFolder Folder
        {
            get
            {
                string rel = (string)Item.Attribute("path");
                int cut = rel.LastIndexOf('\\');
                return new EdmFolder(vault, vault.Register(cut < 0 ? "" : rel.Substring(0, cut), true));
            }
        }

        public IEdmState5 CurrentState { get { return new EdmState((string)Item.Attribute("state") ?? ""); } }
        public int CurrentVersion { get { return (int?)Item.Attribute("version") ?? 0; } }
        public string CurrentRevision { get { return (string)Item.Attribute("revision") ?? ""; } }
        public bool IsLocked { get { return (bool?)Item.Attribute("locked") ?? false; } }

        public int GetLocalVersionNo(ref object poFolderIDOrPath)
        {
            return (int?)Item.Attribute("localVersion") ?? 0;
        }

        /// <summary>
        /// Ignores lFolderID in this stub; the vault program gives the file's local path in the
        /// folder that ID names.
        /// </summary>
        public string GetLocalPath(int lFolderID)
        {
            return DiskPath;
        }

        public IEdmEnumeratorVariable8 GetEnumeratorVariable()
        {
            return new EdmEnumeratorVariable(Item);
        }

        public IEdmStrLst5 GetConfigurations(ref object poDisplayNames)
        {
            return new EdmStrLst(((string)Item.Attribute("configurations") ?? "@").Split(','));
        }

        public void LockFile(int lParentFolderID, int lParentWnd)
        {
            if (IsLocked)
                throw new COMException("The file is already checked out: " + Name, EdmVault5.E_LOCKED);
            Item.SetAttributeValue("locked", true);
            vault.Save();
        }

        /// <summary>Checks the file in: a new version with its comment; its first check-in gives it the vault's initial state.</summary>
        public void UnlockFile(int lParentWnd, string bsComment)
        {
            if (!IsLocked)
                throw new COMException("The file is not checked out: " + Name, EdmVault5.E_NOT_LOCKED);
            int version = CurrentVersion + 1;
            Item.SetAttributeValue("locked", false);
            Item.SetAttributeValue("version", version);
            Item.SetAttributeValue("localVersion", version);
            if (string.IsNullOrEmpty((string)Item.Attribute("state")))
                Item.SetAttributeValue("state", (string)vault.Data.Attribute("initialState"));
            Item.Add(new XElement("comment", new XAttribute("version", version), bsComment ?? ""));
            vault.Save();
        }

        /// <summary>The file's content lives in the vault folder itself, so the local copy is the latest one.</summary>
        public void GetFileCopy(int lParentWnd, ref object poVersionNoOrRevisionName, ref object poPathOrFolderID, int lEdmGetFlags, string bsNewName)
        {
            // Ignores the version, destination, flags and new name: this stub copies nothing and
            // only marks the latest version as local, where the vault program copies the asked
            // version into the local folder.
            if (!File.Exists(DiskPath))
                throw new COMException("The file is missing from the vault folder: " + Name, EdmVault5.E_NOT_FOUND);
            Item.SetAttributeValue("localVersion", CurrentVersion);
            vault.Save();
        }
    }

    public class EdmFolder : IEdmFolder5
    {
        readonly EdmVault5 vault;
        readonly XElement item;

        internal EdmFolder(EdmVault5 vault, XElement item)
        {
            this.vault = vault;
            this.item = item;
        }

        public int ID { get { return (int)item.Attribute("id"); } }
        public string Name { get { return Path.GetFileName(DiskPath); } }
        internal string Rel { get { return (string)item.Attribute("path"); } }
        internal string DiskPath { get { return vault.DiskPath(item); } }

        /// <summary>
        /// Always true in this stub, unlike the vault program, which checks the logged-in user's
        /// rights on the folder.
        /// </summary>
        public bool HasRightsEx(int lRights, int lReserved)
        {
            return true;
        }

        public void DeleteFile(int lParentWnd, int lFileID, bool bDeleteLocal)
        {
            var file = vault.FileById(lFileID);
            if (file == null)
                throw new COMException("No such file: " + lFileID, EdmVault5.E_NOT_FOUND);
            if (bDeleteLocal && File.Exists(file.DiskPath))
                File.Delete(file.DiskPath);
            file.Item.Remove();
            vault.Save();
        }

        public int AddFile(int lParentWnd, string bsSrcPath, string bsNewName, int lEdmAddFlags)
        {
            return vault.AddFileToFolder(bsSrcPath, this, bsNewName).ID;
        }
    }

    public class EdmState : IEdmState5
    {
        public EdmState(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    public class EdmVariable : IEdmVariable5
    {
        public EdmVariable(int id, string name)
        {
            ID = id;
            Name = name;
        }

        public int ID { get; private set; }
        public string Name { get; private set; }
    }

    /// <summary>A position in a list: the index of the next entry, null past the last one.</summary>
    public class EdmPos : IEdmPos5
    {
        int index;
        readonly int count;

        public EdmPos(int count)
        {
            this.count = count;
        }

        public bool IsNull { get { return index >= count; } }

        internal int Next()
        {
            return index++;
        }
    }

    public class EdmStrLst : IEdmStrLst5
    {
        readonly List<string> items;

        public EdmStrLst(IEnumerable<string> items)
        {
            this.items = items.ToList();
        }

        public IEdmPos5 GetHeadPosition()
        {
            return new EdmPos(items.Count);
        }

        public string GetNext(IEdmPos5 poPos)
        {
            return items[((EdmPos)poPos).Next()];
        }
    }

    /// <summary>The variable values of one file: its &lt;value variable="..." config="..."&gt; entries.</summary>
    public class EdmEnumeratorVariable : IEdmEnumeratorVariable8
    {
        readonly XElement file;

        internal EdmEnumeratorVariable(XElement file)
        {
            this.file = file;
        }

        /// <summary>A value written without a configuration belongs to "@".</summary>
        internal static XElement Value(XElement file, string variable, string config)
        {
            return file.Elements("value").FirstOrDefault(v =>
                string.Equals((string)v.Attribute("variable"), variable, StringComparison.OrdinalIgnoreCase) &&
                ((string)v.Attribute("config") ?? "@") == (config ?? ""));
        }

        public bool GetVar(string bsVarName, string bsCfgName, out object poRetValue)
        {
            var value = Value(file, bsVarName, bsCfgName);
            poRetValue = value == null ? null : value.Value;
            return value != null;
        }

        /// <summary>
        /// Does nothing in this stub, even with bFlush; the vault program writes pending variable
        /// changes to the file when flushing.
        /// </summary>
        public void CloseFile(bool bFlush)
        {
        }
    }
}
