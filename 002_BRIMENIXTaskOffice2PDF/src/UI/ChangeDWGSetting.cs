using EPDM.Interop.epdm;

namespace BRIMENIX.Task.Office2PDF.UI
{
    /// <summary>
    /// Dialog of a task run letting the user choose the sheets and paper size of a drawing.
    /// </summary>
    public class ChangeDWGSetting : PageDialog
    {
        private DWGDXFOptions dwgPage;

        public ChangeDWGSetting(ref EdmCmd poCmd) : this(new DWGDXFOptions(), ref poCmd)
        {
        }

        private ChangeDWGSetting(DWGDXFOptions page, ref EdmCmd poCmd)
            : base(page, TranslationForm.GetString(335, "Change DWG/DXF Settings"))
        {
            dwgPage = page;
            dwgPage.LoadData(ref poCmd);
        }

        internal bool getAllPage() { return dwgPage.getAllPage(); }
        internal bool getSpecPage() { return dwgPage.getSpecPage(); }
        internal string getNamedSheet() { return dwgPage.getNamedSheet(); }
        internal string getcustom_size_width() { return dwgPage.getcustom_size_width(); }
        internal string getcustom_size_height() { return dwgPage.getcustom_size_height(); }
        internal string getcustom_size_unit() { return dwgPage.getcustom_size_unit(); }
    }
}
