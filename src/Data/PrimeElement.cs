using System.Xml;
using System.Data;

namespace MivaTia.PrimeHandle.Data
{
    /// <summary>
    /// Class for handling an element entry from the PrIMe DEPository.
    /// </summary>
    public class PrimeElement
    {
        /// <summary>
        /// Null until set; the getters read the element fields through Document.
        /// </summary>
        XmlDocument _document;

        public PrimeElement()
        {
            _document = null;
        }

        public PrimeElement(XmlDocument xmldoc)
        {
            _document = xmldoc;
        }

        public XmlDocument Document
        {
            get { return _document; }
            set { _document = value; }
        }

        /// <summary>
        /// Returns the PrIMe ID of the element
        /// </summary>
        /// <returns></returns>
        public string GetPrimeID()
        {
            return Common.GetPrimeID(Document);
        }

        /// <summary>
        /// Returns the preferred key of the element
        /// </summary>
        /// <returns></returns>
        public string GetPreferredKey()
        {
            return Common.GetPreferredKey(Document);
        }

        /// <summary>
        /// Returns a string array with all additional data items of the element (should usually contain just a label string identifying an assigned label)
        /// </summary>
        /// <returns></returns>
        public string[] GetAdditionalDataItems()
        {
            return Common.GetAdditionalDataItems(Document);
        }

        /// <summary>
        /// Returns the element number of the element
        /// </summary>
        /// <returns></returns>
        public string GetElementNumber()
        {
            // When the field occurs more than once, the last occurrence wins; if it is absent the
            // result is an empty string.
            XmlNodeList xl = Common.GetField(Document, "elementNumber");
            string number = string.Empty;
            for (int i = 0; i < xl.Count; i++)
            {
                number = xl.Item(i).InnerText;
            }
            return number;
        }

        /// <summary>
        /// Returns the element name of the element
        /// </summary>
        /// <returns></returns>
        public string GetElementName()
        {
            XmlNodeList xl = Common.GetField(Document, "elementName");
            string name = string.Empty;
            for (int i = 0; i < xl.Count; i++)
            {
                name = xl.Item(i).InnerText;
            }
            return name;
        }

        /// <summary>
        /// Returns the atomic mass of the element
        /// </summary>
        /// <returns></returns>
        public string GetAtomicMass()
        {
            // Reads only the numericalValue child, so the result is the bare number as text, with
            // no unit or uncertainty.
            XmlNodeList xl = Common.GetField(Document, "relativeAtomicMass/numericalValue");
            string mass = string.Empty;
            for (int i = 0; i < xl.Count; i++)
            {
                mass = xl.Item(i).InnerText;
            }
            return mass;
        }

        /// <summary>
        /// Returns a DataTable with the PrIMe ID and preferred key of the reference element (only for isotopes of one element)
        /// </summary>
        /// <returns></returns>
        public DataTable ReferenceElement()
        {
            // An element with no referenceElement gives an empty table; missing attributes leave
            // DBNull cells.
            DataTable dt = new DataTable();
            dt.Columns.Add("primeID");
            dt.Columns.Add("key");
            XmlNodeList xl = Common.GetField(Document, "referenceElement");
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
        /// Example: "&lt;id&gt;, &lt;key&gt; (&lt;name&gt;; element number: &lt;n&gt;; relative
        /// atomic mass: &lt;m&gt;)". Absent fields print as empty strings, so the layout never
        /// changes.
        /// </summary>
        public override string ToString()
        {
            string s = string.Empty;
            s += GetPrimeID() + ", ";
            s += GetPreferredKey() + " (" + GetElementName() + "; element number: " + GetElementNumber() + "; relative atomic mass: " + GetAtomicMass() + ")";
            return s;
        }
    }
}
