/*
 * Tests that a drawing task (script type 2) turns a DXF into a PDF that is checked into the vault,
 * and that the named-sheet setting reaches the VB script as a list of names. Each test builds its
 * own TestVault and runs the task through the add-in.
 */
using System.Collections.Generic;
using System.IO;
using EPDM.Interop.epdm;
using Xunit;

namespace Office2PDF.Tests
{
    public class DrawingRunTests
    {
        /// <summary>
        /// A minimal DXF: one ENTITIES section holding one LINE, then EOF.
        /// </summary>
        const string Dxf = "0\nSECTION\n2\nENTITIES\n0\nLINE\n8\n0\n10\n0.0\n20\n0.0\n30\n0.0\n11\n100.0\n21\n50.0\n31\n0.0\n0\nENDSEC\n0\nEOF\n";

        [Fact]
        public void DxfBecomesACheckedInPdf()
        {
            var t = new TestVault();
            // Chooses the drawing type through the setup pages, so the settings saved are those
            // the setup UI writes rather than ones set by hand.
            t.SetUpType(2);
            var run = t.Run(new Dictionary<string, object>(), t.AddFile("Drawings\\a.dxf", Dxf));
            Assert.Equal(EdmTaskStatus.EdmTaskStat_DoneOK, run.GetStatus());
            Assert.StartsWith("%PDF", File.ReadAllText(Path.Combine(t.Root, "Drawings", "a.pdf")));
            // A "false" lock attribute shows the PDF was checked in, not left checked out.
            Assert.Equal("false", (string)t.Record("Drawings\\a.pdf").Attribute("locked"));
        }

        [Fact]
        public void NamedSheetsReachTheScriptAsAList()
        {
            var t = new TestVault();
            // The placeholder follows the List constructor directly, so the test passes only if
            // the add-in puts code there that adds the names from "Model,Layout1" in that order.
            // The script then writes the joined names to the output path, which is a.pdf in the
            // vault root.
            t.Run(new Dictionary<string, object>
            {
                { "Office2PDF_Script_Type", 2 },
                { "Office2PDF_OutputPath", "<RootFolder>\\<FileName>" },
                { "Office2PDF_DWGOverrideSettings", true },
                { "Office2PDF_DWGNamedSheet", "Model,Layout1" },
                { "Office2PDF_Script", @"Namespace SolidWorks
    Public Class TaskAddin
        Public Sub Main(ByVal unused As Object)
            Dim names As New System.Collections.Generic.List(Of String)[__DWG_EXPORTSPEC_NAMEDSHEET]
            System.IO.File.WriteAllText(""[OutputPath]"", String.Join(""|"", names.ToArray()))
        End Sub
    End Class
End Namespace" }
            }, t.AddFile("a.dxf", Dxf));
            Assert.Equal("Model|Layout1", File.ReadAllText(Path.Combine(t.Root, "a.pdf")));
        }
    }
}
