/*
 * Checks that a first start shows a single root folder and a filled help menu, and that a folder
 * added before closing is back under the root after a restart. TestApp.Close answers the save
 * question Yes by default, so the tree is written.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DocumentOrganizer.Tests
{
    public class StartTests
    {
        [Fact]
        public void FirstStartLoadsTheTreeAndBuildsTheHelpMenu()
        {
            frmMain main = TestApp.Start();

            Assert.True(main.Visible);
            Assert.Single(main.tvDocuments.Nodes);
            Assert.True(TestApp.Root(main).IsFolder);
            ToolStripMenuItem help = TestApp.Get<ToolStripMenuItem>(main, "helpLinksMenuItem");
            Assert.NotEmpty(help.DropDownItems);
            TestApp.Close(main);
        }

        [Fact]
        public void ClosingSavesTheTreeForTheNextStart()
        {
            frmMain main = TestApp.Start();
            // The name dialog's answer is queued before the click, because the dialog is modal and
            // the click does not return until it closes; ctiImportText then adds a folder named
            // Letters under the root.
            TestApp.OnDialog<frmEditName>(f => { f.txtName.Text = "Letters"; f.DialogResult = DialogResult.OK; });
            TestApp.Click(main, "ctiImportText");
            TestApp.Close(main);

            main = TestApp.Restart();
            Assert.Equal("Letters", TestApp.Root(main).Nodes.Cast<TreeNode>().Single().Text);
            TestApp.Close(main);
        }
    }
}
