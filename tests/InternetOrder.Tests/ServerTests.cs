/*
 * Tests the SOAP exchange with StandInServer through WebServiceFactory. The tests cover reference
 * and price updates that save their data to the work folder, the ClientIDExeption for an unknown
 * client, and the fallback from a dead server in ServersList to Config.TmpServer. DeadUrl supplies
 * an address where nothing listens, so connection attempts to it fail quickly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using InternetOrder.ru.lannovan_omsk.server1c;
using Xunit;

namespace InternetOrder.Tests
{
    /// <summary>
    /// The exchange with the distributor's server: the proxy, WebServiceFactory and the stand-in.
    /// </summary>
    public class ServerTests
    {
        private static string DeadUrl()
        {
            // Port 0 lets the OS pick a free port. Stopping the listener at once leaves that port
            // unused, so connections to it are refused.
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return string.Format("http://127.0.0.1:{0}/ws/orders.1cws", port);
        }

        [Fact]
        public void UpdateFillsAndSavesReferenceAndPrice()
        {
            using (var server = new StandInServer())
            {
                string work = TestFolders.UseFreshConfig(server.Url);
                // Load runs before Update so that each controller starts from the fresh work
                // folder's stored data.
                ReferenceDataController.Instance.Load();
                PriceDataController.Instance.Load();
                var v = new TestVisualizer();
                using (IServiceFactory factory = new WebServiceFactory())
                {
                    // The factory reports the servers it tries and its read progress to the same
                    // visualizer as the controllers.
                    factory.SetVisualisation(v);
                    ReferenceDataController.Instance.Update(v, factory);
                    // A second update gets no changed rows and keeps the merged reference.
                    ReferenceDataController.Instance.Update(v, factory);
                    PriceDataController.Instance.Update(v, factory);
                }
                // Ten rows after two reference updates: the second update added no duplicates.
                Assert.Equal(10, ReferenceDataController.Instance.Reference.СтрокиСправочника.Count);
                Assert.Equal(10, PriceDataController.Instance.Price.СтрокиПрайса.Count);
                Assert.Equal(DateTime.Today, PriceDataController.Instance.Price.ДатаПрайса.Date);
                // Each saved file is named after the full type name of the data it holds.
                Assert.True(File.Exists(Path.Combine(work, typeof(Справочник).FullName)));
                Assert.True(File.Exists(Path.Combine(work, typeof(Прайс).FullName)));
                // The visualizer hears which server is tried and how much of a response is read.
                Assert.Contains(v.Texts, t => t.Contains(server.Url));
                // A report with a total above one and current equal to total shows a response read
                // to its end.
                Assert.Contains(v.Progress, p => p[0] > 1 && p[1] == p[0]);
            }
        }

        [Fact]
        public void UnknownClientEndsInClientIdException()
        {
            using (var server = new StandInServer())
            {
                TestFolders.UseFreshConfig(server.Url);
                // 9999 is not a client in the server's data; the rest of the settings stay as
                // UseFreshConfig left them.
                Config.Instance.ClientID = "9999";
                ReferenceDataController.Instance.Load();
                using (IServiceFactory factory = new WebServiceFactory())
                    Assert.Throws<ClientIDExeption>(() => ReferenceDataController.Instance.Update(new TestVisualizer(), factory));
            }
        }

        [Fact]
        public void ServerChoiceFallsBackToTmpServerThenFails()
        {
            using (var server = new StandInServer())
            {
                // The only listed server is dead, so the factory has to fall back to TmpServer.
                TestFolders.UseFreshConfig(DeadUrl());
                Config.Instance.TmpServer = server.Url;
                using (IServiceFactory factory = new WebServiceFactory())
                {
                    // Several proxies are open at once and each stays usable after another is disposed.
                    DranonexWS first = factory.GetService();
                    DranonexWS second = factory.GetService();
                    // Each GetService call returns a new proxy, and disposing one must not break
                    // the other.
                    Assert.NotSame(first, second);
                    Assert.Equal(server.Url, first.Url);
                    first.Dispose();
                    Assert.Equal("Аптека №1", second.Инициалицазия(IdentityFactory.GetIdentity()));
                }
            }
            // UseFreshConfig resets TmpServer to an empty string, so with the only listed server
            // dead no server is found.
            TestFolders.UseFreshConfig(DeadUrl());
            PriceDataController.Instance.Load();
            using (IServiceFactory factory = new WebServiceFactory())
                Assert.Throws<NotFoundServerException>(() => PriceDataController.Instance.Update(new TestVisualizer(), factory));
        }
    }
}
