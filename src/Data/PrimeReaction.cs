using System;
using System.Xml;
using System.Data;

namespace MivaTia.PrimeHandle.Data
{
    /// <summary>
    /// Class for handling a reaction from the PrIMe DEPository.
    /// </summary>
    public class PrimeReaction
    {
        /// <summary>
        /// Null until set; every getter reads through Document.
        /// </summary>
        XmlDocument _document;

        public PrimeReaction()
        {
            _document = null;
        }

        public PrimeReaction(XmlDocument xmldoc)
        {
            _document = xmldoc;
        }

        public XmlDocument Document
        {
            get { return _document; }
            set { _document = value; }
        }

        /// <summary>
        /// Returns the PrIMe ID of the reaction
        /// </summary>
        /// <returns></returns>
        public string GetPrimeID()
        {
            return Common.GetPrimeID(Document);
        }

        /// <summary>
        /// Returns the preferred key of the reaction
        /// </summary>
        /// <returns></returns>
        public string GetPreferredKey()
        {
            return Common.GetPreferredKey(Document);
        }

        /// <summary>
        /// Returns a string array with all additional data items of the reaction (should usually contain just a label string identifying an assigned label)
        /// </summary>
        /// <returns></returns>
        public string[] GetAdditionalDataItems()
        {
            return Common.GetAdditionalDataItems(Document);
        }

        /// <summary>
        /// Returns a DataTable with the species appearing as reactants in the reaction: the primeID and preferredKey of the species are given in separate columns. In the "nu" column reactants are given with negative values.
        /// </summary>
        /// <returns></returns>
        public DataTable GetReactants()
        {
            // The "nu" column holds the raw inner text of each speciesLink, so both reactants and
            // products come from reactants/speciesLink.
            DataTable dt = new DataTable();
            dt.Columns.Add("primeID");
            dt.Columns.Add("key");
            dt.Columns.Add("nu");
            XmlNodeList xl = Common.GetField(Document, "reactants/speciesLink");
            DataRow dr;
            XmlAttribute att;
            foreach (XmlNode xn in xl)
            {
                dr = dt.NewRow();
                att = xn.Attributes["primeID"];
                if (att != null) dr["primeID"] = att.Value;
                att = xn.Attributes["preferredKey"];
                if (att != null) dr["key"] = att.Value;
                dr["nu"] = xn.InnerText;
                dt.Rows.Add(dr);
            }

            return dt;
        }

        /// <summary>
        /// Returns a string with the reaction equation, i.e. the reactants and products
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Example: nu values -2 for A, -1 for B and 1 for C give "2A + B = C".
            string s = string.Empty;
            string reactants = "";
            string products = "";

            DataTable dt = GetReactants();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Convert.ToInt32 throws FormatException when nu is not an integer string, and a
                // blank nu converts to 0.
                int nu = Convert.ToInt32(dt.Rows[i]["nu"].ToString());
                // A positive nu puts the species on the right side of the equation.
                if (nu > 0)
                {
                    if (nu == 1)
                        products += dt.Rows[i]["key"].ToString() + " + ";
                    else
                        products += nu.ToString() + dt.Rows[i]["key"].ToString() + " + ";
                }
                else
                {
                    // Zero and negative nu go to the left side; a nu of 0 is printed as "0<key>".
                    if (nu == -1)
                        reactants += dt.Rows[i]["key"].ToString() + " + ";
                    else
                        reactants += (-nu).ToString() + dt.Rows[i]["key"].ToString() + " + ";
                }
            }

            // Removes the trailing " + " separator; an empty side stays empty, giving for example
            // " = C".
            if (reactants.EndsWith(" + ")) reactants = reactants.Substring(0, reactants.Length - 3);
            if (products.EndsWith(" + ")) products = products.Substring(0, products.Length - 3);
            s += reactants + " = " + products;
            return s;
        }
    }
}
