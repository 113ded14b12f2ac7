/*
 * Tests for the general task type (script type 0), which compiles a VB script and calls its Main
 * once for each selected file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EPDM.Interop.epdm;
using Xunit;

namespace Office2PDF.Tests
{
    public class GeneralRunTests
    {
        /// <summary>
        /// Type 0 selects the general task, and no output path is needed.
        /// </summary>
        static EdmTaskInstance RunGeneral(TestVault t, string script, params EdmCmdData[] data)
        {
            return t.Run(new Dictionary<string, object> { { "Office2PDF_Script_Type", 0 }, { "Office2PDF_Script", script } }, data);
        }

        [Fact]
        public void ScriptMainRunsOncePerFileWithItsPath()
        {
            var t = new TestVault();
            var a = t.AddFile("a.docx");
            var b = t.AddFile("Sub\\b.xlsx");
            RunGeneral(t, @"Namespace SolidWorks
    Public Class TaskAddin
        Public Sub Main(ByVal filePath As String)
            System.IO.File.WriteAllText(filePath & "".seen"", filePath)
        End Sub
    End Class
End Namespace", a, b);
            // The script writes each path into a ".seen" file beside that file. Matching contents
            // show Main got the file's mbsStrData1 path.
            Assert.Equal(a.mbsStrData1, File.ReadAllText(a.mbsStrData1 + ".seen"));
            Assert.Equal(b.mbsStrData1, File.ReadAllText(b.mbsStrData1 + ".seen"));
        }

        [Fact]
        public void CompileErrorIsLoggedWithItsLineForEachFile()
        {
            var t = new TestVault();
            // The log path is fixed, so its lines can come from earlier runs. A GUID in the
            // undeclared name keeps those lines out of the count.
            string marker = "Undeclared" + Guid.NewGuid().ToString("N");
            RunGeneral(t, "Namespace SolidWorks\nPublic Class TaskAddin\nPublic Sub Main(ByVal p As String)\n" + marker + "()\nEnd Sub\nEnd Class\nEnd Namespace",
                       t.AddFile("a.docx"), t.AddFile("b.docx"));
            var log = File.ReadAllLines(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SWPDFTaskAddIn", "SWPDFTaskAddIn.log"));
            // The bad call sits on the script's fourth line. Two files must give exactly two
            // matching lines, one compile error logged per file.
            Assert.Equal(2, log.Count(l => l.Contains("Error: Line>4") && l.Contains(marker)));
        }
    }
}
