// Stand-in for PowerPoint's automation object (ProgId "PowerPoint.Application"), with only what the
// Office to PDF script calls: a presentation is opened and exported to PDF by LibreOffice.
using System.IO;
using System.Runtime.InteropServices;

namespace Office.StandIn
{
    [ProgId("PowerPoint.Application")]
    public class PowerPointApplication
    {
        public PowerPointPresentations Presentations { get; private set; }

        public PowerPointApplication()
        {
            Presentations = new PowerPointPresentations();
        }

        public void Quit()
        {
        }
    }

    public class PowerPointPresentations
    {
        public PowerPointPresentation Open(string FileName, int ReadOnly, int Untitled, int WithWindow)
        {
            if (!File.Exists(FileName.Replace('\\', '/')))
                throw new FileNotFoundException("No such presentation: " + FileName, FileName);
            return new PowerPointPresentation(FileName);
        }
    }

    public class PowerPointPresentation
    {
        /// <summary>RangeType 4 (ppPrintSlideRange): only the slides of the print range; 1: all slides.</summary>
        public const int PrintSlideRange = 4;

        public string FullName { get; private set; }
        public PowerPointPrintOptions PrintOptions { get; private set; }

        public PowerPointPresentation(string fullName)
        {
            FullName = fullName;
            PrintOptions = new PowerPointPrintOptions();
        }

        /// <summary>Writes the presentation as PDF; the document properties are always part of the PDF.</summary>
        public void ExportAsFixedFormat(string Path, int FixedFormatType, int Intent, int FrameSlides, int HandoutOrder, int OutputType,
                                        int PrintHiddenSlides, PowerPointPrintRange PrintRange, int RangeType, string SlideShowName, bool IncludeDocProperties)
        {
            string range = RangeType == PrintSlideRange && PrintRange != null ? PrintRange.Start + "-" + PrintRange.End : null;
            LibreOffice.ToPdf(FullName, Path, "impress_pdf_Export", range);
        }

        public void Close()
        {
        }
    }

    public class PowerPointPrintOptions
    {
        public PowerPointPrintRanges Ranges { get; private set; }

        public PowerPointPrintOptions()
        {
            Ranges = new PowerPointPrintRanges();
        }
    }

    public class PowerPointPrintRanges
    {
        public PowerPointPrintRange Add(int Start, int End)
        {
            return new PowerPointPrintRange { Start = Start, End = End };
        }
    }

    public class PowerPointPrintRange
    {
        public int Start { get; set; }
        public int End { get; set; }
    }
}
