using System.Net;
using System.Xml;

namespace MivaTia.PrimeHandle
{
    /// <summary>
    /// The one class through which callers reach the depository web service. Every call returns
    /// the service's ResultStruct as it came; callers check status == SUCCESS before casting result.
    /// </summary>
    public class PrimeConnection
    {
        /// <summary>
        /// Client of the depository web service; its Url comes from the setting
        /// PrimeWebDavClient_PrimeHandle_PrimeHandle.
        /// </summary>
        private PrimeHandle.PrimeHandle service;

        public PrimeConnection(string user, string pass)
        {
            service = new PrimeHandle.PrimeHandle();
            service.Credentials = new NetworkCredential(user, pass);
        }

        /// <summary>
        /// Searches a collection such as "depository/species/catalog/", SHALLOW or DEEP. On success
        /// result is a string array of record paths.
        /// </summary>
        public ResultStruct Search(string collection, string query, string depth)
        {
            return service.Search(collection, query, depth);
        }

        /// <summary>
        /// On success result is the record's one-line summary.
        /// </summary>
        public ResultStruct GetDetails(string path)
        {
            return service.GetDetails(path);
        }

        /// <summary>
        /// On success result is the record's XML text.
        /// </summary>
        public ResultStruct GetXml(string path)
        {
            return service.GetXml(path);
        }

        /// <summary>
        /// On success result is a string array of searchable columns, "&lt;collection&gt;_&lt;field&gt; &lt;type&gt;".
        /// </summary>
        public ResultStruct GetPropertyNames()
        {
            return service.GetPropertyNames();
        }

        /// <summary>
        /// Like GetXml, but on success result is the parsed XmlDocument.
        /// </summary>
        public ResultStruct Load(string path)
        {
            ResultStruct rs = GetXml(path);
            if (rs.status == ResultStruct.SUCCESS)
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.LoadXml((string)rs.result);
                rs.result = xmldoc;
            }
            return rs;
        }
    }
}
