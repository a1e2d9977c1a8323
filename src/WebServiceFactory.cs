using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using InternetOrder.ru.lannovan_omsk.server1c;

namespace InternetOrder
{
    /// <summary>
    /// Makes the proxies of the distributor's server: each GetService gives a new proxy on the
    /// first server of Config.ServersList that answers, else on Config.TmpServer. The server found
    /// is kept for the factory's later proxies.
    /// </summary>
    public class WebServiceFactory : IServiceFactory
    {
        /// <summary>
        /// How long a server may take to answer the check, in milliseconds.
        /// </summary>
        private const int CheckTimeout = 5000;

        private IProgressVisualizer _visualizer;
        private string _url;

        public DranonexWS GetService()
        {
            var service = new DranonexWS();
            service.Url = _url ?? (_url = FindServer());
            service.EnableDecompression = Config.Instance.GZipEnable;
            if (Config.Instance.UseProxy)
            {
                service.Proxy = WebServiceClassesExtensions.GetProxyObject();
                service.Credentials = WebServiceClassesExtensions.GetCredentials();
            }
            // The visualizer is read when progress comes, so it may be set after GetService.
            service.ProgressDelegate += (s, e) =>
            {
                var visualizer = _visualizer;
                if (visualizer != null)
                    visualizer.ReportProgress((int)e.TotalSize, e.ProcessedSize);
            };
            return service;
        }

        public void SetVisualisation(IProgressVisualizer visualizer)
        {
            _visualizer = visualizer;
        }

        public void Dispose()
        {
            _visualizer = null;
        }

        private string FindServer()
        {
            var servers = new List<string>(Config.Instance.ServersList ?? new List<string>());
            servers.Add(Config.Instance.TmpServer);
            foreach (var url in servers.Where(s => !string.IsNullOrEmpty(s)))
            {
                if (_visualizer != null)
                    _visualizer.SetProgressText(StringUtils.FormatStr("Соединение с сервером {0}", url));
                if (Answers(url))
                    return url;
            }
            throw new NotFoundServerException();
        }

        /// <summary>
        /// Any HTTP answer, an error status included, means the server is up.
        /// </summary>
        private static bool Answers(string url)
        {
            try
            {
                var request = WebRequest.Create(url);
                request.Timeout = CheckTimeout;
                if (Config.Instance.UseProxy)
                {
                    request.Proxy = WebServiceClassesExtensions.GetProxyObject();
                    request.Credentials = WebServiceClassesExtensions.GetCredentials();
                }
                request.GetResponse().Close();
                return true;
            }
            catch (WebException ex)
            {
                if (ex.Response == null)
                    return false;
                ex.Response.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
