using System;
using InternetOrder.ru.lannovan_omsk.server1c;

namespace InternetOrder
{
  /// <summary>
  /// Класс-помошник для формирования Печатной формы Накладных.
  /// Формирует печатную форму из объекта Накладная.
  /// </summary>
  public class BillPrinter : IPrinter
  {
    public BillPrinter(ДанныеНакладной bill)
    {
      if (bill == null)
      {
        throw new ArgumentNullException("bill");
      }

      // Held until Print, which can open several report windows for the same bill.
      _bill = bill;
    }

    /// <summary>
    /// Открываем форму отчёта для печати.
    /// </summary>
    public void Print()
    {
      var form = new UI.ReportForm(_bill);
      form.Show();
    }

    private ДанныеНакладной _bill;
  }
}
