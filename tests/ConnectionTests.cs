using System;
using System.Configuration;
using System.Net;
using System.Xml;
using MivaTia.PrimeHandle.Data;
using Xunit;

namespace MivaTia.PrimeHandle.Tests
{
    /// <summary>
    /// Starts the service stand-in once on the URL that the App.config's setting names.
    /// </summary>
    public class DepositoryFixture : IDisposable
    {
        /// <summary>
        /// Name of the setting that holds the service URL; it is read from App.config and written
        /// into the library's Settings.Default under the same name.
        /// </summary>
        const string Setting = "PrimeWebDavClient_PrimeHandle_PrimeHandle";
        HttpListener listener;

        public DepositoryFixture()
        {
            // Mono's settings provider reads the config of the process's entry program (the test
            // host), not this project's App.config, so the App.config's value is handed on here.
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            ClientSettingsSection section = (ClientSettingsSection)config.GetSection("applicationSettings/MivaTia.PrimeHandle.Properties.Settings");
            // The setting's value is stored as XML, so its text is taken from ValueXml; a missing
            // section or setting throws here and stops the fixture.
            string url = section.Settings.Get(Setting).Value.ValueXml.InnerText;
            // xUnit builds the fixture before any ConnectionTests instance, so the URL is in place
            // before the conn field of each test is made.
            ApplicationSettingsBase settings = (ApplicationSettingsBase)typeof(PrimeConnection).Assembly
                .GetType("MivaTia.PrimeHandle.Properties.Settings").GetProperty("Default").GetValue(null);
            settings[Setting] = url;
            listener = DepositoryStub.Program.Start(Records.Folder, url);
        }

        public void Dispose()
        {
            // Closing the listener makes the serving thread's GetContext throw, which ends that
            // thread.
            listener.Close();
        }
    }

    /// <summary>
    /// One DepositoryFixture is shared by every test here, while xUnit makes a new ConnectionTests,
    /// and so a new connection, for each test.
    /// </summary>
    public class ConnectionTests : IClassFixture<DepositoryFixture>
    {
        PrimeConnection conn = new PrimeConnection("", "");

        string[] Search(string collection, string query, string depth)
        {
            ResultStruct rs = conn.Search(collection, query, depth);
            Assert.Equal(ResultStruct.SUCCESS, rs.status);
            return (string[])rs.result;
        }

        [Fact]
        public void SearchShallowOrDeep()
        {
            // SHALLOW looks only at files directly in depository/species/, and none there match;
            // DEEP also finds the catalog record and its data record below.
            Assert.Empty(Search("depository/species/", "CONTAINS('CH4')", "SHALLOW"));
            Assert.Equal(new[] { "depository/species/catalog/s00000001.xml", "depository/species/data/s00000001/thp00000001.xml" },
                Search("depository/species/", "CONTAINS('CH4')", "DEEP"));
        }

        [Fact]
        public void SearchContainsOverRecordOrColumn()
        {
            // Case-insensitive, in text and attribute values, not in tag names.
            Assert.Equal(new[] { "depository/species/catalog/s00000002.xml" }, Search("depository/species/catalog/", "CONTAINS('METHYL radical')", "SHALLOW"));
            Assert.Equal(new[] { "depository/reactions/catalog/r00000001.xml" }, Search("depository/reactions/catalog/", "CONTAINS('s00000003')", "SHALLOW"));
            // The whole-record search reads text nodes and attribute values other than xmlns ones,
            // so a word that appears only as a tag name matches nothing.
            Assert.Empty(Search("depository/species/catalog/", "CONTAINS('chemicalIdentifier')", "SHALLOW"));
            // SearchGUI's column queries: a phrase in double quotes, and '' for '.
            Assert.Equal(new[] { "depository/species/catalog/s00000002.xml" }, Search("depository/species/catalog/", "CONTAINS(species_name, '\"methyl radical\"')", "SHALLOW"));
            // A column term reads only the elements named by the part after the first '_', here
            // preferredKey, so text elsewhere in the record does not count.
            Assert.Empty(Search("depository/species/catalog/", "CONTAINS(species_preferredKey, 'methane')", "SHALLOW"));
            // Inside the quoted term '' is read as one apostrophe, so the search looks for O'Neil.
            Assert.Equal(new[] { "depository/bibliography/catalog/b00000002.xml" }, Search("depository/bibliography/catalog/", "CONTAINS(bibliography_author, 'O''Neil')", "SHALLOW"));
        }

