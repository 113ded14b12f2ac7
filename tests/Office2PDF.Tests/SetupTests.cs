/*
 * Tests the setup pages shown for each task type, how the variables menu is built, and the details
 * view that lists converted files. Pages are created by sending setup commands through TestVault.
 * Controls are found by page name and control name.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using BRIMENIX.Task.Office2PDF.Model;
using BRIMENIX.Task.Office2PDF.UI;
using EPDM.Interop.epdm;
using Xunit;

namespace Office2PDF.Tests
{
    public class SetupTests
    {
        /// <summary>
        /// Page names in the order the add-in added them.
        /// </summary>
        static string[] PageNames(EdmTaskProperties task)
        {
            return task.SetupPages.Select(p => p.mbsPageName).ToArray();
        }

        [Fact]
        public void NewTaskIsGeneralWithMenuCommandAndScriptPages()
        {
            // A new task has no script type saved, so it is set up as a general task.
            var task = new TestVault().Setup();
            Assert.Equal(new[] { "Menu Command", "Script" }, PageNames(task));
            // The flag lets the task offer a details view, used by
            // DetailsListEachSourceWithItsOutputs.
            Assert.NotEqual(0, task.TaskFlags & (int)EdmTaskFlag.EdmTask_SupportsDetails);
            Assert.Contains("Public Class TaskAddin", TestVault.Control<TextBox>(task, "Script", "txt_Script").Text);
        }

        [Fact]
        public void OfficeTaskHasFileCardOutputAndOfficePages()
        {
            var t = new TestVault();
            var task = t.Vault.GetTaskProperties();
            // The type has to be saved before Setup, because Setup picks the pages from it.
            task.SetValEx("Office2PDF_Script_Type", 1);
            t.Setup(task);
            Assert.Equal(new[] { "Menu Command", "File Card", "Output PDF Details", "Office Options" }, PageNames(task));
            var tabs = TestVault.Control<TabControl>(task, "Office Options", "tabControl");
            // Every tab on the Office options page holds exactly one control.
            Assert.All(tabs.TabPages.Cast<TabPage>(), tab => Assert.Single(tab.Controls));
        }

        [Fact]
        public void DrawingTaskHasFileCardOutputAndDrawingPages()
        {
            var t = new TestVault();
            var task = t.Vault.GetTaskProperties();
            task.SetValEx("Office2PDF_Script_Type", 2);
            t.Setup(task);
            Assert.Equal(new[] { "Menu Command", "File Card", "Output PDF Details", "DWG\\DXF Options" }, PageNames(task));
        }

        [Fact]
        public void DrawingPageWithAnUnreadableCustomWidthStillFillsItsSizeLists()
        {
            var t = new TestVault();
            var task = t.Vault.GetTaskProperties();
            task.SetValEx("Office2PDF_Script_Type", 2);
            task.SetValEx("Office2PDF_DWGCustmSize", true);
            // The width cannot be parsed as a number, yet both size lists must still end up with a
            // selection.
            task.SetValEx("Office2PDF_DWGCustmSizeWidth", "wide");
            t.Setup(task);
            Assert.NotNull(TestVault.Control<ComboBox>(task, "DWG\\DXF Options", "Unit_comboBox").SelectedItem);
            Assert.NotNull(TestVault.Control<ComboBox>(task, "DWG\\DXF Options", "standart_size_comboBox").SelectedItem);
        }

        /// <summary>
        /// Builds a vault with the given variables and opens the Office setup pages. It then fills
        /// the variables menu and returns its top-level item texts. The menu is read through
        /// reflection, so the private field name must match.
        /// </summary>
        static string[] VariablesMenu(params string[] variables)
        {
            var t = new TestVault(variables);
            var task = t.Vault.GetTaskProperties();
            task.SetValEx("Office2PDF_Script_Type", 1);
            t.Setup(task);
            var page = (OutputFileDetailsPage)task.SetupPages.Single(p => p.mbsPageName == "Output PDF Details").mpoPageImpl;
            page.FillVariables();
            var menu = (ToolStripMenuItem)typeof(OutputFileDetailsPage).GetField("variablesToolStripMenuItem", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(page);
            return menu.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
        }

        [Fact]
        public void VariablesMenuGroupsNamesByFirstLetterWhateverTheirLength()
        {
            // With no variables, the menu has no items.
            Assert.Empty(VariablesMenu());
            // Names are sorted and grouped by first letter. A group with one name shows that name
            // ("A", "Cde"). The B group, holding Bcd and Bx, shows its first and last names joined
            // by " - ".
            Assert.Equal(new[] { "A", "Bcd - Bx", "Cde" }, VariablesMenu("Cde", "Bx", "A", "Bcd"));
        }

        [Fact]
        public void DetailsListEachSourceWithItsOutputs()
        {
            var t = new TestVault();
            var run = t.Vault.CreateTaskInstance();
            var files = new List<EdmTaskFileInfo>
            {
                new EdmTaskFileInfo { SourceFilePath = "a.docx", OutputFilePath = "a.pdf", SecOutputFilePath = "copy/a.pdf" },
                new EdmTaskFileInfo { SourceFilePath = "b.xlsx", OutputFilePath = "b.pdf" }
            };
            var xml = new MemoryStream();
            // The output list is stored as XML-serialized EdmTaskFileInfo entries in the task
            // instance, the form the details command reads back.
            new XmlSerializer(files.GetType()).Serialize(xml, files);
            run.SetValEx("Office2PDF_Outputlist", System.Text.Encoding.UTF8.GetString(xml.ToArray()));

            // The details command shows the converted files of this task instance.
            var cmd = t.Cmd(EdmCmdType.EdmCmd_TaskDetails, run);
            var data = new EdmCmdData[0];
            t.Addin.OnCmd(ref cmd, ref data);

            Assert.Equal("Converted Files", cmd.mbsComment);
            var list = (ListView)((Control)cmd.mpoExtra).Controls.Find("lst_Files", true).Single();
            // One row per source file: source, output and secondary output. b.xlsx has no
            // secondary output, so its last sub-item is empty and the joined row ends in a space.
            Assert.Equal(new[] { "a.docx a.pdf copy/a.pdf", "b.xlsx b.pdf " },
                         list.Items.Cast<ListViewItem>().Select(i => string.Join(" ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))));
        }
    }
}
