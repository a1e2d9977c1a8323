/*
 * Tests claim editing, import, sending and the price grid's filtered list. The OrderRelation tests
 * work on plain objects. The others use UseCatalogue, which saves a reference and a price list
 * into fresh folders, loads them through the controllers and clears the new drafts.
 * ClaimController therefore starts from the given products only. CloseMessage runs code that opens
 * an IOMessageForm and returns that form's text. The last three tests build a FilteredBindingList
 * of four PriceRowView rows and check how Filter, sorting, Find, RemoveAt and Add act together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using InternetOrder.ru.lannovan_omsk.server1c;
using Xunit;

namespace InternetOrder.Tests
{
    public class ClaimTests
    {
        /// <summary>
        /// A reference and a price list of the given products (code, pack, stock, price) in fresh
        /// folders, loaded by the program's controllers; no drafts.
        /// </summary>
        private static void UseCatalogue(string serverUrl, params object[][] products)
        {
            TestFolders.UseFreshConfig(serverUrl);
            // Each product array is read as code, pack, stock and price, so { 1, 0, 10, 2m } is
            // code 1, with no pack and 10 in stock at 2. The unboxing casts need boxed int, int,
            // int and decimal values exactly.
            DataStorage.Instance.Save(new Справочник
            {
                СтрокиСправочника = products.Select(p => new СтрокаСправочника { Код = (int)p[0], Наименование = "Товар " + p[0], Фасовка = (int)p[1] }).ToList()
            });
            DataStorage.Instance.Save(new Прайс
            {
                ДатаПрайса = DateTime.Now,
                СтрокиПрайса = products.Select(p => new СтрокаПрайса { КодТовара = (int)p[0], Количество = (int)p[2], Цена = (decimal)p[3] }).ToList()
            });
            ReferenceDataController.Instance.Load();
            PriceDataController.Instance.Load();
            // Drafts left by earlier tests are cleared, so NewClaims holds only what this test
            // creates.
            ClaimController.Instance.ClearNewClaims();
        }

        /// <summary>
        /// Runs action, closing the program's message it shows; returns the message's texts.
        /// </summary>
        private static string CloseMessage(Action action)
        {
            string text = null;
            // A Windows Forms timer ticks through the message loop. It therefore fires while
            // action waits in the message form's loop and can close the form from there.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    var form = Application.OpenForms.OfType<IOMessageForm>().FirstOrDefault();
                    // Ticks that come before the form is open do nothing.
                    if (form == null) return;
                    text = string.Join(" ", form.Controls.Cast<Control>().Select(c => c.Text));
                    form.Close();
                };
                timer.Start();
                action();
            }
            // Holds the texts of the form's top-level controls joined by spaces, or null if no
            // message form appeared.
            return text;
        }

        [Fact]
        public void QuantityIsRoundedToPacksCappedByStockAndZeroRemovesTheLine()
        {
            var claim = new Заявка();
            var price = new Прайс { СтрокиПрайса = new[] { new СтрокаПрайса { КодТовара = 1, Количество = 100, Цена = 10m },
                new СтрокаПрайса { КодТовара = 2, Количество = 15, Цена = 2m }, new СтрокаПрайса { КодТовара = 3, Количество = 5, Цена = 1.5m } }.ToList() };
            var packOf5 = new СтрокаСправочника { Код = 1, Фасовка = 5 };
            var packOf10 = new СтрокаСправочника { Код = 2, Фасовка = 10 };
            var single = new СтрокаСправочника { Код = 3 };
            var relation = new OrderRelation(claim, price);

            // With a pack of 5, a request for 7 becomes 5, 2 becomes one pack of 5, and 8 becomes
            // 10.
            relation.SetQuantity(1, packOf5, 7);
            Assert.Equal(5, relation.GetQuantity(1));
            relation.SetQuantity(1, packOf5, 2);
            Assert.Equal(5, relation.GetQuantity(1));
            relation.SetQuantity(1, packOf5, 8);
            Assert.Equal(10, relation.GetQuantity(1));
            // With a pack of 10, a request for 17 is capped by the stock of 15 and gives 15, which
            // is not a multiple of 10.
            relation.SetQuantity(2, packOf10, 17);
            Assert.Equal(15, relation.GetQuantity(2));
            // A negative quantity is taken as its size, so -3 becomes 3.
            relation.SetQuantity(3, single, -3);
            Assert.Equal(3, relation.GetQuantity(3));
            // The sum is 10 × 10 + 15 × 2 + 3 × 1.5, which is 134.5.
            Assert.Equal(10 * 10m + 15 * 2m + 3 * 1.5m, claim.Сумма);

            // Both 0 and null remove a line. Only code 2 remains, so the sum drops to 15 × 2 = 30.
            relation.SetQuantity(1, packOf5, 0);
            relation.SetQuantity(3, single, null);
            Assert.Null(relation.GetQuantity(1));
            Assert.Equal(new[] { 2 }, claim.СтрокиДокумента.Select(r => r.КодТовара));
            Assert.Equal(30m, claim.Сумма);
        }

        [Fact]
        public void StockCapsAWholeNumberOfPacksAndAProductWithoutPack()
        {
            var claim = new Заявка();
            var price = new Прайс { СтрокиПрайса = new[] { new СтрокаПрайса { КодТовара = 1, Количество = 12, Цена = 1m },
                new СтрокаПрайса { КодТовара = 2, Количество = 5, Цена = 1m } }.ToList() };
            var relation = new OrderRelation(claim, price);

            // A stock of 12 with a pack of 5 caps a request for 15 at 12; a product with no pack
            // and a stock of 5 caps 8 at 5.
            relation.SetQuantity(1, new СтрокаСправочника { Код = 1, Фасовка = 5 }, 15);
            relation.SetQuantity(2, new СтрокаСправочника { Код = 2 }, 8);

            Assert.Equal(new int?[] { 12, 5 }, new[] { relation.GetQuantity(1), relation.GetQuantity(2) });
        }

        [Fact]
        public void LinesPricedOffTheListAreFlaggedAndFixedPastABlankDraft()
        {
            // The price list gives 2 for code 1, but the draft line below is priced at 1.
            UseCatalogue(null, new object[] { 1, 0, 10, 2m });
            Заявка claim = ClaimController.Instance.NewClaim();
            claim.СтрокиДокумента = new[] { new СтрокаТаблицы { КодТовара = 1, Количество = 3, Цена = 1m } }.ToList();
            // After a blank draft is added, the filled draft is selected again through its view in
            // NewClaims.
            ClaimController.Instance.NewClaim();
            ClaimController.Instance.Claim = ClaimController.Instance.NewClaims.First(c => c.ClaimView.Claim == claim).ClaimView;

            // The row priced off the list is Changed; FixClaimsPrice reprices it to 3 × 2 = 6.
            Assert.True(((ClaimRowView)ClaimController.Instance.ClaimRows.Single()).Changed);
            ClaimController.Instance.FixClaimsPrice();
            Assert.Equal(6m, claim.Сумма);
        }

        [Fact]
        public void ABlankDraftPrintsAnEmptyReport()
        {
            // A claim with no lines and a Справочник with one empty row still produce a
            // ReportForm, which the test closes.
            new ClaimPrinter(new Заявка(), new Справочник { СтрокиСправочника = new[] { new СтрокаСправочника() }.ToList() }).Print();

            Application.OpenForms.OfType<InternetOrder.UI.ReportForm>().Single().Close();
        }

        [Fact]
        public void DeleteRemovesTheCurrentOfTwoNewDrafts()
        {
            UseCatalogue(null, new object[] { 1, 0, 10, 1m });
            var older = ClaimController.Instance.NewClaim();
            var newer = ClaimController.Instance.NewClaim();
            // The older of the two drafts is made current, so DeleteClaim must remove it and keep
            // the newer one.
            ClaimController.Instance.Claim = ClaimController.Instance.NewClaims.First(c => c.ClaimView.Claim == older).ClaimView;

            ClaimController.Instance.DeleteClaim();

            Assert.Same(newer, ClaimController.Instance.NewClaims.Single().ClaimView.Claim);
        }

        [Fact]
        public void ImportMakesDraftsOfCsvAndZakFilesAndKeepsAFileWithABadLine()
        {
            // Codes 11 and 12 are in the catalogue; the code 999 used in the files is not.
            UseCatalogue(null, new object[] { 11, 0, 50, 1m }, new object[] { 12, 0, 50, 1m });
            string outbox = Config.Instance.PathSendFiles;
            // Files are written in code page 1251 into the send folder, which LoadClaim reads.
            Action<string, string> write = (name, text) => File.WriteAllText(Path.Combine(outbox, name), text, Encoding.GetEncoding(1251));
            // The first line of 100.001 is a header whose last field becomes the comment. Then
            // come 3 × 11 at 12.50 and a line for the unknown 999.
            write("100.001", "1\t2024-02-01\t999.00\tПримечание\n1\t11\t3\t12.50\n2\t999\t1\t1.00\n");
            // 200.zak has no header, and its fields are code, a filler, price and quantity. The
            // line for 12 gives 7.25 × 4 = 29.00, and 999 is dropped.
            write("200.zak", "12\tx\t7.25\t4\n999\tx\t1.00\t1\n");
            // 300.001 holds only the unknown code and gives no draft with lines.
            write("300.001", "1\t2024-02-01\t1.00\t\n1\t999\t1\t1.00\n");
            // The third line of 400.001 has a non-numeric code, so the thrown message names 3 and
            // the file stays in the folder.
            write("400.001", "1\t2024-02-01\t1.00\t\n1\t11\t1\t1.00\n2\tкод\t1\t1.00\n");
            write("readme.txt", "");

            var error = Assert.Throws<ImportClaimException>(() => ClaimController.Instance.LoadClaim(new TestVisualizer()));

            Assert.Contains("номер 3", error.Message);
            // Every imported file is removed except the bad one, and readme.txt is left untouched.
            Assert.Equal(new[] { "400.001", "readme.txt" }, Directory.GetFiles(outbox).Select(Path.GetFileName).OrderBy(n => n));
            var drafts = ClaimController.Instance.NewClaims.Select(c => c.ClaimView.Claim).Where(c => c.СтрокиДокумента != null).ToList();
            Assert.Equal(2, drafts.Count);
            var csv = drafts.Single(c => c.Комментарий == "Примечание");
            // The draft from 100.001 keeps only the known line, 3 × 12.50 = 37.50.
            Assert.Equal(37.50m, csv.Сумма);
            Assert.Equal(11, csv.СтрокиДокумента.Single().КодТовара);
            var zak = drafts.Single(c => c != csv);
            Assert.Equal(new[] { 12, 4 }, new[] { zak.СтрокиДокумента.Single().КодТовара, zak.СтрокиДокумента.Single().Количество });
            Assert.Equal(29.00m, zak.Сумма);
        }

        [Fact]
        public void SelectedDraftsReachTheServerAndGoToWorkPastABlankDraft()
        {
            using (var server = new StandInServer())
            using (IServiceFactory factory = new WebServiceFactory())
            {
                UseCatalogue(server.Url);
                // The reference and the price list are refreshed from the server, which supplies
                // the products 101 and 103 used below.
                ReferenceDataController.Instance.Update(new TestVisualizer(), factory);
                PriceDataController.Instance.Update(new TestVisualizer(), factory);
                var filled = new[] { 101, 103 }.Select(code =>
                {
                    Заявка claim = ClaimController.Instance.NewClaim();
                    // Setting Order on a PriceDataSource row puts 2 of that product into the draft
                    // just created.
                    ClaimController.Instance.PriceDataSource.First(r => r.Article == code).Order = 2;
                    return claim;
                }).ToList();
                // The current draft is blank and comes first.
                ClaimController.Instance.NewClaim();

                // With no draft selected, CheckClaims is false and shows a message asking for a
                // choice by double click.
                string message = CloseMessage(() => Assert.False(ClaimController.Instance.CheckClaims));
                Assert.Contains("Выберите двойным щелчком", message);
                foreach (ClaimListItem item in ClaimController.Instance.NewClaims)
                    item.ClaimView.Selected = filled.Contains(item.ClaimView.Claim);
                Assert.True(ClaimController.Instance.CheckClaims);
                ClaimController.Instance.SendClaim(new TestVisualizer(), factory);

                // Only the blank draft is left in NewClaims. Both sent drafts are in work, and the
                // server has bill data for each claim code.
                Assert.Null(ClaimController.Instance.NewClaims.Single().ClaimView.Claim.СтрокиДокумента);
                using (DranonexWS ws = factory.GetService())
                    foreach (Заявка claim in filled)
                    {
                        Assert.Contains(ArchiveController.Instance.WorkClaims, w => w.Claim == claim);
                        Assert.NotEmpty(ws.ПолучитьДанныеНакладныхПоКодуЗаявки(IdentityFactory.GetIdentity(), claim.КодЗаявки));
                    }
            }
        }

        private static IPriceRowView PriceRow(int code, string name, decimal price)
        {
            // Each row gets its own empty claim and price list; the list tests use only its code,
            // name and price.
            return new PriceRowView(new OrderRelation(new Заявка(), new Прайс()), new СтрокаСправочника { Код = code, Наименование = name }, new СтрокаПрайса { КодТовара = code, Цена = price });
        }

        /// <summary>The price grid's list: codes 1-4 at 30, 10, 25 and 20, code 3 without a name.</summary>
        private static FilteredBindingList<IPriceRowView> PriceList()
        {
            return new FilteredBindingList<IPriceRowView>(new List<IPriceRowView> { PriceRow(1, "Аспирин", 30m), PriceRow(2, "Анальгин", 10m), PriceRow(3, null, 25m), PriceRow(4, "Бинт", 20m) });
        }

        [Fact]
        public void PriceFilterClausesAllHoldAndABadFilterLeavesTheListAsItWas()
        {
            var list = PriceList();
            // Each Filter replaces the one before. The second filter leaves only 2, Анальгин at
            // 10: Аспирин fails Price < 25, Бинт has no а, and 3 has no name.
            list.Filter = "Price > 15";
            list.Filter = "Name ~ 'а' AND Price < 25";
            Assert.Equal(new[] { 2 }, list.Select(r => r.Article));
            // 'Price < 15' leaves one row, yet 'Price < 150' then shows all four, so filters do
            // not narrow one another.
            list.Filter = "Price < 15";
            list.Filter = "Price < 150";
            Assert.Equal(4, list.Count);

            list.Filter = "Price > 15";
            // 'Price<=5' throws ArgumentException and 'Nope = 1' throws InvalidOperationException.
            // After either, events are still raised and the last good filter stays, showing rows
            // 1, 3 and 4.
            Assert.Throws<ArgumentException>(() => list.Filter = "Price<=5");
            Assert.Throws<InvalidOperationException>(() => list.Filter = "Nope = 1");
            Assert.True(list.RaiseListChangedEvents);
            Assert.Equal("Price > 15", list.Filter);
            Assert.Equal(new[] { 1, 3, 4 }, list.Select(r => r.Article));
        }

        [Fact]
        public void PriceSortIsShownAndOutlastsTheFilter()
        {
            var list = PriceList();
            var changes = new List<ListChangedType>();
            list.ListChanged += (s, e) => changes.Add(e.ListChangedType);
            ((IBindingList)list).ApplySort(TypeDescriptor.GetProperties(typeof(IPriceRowView))["Price"], ListSortDirection.Ascending);
            // Applying the sort reports a Reset.
            Assert.Contains(ListChangedType.Reset, changes);

            // Sorting ascending by price gives 2, 4, 3, 1 (10, 20, 25, 30), and that order
            // survives setting and clearing a filter.
            list.Filter = "Price > 15";
            list.Filter = null;
            Assert.Equal(new[] { 2, 4, 3, 1 }, list.Select(r => r.Article));
        }

        [Fact]
        public void PriceListFindRemoveAndAddUnderAFilterReachTheRightRows()
        {
            var list = PriceList();
            // Find looks a row up by property name and returns its index, which is 3 for Бинт.
            Assert.Equal(3, list.Find("Name", "Бинт"));

            list.Filter = "Price > 15";
            // Under 'Price > 15' the visible rows are 1, 3 and 4, so index 1 removes code 3.
            list.RemoveAt(1);
            var changes = new List<ListChangedType>();
            list.ListChanged += (s, e) => changes.Add(e.ListChangedType);
            // Code 5 at a price of 5 fails the filter, so no ItemAdded is raised. It still shows
            // once the filter is cleared.
            list.Add(PriceRow(5, "Йод", 5m));
            Assert.DoesNotContain(ListChangedType.ItemAdded, changes);

            list.Filter = null;
            Assert.Equal(new[] { 1, 2, 4, 5 }, list.Select(r => r.Article));
        }
    }
}
