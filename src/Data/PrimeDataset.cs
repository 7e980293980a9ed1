using System;
using System.Data;
using System.Xml;

namespace MivaTia.PrimeHandle.Data
{
	/// <summary>
	/// Summary description for PrimeDataset.
	/// </summary>
	public class PrimeDataset
	{
		/// <summary>
		/// Internal instance of an XML DOM that we wrap
		/// </summary>
		private XmlDocument _document;

		/// <summary>
		/// Constructor
		/// </summary>
		public PrimeDataset()
		{
			_document = null;
		}

		/// <summary>
		/// Construct a new Dataset helper object from a Dataset represented
		/// as XML Document
		/// </summary>
		/// <param name="xmldoc">XML Document representing a Kinetics Dataset
		/// </param>
		public PrimeDataset(XmlDocument xmldoc)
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
		/// Get the PrimeID of the current PrimeDataset
		/// </summary>
		/// <returns>PrimeID of the PrimeDataset</returns>
		public string GetPrimeID()
		{
			return Common.GetPrimeID(Document);
		}

		/// <summary>
		/// Get the preferred key
		/// </summary>
		/// <returns>Preferred key</returns>
		public string GetPreferredKey()
		{
			return Common.GetPreferredKey(Document);
		}

		/// <summary>
		/// Return a collection of additional data items
		/// associated with this dataset.
		/// </summary>
		/// <returns>array of strings</returns>
		public string[] GetAdditionalDataItems()
		{
			return Common.GetAdditionalDataItems(Document);
		}

		/// <summary>
		/// Return a table containing the bibliography entries of the dataset
		/// </summary>
		/// <returns>DataTable of bibliography entries</returns>
		public DataTable GetBibliography()
		{
			return Common.GetBibliography(Document);
		}

		/// <summary>
		/// Return a list of surrogate models associated with the dataset
		/// </summary>
		/// <returns>DataTable with 2 columns: primeID, key</returns>
		public DataTable GetSurrogateModels()
		{
			// A surrogateModelLink without primeID or preferredKey still adds a row, with DBNull
			// in that column.
			DataTable dt = new DataTable();
			dt.Columns.Add("primeID");
			dt.Columns.Add("key");
			XmlNodeList nl = Common.GetField(
				Document, "surrogateModelSet/surrogateModelLink");
			DataRow dr; XmlAttribute xa;
			foreach(XmlNode xn in nl)
			{
				dr = dt.NewRow();
				xa = xn.Attributes["primeID"];
				if (xa != null) dr["primeID"] = xa.Value;
				xa = xn.Attributes["preferredKey"];
				if (xa != null) dr["key"] = xa.Value;
				dt.Rows.Add(dr);
			}
			return dt;
		}


		/// <summary>
		/// Provide a string representation of the dataset that is being represented
		/// </summary>
		/// <returns>a string</returns>
		public override string ToString()
		{
			string s = string.Empty;
			s += GetPreferredKey();
			DataTable bbl = GetBibliography();
			// The separator is added only when there is at least one entry. An empty bibliography
			// gives "key (n surrogate models)".
			if (bbl.Rows.Count > 0) s += " -- ";
			for (int i = 0; i < bbl.Rows.Count; i++)
			{
				// This relies on Common.GetBibliography returning a table with a key column.
				s += bbl.Rows[i]["key"].ToString() + "; ";
			}
			// For example, "k -- b1; " becomes "k -- b1". TrimEnd also removes any other trailing
			// ';' or ' ' characters.
			s = s.TrimEnd("; ".ToCharArray());
			// Each ToString re-reads the surrogate model links from the XML.
			int nSMs = this.GetSurrogateModels().Rows.Count;
			s += " (" + nSMs.ToString() + " surrogate models)";
			return s;
		}
	}
}
