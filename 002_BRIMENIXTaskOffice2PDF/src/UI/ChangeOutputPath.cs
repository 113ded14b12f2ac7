using EPDM.Interop.epdm;

namespace BRIMENIX.Task.Office2PDF.UI
{
    /// <summary>
    /// Dialog of a task run letting the user change the output path template; OK sets updatedPath.
    /// </summary>
    public class ChangeOutputPath : PageDialog
    {
        private OutputFileDetailsPage outputPage;
        public string updatedPath = "";

        public ChangeOutputPath(ref EdmCmd poCmd) : this(new OutputFileDetailsPage(), ref poCmd)
        {
        }

        private ChangeOutputPath(OutputFileDetailsPage page, ref EdmCmd poCmd)
            : base(page, TranslationForm.GetString(333, "Change Output Path"))
        {
            outputPage = page;
            outputPage.ChangeOutputPath = true;
            outputPage.LoadData(ref poCmd);
        }

        protected override void Accept()
        {
            updatedPath = outputPage.GetUpdatedPath();
        }
    }
}
