using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

// The program keeps its state in singletons (Config, the controllers): tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace InternetOrder.Tests
{
    /// <summary>
    /// Starts the stand-in of the distributor's server (stubs/Server1C) on a free port of
    /// 127.0.0.1, with a state folder of its own, the same way the README starts it.
    /// </summary>
    public sealed class StandInServer : IDisposable
    {
        private readonly Process _process;

        public StandInServer()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            StateFolder = TestFolders.NewFolder("server");
            string exe = Path.Combine(TestFolders.RepositoryRoot, "stubs", "Server1C", "bin", "Debug", "net48", "Server1C.exe");
            _process = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" {1} \"{2}\"", exe, Port, StateFolder))
                                         {
                                             UseShellExecute = false,
                                             RedirectStandardOutput = true,
                                             RedirectStandardError = true
                                         });
            _process.OutputDataReceived += (s, e) => { };
            var errors = new System.Text.StringBuilder();
            _process.ErrorDataReceived += (s, e) => { lock (errors) errors.AppendLine(e.Data); };
            _process.BeginOutputReadLine();
            _process.BeginErrorReadLine();
            for (int i = 0; i < 200 && !_process.HasExited; i++)
            {
                try
                {
                    using (var client = new TcpClient())
                    {
                        client.Connect(IPAddress.Loopback, Port);
                        return;
                    }
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            Dispose();
            lock (errors) throw new InvalidOperationException("The stand-in server did not start: " + errors);
        }

        public int Port { get; private set; }

        public string StateFolder { get; private set; }

        /// <summary>
        /// http://127.0.0.1:port/ : the stand-in also serves plain files (update manifest) here.
        /// </summary>
        public string Root
        {
            get { return string.Format("http://127.0.0.1:{0}/", Port); }
        }

        /// <summary>
        /// The SOAP endpoint.
        /// </summary>
        public string Url
        {
            get { return Root + "ws/orders.1cws"; }
        }

        public void Dispose()
        {
            try
            {
                if (!_process.HasExited) _process.Kill();
            }
            catch (InvalidOperationException)
            {
            }
        }
    }

    /// <summary>
    /// The progress window of a job, recording what it is told.
    /// </summary>
    public class TestVisualizer : IProgressVisualizer
    {
        public readonly List<string> Texts = new List<string>();
        public readonly List<int[]> Progress = new List<int[]>();
        public bool CancelReqested { get { return false; } }
        public void SetProgressText(string text) { Texts.Add(text); }
        public void ReportProgress(int total, int current) { Progress.Add(new[] { total, current }); }
        public void SetAmountProcessingData(int count) { }
        public void Complete() { }
    }

    public static class TestFolders
    {
        public static string RepositoryRoot
        {
            get
            {
                // CodeBase, not Location: the runner may run a shadow copy of the tests.
                string dir = Path.GetDirectoryName(new Uri(typeof(TestFolders).Assembly.CodeBase).LocalPath);
                return Path.GetFullPath(Path.Combine(dir, "..", "..", "..", "..", ".."));
            }
        }

        public static string NewFolder(string name)
        {
            string path = Path.Combine(Path.GetTempPath(), "io-tests", name + "-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// Points the program's settings at the server (or at nothing) and at fresh folders, as a
        /// config.xml of the README does: client 1001 of the stand-in's data.
        /// </summary>
        public static string UseFreshConfig(string serverUrl)
        {
            string work = NewFolder("work");
            Config config = Config.Instance;
            config.ClientID = "1001";
            config.ServersList = new List<string>();
            if (serverUrl != null) config.ServersList.Add(serverUrl);
            config.TmpServer = "";
            config.EnableWorkFolder = true;
            config.WorkFolder = work;
            config.PathSendFiles = Directory.CreateDirectory(Path.Combine(work, "outbox")).FullName;
            config.PathReceiveFiles = Directory.CreateDirectory(Path.Combine(work, "inbox")).FullName;
            config.TextPricePath = Path.Combine(config.PathReceiveFiles, "price_m.txt");
            config.PathToCLO = Path.Combine(work, "quanorio.clo");
            config.EnableStartFile = false;
            return work;
        }
    }
}
