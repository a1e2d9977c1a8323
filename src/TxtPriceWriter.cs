/*
 * Writes the current price list, joined with the reference catalogue, to a tab-separated text file
 * in code page 866, overwriting the target. The output is two blank lines, a column header, a line
 * with the price date, and then one row per item in stock. If either source collection is null, a
 * message box is shown instead. Write errors are logged rather than thrown.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;


namespace InternetOrder
{
    public class TxtPriceWriter:ITxtWriter
    {
        private ILogger _loger = Logger.Instance;
        public void TxtWriteFile(string WriterPath)
        {
            var price = PriceDataController.Instance.Price;
            var reference = ReferenceDataController.Instance.Reference;
            if (price.СтрокиПрайса != null && reference.СтрокиСправочника != null)
            {
                // Price lines whose КодТовара has no reference entry are left out of the output.
                var priceInnerJoin = from wp in price.СтрокиПрайса
                                     join wr in reference.СтрокиСправочника
                                         on wp.КодТовара equals wr.Код
                                     select new { wp, wr };

                try
                {
                    // append is false, so an existing file is replaced.
                    using (StreamWriter sw = new StreamWriter(WriterPath, false, Encoding.GetEncoding(866)))
                    {
                        sw.WriteLine("");
                        sw.WriteLine("");
                        sw.WriteLine("Id_form\tFullname\tTara\tQTY\tCost1\tCost2\tMaker\tgoden\tis_price\tReestr\tflags\twdh\tweight\tcateg\tnds");
                        // The leading tab puts the date text in the second column.
                        sw.Write('\t' + "Прайс-лист от " + price.ДатаПрайса.ToString());
                        sw.WriteLine();
                        foreach (var item in priceInnerJoin)
                        {
                            // Items with zero or negative quantity are skipped.
                            if(item.wp.Количество>0)
                            {
                            sw.Write(StringUtils.FormatStr("{0}{1}", item.wp.КодТовара, '\t'));
                            // When Фасовка is nonzero, a note is appended to the name. For
                            // example, Фасовка 10 adds "(отпуск не менее 10 штук)".
                            sw.Write(StringUtils.FormatStr("{0}{1}", item.wr.Наименование  + (item.wr.Фасовка==0? "" : "(отпуск не менее " +item.wr.Фасовка +" штук)" ), '\t'));
                            sw.Write(StringUtils.FormatStr("{0}{1}", 0, '\t'));
                            sw.Write(StringUtils.FormatStr("{0}{1}", item.wp.Количество, '\t'));
                            // Invariant formatting keeps a period as the decimal separator
                            // whatever the machine locale is. The expiry date below uses the
                            // current culture's short date format.
                            sw.Write(StringUtils.FormatStr("{0}{1}", item.wp.Цена.ToString(System.Globalization.NumberFormatInfo.InvariantInfo), '\t'));
                            sw.Write(StringUtils.FormatStr("{0}{1}", "", '\t'));
                            sw.Write(StringUtils.FormatStr("{0}{1}", item.wr.Производитель, '\t'));
                            sw.Write(StringUtils.FormatStr("{0}{1}", item.wp.СрокГодности.ToShortDateString(), '\t'));
                            sw.Write(StringUtils.FormatStr("{0}{1}", "", '\t'));
                            // Fields follow the header order, so ЦенаГР lands in the Reestr
                            // column.
                            sw.Write(StringUtils.FormatStr("{0}{1}", item.wp.ЦенаГР.ToString(System.Globalization.NumberFormatInfo.InvariantInfo), '\t'));
                            // The flags column gets "J" when ЖВ is true.
                            sw.Write(StringUtils.FormatStr("{0}{1}", (item.wr.ЖВ?"J":""), '\t'));
                            sw.Write(StringUtils.FormatStr("{0}{1}", "", '\t'));
                            sw.Write(StringUtils.FormatStr("{0}{1}", "", '\t'));
                            sw.Write(StringUtils.FormatStr("{0}{1}", "", '\t'));
                            sw.Write(StringUtils.FormatStr("{0}{1}", "", '\t'));
                            // Every field ends with a tab, so each row carries a trailing tab
                            // before the newline.
                            sw.WriteLine("");
                            }

                        }

                    }
                }
                catch (Exception e)
                {
                    LogHelper.LogError(_loger, StringUtils.FormatStr("При записи прайса возникли ошибки{0}", e.Message));
                }
            }
            else
            {
                MessageBox.Show("ЕГГОГ");
            }
        }
    }
}
