// Stand-in for Excel's automation object (ProgId "Excel.Application"), with only what the Office to
// PDF script calls: a workbook is opened and exported to PDF by LibreOffice.
using System.IO;
using System.Runtime.InteropServices;

namespace Office.StandIn
{
    [ProgId("Excel.Application")]
    public class ExcelApplication
    {
        public bool Visible { get; set; }
        public ExcelWorkbooks Workbooks { get; private set; }

        public ExcelApplication()
        {
            Workbooks = new ExcelWorkbooks();
        }

        public void Quit()
        {
        }
    }

    public class ExcelWorkbooks
    {
        public ExcelWorkbook Open(string Filename)
        {
            if (!File.Exists(Filename.Replace('\\', '/')))
                throw new FileNotFoundException("No such workbook: " + Filename, Filename);
            return new ExcelWorkbook(Filename);
        }
    }

    public class ExcelWorkbook
    {
        public string FullName { get; private set; }

        public ExcelWorkbook(string fullName)
        {
            FullName = fullName;
        }

        /// <summary>
        /// Writes the workbook as PDF, only pages From to To when both are given. LibreOffice keeps
        /// the print areas and the document properties whatever is asked.
        /// </summary>
        public void ExportAsFixedFormat(int Type, string Filename, int Quality, bool IncludeDocProperties, bool IgnorePrintAreas,
                                        object From = null, object To = null)
        {
            LibreOffice.ToPdf(FullName, Filename, "calc_pdf_Export", From != null && To != null ? From + "-" + To : null);
        }

        public void Close(bool SaveChanges)
        {
        }
    }
}
