// Stand-in for Word's automation object (ProgId "Word.Application"), with only what the Office to
// PDF script calls: a document is opened and exported to PDF by LibreOffice.
using System.IO;
using System.Runtime.InteropServices;

namespace Office.StandIn
{
    [ProgId("Word.Application")]
    public class WordApplication
    {
        public bool Visible { get; set; }
        public WordDocuments Documents { get; private set; }

        public WordApplication()
        {
            Documents = new WordDocuments();
        }

        public void Quit()
        {
        }
    }

    public class WordDocuments
    {
        public WordDocument Open(string FileName)
        {
            if (!File.Exists(FileName.Replace('\\', '/')))
                throw new FileNotFoundException("No such document: " + FileName, FileName);
            return new WordDocument(FileName);
        }
    }

    public class WordDocument
    {
        /// <summary>Range 3 (wdExportFromTo): only the pages From to To; 0: the whole document.</summary>
        public const int ExportFromTo = 3;

        public string FullName { get; private set; }

        public WordDocument(string fullName)
        {
            FullName = fullName;
        }

        /// <summary>Writes the document as PDF; the document properties are always part of the PDF.</summary>
        public void ExportAsFixedFormat(string OutputFileName, int ExportFormat, bool OpenAfterExport, int OptimizeFor,
                                        int Range, int From, int To, int Item, bool IncludeDocProps)
        {
            LibreOffice.ToPdf(FullName, OutputFileName, "writer_pdf_Export", Range == ExportFromTo ? From + "-" + To : null);
        }

        public void Close(bool SaveChanges)
        {
        }
    }
}
