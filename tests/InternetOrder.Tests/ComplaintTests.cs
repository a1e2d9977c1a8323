/*
 * Drives ComplaintController against a StandInServer. A claim is sent and its bill loaded, a
 * complaint is made on that bill and its rows are edited through the grid's row views. The
 * complaint is then sent, updated or reloaded. Each test starts with Fresh, which resets the
 * config, the archive and the complaint list in that order. ShipBill supplies a bill through the
 * archive. Send, Update and ServerComplaints each open and dispose their own WebServiceFactory,
 * and Answering answers the one modal box that a send or a new complaint raises.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using InternetOrder.DomainObject;
using InternetOrder.ru.lannovan_omsk.server1c;
using Xunit;

namespace InternetOrder.Tests
{
    /// <summary>
    /// Complaints through ComplaintController, with the stand-in server.
    /// </summary>
    public class ComplaintTests
    {
        private static IComplaintController Complaints { get { return ComplaintController.Instance; } }

        /// <summary>
        /// Fresh settings, archive and complaint list.
        /// </summary>
        private static void Fresh(StandInServer server)
        {
            // The config comes first, and then the archive and complaint list are initialized
            // under it.
            TestFolders.UseFreshConfig(server.Url);
            ArchiveController.Instance.Initialize();
            Complaints.Initialize();
        }

        /// <summary>
        /// A claim for 5 × 101 and 2 × 103 is sent and its bill loaded as the archive loads the
        /// last bills.
        /// </summary>
        private static ДанныеНакладной ShipBill()
        {
            // The quantities 5 and 2 are the shipped amounts that the quantity cap in
            // QuantityIsCappedAndLinesLeftEmptyAreFilteredOnSend relies on.
            var rows = new List<СтрокаТаблицы> { new СтрокаТаблицы { КодТовара = 101, Количество = 5, Цена = 25.40m }, new СтрокаТаблицы { КодТовара = 103, Количество = 2, Цена = 285m } };
            using (IServiceFactory factory = new WebServiceFactory())
            {
                using (var ws = factory.GetService())
                    ws.ОтправитьЗаявку(new Заявка { Идентификатор = IdentityFactory.GetIdentity(), КодЗаявки = IdentityFactory.GetClaimCode(), ДатаЗаявки = DateTime.Now, ДатаОтправки = DateTime.Now, ДатаДоставки = DateTime.Now, ДатаПрайса = DateTime.Now, СтрокиДокумента = rows });
                // The bill is loaded with the same factory and is expected to be the last one
                // loaded.
                ArchiveController.Instance.LoadLastBills(new TestVisualizer(), factory);
            }
            return ArchiveController.Instance.GetLoadedBills().Last();
        }

        /// <summary>
        /// The grid's rows are rebuilt after each change, as the page rebinds them.
        /// </summary>
        private static IComplaintRowView Row(int code)
        {
            // The rows are looked up again on every call, so each assignment goes to a freshly
            // built row view.
            return Complaints.GetRowComplaint.First(r => r.Arcticle == code);
        }

        private static void Send()
        {
            using (IServiceFactory factory = new WebServiceFactory())
                Complaints.SendComplaints(new TestVisualizer(), factory);
        }

        private static bool Update()
        {
            using (IServiceFactory factory = new WebServiceFactory())
                return Complaints.UpdateComplaints(new TestVisualizer(), factory);
        }

        private static Претензия[] ServerComplaints()
        {
            using (IServiceFactory factory = new WebServiceFactory())
            using (var ws = factory.GetService())
                return ws.ПолучитьМассивПретензий(IdentityFactory.GetIdentity());
        }

        /// <summary>
        /// Runs action while the message box it raises is answered.
        /// </summary>
        private static void Answering(DialogResult answer, Action action)
        {
            bool asked = false;
            // The timer ticks through the modal box's message loop, and setting DialogResult on a
            // modal form closes it with that answer.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                    if (box == null) return;
                    asked = true;
                    // The timer stops after the first box, so each call answers exactly one
                    // question.
                    timer.Stop();
                    box.DialogResult = answer;
                };
                timer.Start();
                action();
            }
            // Fails the test if no modal box opened.
            Assert.True(asked);
        }

        [Fact]
        public void SentComplaintIsStoredOnServerAndKeepsItsCode()
        {
            using (var server = new StandInServer())
            {
                Fresh(server);
                var bill = ShipBill();
                Complaints.NewComplaint(bill);
                // The server stores 'Брак' as reason 2. The test sets no serial, yet ПЦ0524 is
                // stored with the line.
                Row(101).TypesOfComplaint = "Брак";
                Row(101).Count = 2;
                Row(101).Comment = "Битые блистеры";
                Complaints.ComplaintItem.Comment = "Бой при доставке";
                // The page reads the list again at each change of it while the complaints are sent.
                EventHandler page = (s, e) => Complaints.AllComplaints.ToString();
                Complaints.ComplaintListChange += page;
                // The handler is unsubscribed in finally so it does not run in later tests on the
                // same controller.
                try { Send(); }
                finally { Complaints.ComplaintListChange -= page; }

                ComplaintView sent = Complaints.AllComplaints.Single();
                Assert.Equal(ComplaintStatus.Sended, sent.Status);
                Претензия stored = ServerComplaints().Single();
                Assert.Equal(stored.КодПретензии, sent.Complaint.КодПретензии);
                Assert.Equal(bill.ДокументНомер, stored.НомерСчета);
                Assert.Equal("Бой при доставке", stored.Коментарий);
                СтрокаПретензии line = stored.СтрокиПретензии.Single();
                Assert.Equal(new object[] { 101, 2, 2, "Битые блистеры", "ПЦ0524" }, new object[] { line.КодТовара, line.Количество, line.Причина, line.Коментарий, line.Серия });

                // The code and the status are kept in the complaint list's file.
                Complaints.Initialize();
                Assert.Equal(stored.КодПретензии, Complaints.AllComplaints.Single().Complaint.КодПретензии);
                Assert.Equal(ComplaintStatus.Sended, Complaints.AllComplaints.Single().Status);
                // Sent complaints are shown read-only.
                Complaints.Complaint = Complaints.AllComplaints.Single();
                Assert.IsType<ComplaintRowViewReadOnly>(Row(101));
            }
        }

        [Fact]
        public void UpdateTakesServerStatusAndDropsComplaintsTheServerDeleted()
        {
            using (var server = new StandInServer())
            {
                Fresh(server);
                Complaints.NewComplaint(ShipBill());
                Row(103).Count = 1;
                Send();
                // Each Update returns true and moves the status one step: Accept, InWork,
                // Expedition, then Done.
                foreach (var status in new[] { ComplaintStatus.Accept, ComplaintStatus.InWork, ComplaintStatus.Expedition, ComplaintStatus.Done })
                {
                    Assert.True(Update());
                    Assert.Equal(status, Complaints.AllComplaints.Single().Status);
                }
                // After Done, EndDate shows today's date in dd.MM.yyyy form.
                Assert.Equal(DateTime.Today.ToString("dd.MM.yyyy"), Complaints.ComplaintItem.EndDate);
                // Nothing changed on the server: nothing to take.
                Assert.False(Update());
                Assert.Equal(ComplaintStatus.Done, Complaints.AllComplaints.Single().Status);
                // The reloaded list file also holds Done.
                Complaints.Initialize();
                Assert.Equal(ComplaintStatus.Done, Complaints.AllComplaints.Single().Status);
            }
            // A server that does not know the complaint answers it as marked deleted.
            using (var other = new StandInServer())
            {
                // The local complaint is kept, and only the server list is pointed at another
                // StandInServer, whose answer drops the complaint.
                Config.Instance.ServersList = new List<string> { other.Url };
                Update();
                Assert.Empty(Complaints.AllComplaints);
            }
        }

        [Fact]
        public void LastTenBringsServerComplaintsWithTheirBills()
        {
            using (var server = new StandInServer())
            {
                Fresh(server);
                var first = ShipBill();
                Complaints.NewComplaint(first);
                Row(101).Count = 1;
                var second = ShipBill();
                Complaints.NewComplaint(second);
                Row(103).Count = 1;
                Send();
                Assert.Equal(2, ServerComplaints().Length);

                // Fresh clears the local archive and complaint list, but the same server keeps
                // both complaints, and LastTeenComplaints rebuilds them from it.
                Fresh(server);
                Complaints.LastTeenComplaints();
                // Each rebuilt complaint carries its bill, matched by НомерСчета, and the status
                // Accept.
                Assert.Equal(new[] { first.ДокументНомер, second.ДокументНомер }, Complaints.AllComplaints.Select(c => c.Bill.ДокументНомер).OrderBy(n => n));
                Assert.All(Complaints.AllComplaints, c => Assert.Equal(c.Bill.ДокументНомер, c.Complaint.НомерСчета));
                Assert.All(Complaints.AllComplaints, c => Assert.Equal(ComplaintStatus.Accept, c.Status));
            }
        }

        [Fact]
        public void QuantityIsCappedAndLinesLeftEmptyAreFilteredOnSend()
        {
            using (var server = new StandInServer())
            {
                Fresh(server);
                Complaints.NewComplaint(ShipBill());
                // 101 was shipped as 5, so 50 is capped at 5 and -3 is taken as 3.
                Row(101).Count = 50;
                Assert.Equal(5, Row(101).Count);
                Row(101).Count = -3;
                Assert.Equal(3, Row(101).Count);
                // Row 103 gets only a comment, with no reason and no count.
                Row(103).Comment = "Без причины и количества";

                // No sends nothing.
                Answering(DialogResult.No, Send);
                // With No, nothing reaches the server and the complaint stays NotSended.
                Assert.Equal(ComplaintStatus.NotSended, Complaints.AllComplaints.Single().Status);
                Assert.Empty(ServerComplaints());

                // Yes sends the complaint without the empty line.
                Answering(DialogResult.Yes, Send);
                // With Yes, only the line for 101 reaches the server.
                Assert.Equal(ComplaintStatus.Sended, Complaints.AllComplaints.Single().Status);
                Assert.Equal(new[] { 101 }, ServerComplaints().Single().СтрокиПретензии.Select(l => l.КодТовара));
            }
        }

        [Fact]
        public void EditsOfOneRowStayOnItsOneLine()
        {
            using (var server = new StandInServer())
            {
                Fresh(server);
                Complaints.NewComplaint(ShipBill());
                // The grid keeps its row while the user edits one cell after another.
                var row = Row(101);
                row.TypesOfComplaint = "Брак";
                row.Comment = "Битые блистеры";
                Assert.Equal(new object[] { "Брак", "Битые блистеры" }, new object[] { row.TypesOfComplaint, row.Comment });
                var other = Row(103);
                other.Comment = "Нет инструкции";
                Assert.Equal("Нет инструкции", other.Comment);
                // Setting 0 and then 2 still leaves one line for 101; 103 keeps a line from its
                // comment alone.
                row.Count = 0;
                row.Count = 2;
                Assert.Equal(2, Row(101).Count);
                Assert.Equal(new[] { 101, 103 }, Complaints.Complaint.Complaint.СтрокиПретензии.Select(l => l.КодТовара).OrderBy(c => c));
            }
        }

        [Fact]
        public void DecliningALaterComplaintKeepsTheSentOnesSaved()
        {
            using (var server = new StandInServer())
            {
                Fresh(server);
                Complaints.NewComplaint(ShipBill());
                // The older complaint has only a comment on 103, which raises the question; the
                // newer one has a count on 101.
                Row(103).Comment = "Без причины и количества";
                Complaints.NewComplaint(ShipBill());
                Row(101).Count = 1;
                // The newer complaint is sent first; No for the older one stops there.
                Answering(DialogResult.No, Send);
                Complaints.Initialize();
                // After a reload the list shows one Sended and one NotSended, so the sent
                // complaint was saved before No ended the send.
                Assert.Equal(new[] { ComplaintStatus.Sended, ComplaintStatus.NotSended }, Complaints.AllComplaints.Select(c => c.Status).ToArray());
            }
        }

        [Fact]
        public void ABillNumberTheServerLacksIsShown()
        {
            using (var server = new StandInServer())
            {
                Fresh(server);
                // An unknown bill number raises a message, which is answered with OK, and no
                // complaint is added.
                Answering(DialogResult.OK, () => Complaints.NewComplaint("99999"));
                Assert.Empty(Complaints.AllComplaints);
            }
        }
    }
}
