/*
 * Tests news download, self-update and log upload against a StandInServer process, with each test
 * first resetting Config through TestFolders.UseFreshConfig. ServeManifest writes an update
 * manifest and a package file into the server's state folder, which the server hands out over
 * HTTP, and points Config.RemoteManifest at them. ReloadNews clears NewsController's private
 * initialized flag by reflection so the singleton initializes again, letting a test check what was
 * stored rather than what is in memory. The tests share the Config, DataStorage and controller
 * singletons, so they depend on running one at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace InternetOrder.Tests
{
    /// <summary>
    /// News, self-update and the daily upload of the log files.
    /// </summary>
    public class NewsUpdateTests
    {
        /// <summary>
        /// Calling this again overwrites both files, so one test can switch the offered version
        /// between checks. The package URL need not name the file written here, which lets a test
        /// offer a package the server cannot deliver.
        /// </summary>
        private static void ServeManifest(StandInServer server, string version, string packageUrl)
        {
            // CreateDirectory returns the existing folder on later calls, so repeated calls reuse
            // it.
            string updates = Directory.CreateDirectory(Path.Combine(server.StateFolder, "updates")).FullName;
            var manifest = new Manifest { Version = version, Data = DateTime.Now };
            manifest.Packages.Add(new Package { Name = "InternetOrder", Version = version, Url = packageUrl });
            using (var writer = new StreamWriter(Path.Combine(updates, "Manifest.xml")))
                new System.Xml.Serialization.XmlSerializer(typeof(Manifest)).Serialize(writer, manifest);
            // The package body is plain text and not a program, so any attempt to start it fails.
            File.WriteAllText(Path.Combine(updates, "setup.exe"), "package");
            // Points the program at the folder that holds Manifest.xml and setup.exe.
            Config.Instance.RemoteManifest = server.Root + "updates/";
        }

        private static NewsController ReloadNews()
        {
            // Clearing _initialized makes the singleton initialize again, as in a new process,
            // instead of keeping what an earlier load or test left in it.
            typeof(NewsController).GetField("_initialized", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(NewsController.Instance, false);
            return NewsController.Instance;
        }

        [Fact]
        public void NewsAreReceivedStoredAndOldOnesDropped()
        {
            using (var server = new StandInServer())
            {
                TestFolders.UseFreshConfig(server.Url);
                // With three months kept, the item 91 days old is expected to be dropped and the
                // one 89 days old kept.
                Config.Instance.ArchiveNewsMonthCount = 3;
                // A LastRequest of DateTime.MinValue makes every item on the server newer than the
                // last request.
                DataStorage.Instance.Save(new NewsMainfest
                    {
                        LastRequest = DateTime.MinValue,
                        News = new List<NewsInfo>
                            {
                                new NewsInfo { Number = "old", FileName = "old.mht", Title = "91 день", Date = DateTime.Now.AddDays(-91) },
                                new NewsInfo { Number = "kept", FileName = "kept.mht", Title = "89 дней", Date = DateTime.Now.AddDays(-89) }
                            }
                    });
                NewsController news = ReloadNews();
                int shown = news.ReceiveNews(new TestVisualizer(), new WebServiceFactory());

                // The stand-in's two items (data.xml) are both new: both are counted.
                Assert.Equal(2, shown);
                // The two received items come first, then the kept stored one; "old" must be gone
                // after the reload from storage.
                Assert.Equal(new[] { "Новинки ассортимента", "Изменение графика доставки", "89 дней" }, ReloadNews().DataSource.Select(n => n.Title));
                byte[] served = File.ReadAllBytes(Path.Combine(TestFolders.RepositoryRoot, "stubs", "Server1C", "news1.mht"));
                // The second received item's stored content must match, byte for byte, the
                // news1.mht file the server serves.
                Assert.Equal(served, File.ReadAllBytes(NewsController.Instance.DataSource[1].LinkToContent));
                // Asked again, the stand-in has nothing newer than the last request.
                Assert.Equal(0, NewsController.Instance.ReceiveNews(new TestVisualizer(), new WebServiceFactory()));
            }
        }

        [Fact]
        public void UpdateIsOfferedForAHigherVersionAndItsPackageDownloaded()
        {
            using (var server = new StandInServer())
            {
                string work = TestFolders.UseFreshConfig(server.Url);
                // The manifest version is compared with the version of the assembly that holds
                // UpdateContoller, so serving that same version must offer nothing.
                string current = Assembly.GetAssembly(typeof(UpdateContoller)).GetName().Version.ToString();
                ServeManifest(server, current, server.Root + "updates/setup.exe");
                Assert.False(UpdateContoller.Instance.UpdateAvaliable());
                Assert.False(UpdateContoller.Instance.UpdateApplication(new TestVisualizer()));
                // A package that fails to download is neither listed nor started.
                ServeManifest(server, "99.0.0.0", server.Root + "updates/missing.exe");
                Assert.False(UpdateContoller.Instance.UpdateApplication(new TestVisualizer()));
                // UpdateList.xml in the work folder is not written when the download fails.
                Assert.False(File.Exists(Path.Combine(work, "UpdateList.xml")));

                ServeManifest(server, "99.0.0.0", server.Root + "updates/setup.exe");
                Assert.True(UpdateContoller.Instance.UpdateAvaliable());
                // This package is no program: its start fails, so the sync goes on (false).
                Assert.False(UpdateContoller.Instance.UpdateApplication(new TestVisualizer()));
                // The downloaded package lands in the work folder as upd*.exe, and Assert.Single
                // also shows that the failed download left no file behind.
                string package = Assert.Single(Directory.GetFiles(work, "upd*.exe"));
                Assert.Equal("package", File.ReadAllText(package));
            }
        }

        [Fact]
        public void LogFilesReachTheServer()
        {
            using (var server = new StandInServer())
            {
                TestFolders.UseFreshConfig(server.Url);
                // The uploader reads the log folder under Application.StartupPath, not the work
                // folder.
                string log = Directory.CreateDirectory(Path.Combine(Application.StartupPath, "log")).FullName;
                // A rotated log of an earlier day, which must arrive unchanged.
                File.WriteAllText(Path.Combine(log, "InternetOrder.log.20240101"), "old day");
                // The current log stays open for writing, as log4net keeps it.
                using (var current = new FileStream(Path.Combine(log, "InternetOrder.log"), FileMode.Create, FileAccess.Write, FileShare.Read))
                {
                    // Flushed so the bytes are on disk while the handle stays open; FileShare.Read
                    // lets the uploader read the file but not open it for writing.
                    current.Write(new byte[] { 1, 2, 3 }, 0, 3);
                    current.Flush();
                    // No visualizer is given: null.
                    FileController.Instance.UploadFiles(null, new WebServiceFactory());
                }
                // The server stores uploads under files/<client id>, and 1001 is the ID that
                // UseFreshConfig sets.
                string stored = Path.Combine(server.StateFolder, "files", "1001");
                Assert.Equal("old day", File.ReadAllText(Path.Combine(stored, "InternetOrder.log.20240101")));
                Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(stored, "InternetOrder.log")));
            }
        }
    }
}
