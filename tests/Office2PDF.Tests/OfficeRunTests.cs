/*
 * Tests for the Office task type (script type 1) with a fake export script instead of a real
 * Office export. They cover check-in, file card copying, output path templates, the two duplicate
 * modes and failure reporting. Settings go through Office, which starts from defaults, and
 * TestVault.Run, which saves them before running.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EPDM.Interop.epdm;
using Xunit;

namespace Office2PDF.Tests
{
    public class OfficeRunTests
    {
        /// <summary>An Office script that writes the source's name as its "PDF", and fails for a file named bad.</summary>
        const string FakeExport = @"Namespace SolidWorks
    Public Class TaskAddin
        Public Sub Main(ByVal unused As Object)
            If ""<SourceFileName>"".StartsWith(""bad"") Then Throw New System.Exception(""cannot export"")
            System.IO.File.WriteAllText(""[OutputPath]"", ""<SourceFileName> "" & System.DateTime.Now.Ticks)
        End Sub
    End Class
End Namespace";

        /// <summary>
        /// Arguments come as key/value pairs and overwrite the defaults. For example,
        /// Office("Office2PDF_ReplaceDupe", false) gives four settings: the three defaults plus
        /// that one.
        /// </summary>
        static Dictionary<string, object> Office(params object[] settings)
        {
            var all = new Dictionary<string, object>
            {
                { "Office2PDF_Script_Type", 1 }, { "Office2PDF_Script", FakeExport }, { "Office2PDF_OutputPath", "<RootFolder>\\<FolderPath>\\<FileName>" }
            };
            for (int i = 0; i < settings.Length; i += 2)
                all[(string)settings[i]] = settings[i + 1];
            return all;
        }

        /// <summary>
        /// Builds a file card mapping with one item: the source file's variable and the PDF
        /// variable it is copied into.
        /// </summary>
        static string FileCard(string source, string target)
        {
            return "<dictionary><item><key><string>" + source + "</string></key><value><string>" + target + "</string></value></item></dictionary>";
        }

        [Fact]
        public void DocumentBecomesACheckedInPdfWithItsFileCardValue()
        {
            // The vault defines a Project variable so SetVar and the file card can use it.
            var t = new TestVault("Project");
            t.SetUpType(1);
            var doc = t.AddFile("Docs\\a.rtf", @"{\rtf1\ansi Hello PDF\par}");
            t.SetVar(doc, "Project", "P-7");

            // Mapping Project to Project copies the source's value, P-7, onto the new PDF's
            // record.
            var run = t.Run(new Dictionary<string, object> { { "Office2PDF_FileCard", FileCard("Project", "Project") } }, doc);

            Assert.Equal(EdmTaskStatus.EdmTaskStat_DoneOK, run.GetStatus());
            Assert.StartsWith("%PDF", File.ReadAllText(Path.Combine(t.Root, "Docs", "a.pdf")));
            var pdf = t.Record("Docs\\a.pdf");
            Assert.Equal("false", (string)pdf.Attribute("locked"));
            // A new PDF gets the vault's initial state.
            Assert.Equal("Work in Progress", (string)pdf.Attribute("state"));
            Assert.Equal("P-7", pdf.Elements("value").Single(v => (string)v.Attribute("variable") == "Project").Value);
        }

        [Fact]
        public void OutputPathTemplateFillsPlaceholdersAndVariables()
        {
            var t = new TestVault("Project");
            var doc = t.AddFile("Docs\\a.rtf");
            t.SetVar(doc, "Project", "P-7");
            // For Docs\a.rtf, checked in once with Project P-7, the template gives
            // Out\Docs\a_rtf_Work in Progress_v1_P-7.pdf.
            t.Run(Office("Office2PDF_OutputPath", "<RootFolder>\\Out\\<FolderPath>\\<FileName>_<FileExt>_<FileState>_v<FileVer>_<%Project%>"), doc);
            Assert.True(File.Exists(Path.Combine(t.Root, "Out", "Docs", "a_rtf_Work in Progress_v1_P-7.pdf")));
        }

        [Fact]
        public void ReplaceMakesANewFileWhileNewVersionKeepsIt()
        {
            var t = new TestVault();
            var doc = t.AddFile("a.rtf");
            t.Run(Office(), doc);
            // The first run creates a.pdf. Its id is the baseline for both modes.
            int first = (int)t.Record("a.pdf").Attribute("id");

            // With ReplaceDupe false, the same file record gets a second version.
            t.Run(Office("Office2PDF_ReplaceDupe", false), doc);
            Assert.Equal(first, (int)t.Record("a.pdf").Attribute("id"));
            Assert.Equal("2", (string)t.Record("a.pdf").Attribute("version"));

            // With ReplaceDupe true, a new record replaces it, and its version starts again at 1.
            t.Run(Office("Office2PDF_ReplaceDupe", true), doc);
            Assert.NotEqual(first, (int)t.Record("a.pdf").Attribute("id"));
            Assert.Equal("1", (string)t.Record("a.pdf").Attribute("version"));
        }

        [Fact]
        public void FailedFileIsNamedInTheFinalStatus()
        {
            var t = new TestVault("Project");
            // The source variable "free" is not defined in this vault. The good file must still
            // convert and check in, while the script throws for bad.docx.
            var run = t.Run(Office("Office2PDF_FileCard", FileCard("free", "Project")), t.AddFile("good.rtf"), t.AddFile("bad.docx"));
            Assert.Equal(EdmTaskStatus.EdmTaskStat_DoneFailed, run.GetStatus());
            Assert.Equal("Print failed: bad.docx.", run.StatusMessage);
            Assert.True(File.Exists(Path.Combine(t.Root, "good.pdf")));
            Assert.Equal("false", (string)t.Record("good.pdf").Attribute("locked"));
        }

        [Fact]
        public void FailedFileKeepsItsEarlierPdfInBothDuplicateModes()
        {
            var t = new TestVault();
            var doc = t.AddFile("a.rtf");
            t.Run(Office(), doc);
            int first = (int)t.Record("a.pdf").Attribute("id");
            foreach (bool replace in new[] { true, false })
            {
                // Replacing "bad" with an empty string makes StartsWith true for every name, so
                // the script always throws. Whether or not ReplaceDupe is set, a.pdf keeps its
                // first id and version 1.
                var run = t.Run(Office("Office2PDF_Script", FakeExport.Replace("\"bad\"", "\"\""), "Office2PDF_ReplaceDupe", replace), doc);
                Assert.Equal("Print failed: a.rtf.", run.StatusMessage);
                Assert.Equal(first, (int)t.Record("a.pdf").Attribute("id"));
                Assert.Equal("1", (string)t.Record("a.pdf").Attribute("version"));
            }
        }
    }
}
