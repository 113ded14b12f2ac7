using EPDM.Interop.epdm;

namespace BRIMENIX.Task.Office2PDF.UI
{
    /// <summary>
    /// Dialog of the output page showing the task's script type and script; OK stores them in the
    /// task.
    /// </summary>
    public class AdvancedScriptingOptions : PageDialog
    {
        private ScriptPage scriptPage;
        private EdmCmd poCmd;

        public AdvancedScriptingOptions(ref EdmCmd poCmd) : this(new ScriptPage(), ref poCmd)
        {
        }

        private AdvancedScriptingOptions(ScriptPage page, ref EdmCmd poCmd)
            : base(page, TranslationForm.GetString(332, "Advanced Scripting Options"))
        {
            scriptPage = page;
            this.poCmd = poCmd;
            scriptPage.LoadData(ref poCmd);
        }

        protected override void Accept()
        {
            scriptPage.StoreData(ref poCmd);
        }
    }
}
