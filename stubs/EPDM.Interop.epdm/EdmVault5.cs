// Stand-in for the vault program's vault object (EdmVault5): a vault on a folder of this machine.
// The vault's files are the files under the root folder given by its creator; what the vault
// knows about them (IDs, states, versions, locks, comments, variables, references, the task's
// settings and its last run) is kept in one plain XML file, EdmVault.xml, in that folder, so that
// separate runs share it and a person can edit it: define <variable name="..."/>, give a <file>
// a state="..." or a <value variable="..." config="@">text</value>.
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Linq;

namespace EPDM.Interop.epdm
{
    public class EdmVault5 : IEdmVault11, IEdmVariableMgr5
    {
        public const string DataFileName = "EdmVault.xml";
        public const int E_NOT_FOUND = unchecked((int)0x80040100);
        public const int E_LOCKED = unchecked((int)0x80040101);
        public const int E_NOT_LOCKED = unchecked((int)0x80040102);

        readonly string root;
        internal readonly XElement Data;

        /// <summary>Opens the vault on the given folder, registering the folders and files found under it.</summary>
        public EdmVault5(string rootFolderPath)
        {
            root = Path.GetFullPath(rootFolderPath.Replace('\\', '/')).TrimEnd('/');
            Directory.CreateDirectory(root);
            string dataPath = Path.Combine(root, DataFileName);
            Data = File.Exists(dataPath) ? XElement.Load(dataPath) : new XElement("vault", new XAttribute("nextId", 1), new XAttribute("initialState", "Work in Progress"));
            foreach (var item in Data.Elements("file").Concat(Data.Elements("folder")).ToList())
            {
                if (!File.Exists(DiskPath(item)) && !Directory.Exists(DiskPath(item)))
                    item.Remove();
            }
            Register("", true);
            foreach (var dir in Directory.GetDirectories(root, "*", SearchOption.AllDirectories))
                Register(Relative(dir), true);
            foreach (var file in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
                if (Relative(file) != DataFileName)
                    Register(Relative(file), false);
            Save();
        }

        public string RootFolderPath { get { return root; } }

        internal void Save()
        {
            Data.Save(Path.Combine(root, DataFileName));
        }

        /// <summary>The vault path of a full path: below the root, with '\' between its parts.</summary>
        internal string Relative(string path)
        {
            string full = Path.GetFullPath(path.Replace('\\', '/')).TrimEnd('/');
            if (full == root)
                return "";
            if (!full.StartsWith(root + "/"))
                return null;
            return full.Substring(root.Length + 1).Replace('/', '\\');
        }

        internal string DiskPath(XElement item)
        {
            string rel = (string)item.Attribute("path");
            return rel == "" ? root : Path.Combine(root, rel.Replace('\\', '/'));
        }

        internal int NewId()
        {
            int id = (int)Data.Attribute("nextId");
            Data.SetAttributeValue("nextId", id + 1);
            return id;
        }

        internal XElement Find(string kind, string rel)
        {
            return Data.Elements(kind).FirstOrDefault(e => string.Equals((string)e.Attribute("path"), rel, StringComparison.OrdinalIgnoreCase));
        }

        internal XElement Find(int id)
        {
            return Data.Elements().FirstOrDefault(e => (int?)e.Attribute("id") == id && (e.Name == "file" || e.Name == "folder"));
        }

        /// <summary>The record of a folder or file under the root, made when it is new to the vault.</summary>
        internal XElement Register(string rel, bool folder)
        {
            var item = Find(folder ? "folder" : "file", rel);
            if (item != null)
                return item;
            item = new XElement(folder ? "folder" : "file", new XAttribute("id", NewId()), new XAttribute("path", rel));
            if (!folder)
            {
                // Not checked in: no state name and no version yet.
                item.Add(new XAttribute("state", ""), new XAttribute("version", 0), new XAttribute("localVersion", 0),
                         new XAttribute("revision", ""), new XAttribute("locked", false), new XAttribute("configurations", "@"));
            }
            Data.Add(item);
            return item;
        }

        /// <summary>Copies a file into a vault folder and records it as a new file, checked out until its first check-in.</summary>
        internal EdmFile AddFileToFolder(string srcPath, EdmFolder folder, string newName)
        {
            string name = string.IsNullOrEmpty(newName) ? Path.GetFileName(srcPath.Replace('\\', '/')) : newName;
            string rel = folder.Rel == "" ? name : folder.Rel + "\\" + name;
            var old = Find("file", rel);
            if (old != null)
                old.Remove();
            File.Copy(srcPath.Replace('\\', '/'), Path.Combine(folder.DiskPath, name), true);
            var item = Register(rel, false);
            item.SetAttributeValue("locked", true);
            Save();
            return new EdmFile(this, item);
        }

        internal EdmFolder AddFolder(string path)
        {
            string rel = Relative(path);
            if (rel == null)
                throw new COMException("Folder is outside the vault: " + path, E_NOT_FOUND);
            Directory.CreateDirectory(path.Replace('\\', '/'));
            string part = "";
            foreach (var name in rel.Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries))
            {
                part = part == "" ? name : part + "\\" + name;
                Register(part, true);
            }
            Save();
            return new EdmFolder(this, Find("folder", rel));
        }

        internal EdmFile FileById(int id)
        {
            var item = Find(id);
            return item != null && item.Name == "file" ? new EdmFile(this, item) : null;
        }

