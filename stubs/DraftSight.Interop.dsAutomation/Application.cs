// Stand-in for DraftSight's automation interface (DraftSight.Interop.dsAutomation), with only the
// types and members the DWG/DXF to PDF script calls. The application class (ProgId
// "DraftSight.Application") opens a drawing, lists its sheets and prints it to PDF through
// LibreOffice Draw, which reads DXF files but not DWG files: opening a DWG fails. LibreOffice
// prints the whole drawing on its own page size; the chosen sheets and paper size are checked and
// kept, not applied.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace DraftSight.Interop.dsAutomation
{
    [ProgId("DraftSight.Application")]
    public class Application
    {
        readonly PrintManager printManager = new PrintManager();

        public Document OpenDocument(string FileName)
        {
            if (!File.Exists(FileName.Replace('\\', '/')))
                throw new FileNotFoundException("No such drawing: " + FileName, FileName);
            // LibreOffice Draw, which prints the drawings, reads DXF files only.
            if (!string.Equals(Path.GetExtension(FileName), ".dxf", StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException("Can't open the drawing, not a DXF file: " + FileName);
            return new Document(FileName);
        }

        public PrintManager GetPrintManager()
        {
            return printManager;
        }

        public void CloseDocument(Document Document)
        {
        }
    }

    public class Document
    {
        public string FullName { get; private set; }

        public Document(string fullName)
        {
            FullName = fullName;
        }

        /// <summary>
        /// The model sheet and the layouts the drawing names: each LAYOUT object's name (group
        /// code 1) in the DXF file.
        /// </summary>
        public Sheet[] GetSheets()
        {
            var names = new List<string> { "Model" };
            string[] lines = File.ReadAllLines(FullName.Replace('\\', '/')).Select(l => l.Trim()).ToArray();
            for (int i = 0; i + 1 < lines.Length; i += 2)
            {
                if (lines[i] != "0" || lines[i + 1] != "LAYOUT")
                    continue;
                for (int j = i + 2; j + 1 < lines.Length && lines[j] != "0"; j += 2)
                {
                    if (lines[j] == "1" && !names.Contains(lines[j + 1]))
                        names.Add(lines[j + 1]);
                }
            }
            return names.Select(n => new Sheet(n)).ToArray();
        }
    }

    public class Sheet
    {
        public string Name { get; private set; }

        public Sheet(string name)
        {
            Name = name;
        }
    }

    public class PrintManager
    {
        /// <summary>Paper width and height, in millimetres (unit 8) or inches (unit 11).</summary>
        public double PaperWidth { get; private set; }
        public double PaperHeight { get; private set; }
        public int PaperUnit { get; private set; }

        public void SetPaperSize(double Width, double Height, int Unit)
        {
            if (Width <= 0 || Height <= 0 || (Unit != 8 && Unit != 11))
                throw new ArgumentException(string.Format("Not a paper size: {0} x {1}, unit {2}", Width, Height, Unit));
            PaperWidth = Width;
            PaperHeight = Height;
            PaperUnit = Unit;
        }

        /// <summary>Prints the named sheets of the drawing to a PDF file; a sheet the drawing lacks fails the print.</summary>
        public void PrintOut(Document Document, string[] Sheets, string OutputFileName)
        {
            var known = Document.GetSheets().Select(s => s.Name).ToList();
            foreach (var sheet in Sheets)
            {
                if (!known.Contains(sheet))
                    throw new ArgumentException("The drawing has no sheet named " + sheet);
            }
            if (Sheets.Length == 0)
                throw new ArgumentException("No sheet to print");
            Office.StandIn.LibreOffice.ToPdf(Document.FullName, OutputFileName, "draw_pdf_Export", null);
        }
    }
}
