/*
 * Groups the archive by month, with one child per ArchiveMonth. Each child is an ArchiveCliamNode
 * over that month's claims, labelled with the month's date. Adds, moves, deletes and resets in the
 * month list are mirrored on the child nodes at the same indexes, on the tree view's thread.
 */
using System;
using System.Windows.Forms;
using InternetOrder.ru.lannovan_omsk.server1c;
using System.ComponentModel;

namespace InternetOrder
{
	public class ArhiveFolderNode : TreeNode
	{
		/// <summary>
		/// Gives the full month name, a comma and a four-digit year, with the month name in the
		/// current culture.
		/// </summary>
		const string DisplayFormat = "MMMM,yyyy";
		ArchiveMonthCollection _collection;

		public ArhiveFolderNode(ArchiveMonthCollection collection, string text) : base(text, 0, 0)
		{
			if (collection == null) throw new NullReferenceException("collection");
			_collection = collection;
			_collection.ListChanged += new ListChangedEventHandler(_collection_ListChanged);
			Refresh();
		}

		void _collection_ListChanged(object sender, ListChangedEventArgs e)
		{
			Action act = () =>
			{
				switch (e.ListChangedType)
				{
					case ListChangedType.ItemAdded:
						ArchiveMonth item = _collection[e.NewIndex];
						// The new child subscribes to the month's own Items list, so it follows
						// changes to its claims by itself.
						ArchiveCliamNode node = new ArchiveCliamNode(item.Items, item.Date.ToString(DisplayFormat));
						Nodes.Insert(e.NewIndex, node);
						break;
					case ListChangedType.ItemMoved:
						TreeNode movedNode = Nodes[e.OldIndex];
						Nodes.RemoveAt(e.OldIndex);
						Nodes.Insert(e.NewIndex, movedNode);
						break;
					case ListChangedType.ItemDeleted:
						Nodes.RemoveAt(e.NewIndex);
						break;
					case ListChangedType.Reset:
						Refresh();
						break;
				}
			};
            // Invoke runs the update on the thread that owns the tree view and waits for it to
            // finish.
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
			// Every child is rebuilt from the collection, so node positions match list positions
			// again after a reset.
			Nodes.Clear();
			foreach (var archiveItem in _collection)
			{
				ArchiveCliamNode node = new ArchiveCliamNode(archiveItem.Items, archiveItem.Date.ToString(DisplayFormat));
				Nodes.Add(node);
			}
		}
	}
}
