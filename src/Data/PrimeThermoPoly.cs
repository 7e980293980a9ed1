using System;
using System.Xml;
using System.Data;

namespace MivaTia.PrimeHandle.Data
{
    /// <summary>
    /// Class for handling a thermodynamic entry from the PrIMe DEPository.
    /// </summary>
    public class PrimeThermoPoly
    {
        /// <summary>
        /// Null until set; every getter reads through Document.
        /// </summary>
        XmlDocument _document;

        public PrimeThermoPoly()
        {
            _document = null;
        }

        public PrimeThermoPoly(XmlDocument xmldoc)
        {
            _document = xmldoc;
        }

        public XmlDocument Document
        {
            get { return _document; }
            set { _document = value; }
        }

        /// <summary>
        /// Returns the PrIMe ID of the thermodynamic data
        /// </summary>
        /// <returns></returns>
        public string GetPrimeID()
        {
            return Common.GetPrimeID(Document);
        }

        /// <summary>
        /// Returns the preferred key of the thermodynamic data
        /// </summary>
        /// <returns></returns>
        public string GetPreferredKey()
        {
            return Common.GetPreferredKey(Document);
        }

        /// <summary>
        /// Returns a string array with all additional data items of the thermodynamic data (should usually contain just a label string identifying an assigned label)
        /// </summary>
        /// <returns></returns>
        public string[] GetAdditionalDataItems()
        {
            return Common.GetAdditionalDataItems(Document);
        }

        /// <summary>
        /// Returns a DataTable with all documents referenced in the thermodynamic data bibliography field: the primeID and preferredKey of the documents are given in separate columns
        /// </summary>
        /// <returns></returns>
        public DataTable GetBibliography()
        {
            return Common.GetBibliography(Document);
        }

        /// <summary>
        /// Returns a DataTable with the PrIMe-ID and preferred key of the species for which the polynomial is defined
        /// </summary>
        /// <returns></returns>
        public DataTable GetSpecies()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("primeID");
            dt.Columns.Add("key");
            // One row per speciesLink in document order; an absent attribute leaves the cell
            // DBNull.
            XmlNodeList xl = Common.GetField(Document, "speciesLink");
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
        /// Produces "&lt;species key&gt;" or "&lt;species key&gt; - &lt;preferredKey&gt;",
        /// optionally prefixed for the recommended entry, then " - " and the bibliography keys.
        /// </summary>
        public override string ToString()
        {
            string s = string.Empty;
            string preferredKey = GetPreferredKey();
            string key = "";

            DataTable bib = GetSpecies();
            // With several species links, only the last one's key is used.
            for (int i = 0; i < bib.Rows.Count; i++)
            {
                key = bib.Rows[i]["key"].ToString();
            }
            if (GetPrimeID() == "thp00000000") s += "PrIMe-recommended thermodynamic polynomial for ";
            // Unlike the reaction rate, the species key is always printed and the preferred key is
            // appended after it.
            if (preferredKey == "") s += key;
            else s += key + " - " + preferredKey;

            bib = GetBibliography();
            if (bib.Rows.Count > 0) s += " - ";
            for (int i = 0; i < bib.Rows.Count; i++)
            {
                s += bib.Rows[i]["key"].ToString() + "; ";
            }
            // Trims every trailing ';' and ' ' character, not just one final separator.
            s = s.TrimEnd("; ".ToCharArray());
            return s;
        }
    }
}
