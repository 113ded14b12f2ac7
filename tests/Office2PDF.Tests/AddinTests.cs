/*
 * Drives the add-in through its commands on a TestVault and checks the results. Loading must
 * register the add-in's name, with its version number, and five task hooks in a fixed order.
 * Pressing OK on the setup pages must either store the menu command and set it on the task, or
 * cancel when the box is checked but the text is blank. Launching must keep only files of handled
 * types that are checked in, in their original order, and cancel when none are left.
 */
using System.Linq;
using System.Windows.Forms;
using EPDM.Interop.epdm;
using Xunit;

namespace Office2PDF.Tests
{
    public class AddinTests
    {
        [Fact]
        public void LoadRegistersNameWithVersionAndFiveHooks()
        {
            var t = new TestVault();
            Assert.Equal("SWPDFTaskAddIn – 34001", t.Info.mbsAddInName);
            Assert.Equal(new[] { EdmCmdType.EdmCmd_TaskRun, EdmCmdType.EdmCmd_TaskSetup, EdmCmdType.EdmCmd_TaskDetails,
                                 EdmCmdType.EdmCmd_TaskSetupButton, EdmCmdType.EdmCmd_TaskLaunch }, t.CmdMgr.Hooks.ToArray());
        }

        [Fact]
        public void OkStoresTheMenuCommandAndSetsItOnTheTask()
        {
            var t = new TestVault();
            var task = t.Setup();
            TestVault.Control<CheckBox>(task, "Menu Command", "chBox_displayMenuCmd").Checked = true;
            TestVault.Control<TextBox>(task, "Menu Command", "txt_MenuCmd").Text = "Convert\\To PDF";
            var cmd = t.PressOK(task);
            Assert.Equal(0, cmd.mbCancel);
            // The text is stored under this task value exactly as typed, backslash included, and
            // is also used as the task's menu string.
            Assert.Equal("Convert\\To PDF", task.GetValEx("Office2PDF_MenuCommand"));
            Assert.Equal("Convert\\To PDF", task.MenuCmds.Single().mbsMenuString);
        }

        [Fact]
        public void OkWithCheckedBlankMenuCommandIsCancelled()
        {
            var t = new TestVault();
            var task = t.Setup();
            TestVault.Control<CheckBox>(task, "Menu Command", "chBox_displayMenuCmd").Checked = true;
            TestVault.Control<TextBox>(task, "Menu Command", "txt_MenuCmd").Text = "";
            var cmd = t.PressOK(task);
            // A checked box with blank text sets mbCancel to 1 and leaves the task with no menu
            // commands.
            Assert.Equal(1, cmd.mbCancel);
            Assert.Empty(task.MenuCmds);
        }

        [Fact]
        public void LaunchDropsOtherTypesAndFilesNotCheckedInKeepingOrder()
        {
            var t = new TestVault();
            // new.xlsx has a handled type but is left checked out, so it must be dropped.
            // Sub\b.DXF shows that an upper-case extension and a file in a subfolder are both
            // kept.
            var data = new[] { t.AddFile("a.docx"), t.AddFile("notes.txt"), t.AddFile("new.xlsx", checkIn: false), t.AddFile("Sub\\b.DXF") };
            var cmd = t.Cmd(EdmCmdType.EdmCmd_TaskLaunch, null);
            t.Addin.OnCmd(ref cmd, ref data);
            Assert.Equal(0, cmd.mbCancel);
            // Comparing the sequence, not just the set, proves that the kept files stay in the
            // order they were given.
            Assert.Equal(new[] { "a.docx", "b.DXF" }, data.Select(d => System.IO.Path.GetFileName(d.mbsStrData1)));
        }

        [Fact]
        public void LaunchWithNoValidFileIsCancelled()
        {
            var t = new TestVault();
            var data = new[] { t.AddFile("notes.txt"), t.AddFile("new.docx", checkIn: false) };
            var cmd = t.Cmd(EdmCmdType.EdmCmd_TaskLaunch, null);
            t.Addin.OnCmd(ref cmd, ref data);
            // One file fails on its type and the other because it is not checked in, so nothing is
            // left and the launch is cancelled.
            Assert.Equal(1, cmd.mbCancel);
        }
    }
}
