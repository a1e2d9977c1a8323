using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using InternetOrder.ru.lannovan_omsk.server1c;
using Xunit;

namespace InternetOrder.Tests
{
    public class ArchiveTests : IDisposable
    {
        private static readonly Encoding Cp866 = Encoding.GetEncoding(866);
        private readonly CultureInfo _culture = Thread.CurrentThread.CurrentCulture;

        public ArchiveTests()
        {
            // ru-RU writes decimals with a comma: the files must keep the point anyway.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("ru-RU");
        }

        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = _culture;
        }

        [Fact]
        public void PriceWriter_WritesKnownPriceInCp866()
        {
            TestFolders.UseFreshConfig(null);
            DataStorage.Instance.Save(new Справочник { СтрокиСправочника = new List<СтрокаСправочника> {
                new СтрокаСправочника { Код = 10, Наименование = "Аспирин", Производитель = "Байер", Фасовка = 10, ЖВ = true },
                new СтрокаСправочника { Код = 11, Наименование = "Йод", Производитель = "Фарм" },
                new СтрокаСправочника { Код = 12, Наименование = "Бинт", Производитель = "Ткани" } } });
            DataStorage.Instance.Save(new Прайс { ДатаПрайса = new DateTime(2024, 3, 5, 8, 0, 0), СтрокиПрайса = new List<СтрокаПрайса> {
                new СтрокаПрайса { КодТовара = 10, Количество = 5, Цена = 12.5m, ЦенаГР = 10.25m, СрокГодности = new DateTime(2026, 1, 31) },
                new СтрокаПрайса { КодТовара = 11, Количество = 0, Цена = 1m },
                new СтрокаПрайса { КодТовара = 12, Количество = 2, Цена = 3m, СрокГодности = new DateTime(2027, 12, 1) },
                new СтрокаПрайса { КодТовара = 99, Количество = 3, Цена = 2m } } });
            ReferenceDataController.Instance.Load();
            PriceDataController.Instance.Load();

            TxtWriterFactotry.Create(PriceDataController.Instance.Price).TxtWriteFile(Config.Instance.TextPricePath);

            Assert.Equal(new[] {
                "", "",
                "Id_form\tFullname\tTara\tQTY\tCost1\tCost2\tMaker\tgoden\tis_price\tReestr\tflags\twdh\tweight\tcateg\tnds",
                "\tПрайс-лист от " + new DateTime(2024, 3, 5, 8, 0, 0),
                "10\tАспирин(отпуск не менее 10 штук)\t0\t5\t12.5\t\tБайер\t31.01.2026\t\t10.25\tJ\t\t\t\t\t",
                "12\tБинт\t0\t2\t3\t\tТкани\t01.12.2027\t\t0\t\t\t\t\t\t" },
                File.ReadAllLines(Config.Instance.TextPricePath, Cp866));
        }
    }
}
