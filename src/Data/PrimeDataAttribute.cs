/*
 * Holds an XmlDocument and answers questions about it by passing it to static Common helpers. Each
 * Get method reads Document when called, so replacing Document through the setter changes the
 * results of later calls.
 */
using System;
using System.Xml;
using MivaTia.PrimeHandle;
namespace MivaTia.PrimeHandle.Data
{
    public class PrimeDataAttribute
    {
        #region Public Methods
        public PrimeDataAttribute()
        {
            _document = null;
        }

        public PrimeDataAttribute(XmlDocument xmldoc)
        {
            _document = xmldoc;
        }
        public XmlDocument Document
        {
            get { return _document; }
            set { _document = value; }
        }

        public string GetPrimeID()
        {
            return Common.GetPrimeID(Document);
        }

        public string GetPreferredKey()
        {
            return Common.GetPreferredKey(Document);
        }

        public string[] GetAdditionalDataItems()
        {
            return Common.GetAdditionalDataItems(Document);
        }
        /// <summary>
        /// Returns only the preferred key; appending to String.Empty turns a null key into an empty
        /// string rather than null.
        /// </summary>
        public override string ToString()
        {
            string result = String.Empty;
            result += GetPreferredKey();
            return result;
        }
        #endregion
        #region Private Attributes
        private XmlDocument _document;
        #endregion
    }
}
