using BRIMENIX.Task.Office2PDF.Model;
using EPDM.Interop.epdm;

namespace BRIMENIX.Task.Office2PDF.UI
{
    /// <summary>
    /// Dialog of a task run letting the user choose the pages of a Word, Excel or PowerPoint file;
    /// the page is loaded without a task, so all its options are open.
    /// </summary>
    public class ChangeOfficeSetting : PageDialog
    {
        private WordOptions wordPage;
        private ExcelOptions excelPage;
        private PPTOptions pptPage;

        public ChangeOfficeSetting(EdmTaskFileInfo.FileType type) : this(CreatePage(type))
        {
        }

        private ChangeOfficeSetting(TaskSetupPage page) : base(page, TranslationForm.GetString(334, "Change Office Settings"))
        {
            IEdmTaskProperties noTask = null;
            wordPage = page as WordOptions;
            excelPage = page as ExcelOptions;
            pptPage = page as PPTOptions;
            if (wordPage != null)
                wordPage.LoadData(ref noTask);
            else if (excelPage != null)
                excelPage.LoadData(ref noTask);
            else
                pptPage.LoadData(ref noTask);
        }

        private static TaskSetupPage CreatePage(EdmTaskFileInfo.FileType type)
        {
            if (type == EdmTaskFileInfo.FileType.Excel)
                return new ExcelOptions();
            if (type == EdmTaskFileInfo.FileType.PowerPoint)
                return new PPTOptions();
            return new WordOptions();
        }

        internal bool getDocProp()
        {
            return wordPage != null ? wordPage.getDocProp() : excelPage != null ? excelPage.getDocProp() : pptPage.getDocProp();
        }

        internal int getstartRange()
        {
            return wordPage != null ? wordPage.getstartRange() : excelPage != null ? excelPage.getstartRange() : pptPage.getstartRange();
        }

        internal int getendRange()
        {
            return wordPage != null ? wordPage.getendRange() : excelPage != null ? excelPage.getendRange() : pptPage.getendRange();
        }

        internal bool GetAllPage()
        {
            return wordPage != null ? wordPage.GetAllPage() : excelPage != null ? excelPage.GetAllPage() : pptPage.GetAllPage();
        }

        /// <summary>
        /// A presentation has only all slides or a range: a range when not all.
        /// </summary>
        internal bool GetSpecPage()
        {
            return wordPage != null ? wordPage.GetSpecPage() : excelPage != null ? excelPage.GetSpecPage() : !pptPage.GetAllPage();
        }

        /// <summary>
        /// Only a workbook has print areas.
        /// </summary>
        internal bool GetPrintArea()
        {
            return excelPage != null && excelPage.GetPrintArea();
        }
    }
}
