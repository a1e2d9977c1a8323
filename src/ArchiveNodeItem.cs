/*
 * Wraps an existing tree node and reads typed data from that node's Tag, returning a claim or a
 * bill when the Tag holds that type and null otherwise.
 */
using System.Windows.Forms;
using InternetOrder.ru.lannovan_omsk.server1c;

namespace InternetOrder
{
    public class ArchiveNodeItem : TreeNode
    {
        /// <summary>
        /// The wrapped node; all reads go to its Tag, not to this node's own Tag.
        /// </summary>
        private System.Windows.Forms.TreeNode _node;

        public ArchiveNodeItem(System.Windows.Forms.TreeNode node)
        {
            _node = node;
        }

        public Заявка GetClaim()
        {
            if (_node.Tag is Заявка)
            {
                return _node.Tag as Заявка;
            }

            return null;
        }

        public ДанныеНакладной GetBill()
        {
            if (_node.Tag is ДанныеНакладной)
            {
                return _node.Tag as ДанныеНакладной;
            }

            return null;
        }

        public object GetTag()
        {
            return _node.Tag;
        }
    }
}
