using System;
using System.Data;
using System.Xml;

namespace MivaTia.PrimeHandle.Data
{
	/// <summary>
	/// Summary description for PrimeModel.
	/// </summary>
	public class PrimeModel
	{
		/// <summary>
		/// Internal instance of an XML DOM that we wrap
		/// </summary>
		private XmlDocument _document;

		/// <summary>
		/// Default constructor
		/// </summary>
		public PrimeModel()
		{
			_document = null;
		}

		/// <summary>
		/// Construct a new Model helper object from a Model represented
		/// as XML Document
		/// </summary>
		/// <param name="xmldoc">XML Document representing a Kinetics Model
		/// </param>
		public PrimeModel(XmlDocument xmldoc)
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
		/// Get the PrimeID of the current PrimeModel
		/// </summary>
		/// <returns>PrimeID of the PrimeModel</returns>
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
		/// associated with this model.
		/// </summary>
		/// <returns>array of strings</returns>
		public string[] GetAdditionalDataItems()
		{
			return Common.GetAdditionalDataItems(Document);
		}

		/// <summary>
		/// Return a table containing the bibliography entries of the model
		/// </summary>
		/// <returns>DataTable of bibliography entries</returns>
		public DataTable GetBibliography()
		{
			return Common.GetBibliography(Document);
		}

		/// <summary>
		/// Return a table containing the species linked to the model
		/// </summary>
		/// <returns>DataTable with 2 columns: primeID, key</returns>
		public DataTable GetSpecies()
		{
			// A speciesLink without primeID or preferredKey still adds a row, with DBNull in that
			// column.
			DataTable dt = new DataTable();
			dt.Columns.Add("primeID");
			dt.Columns.Add("key");
			XmlNodeList nl = Common.GetField(
				Document, "speciesSet/speciesLink");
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
		/// Return a table containing the reactions linked to the model
		/// </summary>
		/// <returns>DataTable with 2 columns: primeID, key</returns>
		public DataTable GetReactions()
		{
			// Same layout and null handling as GetSpecies, read from reactionSet/reactionLink.
			DataTable dt = new DataTable();
			dt.Columns.Add("primeID");
			dt.Columns.Add("key");
			XmlNodeList nl = Common.GetField(
				Document, "reactionSet/reactionLink");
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
		/// Provide a string representation of the Prime Model that is being represented
		/// </summary>
		/// <returns>a string</returns>
		public override string ToString()
		{
			string s = string.Empty;
			s += GetPreferredKey();
			DataTable bbl = GetBibliography();
			// The separator is added only when there is at least one entry. A model with no
			// bibliography reads "key (n species, m reactions)".
			if (bbl.Rows.Count > 0) s += " -- ";
			for (int i = 0; i < bbl.Rows.Count; i++)
			{
				// This relies on Common.GetBibliography returning a table with a key column.
				s += bbl.Rows[i]["key"].ToString() + "; ";
			}
			// Strips the trailing "; ". For example, "k -- b1; b2; " becomes "k -- b1; b2". Any
			// other trailing ';' or ' ' characters go too.
			s = s.TrimEnd("; ".ToCharArray());
			// Each ToString re-reads the species and reaction links from the XML.
			int nSpecies = this.GetSpecies().Rows.Count;
			int nRxns = this.GetReactions().Rows.Count;
			s += " (" + nSpecies.ToString() + " species, " + 
				nRxns.ToString() + " reactions)";
			return s;
		}
	}
}
