using System;
using System.Windows.Forms;
using InternetOrder.ru.lannovan_omsk.server1c;
using System.ComponentModel;

namespace InternetOrder
{
  /// <summary>
  /// Узел дерева (папка) хранит в себе накладные.
  /// </summary>
  public class ArhiveBillFolderNode : TreeNode
  {
    #region Поля

    private ArchiveBillsCollection _collection;

    #endregion

    /// <summary>
    /// Конструктор узел дерева (папку) хранящий в себе накладные.
    /// </summary>
    /// <param name="collection">Содержит коллекцию яки данных.</param>
    /// <param name="text">Текстовая подпись.</param>
    public ArhiveBillFolderNode(ArchiveBillsCollection collection, string text)
      : base(text, 0, 0)
    {

      if (collection == null)
      {
        // Checked before subscribing so a null collection never leaves a half-built node.
        throw new NullReferenceException("collection");
      }

      _collection = collection;
      // The node stays subscribed for the collection's lifetime, keeping it reachable from the
      // collection.
      _collection.ListChanged += _collection_ListChanged;
      Refresh();
    }

    /// <summary>
    /// Событие при изменении.
    /// </summary>
    /// <param name="sender">Объект отправитель события.</param>
    /// <param name="e">Данные связанные с событием.</param>
    private void _collection_ListChanged(object sender, ListChangedEventArgs e)
    {
      Action act = () =>
        {

          // Node indices mirror collection indices one to one, so each event is applied at the
          // same index.
          switch (e.ListChangedType)
          {
            case ListChangedType.ItemAdded: // тип элемента ("Добавленный элемент").
              Nodes.Insert(e.NewIndex, CreateNodeBill(_collection[e.NewIndex]));
              break;
            case ListChangedType.ItemMoved:// тип элемента ("Перемещeнный элемент") т.е. по индексу.
              var node = Nodes[e.OldIndex];
              Nodes.RemoveAt(e.OldIndex);
              Nodes.Insert(e.NewIndex, node);
              break;
            case ListChangedType.ItemDeleted:
              // For deletions NewIndex carries the removed position; the item is already gone from
              // the collection.
              Nodes.RemoveAt(e.NewIndex);
              break;
            case ListChangedType.ItemChanged:
              break;
            case ListChangedType.Reset:
              Refresh();
              break;
            default:
              break;
          }
        };

      // Assumes the node is already attached to a TreeView; collection changes may arrive from a
      // worker thread and are marshalled to the UI thread.
      if (TreeView.InvokeRequired)
      {
        TreeView.Invoke(act);
      }
      else
      {
        act();
      }

    }



    /// <summary>
    /// Создает узел "Данные накладной".
    /// </summary>
    /// <param name="bill">"Данные накладной".</param>
    /// <returns>Новый узел "Данные накладной".</returns>
    private TreeNode CreateNodeBill(ДанныеНакладной bill)
    {
      return new TreeNode()
      {
        ImageIndex = 4,
        SelectedImageIndex = 4,
        Text = StringUtils.FormatStr("Накладная № {0}", bill.ДокументНомер), // заложен вывод "Данные накладной" - "Формат"
        Tag = bill  // добавляим входные параметры
      };
    }

    /// <summary>
    /// Заполняем узел накладными из коллекции.
    /// </summary>
    private void Refresh()
    {
      // Rebuilds from scratch, keeping node order equal to collection order.
      Nodes.Clear();

      foreach (var bill in _collection)
      {
        Nodes.Add(CreateNodeBill(bill));
      }
    }
  }
}
