// Stand-in for the depository's SOAP web service, which can't be had here. It serves a folder of
// records over HTTP, by default on 127.0.0.1, and answers the SOAP 1.1 document/literal calls
// that the client class in src/PrimeHandle/HandleService.cs sends.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using MivaTia.PrimeHandle;

namespace DepositoryStub
{
    public class Program
    {
        const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
        const string ServiceNamespace = "http://tempuri.org/";

        static Dictionary<string, XmlSerializer> serializers = new Dictionary<string, XmlSerializer>();

        /// <summary>
        /// Usage: DepositoryStub.exe [folder] [url]; by default stubs/data on
        /// http://127.0.0.1:8731/PrimeHandle.asmx.
        /// </summary>
        public static void Main(string[] args)
        {
            string folder = args.Length > 0 ? args[0] : "stubs/data";
            string url = args.Length > 1 ? args[1] : "http://127.0.0.1:8731/PrimeHandle.asmx";
            Start(folder, url);
            Console.WriteLine("Depository stand-in serving " + folder + " on " + url);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Starts answering calls to the url's host and port on a background thread.
        /// </summary>
        public static HttpListener Start(string folder, string url)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(new Uri(url).GetLeftPart(UriPartial.Authority) + "/");
            listener.Start();
            Depository depository = new Depository(folder);
            Thread thread = new Thread(() => Serve(listener, depository));
            thread.IsBackground = true;
            thread.Start();
            return listener;
        }

        static void Serve(HttpListener listener, Depository depository)
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Answer(context, depository);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                    // A failed call gets a bare 500 with an empty body here, unlike SOAP 1.1,
                    // which reports a fault as a soap:Fault element in the body.
                    context.Response.StatusCode = 500;
                }
                context.Response.Close();
            }
        }

        /// <summary>
        /// Reads the call in the SOAP body, named by its element, with one child element per
        /// argument, and writes back &lt;method&gt;Response/&lt;method&gt;Result.
        /// </summary>
        static void Answer(HttpListenerContext context, Depository depository)
        {
            XmlDocument request = new XmlDocument();
            request.Load(context.Request.InputStream);
            XmlElement body = (XmlElement)request.DocumentElement.GetElementsByTagName("Body", SoapNamespace)[0];
            XmlElement call = (XmlElement)body.SelectSingleNode("*");
            ResultStruct rs;
            switch (call.LocalName)
            {
                case "Search":
                    rs = depository.Search(Argument(call, "collection"), Argument(call, "query"), Argument(call, "depth"));
                    break;
                case "GetDetails":
                    rs = depository.GetDetails(Argument(call, "path"));
                    break;
                case "GetXml":
                    rs = depository.GetXml(Argument(call, "path"));
                    break;
                case "GetPropertyNames":
                    rs = depository.GetPropertyNames();
                    break;
                default:
                    throw new NotSupportedException("No such web method: " + call.LocalName);
            }

            context.Response.ContentType = "text/xml; charset=utf-8";
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = new UTF8Encoding(false);
            using (XmlWriter writer = XmlWriter.Create(context.Response.OutputStream, settings))
            {
                writer.WriteStartElement("soap", "Envelope", SoapNamespace);
                writer.WriteStartElement("soap", "Body", SoapNamespace);
                writer.WriteStartElement(call.LocalName + "Response", ServiceNamespace);
                Serializer(call.LocalName + "Result").Serialize(writer, rs);
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }

        static string Argument(XmlElement call, string name)
        {
            XmlNode node = call.SelectSingleNode("*[local-name()='" + name + "']");
            return node == null ? null : node.InnerText;
        }

        static XmlSerializer Serializer(string root)
        {
            if (!serializers.ContainsKey(root))
            {
                XmlRootAttribute rootAttribute = new XmlRootAttribute(root);
                rootAttribute.Namespace = ServiceNamespace;
                serializers[root] = new XmlSerializer(typeof(ResultStruct), null, new Type[] { typeof(string[]) }, rootAttribute, ServiceNamespace);
            }
            return serializers[root];
        }
    }
}
