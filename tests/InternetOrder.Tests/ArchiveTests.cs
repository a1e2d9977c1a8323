/*
 * Tests the archive and the price-list export against fresh config folders, and most tests call a
 * StandInServer through WebServiceFactory. Each server test first runs UseServer, which points the
 * config at the server's Url and reloads the reference and the archive. It then posts claims with
 * Send, which also registers them as work claims, before calling ArchiveController. The
 * controllers are shared through Instance, so each test that uses them reloads them rather than
 * relying on an earlier test. Every test runs under the ru-RU culture, and Dispose puts the
 * caller's culture back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using InternetOrder.ru.lannovan_omsk.server1c;
using Xunit;

namespace InternetOrder.Tests
{
    public class ArchiveTests : IDisposable
    {
        /// <summary>
        /// The text price file is read back in code page 866, the encoding its bytes are expected
        /// to be in.
        /// </summary>
        private static readonly Encoding Cp866 = Encoding.GetEncoding(866);
        /// <summary>
        /// Field initializers run before the constructor body, so this holds the culture from
        /// before the switch to ru-RU.
        /// </summary>
        private readonly CultureInfo _culture = Thread.CurrentThread.CurrentCulture;

        /// <summary>
        /// xUnit builds a new instance for each test and disposes it afterwards, so the culture
        /// switch covers exactly one test.
        /// </summary>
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
            // A null server URL is passed because this test needs fresh folders for DataStorage
            // but no server.
            TestFolders.UseFreshConfig(null);
            DataStorage.Instance.Save(new Справочник { СтрокиСправочника = new List<СтрокаСправочника> {
                new СтрокаСправочника { Код = 10, Наименование = "Аспирин", Производитель = "Байер", Фасовка = 10, ЖВ = true },
                new СтрокаСправочника { Код = 11, Наименование = "Йод", Производитель = "Фарм" },
                new СтрокаСправочника { Код = 12, Наименование = "Бинт", Производитель = "Ткани" } } });
            // Four rows cover the cases: 10 has stock, a pack of 10, ЖВ, an expiry and ЦенаГР; 11
            // has zero stock; 12 is plain; 99 is missing from the reference. The expected file has
            // lines only for 10 and 12.
            DataStorage.Instance.Save(new Прайс { ДатаПрайса = new DateTime(2024, 3, 5, 8, 0, 0), СтрокиПрайса = new List<СтрокаПрайса> {
                new СтрокаПрайса { КодТовара = 10, Количество = 5, Цена = 12.5m, ЦенаГР = 10.25m, СрокГодности = new DateTime(2026, 1, 31) },
                new СтрокаПрайса { КодТовара = 11, Количество = 0, Цена = 1m },
                new СтрокаПрайса { КодТовара = 12, Количество = 2, Цена = 3m, СрокГодности = new DateTime(2027, 12, 1) },
                new СтрокаПрайса { КодТовара = 99, Количество = 3, Цена = 2m } } });
            // Both controllers reload from the files just saved, so the writer sees this test's
            // data rather than an earlier test's.
            ReferenceDataController.Instance.Load();
            PriceDataController.Instance.Load();

            TxtWriterFactotry.Create(PriceDataController.Instance.Price).TxtWriteFile(Config.Instance.TextPricePath);

            // The file starts with two blank lines, the header and a title with the price date in
            // ru-RU form. Under ru-RU, 12.5 still keeps its point. Reestr carries ЦенаГР, which is
            // 10.25, or 0 when unset, and flags shows J for ЖВ. A Фасовка of 10 adds the
            // minimum-pack note to the name.
            Assert.Equal(new[] {
                "", "",
                "Id_form\tFullname\tTara\tQTY\tCost1\tCost2\tMaker\tgoden\tis_price\tReestr\tflags\twdh\tweight\tcateg\tnds",
                "\tПрайс-лист от " + new DateTime(2024, 3, 5, 8, 0, 0),
                "10\tАспирин(отпуск не менее 10 штук)\t0\t5\t12.5\t\tБайер\t31.01.2026\t\t10.25\tJ\t\t\t\t\t",
                "12\tБинт\t0\t2\t3\t\tТкани\t01.12.2027\t\t0\t\t\t\t\t\t" },
                File.ReadAllLines(Config.Instance.TextPricePath, Cp866));
        }

        [Fact]
        public void UpdateArchive_AttachesBillsAndRejection_MovesCompletedClaimToMonth()
        {
            // The server lives until the end of the block, after every service call in it.
            using (var server = new StandInServer())
            {
                UseServer(server);
                // The archive page's tree: its handlers save the archive on every change.
                new TreeView().Nodes.AddRange(new ArchiveNodesCollection().ToArray());
                // The waiting claim asks for 110 only, and the shipped one asks for 101 and 110.
                // The assertions expect the first to stay in work with only a rejection of 110.
                // The second should move to the current month with a bill for 101 and the same
                // rejection.
                var waiting = Send(110, 1);
                var shipped = Send(101, 2, 110, 1);
                var changed = new List<string>();
                // Records the property name of each change; a change with a null descriptor is
                // recorded as null.
                ArchiveController.Instance.WorkClaims.ListChanged += (s, e) => changed.Add(e.PropertyDescriptor == null ? null : e.PropertyDescriptor.Name);

                using (var factory = new WebServiceFactory())
                    ArchiveController.Instance.UpdateArchive(Progress, factory);

                Assert.Contains("Bills", changed);
                // Re-reading the archive checks that the update was saved, not only held in
                // memory.
                ArchiveController.Instance.Initialize();
                var work = ArchiveController.Instance.WorkClaims.Single();
                Assert.Equal(waiting.КодЗаявки, work.Claim.КодЗаявки);
                Assert.Empty(work.Bills);
                Assert.Equal(110, work.Rejection.СтрокиДокумента.Single().КодТовара);
                var month = ArchiveController.Instance.ArchiveMonth.Single();
                Assert.Equal(DateTime.Now.Month, month.Date.Month);
                var archived = month.Items.Single();
                Assert.Equal(shipped.КодЗаявки, archived.Claim.КодЗаявки);
                Assert.Equal(101, archived.Bills.Single().СтрокиДокумента.Single().Артикул);
                Assert.Equal(110, archived.Rejection.СтрокиДокумента.Single().КодТовара);
            }
        }

        [Fact]
        public void LoadBills_TakesSeveralNumbers_AndFindsNoneForUnknown()
        {
            using (var server = new StandInServer())
            {
                UseServer(server);
                Send(101, 1);
                Send(103, 1);
                int received = 0;
                EventHandler handler = (s, e) => received++;
                ArchiveController.Instance.BillsResive += handler;
                try
                {
                    // A comma and a space separate the numbers, which load as two bills in the
                    // given order; the result is the count of bills found.
                    Assert.Equal(2, ArchiveController.Instance.LoadBills("700001, 700002", Progress));
                    Assert.Equal(new[] { "700001", "700002" }, ArchiveController.Instance.ArchiveBills.Select(b => b.ДокументНомер));
                    // Only one certificate row is expected, with serial ПЦ0524, although two bills
                    // were loaded.
                    Assert.Equal("ПЦ0524", ArchiveController.Instance.RegesterSertificatesRows.Single().Serial);
                    // An unknown number gives 0, and the handler has run twice over both calls.
                    Assert.Equal(0, ArchiveController.Instance.LoadBills("123", Progress));
                    Assert.Equal(2, received);
                }
                finally
                {
                    // The handler is unsubscribed in finally because later tests use the same
                    // controller.
                    ArchiveController.Instance.BillsResive -= handler;
                }
            }
        }

        [Fact]
        public void BillWriters_WriteKnownBillInBothFormats()
        {
            using (var server = new StandInServer())
            {
                UseServer(server);
                Send(101, 2);
                ArchiveController.Instance.LoadBills("700001", Progress);
                // The bill date comes from the server's answer, so it is read back rather than
                // fixed.
                string date = ArchiveController.Instance.GetLoadedBills()[0].ДокументДата.ToString("dd.MM.yyyy");
                string folder = Config.Instance.PathReceiveFiles;

                // Neither writer is handed a bill; the files they produce are checked against the
                // bill loaded above.
                TxtWriterFactotry.Create("bill").TxtWriteFile(folder);
                TxtWriterFactotry.Create("efarmaBill").TxtWriteFile(folder);

                // Both files are read back in code page 1251. The txt header below shortens the
                // date with Remove(6, 2), so 05.03.2024 becomes 05.03.24.
                Assert.Equal(new[] { "700001;" + date + ";;101;Парацетамол табл. 500 мг №10;Фармстандарт;2;50.80;4.62;23.09;46.18;ПЦ0524;31.05.2028;0;21.00;23.09;Россия;" +
                                     "РОСС RU.ФМ01.Д10101;31.05.2028;ЛС-000101;ООО «Центр сертификации лекарств»;10;шт;1;;;9.95;25.40" },
                             File.ReadAllLines(Path.Combine(folder, "700001_1001.csv"), Encoding.GetEncoding(1251)));
                // The dates follow the current culture (a NumberFormatInfo formats no date).
                Assert.Equal(new[] { "[Header]", "700001;" + date.Remove(6, 2), "[Body]",
                                     "101;Парацетамол табл. 500 мг №10;Фармстандарт;Россия;2;23.09;10;23.09;;4601234000101;" + new DateTime(2019, 3, 12) + ";21.00;" +
                                     "Серия 1|ПЦ0524|РОСС RU.ФМ01.Д10101||ООО «Центр сертификации лекарств»|" + new DateTime(2028, 5, 31) + ";1;50.80" },
                             File.ReadAllLines(Path.Combine(folder, "700001_1001.txt"), Encoding.GetEncoding(1251)));
            }
        }

        [Fact]
        public void GetSertificates_AsksForTheTickedLinesOnly()
        {
            using (var server = new StandInServer())
            {
                UseServer(server);
                // This is one bill of three rows: ticking rows 0 and 2 asks for two certificates,
                // and unticking row 2 leaves one.
                Send(101, 1, 103, 1, 104, 1);
                ArchiveController.Instance.LoadBills("700001", Progress);
                // A TreeNode whose Tag is the loaded bill makes ArchiveRows show that bill's rows.
                ArchiveController.Instance.ArchiveItem = new ArchiveNodeItem(new TreeNode { Tag = ArchiveController.Instance.GetLoadedBills()[0] });
                ArchiveController.Instance.ArchiveRows[0].Select = true;
                ArchiveController.Instance.ArchiveRows[2].Select = true;

                Assert.Equal(2, ArchiveController.Instance.GetSertificates(Progress).Count);
                ArchiveController.Instance.ArchiveRows[2].Select = false;
                Assert.Single(ArchiveController.Instance.GetSertificates(Progress));
            }
        }

        [Fact]
        public void ArchiveItem_ShowsTheRowsOfAShipment_AndOfCodesNotInTheCatalogue()
        {
            TestFolders.UseFreshConfig(null);
            ReferenceDataController.Instance.Load();
            // One row is shared by a Заявка, which holds a List, and an Отгрузка, which holds an
            // array. Each must show as a single row with article 101.
            var row = new СтрокаТаблицы { КодТовара = 101, Количество = 2 };
            foreach (object document in new object[] { new Заявка { СтрокиДокумента = new List<СтрокаТаблицы> { row } }, new Отгрузка { СтрокиДокумента = new[] { row } } })
            {
                ArchiveController.Instance.ArchiveItem = new ArchiveNodeItem(new TreeNode { Tag = document });
                Assert.Equal(101, ArchiveController.Instance.ArchiveRows.Single().Article);
            }
        }

        [Fact]
        public void ClaimNodes_StayOnePerClaim_WhenAClaimIsEmpty()
        {
            var date = new DateTime(2024, 3, 5);
            // claims[0] has no Заявка and is shown with empty text.
            var claims = new ArchiveClaimCollections { new ArchiveClaim(), new ArchiveClaim(new Заявка { ДатаЗаявки = date }) };
            var folder = new ArchiveCliamNode(claims, "В работе");
            // The node goes into a TreeView before the collection changes, so AddBill and Insert
            // happen while it is in a tree.
            new TreeView().Nodes.Add(folder);

            claims[1].AddBill(new[] { new ДанныеНакладной { ДокументНомер = "700001" } });
            // Inserting at 0 shifts the dated claim to index 2. The assertions expect three child
            // nodes, two of them empty, with the bill node under the third only.
            claims.Insert(0, new ArchiveClaim());

            Assert.Equal(new[] { "", "", date.ToString() }, folder.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal("Накладная № 700001", folder.Nodes[2].Nodes.Cast<TreeNode>().Single().Text);
        }

        /// <summary>
        /// One visualizer is shared by every test in the class.
        /// </summary>
        private static readonly IProgressVisualizer Progress = new TestVisualizer();

        /// <summary>
        /// A fresh config pointing at the server is set up first, and then the reference and the
        /// archive are reloaded.
        /// </summary>
        private static void UseServer(StandInServer server)
        {
            TestFolders.UseFreshConfig(server.Url);
            ReferenceDataController.Instance.Load();
            ArchiveController.Instance.Initialize();
        }

        /// <summary>
        /// Sends a claim of (code, quantity) pairs and puts it in work, as ClaimController.SendClaim does.
        /// </summary>
        private static Заявка Send(params int[] codesAndQuantities)
        {
            var claim = new Заявка
            {
                Идентификатор = IdentityFactory.GetIdentity(),
                КодЗаявки = IdentityFactory.GetClaimCode(),
                ДатаЗаявки = DateTime.Now,
                СтрокиДокумента = new List<СтрокаТаблицы>()
            };
            // Arguments are read in pairs, so Send(101, 2, 110, 1) gives two lines: 2 × 101 and 1
            // × 110.
            for (int i = 0; i < codesAndQuantities.Length; i += 2)
                claim.СтрокиДокумента.Add(new СтрокаТаблицы { КодТовара = codesAndQuantities[i], Количество = codesAndQuantities[i + 1] });
            using (var factory = new WebServiceFactory())
            using (var service = factory.GetService())
                service.ОтправитьЗаявку(claim);
            // The claim is put in work only after the service call returns.
            ArchiveController.Instance.AddWorkClaim(claim);
            return claim;
        }
    }
}
