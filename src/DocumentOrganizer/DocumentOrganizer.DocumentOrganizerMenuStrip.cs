/*
 * Menu strip that, before handling any item click, calls frmMain.Instance.tvDocuments_BeforeSelect
 * with null arguments, so frmMain.Instance must exist.
 */
namespace DocumentOrganizer {
    using System.Windows.Forms;

    public class DocumentOrganizerMenuStrip : MenuStrip
    {
        public DocumentOrganizerMenuStrip() { }

        protected override void OnItemClicked(ToolStripItemClickedEventArgs e)
        {
            frmMain.Instance.tvDocuments_BeforeSelect(null, null);
            base.OnItemClicked(e);
        }
    }
}
