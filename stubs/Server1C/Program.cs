// Stands in for the distributor's 1C web service: a small SOAP server on 127.0.0.1 that answers
// the envelopes of the program's proxy (DranonexWS) from its own data (data.xml) and state.
//   mono Server1C.exe <port> <stateFolder>
// POST /ws/...        SOAP 1.1, document/literal wrapped, namespace dranonex.lannovan-omsk.ru;
//                     the operation is the first element of the Body, see Service.cs.
// GET  /ws/...        a short text, so the program's server check sees an answer.
// GET  /updates/name  the file <stateFolder>/updates/name (the self-update manifest and packages).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Server1C
{
    /// <summary>
    /// Serves requests one at a time on the main thread. Handle routes each request by path and
    /// method, and a POST under /ws/ goes to Soap. Soap finds the public method of Service named by
    /// the Body's first element, then reads its arguments and writes its result with a pair of
    /// XmlSerializers built once per operation name and cached in _serializers. An exception thrown
    /// by an operation or by reading its request becomes a SOAP fault inside Soap. Any other
    /// exception from Handle is logged and gives status 500, and the response is closed either way
    /// so the loop goes on.
    /// </summary>
    static class Program
    {
        public const string Ns = "dranonex.lannovan-omsk.ru";
        private const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string XsiNs = "http://www.w3.org/2001/XMLSchema-instance";

        private static readonly Dictionary<string, XmlSerializer[]> _serializers = new Dictionary<string, XmlSerializer[]>();

        static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: mono Server1C.exe <port> <stateFolder>");
                return 1;
            }
            string state = Path.GetFullPath(args[1]);
            Directory.CreateDirectory(Path.Combine(state, "updates"));
            var service = new Service(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.xml"), state);
            var listener = new HttpListener();
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", args[0]));
            listener.Start();
            Console.WriteLine("Server1C: http://127.0.0.1:{0}/ws/orders.1cws, state in {1}", args[0], state);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Handle(context, service, state);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    context.Response.StatusCode = 500;
                }
                context.Response.Close();
            }
        }

        private static void Handle(HttpListenerContext context, Service service, string state)
        {
            string path = context.Request.Url.AbsolutePath;
            HttpListenerResponse response = context.Response;
            if (path.StartsWith("/ws/") && context.Request.HttpMethod == "POST")
            {
                byte[] answer = Soap(context.Request.InputStream, service, out int status);
                response.StatusCode = status;
                response.ContentType = "text/xml; charset=utf-8";
                Send(response, answer);
            }
            else if (path.StartsWith("/ws/"))
            {
                response.ContentType = "text/plain; charset=utf-8";
                Send(response, Encoding.UTF8.GetBytes("Server1C: stand-in of the distributor's 1C web service\n"));
            }
            else if (path.StartsWith("/updates/") && File.Exists(Path.Combine(state, "updates", Path.GetFileName(path))))
            {
                Send(response, File.ReadAllBytes(Path.Combine(state, "updates", Path.GetFileName(path))));
            }
            else
            {
                response.StatusCode = 404;
            }
        }

        private static void Send(HttpListenerResponse response, byte[] body)
        {
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
        }

        /// <summary>
        /// Reads the operation's parameters, calls it and writes its result, or a fault with the
        /// message of what it threw (e.g. "1C:666 ...") and status 500.
        /// </summary>
        private static byte[] Soap(Stream input, Service service, out int status)
        {
            var output = new MemoryStream();
            using (XmlWriter writer = XmlWriter.Create(output, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                writer.WriteStartElement("soap", "Envelope", SoapNs);
                writer.WriteAttributeString("xmlns", "xsi", null, XsiNs);
                writer.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");
                writer.WriteStartElement("Body", SoapNs);
                status = 200;
                try
                {
                    XmlReader reader = XmlReader.Create(input);
                    reader.ReadToFollowing("Body", SoapNs);
                    reader.Read();
                    reader.MoveToContent();
                    MethodInfo method = typeof(Service).GetMethod(reader.LocalName);
                    if (method == null || method.DeclaringType != typeof(Service))
                        throw new InvalidOperationException("Неизвестная операция " + reader.LocalName);
                    XmlSerializer[] serializers = Serializers(method);
                    var args = (object[])serializers[0].Deserialize(reader);
                    Console.WriteLine("{0:HH:mm:ss} {1}", DateTime.Now, method.Name);
                    object result;
                    try
                    {
                        result = method.Invoke(service, args);
                    }
                    catch (TargetInvocationException ex)
                    {
                        throw ex.InnerException;
                    }
                    serializers[1].Serialize(writer, method.ReturnType == typeof(void) ? new object[0] : new[] { result });
                }
                catch (Exception ex)
                {
                    Console.WriteLine("fault: {0}", ex.Message);
                    status = 500;
                    writer.WriteStartElement("Fault", SoapNs);
                    writer.WriteElementString("faultcode", "soap:Server");
                    writer.WriteElementString("faultstring", ex.Message);
                    writer.WriteElementString("detail", "");
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            return output.ToArray();
        }

        /// <summary>
        /// The request (the parameters by name) and response ("return") of an operation, mapped
        /// as the proxy's document/literal wrapped messages.
        /// </summary>
        private static XmlSerializer[] Serializers(MethodInfo method)
        {
            if (!_serializers.TryGetValue(method.Name, out XmlSerializer[] result))
            {
                var importer = new XmlReflectionImporter(Ns);
                XmlReflectionMember[] parameters = method.GetParameters()
                    .Select(p => new XmlReflectionMember { MemberName = p.Name, MemberType = p.ParameterType }).ToArray();
                XmlReflectionMember[] answer = method.ReturnType == typeof(void)
                    ? new XmlReflectionMember[0]
                    : new[] { new XmlReflectionMember { MemberName = "return", MemberType = method.ReturnType } };
                result = XmlSerializer.FromMappings(new XmlMapping[]
                {
                    importer.ImportMembersMapping(method.Name, Ns, parameters, true),
                    importer.ImportMembersMapping(method.Name + "Response", Ns, answer, true)
                });
                _serializers[method.Name] = result;
            }
            return result;
        }
    }
}
