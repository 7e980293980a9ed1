using System.Xml;

namespace MivaTia.PrimeHandle.Data
{
	/// <summary>
	/// Summary description for PrimeSurrogateModel.
	/// </summary>
	public class PrimeSurrogateModel
	{
		/// <summary>
		/// Internal instance of an XML DOM that we wrap
		/// </summary>
		private XmlDocument _document;

		/// <summary>
		/// Constructor
		/// </summary>
		public PrimeSurrogateModel()
		{
			// Document stays null until it is set. Every getter passes it to Common unchanged.
			_document = null;
		}

		/// <summary>
		/// Construct a new surrogate model helper object from a surrogate model
		/// represented as XML Document
		/// </summary>
		/// <param name="xmldoc">XML Document representing a surrogate model
		/// </param>
		public PrimeSurrogateModel(XmlDocument xmldoc)
		{
			// The document is wrapped by reference, so later edits to xmldoc show through this
			// object.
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
		/// Get the PrimeID of the current surrogate model
		/// </summary>
		/// <returns>PrimeID of the surrogate model</returns>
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
		/// Provide a string representation of the surrogate model that is being represented
		/// </summary>
		/// <returns>a string</returns>
		public override string ToString()
		{
			string s = string.Empty;
			// Unlike the model and dataset, this text holds only the preferred key, with no
			// bibliography or counts.
			s += GetPreferredKey();
			return s;
		}
	}
}
