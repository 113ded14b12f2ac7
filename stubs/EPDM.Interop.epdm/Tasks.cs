// Stand-in for the vault program's task objects: the command manager an add-in registers its hooks
// with, a task's settings (IEdmTaskProperties) and a run of a task (IEdmTaskInstance). Both keep
// their values in the vault's data file (see EdmVault5.SaveTask and KeepRun).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace EPDM.Interop.epdm
{
    public class EdmCmdMgr : IEdmCmdMgr5
    {
        public readonly List<EdmCmdType> Hooks = new List<EdmCmdType>();

        public void AddHook(EdmCmdType eCmdType, object poUnused)
        {
            Hooks.Add(eCmdType);
        }
    }

    /// <summary>Named values of a task or run, kept as &lt;value name="..." type="..."&gt; entries; an enum is kept as its number.</summary>
    public abstract class EdmTaskValues
    {
        protected readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        protected EdmTaskValues(XElement data)
        {
            foreach (var value in data.Elements("value"))
            {
                Type type = Type.GetType("System." + (string)value.Attribute("type")) ?? typeof(string);
                Values[(string)value.Attribute("name")] = Convert.ChangeType(value.Value, type, CultureInfo.InvariantCulture);
            }
        }

        public object GetValEx(string bsValName)
        {
            object value;
            return Values.TryGetValue(bsValName, out value) ? value : null;
        }

        public void SetValEx(string bsValName, object oValue)
        {
            Values[bsValName] = oValue is Enum ? Convert.ToInt32(oValue) : oValue;
        }

        internal virtual XElement ToXml(string name)
        {
            return new XElement(name, Values.Where(v => v.Value != null).Select(v =>
                new XElement("value", new XAttribute("name", v.Key), new XAttribute("type", v.Value.GetType().Name),
                             Convert.ToString(v.Value, CultureInfo.InvariantCulture))));
        }
    }

    public class EdmTaskProperties : EdmTaskValues, IEdmTaskProperties
    {
        /// <summary>The pages handed over by the add-in's last SetSetupPages.</summary>
        public EdmTaskSetupPage[] SetupPages = new EdmTaskSetupPage[0];
        public EdmTaskMenuCmd[] MenuCmds;

        internal EdmTaskProperties(XElement task) : base(task)
        {
            TaskFlags = (int?)task.Attribute("flags") ?? 0;
            MenuCmds = task.Elements("menu").Select(m => new EdmTaskMenuCmd
            {
                mlCmdID = (int)m.Attribute("id"),
                mlEdmMenuFlags = (int)m.Attribute("flags"),
                mbsMenuString = (string)m.Attribute("text"),
                mbsStatusBarHelp = (string)m.Attribute("help")
            }).ToArray();
        }

        public int TaskFlags { get; set; }

        public void SetSetupPages(EdmTaskSetupPage[] ppoPages)
        {
            SetupPages = ppoPages ?? new EdmTaskSetupPage[0];
        }

        /// <summary>Replaces the task's menu commands; null removes them all.</summary>
        public void SetMenuCmds(EdmTaskMenuCmd[] ppoMenuCmds)
        {
            MenuCmds = ppoMenuCmds ?? new EdmTaskMenuCmd[0];
        }

        internal override XElement ToXml(string name)
        {
            var task = base.ToXml(name);
            task.SetAttributeValue("flags", TaskFlags);
            task.Add(MenuCmds.Select(m => new XElement("menu", new XAttribute("id", m.mlCmdID), new XAttribute("flags", m.mlEdmMenuFlags),
                                                      new XAttribute("text", m.mbsMenuString ?? ""), new XAttribute("help", m.mbsStatusBarHelp ?? ""))));
            return task;
        }
    }

    public class EdmTaskInstance : EdmTaskValues, IEdmTaskInstance
    {
        public EdmTaskStatus Status;
        public string StatusMessage = "";
        public int ProgressMax;

        /// <summary>Raised with a line of text at each change of status or progress.</summary>
        public event Action<string> Reported;

        internal EdmTaskInstance(XElement data) : base(data)
        {
            Status = (EdmTaskStatus)Enum.Parse(typeof(EdmTaskStatus), (string)data.Attribute("status") ?? "EdmTaskStat_Waiting");
            StatusMessage = (string)data.Attribute("message") ?? "";
        }

        public EdmTaskStatus GetStatus()
        {
            return Status;
        }

        public void SetStatus(EdmTaskStatus eStatus, int lHRESULT = 0, string bsCustomMsg = "", object poNextInvocation = null, string bsExtraInfo = null)
        {
            Status = eStatus;
            StatusMessage = bsCustomMsg ?? "";
            // In this stub SetStatus only records the status and message and raises Reported.
            // lHRESULT, poNextInvocation and bsExtraInfo are ignored, whereas PDM shows the run's
            // status and message in its task list.
            Report(string.Format("Status: {0} {1}", eStatus, StatusMessage).TrimEnd());
        }

        public void SetProgressRange(int lMax, int lPos, string bsDocStr)
        {
            ProgressMax = lMax;
            SetProgressPos(lPos, bsDocStr);
        }

        public void SetProgressPos(int lPos, string bsDocStr)
        {
            Report(string.Format("Progress {0}/{1}: {2}", lPos, ProgressMax, bsDocStr));
        }

        void Report(string text)
        {
            if (Reported != null)
                Reported(text);
        }

        internal override XElement ToXml(string name)
        {
            var run = base.ToXml(name);
            run.SetAttributeValue("status", Status);
            run.SetAttributeValue("message", StatusMessage);
            return run;
        }
    }
}
