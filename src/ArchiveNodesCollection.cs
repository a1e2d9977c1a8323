/*
 * Builds the three top-level folders of the archive tree (claims in work, monthly archive, bills)
 * from the archive controller's lists, and makes each list save the controller when it changes.
 */
namespace InternetOrder
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    internal class ArchiveNodesCollection : List<TreeNode>
    {
        private TreeNode _workFolder;
        private TreeNode _archiveFolder;
        private TreeNode _billFolder;
        private InternetOrder.IArchiveController _controller;

        public ArchiveNodesCollection()
        {
            this._controller = InternetOrder.ArchiveController.Instance;
            this._workFolder = new ArchiveCliamNode(this._controller.WorkClaims, "В работе");
            this._archiveFolder = new ArhiveFolderNode(this._controller.ArchiveMonth, "Архив");
            this._billFolder = new ArhiveBillFolderNode(this._controller.ArchiveBills, "Накладные");
            // Any change in any of the three lists triggers a controller save; these handlers are
            // not unsubscribed here.
            this._controller.WorkClaims.ListChanged += (s, e) => this._controller.Save();
            this._controller.ArchiveMonth.ListChanged += (s, e) => this._controller.Save();
            this._controller.ArchiveBills.ListChanged += (s, e) => this._controller.Save();
            this.AddRange(new TreeNode[] { this._workFolder, this._archiveFolder, this._billFolder });
        }
    }
}
