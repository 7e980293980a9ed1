using System;
using System.Xml;
using System.Data;

namespace MivaTia.PrimeHandle.Data
{
    /// <summary>
    /// Class for handling a reaction rate from the PrIMe DEPository.
    /// </summary>
    public class PrimeReactionRate
    {
        /// <summary>
        /// Null until a document is supplied by the constructor or the Document setter; every
        /// getter reads through Document.
        /// </summary>
        XmlDocument _document;

        public PrimeReactionRate()
        {
            _document = null;
        }

        public PrimeReactionRate(XmlDocument xmldoc)
        {
            _document = xmldoc;
        }

        public XmlDocument Document 
        { 
            get { return _document; }
            set { _document = value; }
        }

        /// <summary>
        /// Returns the PrIMe ID of the reaction rate
        /// </summary>
        /// <returns></returns>
        public string GetPrimeID()
        {
            return Common.GetPrimeID(Document);
        }

        /// <summary>
        /// Returns the preferred key of the reaction rate
        /// </summary>
        /// <returns></returns>
        public string GetPreferredKey()
        {
            return Common.GetPreferredKey(Document);
        }

        /// <summary>
        /// Returns a string array with all additional data items of the reaction rate (should usually contain just a label string identifying an assigned label)
        /// </summary>
        /// <returns></returns>
        public string[] GetAdditionalDataItems()
        {
            return Common.GetAdditionalDataItems(Document);
        }

        /// <summary>
        /// Returns a DataTable with all documents referenced in the reaction rates bibliography field: the primeID and preferredKey of the documents are given in separate columns
        /// </summary>
        /// <returns></returns>
        public DataTable GetBibliography()
        {
            return Common.GetBibliography(Document);
        }

        /// <summary>
        /// Returns a DataTable with the PrIMe ID and preferred key of the reaction for which the rate is defined
        /// </summary>
        /// <returns></returns>
        public DataTable GetReaction()
        {
            // Both columns always exist; a missing attribute leaves that cell DBNull, which
            // ToString() turns into an empty string.
            DataTable dt = new DataTable();
            dt.Columns.Add("primeID");
            dt.Columns.Add("key");
            // One row per reactionLink element, in document order; no links gives an empty table,
            // not null.
            XmlNodeList xl = Common.GetField(Document, "reactionLink");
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
        /// Produces "&lt;key&gt;" or "PrIMe-recommended rate for reaction &lt;key&gt;", then " -- "
        /// and the bibliography keys joined by "; ".
        /// </summary>
        public override string ToString()
        {
            string s = string.Empty;
            string preferredKey = GetPreferredKey();
            string key = "";

            DataTable bib = GetReaction();
             // Only the key of the last reaction link is kept when there are several.
             for (int i = 0; i < bib.Rows.Count; i++)
            {
                key = bib.Rows[i]["key"].ToString();
            }
            if (GetPrimeID() == "rk00000000") s += "PrIMe-recommended rate for reaction ";
            // The reaction link's key is used only when the rate has no preferred key of its own.
            if (preferredKey == "") s += key;
            else s += preferredKey;

            bib = GetBibliography();
            if (bib.Rows.Count > 0) s += " -- ";
            for (int i = 0; i < bib.Rows.Count; i++)
            {
                s += bib.Rows[i]["key"].ToString() + "; ";
            }
            // TrimEnd removes any trailing run of ';' and ' ' characters, so a key ending in
            // either is shortened too.
            s = s.TrimEnd("; ".ToCharArray());
            return s;
        }

    }
}