        [Fact]
        public void SearchFreetextMatchesAnyWordOrAPhrase()
        {
            // Unquoted, FREETEXT splits the term at spaces and matches a record holding any one
            // word, so neither record needs both.
            Assert.Equal(new[] { "depository/species/catalog/s00000001.xml", "depository/species/catalog/s00000003.xml" },
                Search("depository/species/catalog/", "FREETEXT('marsh atom')", "SHALLOW"));
            // In double quotes the two words form one phrase, which no species name contains.
            Assert.Empty(Search("depository/species/catalog/", "FREETEXT(species_name, '\"marsh atom\"')", "SHALLOW"));
        }

        [Fact]
        public void SearchComparesIntegerColumns()
        {
            // Comparisons parse each element's trimmed text as a long, and text that is not an
            // integer never matches; carbon, element number 6, is the only record above 1 and is
            // left out by <6.
            Assert.Equal(new[] { "depository/elements/catalog/e00000003.xml" }, Search("depository/elements/catalog/", "element_elementNumber>1", "SHALLOW"));
            Assert.Equal(2, Search("depository/elements/catalog/", "element_elementNumber=1", "SHALLOW").Length);
            Assert.Equal(2, Search("depository/elements/catalog/", "element_elementNumber<6", "SHALLOW").Length);
        }

        [Fact]
        public void SearchJoinsTermsWithAndBeforeOr()
        {
            Assert.Equal(new[] { "depository/species/catalog/s00000002.xml" },
                Search("depository/species/catalog/", "CONTAINS('CH') AND CONTAINS(species_name, 'radical')", "SHALLOW"));
            // AND binds first, so this reads as FREETEXT(species_name, 'atom') OR (CONTAINS('CH')
            // AND CONTAINS('marsh')).
            Assert.Equal(new[] { "depository/species/catalog/s00000001.xml", "depository/species/catalog/s00000003.xml" },
                Search("depository/species/catalog/", "FREETEXT(species_name, 'atom') OR CONTAINS('CH') AND CONTAINS('marsh')", "SHALLOW"));
        }

        [Fact]
        public void SearchFailuresComeBackWithAMessage()
        {
            // A missing collection folder comes back as status 0 and code 404, with the collection
            // in the message, not as an exception.
            ResultStruct missing = conn.Search("depository/nothing/", "CONTAINS('x')", "DEEP");
            Assert.Equal(0, missing.status);
            Assert.Equal(404, missing.statusCode);
            Assert.Contains("depository/nothing/", missing.statusMessage);
            ResultStruct unreadable = conn.Search("depository/", "CONTAINS('x'", "DEEP");
            Assert.Equal(0, unreadable.status);
            Assert.Equal(400, unreadable.statusCode);
            Assert.NotEmpty(unreadable.statusMessage);
        }

        [Fact]
        public void FetchDetailsXmlAndDocument()
        {
            // The summary is the ToString of the wrapper that fits the record's folder, here
            // reactions/data/.
            Assert.Equal("CH4 = CH3 + H -- Smith 2001", conn.GetDetails("depository/reactions/data/r00000001/rk00000001.xml").result);
            Assert.Equal("e00000003, C (carbon; element number: 6; relative atomic mass: 12.011)", conn.GetDetails("depository/elements/catalog/e00000003.xml").result);
            Assert.Contains("<preferredKey>Smith 2001</preferredKey>", (string)conn.GetXml("depository/bibliography/catalog/b00000001.xml").result);
            XmlDocument xmldoc = (XmlDocument)conn.Load("depository/species/catalog/s00000003.xml").result;
            Assert.Equal("s00000003", Common.GetPrimeID(xmldoc));
        }

        [Fact]
        public void LoadOfMissingRecordGivesTheFailure()
        {
            ResultStruct rs = conn.Load("depository/species/catalog/s00000009.xml");
            Assert.Equal(0, rs.status);
            Assert.Equal(404, rs.statusCode);
            Assert.IsNotType<XmlDocument>(rs.result);
            Assert.Equal(404, conn.GetDetails("depository/species/catalog/s00000009.xml").statusCode);
        }

        [Fact]
        public void PropertyNamesListTheColumns()
        {
            ResultStruct rs = conn.GetPropertyNames();
            Assert.Equal(ResultStruct.SUCCESS, rs.status);
            // Each entry is "<collection>_<field> <type>", one per line of propertyNames.txt in
            // the records folder.
            Assert.Contains("element_elementNumber DBTYPE_I4", (string[])rs.result);
            Assert.Contains("species_name DBTYPE_WSTR", (string[])rs.result);
        }

        [Fact]
        public void FindCitationsGivesTheCitingRecords()
        {
            PrimeBibliography bib = new PrimeBibliography((XmlDocument)conn.Load("depository/bibliography/catalog/b00000001.xml").result);
            Assert.Equal(new[] { "depository/models/catalog/m00000001.xml", "depository/reactions/data/r00000001/rk00000001.xml" }, bib.FindCitations(conn));
        }
    }
}
