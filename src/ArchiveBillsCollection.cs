using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using InternetOrder.ru.lannovan_omsk.server1c;

namespace InternetOrder
{
  /// <summary>
  /// Коллекция хранящая информацию о накладных.
  /// </summary>
  public class ArchiveBillsCollection : BindingList<ДанныеНакладной>
  {
    /// <summary>
    /// Конструктор "коллекции о накладных".
    /// </summary>
    public ArchiveBillsCollection()
    {
    }

    /// <summary>
    /// Конструктор "коллекции о накладных" превращающий входящий список в выходящий.
    /// <param name="list">Входящий список, который можно представить как выходящий.</param>
    /// </summary>
    public ArchiveBillsCollection(IList<ДанныеНакладной> list)
      : base(list.ToList())
    {
    }

    /// <summary>
    /// Добавление "Данные накладной" в конец списка.
    /// </summary>
    /// <param name="item">"Данные накладной"</param>
    public void Add(ДанныеНакладной item)
    {
      // Bills without document lines are silently dropped, as are bills whose document number is
      // already present; the first copy wins.
      if (item.СтрокиДокумента != null && item.СтрокиДокумента.Length > 0 && !Any(item))// Если есть сроки документа (Наименование) и нет дубликатов - налицо уникальность данных
      {
        base.Add(item);// позаимствованная возможность добавить элемент в список по умолчанию
      }
    }

    /// <summary>
    /// Добавление "Данные накладной" в список с заменой накладных с тем же номером.
    /// </summary>
    /// <param name="list">"Данные накладной"</param>
    public void Add(IEnumerable<ДанныеНакладной> list)
    {
      // Unlike the single-item Add, this overload keeps bills without lines and replaces an
      // existing bill with the same number, so the newest copy wins.
      foreach (ДанныеНакладной item in list) // переборка "Данные накладной"
      {
        if (!Any(item))
        {
          base.Add(item);
        }
        else
        {
          // The old entry is removed before the new one is appended, so the replacement moves to
          // the end of the list.
          Remove(LinqHelper.Where(this, x => x.ДокументНомер == item.ДокументНомер)); // задаём правила удаления "Документ номер"
          base.Add(item);
        }
      }
    }

    /// <summary>
    /// Удаление "Данные накладной" из списка.
    /// </summary>
    /// <param name="list">"Данные накладной"</param>
    public void Remove(IEnumerable<ДанныеНакладной> list)
    {
      foreach (ДанныеНакладной item in list)// переборка "Данные накладной"
      {
        base.Remove(item);
      }
    }

    /// <summary>
    /// Очищение списка поэлементным удалением.
    /// </summary>
    public new void Clear()
    {
      // Copied to an array first so removal does not modify the collection being enumerated;
      // removing one by one raises ItemDeleted events instead of a single Reset.
      var items = this.ToArray();
      foreach (var item in items)
      {
        base.Remove(item);
      }
    }

    /// <summary>
    /// Проверяет, есть ли в списке накладная с тем же номером документа.
    /// </summary>
    /// <param name="bill">"Данные накладной"</param>
    /// <returns></returns>
    public bool Any(ДанныеНакладной bill)
    {
      foreach (ДанныеНакладной item in this) // переборка входных параметров
      {
        // Duplicates are judged only by document number; other fields are ignored.
        if (item.ДокументНомер == bill.ДокументНомер) return true;
      }
      return false;
    }
  }
}
