/*
 * Supplies tests with XmlDocuments, either from sample files under stubs/data/depository or from
 * inline XML strings.
 */
using System;
using System.IO;
using System.Xml;

namespace MivaTia.PrimeHandle.Tests
{
    /// <summary>
    /// The sample records that the service stand-in serves, in stubs/data.
    /// </summary>
    static class Records
    {
        public static string Folder
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                while (!Directory.Exists(Path.Combine(dir, "stubs", "data"))) dir = Path.GetDirectoryName(dir.TrimEnd('/', '\\'));
                return Path.Combine(dir, "stubs", "data");
            }
        }

        public static XmlDocument Load(string path)
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(Path.Combine(Folder, "depository", path));
            return xmldoc;
        }

        public static XmlDocument Parse(string xml)
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.LoadXml(xml);
            return xmldoc;
        }
    }
}
