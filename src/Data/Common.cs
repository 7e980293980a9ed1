using System.Collections.Generic;
using System.Data;
using System.Xml;

namespace MivaTia.PrimeHandle.Data
{
    /// <summary>
    /// Field access shared by the record wrappers. A record is an XML document whose root element
    /// carries a primeID attribute; its elements may stand in a default namespace or in none, so
    /// elements are matched by local name.
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// Collection folders by the first letter of a catalog record's PrIMe ID.
        /// </summary>
        private static Dictionary<char, string> collections = new Dictionary<char, string>()
        {
            { 'r', "reactions" },
            { 'b', "bibliography" },
            { 's', "species" }
        };

        /// <summary>
        /// Returns the nodes at a '/'-separated path below the root, e.g. "chemicalIdentifier/name";
        /// the last step may be an attribute, e.g. "reactants/speciesLink/@primeID".
        /// </summary>
        public static XmlNodeList GetField(XmlDocument xmldoc, string path)
        {
            string[] steps = path.Split('/');
            for (int i = 0; i < steps.Length; i++)
            {
                if (!steps[i].StartsWith("@"))
                    steps[i] = "*[local-name()='" + steps[i] + "']";
            }
            return xmldoc.DocumentElement.SelectNodes(string.Join("/", steps));
        }

        /// <summary>
        /// Returns the root's primeID attribute, or null where there is none.
        /// </summary>
        public static string GetPrimeID(XmlDocument xmldoc)
        {
            XmlAttribute xa = xmldoc.DocumentElement.Attributes["primeID"];
            return xa == null ? null : xa.Value;
        }

        /// <summary>
        /// Returns the preferredKey element's text, or "" where there is none.
        /// </summary>
        public static string GetPreferredKey(XmlDocument xmldoc)
        {
            XmlNodeList xl = GetField(xmldoc, "preferredKey");
            return xl.Count == 0 ? "" : xl.Item(0).InnerText;
        }

        /// <summary>
        /// Returns the texts of the additionalDataItem elements, an empty array where there are none.
        /// </summary>
        public static string[] GetAdditionalDataItems(XmlDocument xmldoc)
        {
            XmlNodeList xl = GetField(xmldoc, "additionalDataItem");
            string[] items = new string[xl.Count];
            for (int i = 0; i < xl.Count; i++)
            {
                items[i] = xl.Item(i).InnerText;
            }
            return items;
        }

        /// <summary>
        /// Returns a DataTable with 2 columns, primeID and key, with a row per bibliographyLink.
        /// </summary>
        public static DataTable GetBibliography(XmlDocument xmldoc)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("primeID");
            dt.Columns.Add("key");
            XmlNodeList xl = GetField(xmldoc, "bibliographyLink");
            DataRow dr;
            XmlAttribute att;
            foreach (XmlNode xn in xl)
            {
                dr = dt.NewRow();
                att = xn.Attributes["primeID"];
                if (att != null) dr["primeID"] = att.Value;
                att = xn.Attributes["preferredKey"];
                if (att != null) dr["key"] = att.Value;
                dt.Rows.Add(dr);
            }
            return dt;
        }

        /// <summary>
        /// Returns the first element of the given name below the node, or null.
        /// </summary>
        public static XmlNode SelectSingleNode(XmlNode node, string name)
        {
            return node.SelectSingleNode(".//*[local-name()='" + name + "']");
        }

        /// <summary>
        /// Returns the path of the catalog record with the given PrIMe ID, e.g. s00000001 gives
        /// depository/species/catalog/s00000001.xml.
        /// </summary>
        public static string PrimeID2path(string primeID)
        {
            return "depository/" + collections[primeID[0]] + "/catalog/" + primeID + ".xml";
        }
    }
}