        public IEdmObject5 GetObject(EdmObjectType eType, int lObjectID)
        {
            var item = Find(lObjectID);
            if (item == null || item.Name != (eType == EdmObjectType.EdmObject_File ? "file" : "folder"))
                throw new COMException("No such object: " + lObjectID, E_NOT_FOUND);
            return item.Name == "file" ? (IEdmObject5)new EdmFile(this, item) : new EdmFolder(this, item);
        }

        public void GetObjects(ref EdmObjectInfo[] ppoObjects)
        {
            for (int i = 0; i < ppoObjects.Length; i++)
            {
                var item = Find(ppoObjects[i].moObjectID);
                if (item == null)
                    ppoObjects[i].mpoObject = null;
                else
                    ppoObjects[i].mpoObject = item.Name == "file" ? (object)new EdmFile(this, item) : new EdmFolder(this, item);
            }
        }

        public IEdmFile5 GetFileFromPath(string bsPath, out IEdmFolder5 ppoRetParentFolder)
        {
            string rel = Relative(bsPath);
            ppoRetParentFolder = null;
            if (rel == null || !File.Exists(bsPath.Replace('\\', '/')))
                return null;
            var item = Register(rel, false);
            Save();
            var file = new EdmFile(this, item);
            ppoRetParentFolder = file.Folder;
            return file;
        }

        /// <summary>The vault folder at a path, or null for a folder that is not in the vault.</summary>
        public IEdmFolder5 GetFolderFromPath(string bsPath)
        {
            string rel = Relative(bsPath);
            if (rel == null || !Directory.Exists(bsPath.Replace('\\', '/')))
                return null;
            var item = Register(rel, true);
            Save();
            return new EdmFolder(this, item);
        }

        public object CreateUtility(EdmUtility eType)
        {
            switch (eType)
            {
                case EdmUtility.EdmUtil_BatchGet: return new EdmBatchGet(this);
                case EdmUtility.EdmUtil_BatchAdd: return new EdmBatchAdd(this);
                case EdmUtility.EdmUtil_BatchUnlock: return new EdmBatchUnlock(this);
                case EdmUtility.EdmUtil_BatchUpdate: return new EdmBatchUpdate(this);
                case EdmUtility.EdmUtil_AddCustomRefs: return new EdmAddCustomRefs(this);
                case EdmUtility.EdmUtil_VariableMgr: return this;
            }
            throw new COMException("Unknown utility: " + eType, E_NOT_FOUND);
        }

        public void MsgBox(int lParentWnd, string bsMsg, EdmMBoxType eType, string bsCaption)
        {
            MessageBox.Show(bsMsg, bsCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        public void GetErrorString(int lErrorCode, out string pbsErrorName, out string pbsErrorDescription)
        {
            switch (lErrorCode)
            {
                case E_NOT_FOUND: pbsErrorName = "E_EDM_NOT_FOUND"; pbsErrorDescription = "The object was not found in the vault."; break;
                case E_LOCKED: pbsErrorName = "E_EDM_FILE_IS_LOCKED"; pbsErrorDescription = "The file is already checked out."; break;
                case E_NOT_LOCKED: pbsErrorName = "E_EDM_FILE_NOT_LOCKED"; pbsErrorDescription = "The file is not checked out."; break;
                default: pbsErrorName = string.Format("0x{0:X8}", lErrorCode); pbsErrorDescription = "Unknown error."; break;
            }
        }

        // The variable manager: the vault's <variable name="..."/> entries.

        public IEdmVariable5 GetVariable(ref object oIDOrName)
        {
            foreach (var item in Data.Elements("variable"))
            {
                if (oIDOrName is int ? (int?)item.Attribute("id") == (int)oIDOrName
                                     : string.Equals((string)item.Attribute("name"), Convert.ToString(oIDOrName), StringComparison.OrdinalIgnoreCase))
                    return new EdmVariable(VariableId(item), (string)item.Attribute("name"));
            }
            return null;
        }

        public IEdmPos5 GetFirstVariablePosition()
        {
            return new EdmPos(Data.Elements("variable").Count());
        }

        public IEdmVariable5 GetNextVariable(IEdmPos5 poPos)
        {
            var item = Data.Elements("variable").ElementAt(((EdmPos)poPos).Next());
            return new EdmVariable(VariableId(item), (string)item.Attribute("name"));
        }

        /// <summary>A variable written by hand may have no ID yet: it gets one here.</summary>
        int VariableId(XElement variable)
        {
            if (variable.Attribute("id") == null)
            {
                variable.SetAttributeValue("id", NewId());
                Save();
            }
            return (int)variable.Attribute("id");
        }

        // The task: its settings and its last run.

        /// <summary>The task's settings, read from the vault's data.</summary>
        public EdmTaskProperties GetTaskProperties()
        {
            return new EdmTaskProperties(Data.Element("task") ?? new XElement("task"));
        }

        /// <summary>Keeps the task's settings in the vault's data.</summary>
        public void SaveTask(EdmTaskProperties task)
        {
            Data.Elements("task").Remove();
            Data.Add(task.ToXml("task"));
            Save();
        }

        /// <summary>A new run of the task, holding a copy of the task's settings.</summary>
        public EdmTaskInstance CreateTaskInstance()
        {
            return new EdmTaskInstance(Data.Element("task") ?? new XElement("task"));
        }

        /// <summary>The last run kept with <see cref="KeepRun"/>, or null.</summary>
        public EdmTaskInstance LastRun
        {
            get { return Data.Element("run") == null ? null : new EdmTaskInstance(Data.Element("run")); }
        }

        public void KeepRun(EdmTaskInstance run)
        {
            Data.Elements("run").Remove();
            Data.Add(run.ToXml("run"));
            Save();
        }
    }
}
