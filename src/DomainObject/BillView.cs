/*
 * Holds one bill record behind a property that reads and replaces it.
 */
using System.Xml.Serialization;
using InternetOrder.ru.lannovan_omsk.server1c;

namespace InternetOrder.DomainObject
{
  internal class BillView
  {
    private ДанныеНакладной _bill;

    /// <summary>
    /// Stores any value given, null included, without a check.
    /// </summary>
    public BillView(ДанныеНакладной bill)
    {
      _bill = bill;
    }

    public ДанныеНакладной Bill
    {
      get { return _bill; }
      set { _bill = value; }
    }
  }
}
