/*
 * Drives the Windows Forms UI headlessly: start-up in Program.Main's order with the main window,
 * the splash form's text from another thread, the settings form's client-ID check and the
 * old-price warning. Messages installs a WindowsFormsSynchronizationContext and a timer that
 * closes each open IOMessageForm with OK and records its text, so modal messages neither block a
 * test nor go unchecked. WithMainForm shows the main window inside Messages, runs a check, then
 * takes control-owned handlers off the controller singletons so later tests do not call into
 * disposed forms. All finds controls of one type at any depth.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using InternetOrder.ru.lannovan_omsk.server1c;
using InternetOrder.UI.SettingsForm;
using Xunit;

namespace InternetOrder.Tests
{
    /// <summary>
    /// Start-up, the main window, the settings and the old-price warning (run under xvfb-run).
    /// </summary>
    public class StartupTests
    {
        /// <summary>
        /// Answers (OK) every message the program shows on this thread and keeps its text.
        /// </summary>
        private sealed class Messages : IDisposable
        {
            /// <summary>
            /// The label text of each answered message, in the order the messages were closed.
            /// </summary>
            public readonly List<string> Texts = new List<string>();
            /// <summary>
            /// A Forms timer ticks on the UI thread only while messages are pumped, by a modal loop
            /// or by WaitFor.
            /// </summary>
            private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 50 };

            public Messages()
            {
                // The program's jobs post to the UI thread's context, as under Application.Run.
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                _timer.Tick += (s, e) =>
                {
                    // ToList takes a snapshot because setting DialogResult can close the form and
                    // change Application.OpenForms.
                    foreach (var form in Application.OpenForms.OfType<IOMessageForm>().ToList())
                    {
                        // The message text is read from the control named _textLabel, searched at
                        // any depth.
                        Texts.Add(form.Controls.Find("_textLabel", true)[0].Text);
                        // Setting DialogResult ends the form's modal loop, so the code that showed
                        // it goes on as if OK had been pressed.
                        form.DialogResult = DialogResult.OK;
                    }
                };
                _timer.Start();
            }

            /// <summary>
            /// Pumps the UI thread until the condition holds or the time is over.
            /// </summary>
            public bool WaitFor(Func<bool> condition, int milliseconds)
            {
                // The condition is checked before each pump, so the loop ends early once it holds;
                // WaitFor(() => false, 500) is a plain 500 ms pump.
                for (DateTime end = DateTime.Now.AddMilliseconds(milliseconds); !condition() && DateTime.Now < end; Thread.Sleep(20))
                    Application.DoEvents();
                // Reports whether the condition holds when time is up.
                return condition();
            }

            public void Dispose()
            {
                // Stops the timer so no later tick answers the forms of another test.
                _timer.Dispose();
            }
        }

        private static IEnumerable<T> All<T>(Control control) where T : Control
        {
            // Depth first: a control's own match comes before the matches among its children, and
            // the search goes into every child even when the child is not a T.
            return control.Controls.Cast<Control>().SelectMany(c => (c is T ? new[] { (T)c } : new T[0]).Concat(All<T>(c)));
        }

        /// <summary>
        /// Shows the main window for the check, then closes it. The controllers outlive it here, as
        /// they don't in the program: the handlers its pages left on them are taken off.
        /// </summary>
        private static void WithMainForm(Action<MainForm, Messages> check)
        {
            try
            {
                using (var messages = new Messages())
                using (var mainForm = new MainForm())
                {
                    mainForm.Show();
                    check(mainForm, messages);
                }
            }
            finally
            {
                // Every private instance field of a delegate type is scanned on each controller.
                foreach (object controller in new object[] { ArchiveController.Instance, ComplaintController.Instance, ClaimController.Instance, PriceDataController.Instance, NewsController.Instance })
                    foreach (FieldInfo field in controller.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => typeof(Delegate).IsAssignableFrom(f.FieldType)))
                    {
                        // Handlers whose target is a Control are removed and all others are kept;
                        // Delegate.Combine of an empty array returns null, which clears the field.
                        var handlers = (Delegate)field.GetValue(controller);
                        if (handlers != null)
                            field.SetValue(controller, Delegate.Combine(handlers.GetInvocationList().Where(h => !(h.Target is Control)).ToArray()));
                    }
            }
        }

        [Fact]
        public void StartUpLoadsTheStoredDataAndTheMainWindowShowsItOnFourPages()
        {
            // null leaves ServersList empty, so nothing in this test reaches a server.
            TestFolders.UseFreshConfig(null);
            var claimDate = new DateTime(2024, 3, 5, 10, 30, 0);
            // Stored data for each page: reference item 7 with a price row, a draft claim, one
            // archived claim at claimDate and an archive month two years old.
            DataStorage.Instance.Save(new Справочник { СтрокиСправочника = new List<СтрокаСправочника> { new СтрокаСправочника { Код = 7, Наименование = "Товар из справочника" } } });
            DataStorage.Instance.Save(new Прайс { ДатаПрайса = DateTime.Now, СтрокиПрайса = new List<СтрокаПрайса> { new СтрокаПрайса { КодТовара = 7, Количество = 5, Цена = 2m } } });
            DataStorage.Instance.Save(new NewClaimsList { new ClaimView(new Заявка { КодЗаявки = "1", Комментарий = "Черновик", ДатаЗаявки = DateTime.Now, ДатаДоставки = DateTime.Today }) });
            DataStorage.Instance.Save(new ArchiveClaimCollections { new ArchiveClaim(new Заявка { КодЗаявки = "2", ДатаЗаявки = claimDate }) });
            var oldMonth = new ArchiveMonth(DateTime.Now.AddYears(-2));
            oldMonth.Add(new ArchiveClaim(new Заявка { КодЗаявки = "3", ДатаЗаявки = DateTime.Now.AddYears(-2) }));
            DataStorage.Instance.Save(new ArchiveMonthCollection { oldMonth });
            // A new process starts with these not yet initialized; an earlier test may have done it here.
            foreach (var controller in new object[] { ReferenceDataController.Instance, PriceDataController.Instance, ClaimController.Instance })
                foreach (var name in new[] { "_isInitialize", "_initialize" })
                    controller.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance)?.SetValue(controller, false);

            // Program.Main's order.
            ReferenceDataController.Instance.Initialize();
            PriceDataController.Instance.Initialize();
            ClaimController.Instance.Initialize();
            ComplaintController.Instance.Initialize();
            ArchiveController.Instance.Initialize();
            // ClearArchive runs before the window opens, so the two-year-old month must not reach
            // the tree.
            ArchiveController.Instance.ClearArchive();
            WithMainForm((mainForm, messages) =>
            {
                // A half-second pump lets the work that the controllers post to the UI thread
                // reach the window.
                messages.WaitFor(() => false, 500);

                var pages = All<TabControl>(mainForm).First().TabPages.Cast<TabPage>().ToList();
                Assert.Equal(new[] { "Заявки", "Документы", "Претензии", "Новости" }, pages.Select(p => p.Text));
                // FormattedValue gives each cell's displayed text, for every grid on the first
                // page.
                var claimTexts = All<DataGridView>(pages[0]).SelectMany(g => g.Rows.Cast<DataGridViewRow>()).SelectMany(r => r.Cells.Cast<DataGridViewCell>())
                    .Select(c => Convert.ToString(c.FormattedValue)).ToList();
                Assert.Contains("Товар из справочника", claimTexts);
                Assert.Contains("Черновик", claimTexts);
                var tree = All<TreeView>(pages[1]).Single().Nodes;
                // The first branch lists the archived claim by its date, formatted as
                // DateTime.ToString formats it.
                Assert.Equal(new[] { claimDate.ToString() }, tree[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Empty(tree[1].Nodes);
                // No message may be shown during start-up.
                Assert.Empty(messages.Texts);
            });
        }

        [Fact]
        public void SplashTakesTextOnTheUIThreadWhileAWorkerWaitsForIt()
        {
            Exception error = null;
            // A separate STA thread acts as the UI thread, so the test can bound it with Join's
            // timeout instead of hanging.
            var ui = new Thread(() =>
            {
                try
                {
                    SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                    using (var splash = new SplashForm())
                    {
                        splash.Show();
                        // The worker's SetProgressText has to hand its text over to the UI thread;
                        // the test requires that this neither deadlocks nor throws.
                        new Thread(() => splash.SetProgressText("Из потока")) { IsBackground = true }.Start();
                        // The worker's text waits for this thread, which pumps no messages meanwhile.
                        Thread.Sleep(500);
                        // Text set on the UI thread itself; DoEvents then lets the worker's queued
                        // text through before the splash is disposed.
                        splash.SetProgressText("Из окна");
                        Application.DoEvents();
                    }
                }
                catch (Exception ex)
                {
                    // The exception is kept so it can be asserted on the test thread, since a
                    // throw on this thread is not reported as a failure of this test.
                    error = ex;
                }
            }) { IsBackground = true };
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            // A Join that times out after 5 s means the UI thread stayed blocked.
            Assert.True(ui.Join(5000));
            Assert.Null(error);
        }

        [Fact]
        public void SettingsWithANewClientIdBringTheClientsNameOrTheUnknownIdError()
        {
            using (var server = new StandInServer())
            using (var messages = new Messages())
            {
                TestFolders.UseFreshConfig(server.Url);
                // Cleared so that the assertions show the name came from the server.
                Config.Instance.ClientName = "";
                // Enters an ID in the settings form, presses OK and returns the client name that
                // Config holds afterwards.
                Func<string, string> ok = id =>
                {
                    using (var form = new SettingsForm())
                    {
                        form.Show();
                        // Controls are found by name at any depth of the form.
                        form.Controls.Find("_clientIdTextBox", true)[0].Text = id;
                        ((Button)form.Controls.Find("_okButton", true)[0]).PerformClick();
                        return Config.Instance.ClientName;
                    }
                };

                Assert.Equal("Аптека №2", ok("1002"));
                string saved = Path.Combine(Application.StartupPath, "config.xml");
                // OK also writes config.xml beside the executable with the new ID.
                Assert.Contains("<ClientID>1002</ClientID>", File.ReadAllText(saved));
                Assert.Empty(messages.Texts);

                // 1003 is unknown to the server: the earlier name stays, and one message with
                // ClientIDExeption's text is shown and answered by Messages.
                Assert.Equal("Аптека №2", ok("1003"));
                Assert.Equal(new[] { new ClientIDExeption().Message }, messages.Texts);
                // Removes the saved config.xml so that later runs do not start from it.
                File.Delete(saved);
            }
        }

        [Fact]
        public void MainWindowWarnsOfAPriceADayOldAndNotOfTodays()
        {
            TestFolders.UseFreshConfig(null);
            WithMainForm((mainForm, messages) =>
            {
                // A price one day and one minute old, then a current one: only the first should
                // warn.
                foreach (var date in new[] { DateTime.Now.AddDays(-1).AddMinutes(-1), DateTime.Now })
                {
                    DataStorage.Instance.Save(new Прайс { ДатаПрайса = date, СтрокиПрайса = new List<СтрокаПрайса>() });
                    PriceDataController.Instance.Load();
                    // With TimerWorker on, the price-age check can run while WaitFor pumps for up
                    // to two seconds. Turning it off stops that check before the next date.
                    PriceDataController.Instance.TimerWorker = true;
                    messages.WaitFor(() => messages.Texts.Count > 0, 2000);
                    PriceDataController.Instance.TimerWorker = false;
                }
                // One message in all, so for today's price WaitFor only ran out of time.
                Assert.Single(messages.Texts);
                // The message has to carry the day count 1.
                Assert.Contains("дней: 1", messages.Texts[0]);
            });
        }
    }
}
