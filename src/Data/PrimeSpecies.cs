using System;
using System.Data;
using System.Xml;

namespace MivaTia.PrimeHandle.Data
{
	/// <summary>
	/// Definition of a Data class that can read the contents of an XML based Species representation.
	/// 
	/// The motivation for creating these data objects is that all of the XML
	/// that a species can contain might not be viewable in a particular GUI,
	/// or might not be computable in a particular model. We would like to
	/// preserve, but not construct or change, descriptive information in XML
	/// documents.  These data objects simply provide details that help in
	/// extraction fields.
	/// </summary>
	public class PrimeSpecies
	{
		/// <summary>
		/// Internal instance of an XML DOM that we wrap
		/// </summary>
		private XmlDocument _document;

		/// <summary>
		/// Default constructor
		/// </summary>
		public PrimeSpecies()
		{
			_document = null;
		}

		/// <summary>
		/// Construct a new Species helper object from a Species represented
		/// as XML Document
		/// </summary>
		/// <param name="xmldoc">XML Document representing a Species
		/// </param>
		public PrimeSpecies(XmlDocument xmldoc)
		{
			_document = xmldoc;
		}

		/// <summary>
		/// Return the internal XML document that was wrapped by this wrapper
		/// object.  Method will return null if no XML document has been
		/// successfully loaded and parsed.
		/// </summary>
		public XmlDocument Document
		{
			get { return _document; }
			set { _document = value; }
		}

		/// <summary>
		/// Get the PrimeID of the native species
		/// </summary>
		/// <returns>PrimeID of the native species.</returns>
		public string GetPrimeID()
		{
			return Common.GetPrimeID(Document);
		}

		/// <summary>
		/// Get the preferred key of the native species
		/// </summary>
		/// <returns>Native species preferred key</returns>
		public string GetPreferredKey()
		{
			return Common.GetPreferredKey(Document);
		}

		/// <summary>
		/// Return a collection of additional data items
		/// associated with the species.
		/// </summary>
		/// <returns>array of strings</returns>
		public string[] GetAdditionalDataItems()
		{
			return Common.GetAdditionalDataItems(Document);
		}

		/// <summary>
		/// Return a table containing the composition of the species
		/// </summary>
		/// <returns>DataTable with 2 columns: element, nAtoms</returns>
		public DataTable GetComposition()
		{
			// Builds one row per chemicalComposition/atom node. nAtoms is kept as the node's text,
			// not parsed as a number.
			DataTable dt = new DataTable();
			dt.Columns.Add("element");
			dt.Columns.Add("nAtoms");
			XmlNodeList nl = Common.GetField(
				Document, "chemicalComposition/atom");
			DataRow dr; XmlAttribute xa;
			foreach(XmlNode xn in nl)
			{
				dr = dt.NewRow();
				xa = xn.Attributes["symbol"];
				// A missing symbol attribute leaves element as DBNull, but the row is still added.
				if (xa != null) dr["element"] = xa.Value;
				dr["nAtoms"] = xn.InnerText;
				dt.Rows.Add(dr);
			}

			return dt;
		}

		/// <summary>
		/// Return a table containing all known names of the species
		/// </summary>
		/// <returns>DataTable with 3 columns: name, type, source</returns>
		public DataTable GetNames()
		{
			DataTable dt = new DataTable();
			dt.Columns.Add("name"); 
			dt.Columns.Add("type"); 
			dt.Columns.Add("source");
			XmlNodeList nl = Common.GetField(
				Document, "chemicalIdentifier/name");
			DataRow dr; XmlAttribute xa;
			foreach(XmlNode xn in nl)
			{
				dr = dt.NewRow();
				xa = xn.Attributes["type"];
				dr["name"] = xn.InnerText;
				// Defaults to empty strings, not DBNull, so the Select filters and string casts
				// below always see a value. A name with no type attribute ends up with type "".
				dr["type"] = "";
				dr["source"] = "";
				if (xa != null) dr["type"] = xa.Value;
				xa = xn.Attributes["source"];
				if (xa != null) dr["source"] = xa.Value;
				dt.Rows.Add(dr);
			}

			return dt;
		}

