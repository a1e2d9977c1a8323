/*
 * Helpers for the web service types: wrapping bill rows for display and building proxy and service
 * credentials from Config.Instance.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using InternetOrder.ru.lannovan_omsk.server1c;

namespace InternetOrder
{
    public static class WebServiceClassesExtensions
    {
        public static IList<IRegisterCertificatesView> GetRows(this ДанныеНакладной item)
        {
            if (item.СтрокиДокумента != null)
            {
                // Each row is wrapped in a RegisterCertificatesView and the list is returned as a
                // SortableBindingList; a bill without rows yields null, not an empty list.
                return new SortableBindingList<IRegisterCertificatesView>(item.СтрокиДокумента.Select(bl => new RegisterCertificatesView(bl)).Cast<IRegisterCertificatesView>().ToList());
            }
            return null;
        }

        public static IWebProxy GetProxyObject()
        {
            // The address is built from ProxyAddress and ProxyPort; the true argument makes local
            // addresses bypass the proxy, and credentials are set only when UseAutorizationProxy
            // is on.
            var wp = new WebProxy("http://{0}:{1}".FormatStr(Config.Instance.ProxyAddress, Config.Instance.ProxyPort), true);
            if (Config.Instance.UseAutorizationProxy)
                wp.Credentials = new NetworkCredential(Config.Instance.ProxyUser, Config.Instance.ProxyPassword);
            return wp;
        }

        public static ICredentials GetCredentials()
        {
            return new NetworkCredential(Config.Instance.ServiceUser, Config.Instance.ServicePassword);
        }
    }
}
