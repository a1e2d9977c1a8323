/*
 * Shows one month's archived claims as a tree node whose children match the bound collection one
 * to one by index. Each claim child holds its bills and, when present, its rejection. The
 * constructor subscribes to the collection's ListChanged event and builds the children. Later
 * changes are replayed on the child nodes at the same indexes, on the tree view's thread. FillNode
 * rebuilds a claim node's children and is shared by node creation and item updates.
 */
using System;
using System.Windows.Forms;
using InternetOrder.ru.lannovan_omsk.server1c;
using System.ComponentModel;

namespace InternetOrder
{
	public class ArchiveCliamNode : TreeNode
	{
		ArchiveClaimCollections _collection;

		/// <summary>
		/// The base call gives this node image index 0, both normal and selected.
		/// </summary>
		public ArchiveCliamNode(ArchiveClaimCollections collection, string text) : base(text, 0, 0)
		{
			if (collection == null) throw new NullReferenceException("collection");
			_collection = collection;
			_collection.ListChanged += new ListChangedEventHandler(collection_ListChanged);
			Refresh();
		}

		void collection_ListChanged(object sender, ListChangedEventArgs e)
		{
			Action act = () =>
			{
				switch (e.ListChangedType)
				{
					case ListChangedType.ItemAdded:
						// Inserting at NewIndex keeps the node order equal to the list order, so
						// the other cases can address nodes by list index.
						Nodes.Insert(e.NewIndex, CreateNodeClaim(_collection[e.NewIndex]));
						break;
					case ListChangedType.ItemChanged:
						FillNode(Nodes[e.NewIndex], _collection[e.NewIndex]);
						break;
					case ListChangedType.ItemMoved:
						// The existing node is moved rather than rebuilt, so its bill and
						// rejection children are kept.
						TreeNode node = Nodes[e.OldIndex];
						Nodes.RemoveAt(e.OldIndex);
						Nodes.Insert(e.NewIndex, node);
						break;
					case ListChangedType.ItemDeleted:
						Nodes.RemoveAt(e.NewIndex);
						break;
					case ListChangedType.Reset:
						Refresh();
						break;
				}
				Expand();
			};
            // Invoke blocks until the UI thread has applied the change, so events raised off that
            // thread still update the nodes in order.
            if (TreeView.InvokeRequired)
            {
                TreeView.Invoke(act);
            }
            else
            {
                act();
            }
		}

		void Refresh()
		{
			Nodes.Clear();
			foreach (var item in _collection)
			{
				// A claim without its order gets an empty node, so node and list indexes stay equal.
				Nodes.Add(CreateNodeClaim(item));
			}

			Expand();
		}

		void FillNode(TreeNode node, ArchiveClaim claim)
		{
			// The children are cleared first so that updating a changed item does not add its
			// bills a second time.
			node.Nodes.Clear();
			if (claim.Bills != null)
			{
				foreach (var bill in claim.Bills)
				{
					node.Nodes.Add(CreateNodeBill(bill));
				}
			}
			if (claim.Rejection != null)
			{
				node.Nodes.Add(CreateNodeRejection(claim.Rejection));
			}
		}

		TreeNode CreateNodeClaim(ArchiveClaim claim)
		{
			TreeNode node = new TreeNode()
			{
				ImageIndex = 1,
				SelectedImageIndex = 1,
				Text = claim.Claim != null ? claim.Claim.ДатаЗаявки.ToString() : "",
				Tag = claim.Claim
			};
			FillNode(node, claim);
			return node;
		}

		TreeNode CreateNodeBill(ДанныеНакладной bill)
		{
			return new TreeNode()
			{
				ImageIndex = 4,
				SelectedImageIndex = 4,
				Text = StringUtils.FormatStr("Накладная № {0}", bill.ДокументНомер),
				Tag = bill
			};
		}

		TreeNode CreateNodeRejection(Дефектура rejection)
		{
			return new TreeNode()
			{
				ImageIndex = 3,
				SelectedImageIndex = 3,
				Text = "Дефектура",
				Tag = rejection
			};
		}
	}
}