		/// <summary>
		/// Return a list of CAS registry numbers
		/// </summary>
		/// <returns>array of strings</returns>
		public string[] GetCASRegistryNumber()
		{
			DataTable names = GetNames();
			// A new DataTable compares strings ignoring case, so this filter does too. The other
			// name lists behave the same way.
			DataRow[] drs = names.Select(@"type = 'CASRegistryNumber'");
			string[] strs = new string[drs.Length];
			for (int i = 0; i < drs.Length; i++)
			{
				// name always comes from InnerText, so this cast never meets DBNull.
				strs[i] = (string)drs[i]["name"];
			}

			return strs;
		}

		/// <summary>
		/// Return a list of formula
		/// </summary>
		/// <returns>array of strings</returns>
		public string[] GetFormula()
		{
			DataTable names = GetNames();
			DataRow[] drs = names.Select(@"type = 'formula'");
			string[] strs = new string[drs.Length];
			for (int i = 0; i < drs.Length; i++)
			{
				strs[i] = (string)drs[i]["name"];
			}

			return strs;
		}

		/// <summary>
		/// Return a list of InchIs
		/// </summary>
		/// <returns>array of strings</returns>
		public string[] GetInChI()
		{
			DataTable names = GetNames();
			DataRow[] drs = names.Select(@"type = 'InChI'");
			string[] strs = new string[drs.Length];
			for (int i = 0; i < drs.Length; i++)
			{
				strs[i] = (string)drs[i]["name"];
			}

			return strs;
		}

		/// <summary>
		/// Return a list of Chemical Abstract index names
		/// </summary>
		/// <returns>array of strings</returns>
		public string[] GetCAIndexName()
		{
			DataTable names = GetNames();
			DataRow[] drs = names.Select(@"type = 'CAIndexName'");
			string[] strs = new string[drs.Length];
			for (int i = 0; i < drs.Length; i++)
			{
				strs[i] = (string)drs[i]["name"];
			}

			return strs;
		}

		/// <summary>
		/// Return a list of other names
		/// </summary>
		/// <returns>array of strings</returns>
		public string[] GetOtherName()
		{
			DataTable names = GetNames();
			// Names stored with an empty type count as other names.
			DataRow[] drs = names.Select(@"type = ''");
			string[] strs = new string[drs.Length];
			for (int i = 0; i < drs.Length; i++)
			{
				strs[i] = (string)drs[i]["name"];
			}

			return strs;
		}

		/// <summary>
		/// Provide a string representation of the species that is being represented
		/// </summary>
		/// <returns>a string</returns>
		public override string ToString()
		{
			string s = string.Empty;
			s += GetPreferredKey() + " (";
			DataTable dt = GetNames();
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				// Untyped names are skipped here. They are listed once under "other names" below.
				if (dt.Rows[i]["type"].ToString() != "")
				{
					s += dt.Rows[i]["type"].ToString() + ": " + 
						dt.Rows[i]["name"].ToString();
					if (dt.Rows[i]["source"].ToString() != "")
						s += ", " + dt.Rows[i]["source"].ToString() + "; ";
					else
						s += "; ";
				}
			}
			string[] others = GetOtherName();
			if (others.Length > 0) s += "other names: ";
			for (int i = 0; i < others.Length; i++)
			{
				s += others[i] + "; ";
			}
			// TrimEnd strips any trailing ';' and ' ' characters, not just one "; ". For example,
			// "k (formula: CH4; " becomes "k (formula: CH4". With no names at all, "k (" is left
			// as it is and ends as "k ()".
			s = s.TrimEnd("; ".ToCharArray());
			s += ")";

			return s;
		}
	}
}
