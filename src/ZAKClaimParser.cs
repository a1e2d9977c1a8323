/*
 * Builds a claim from a tab-separated file with no header row. It keeps only products found in the
 * reference catalogue and then recalculates the claim total.
 */
using System;
using System.Linq;
using InternetOrder.ru.lannovan_omsk.server1c;
using System.Windows.Forms;

namespace InternetOrder
{
    class ZAKClaimParser : IClaimParser
    {
        private string _fileName;
        public ZAKClaimParser(string fileName)
        {
            _fileName = fileName;
        }

        public Заявка Parse()
        {
            Заявка claim = null;
           
            using (ZAKReader reader = new ZAKReader(_fileName, false, '\t'))
            {
                // The request and delivery dates are set to the current time, and the claim code
                // is that same time as a 14-digit yyyyMMddHHmmss string.
                claim = new Заявка()
                {
                    ДатаЗаявки = DateTime.Now,
                    ДатаДоставки = DateTime.Now,
                    КодЗаявки = DateTime.Now.ToString("yyyyMMddHHmmss"),
                    Комментарий = "",                    
                };
                System.Globalization.CultureInfo provider = new System.Globalization.CultureInfo("en-US", false); //так как прайс зак 5 разделителем правку
                provider.NumberFormat.CurrencyDecimalSeparator = ".";

                claim.Идентификатор = IdentityFactory.GetIdentity();
                // Uses column 0 as the product code, column 2 as the price and column 3 as the
                // quantity; column 1 is ignored. For example, the line "123\tName\t45.60\t2" adds
                // code 123 at 45.60 with quantity 2. A non-numeric field throws out of Parse,
                // after the reader has been disposed.
                for (string[] line = reader.ReadLine(); line != null; line = reader.ReadLine())
                {
                    if (ReferenceDataController.Instance.Reference.СтрокиСправочника.Where(wr => wr.Код == int.Parse(line[0])).Select(wr => new { wr.Код }).Count() != 0)
                    {
                        ClaimHelper.AddClaimItem(claim, new СтрокаПрайса()
                        {
                            КодТовара = int.Parse(line[0]),
                            Цена = decimal.Parse(line[2], provider),
                            ЦенаГР = 0,
                            Количество = int.Parse(line[3])
                        },
                        int.Parse(line[3]));
                    }
                }
                // The total is recomputed once, after all lines have been added.
                ClaimHelper.UpdateTotalAmmount(claim);
            }
            return claim;
        }
    }
}
