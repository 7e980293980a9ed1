using System;
using System.Xml;
using System.Collections.Generic;

namespace MivaTia.PrimeHandle.Data
{
    /// <summary>
    /// Class for handling a bibliography entry from the PrIMe DEPository.
    /// </summary>
    public class PrimeBibliography
    {
        /// <summary>
        /// Null until set; every getter reads through Document.
        /// </summary>
        XmlDocument _document;

        public PrimeBibliography()
        {
            _document = null;
        }

        public PrimeBibliography(XmlDocument xmldoc)
        {
            _document = xmldoc;
        }

        public XmlDocument Document
        {
            get { return _document; }
            set { _document = value; }
        }

        /// <summary>
        /// Returns the PrIMe ID of the bibliography entry
        /// </summary>
        /// <returns></returns>
        public string GetPrimeID()
        {
            return Common.GetPrimeID(Document);
        }

        /// <summary>
        /// Returns the preferred key of the bibliography entry
        /// </summary>
        /// <returns></returns>
        public string GetPreferredKey()
        {
            return Common.GetPreferredKey(Document);
        }

        /// <summary>
        /// Returns a string array with all additional data items of the bibliography entry (should usually contain just a label string identifying an assigned label)
        /// </summary>
        /// <returns></returns>
        public string[] GetAdditionalDataItems()
        {
            return Common.GetAdditionalDataItems(Document);
        }

        /// <summary>
        /// Returns the type of the reference
        /// </summary>
        /// <returns></returns>
        public string GetReferenceType()
        {
            // Each single-valued getter keeps the last matching node's text and returns an empty
            // string when there is none.
            string type = "";
            XmlNodeList xl = Common.GetField(Document, "referenceType");
            foreach (XmlNode xn in xl)
            {
                type = xn.InnerText;
            }
            return type;
        }

        /// <summary>
        /// Returns a string array with the authors of the reference
        /// </summary>
        /// <returns></returns>
        public string[] GetAuthors()
        {
            XmlNodeList xl = Common.GetField(Document, "author");
            // The array has one entry per author element in document order, and is empty rather
            // than null when there are none.
            string[] a = new string[xl.Count];
            for (int i = 0; i < xl.Count; i++)
            {
                a[i] = xl.Item(i).InnerText;
            }
            return a;
        }

        /// <summary>
        /// Returns the year of the reference
        /// </summary>
        /// <returns></returns>
        public string GetYear()
        {
            string year = "";
            XmlNodeList xl = Common.GetField(Document, "year");
            foreach (XmlNode xn in xl)
            {
                year = xn.InnerText;
            }
            return year;
        }

        /// <summary>
        /// Returns the title of the reference
        /// </summary>
        /// <returns></returns>
        public string GetTitle()
        {
            string title = "";
            XmlNodeList xl = Common.GetField(Document, "title");
            foreach (XmlNode xn in xl)
            {
                title = xn.InnerText;
            }
            return title;
        }

        /// <summary>
        /// Returns the journal of the reference
        /// </summary>
        /// <returns></returns>
        public string GetJournal()
        {
            string journal = "";
            XmlNodeList xl = Common.GetField(Document, "journal");
            foreach (XmlNode xn in xl)
            {
                journal = xn.InnerText;
            }
            return journal;
        }

        /// <summary>
        /// Returns the volume of the reference
        /// </summary>
        /// <returns></returns>
        public string GetVolume()
        {
            string volume = "";
            XmlNodeList xl = Common.GetField(Document, "volume");
            foreach (XmlNode xn in xl)
            {
                volume = xn.InnerText;
            }
            return volume;
        }

        /// <summary>
        /// Returns the pages of the reference
        /// </summary>
        /// <returns></returns>
        public string GetPages()
        {
            string page = "";
            XmlNodeList xl = Common.GetField(Document, "pages");
            foreach (XmlNode xn in xl)
            {
                page = xn.InnerText;
            }
            return page;
        }

        /// <summary>
        /// Example: "A, B, &lt;year&gt;. &lt;title&gt;. &lt;journal&gt;, &lt;volume&gt;,
        /// &lt;pages&gt;." Other reference types end after the title; authors end with ", ".
        /// </summary>
        public override string ToString()
        {
            string s = string.Empty;
            string[] authors = GetAuthors();
            for (int i = 0; i < authors.Length; i++)
            {
                s += authors[i] + ", ";
            }
            s += GetYear() + ". " + GetTitle() + ". ";

            string type = GetReferenceType();
            // Only "journal article" adds journal details; the match is exact and case-sensitive.
            switch (type)
            {
                case "journal article":
                    s += GetJournal() + ", " + GetVolume() + ", " + GetPages() + ".";
                    break;
            }
            return s;
        }

        /// <summary>
        /// Returns the first author of the reference
        /// </summary>
        /// <returns></returns>
        public string GetFirstAuthor()
        {
            string firstAuthor = "";
            string[] authors = GetAuthors();
            if (authors != null && authors.Length > 0)
                firstAuthor = authors[0];
            return firstAuthor;
        }

        /// <summary>
        /// Returns the first page of the reference
        /// </summary>
        /// <returns></returns>
        public string GetFirstPage()
        {
            string firstPage = "";
            string pages = GetPages();
            // Example: "123-130" gives "123". Only the part before the first hyphen is kept; a
            // range with no hyphen is returned unchanged.
            if (pages.Contains("-"))
                firstPage = pages.Split('-')[0];
            else
                firstPage = pages;
            return firstPage;
        }

        /// <summary>
        /// Returns a Prime depository document (if any) which cites this bibliography reference
        /// </summary>
        /// <param name="conn"></param>
        /// <returns>Path to the Prime depository document (if any) citing this bibliography entry</returns>
        public string[] FindCitations(PrimeConnection conn)
        {
            // The result stays null when the search does not report success, so callers must tell
            // failure apart from an empty array.
            string[] citations = null;
            string myPrimeID = GetPrimeID();
            // Single quotes are doubled so the ID stays inside the quoted CONTAINS literal; a null
            // ID searches for an empty string.
            string escapedPrimeID = (myPrimeID ?? string.Empty).Replace("'", "''");
            // A DEEP search under depository/ also matches the entry's own file, since that file
            // contains its ID.
            ResultStruct rs = conn.Search("depository/", "CONTAINS('" + escapedPrimeID + "')", "DEEP");
            if (rs.status == ResultStruct.SUCCESS)
            {
                citations = (string[])rs.result;
                List<string> realCitations = new List<string>();
                if (citations != null)
                {
                    for (int i = 0; i < citations.Length; i++)
                    {
                        string name = System.IO.Path.GetFileNameWithoutExtension(citations[i]);
                        // Drops the entry's own file by comparing the file name, without
                        // extension, to its PrIMe ID.
                        if (name != myPrimeID)
                            realCitations.Add(citations[i]);
                    }
                }
                // On success an empty array is returned even when the server gave null.
                citations = realCitations.ToArray();
            }
            return citations;
        }
    }
}
