/*
 * Checks that the Prime record wrappers read fields from sample XML records and build their
 * ToString summaries, using Records to load catalog files or parse inline XML. Each test wraps an
 * XmlDocument, then asserts getter results and the exact summary text. Getters return strings,
 * string arrays, or DataTables with string columns such as primeID, element, nAtoms and nu. Inline
 * documents cover the edge cases: no namespace, absent fields, non-unit stoichiometric factors,
 * and primeIDs of all zeros that switch to the recommended-record wording. The last test calls the
 * Common helpers directly.
 */
using System.Data;
using System.Xml;
using MivaTia.PrimeHandle.Data;
using Xunit;

namespace MivaTia.PrimeHandle.Tests
{
    public class RecordTests
    {
        [Fact]
        public void SpeciesNamesByTypeCompositionAndSummary()
        {
            // Load resolves the path under the depository folder that Records.Folder finds, so
            // this reads stubs/data/depository/species/catalog/s00000001.xml.
            PrimeSpecies sp = new PrimeSpecies(Records.Load("species/catalog/s00000001.xml"));
            Assert.Equal("s00000001", sp.GetPrimeID());
            Assert.Equal("CH4", sp.GetPreferredKey());
            Assert.Equal(new[] { "sample species" }, sp.GetAdditionalDataItems());
            Assert.Equal(new[] { "74-82-8" }, sp.GetCASRegistryNumber());
            Assert.Equal(new[] { "CH4" }, sp.GetFormula());
            Assert.Equal(new[] { "InChI=1S/CH4/h1H4" }, sp.GetInChI());
            Assert.Equal(new[] { "Methane" }, sp.GetCAIndexName());
            // Several names come back in document order, and the summary joins them with "; "
            // under "other names".
            Assert.Equal(new[] { "methane", "marsh gas" }, sp.GetOtherName());
            // The composition has one row per element with text columns, so row 1 is the second
            // element, H, with "4" compared as a string.
            DataTable atoms = sp.GetComposition();
            Assert.Equal(2, atoms.Rows.Count);
            Assert.Equal("H", atoms.Rows[1]["element"]);
            Assert.Equal("4", atoms.Rows[1]["nAtoms"]);
            // The summary is the preferred key followed by each identifier kind in parentheses,
            // separated by "; ".
            Assert.Equal("CH4 (CASRegistryNumber: 74-82-8; formula: CH4, sample; InChI: InChI=1S/CH4/h1H4; CAIndexName: Methane; other names: methane; marsh gas)", sp.ToString());
        }

        [Fact]
        public void ReactionReactantsAndEquation()
        {
            PrimeReaction rx = new PrimeReaction(Records.Load("reactions/catalog/r00000001.xml"));
            DataTable reactants = rx.GetReactants();
            // The table holds every species link of the reaction, with products as well as
            // reactants, which gives three rows here.
            Assert.Equal(3, reactants.Rows.Count);
            Assert.Equal("s00000001", reactants.Rows[0]["primeID"]);
            // A negative nu puts the species on the left of the equation, so CH4 at "-1" is the
            // only left-hand entry in "CH4 = CH3 + H".
            Assert.Equal("-1", reactants.Rows[0]["nu"]);
            Assert.Equal("CH4 = CH3 + H", rx.ToString());
            // Stoichiometric factors other than one are printed before the key.
            rx = new PrimeReaction(Records.Parse("<reaction><reactants><speciesLink preferredKey='H'>-2</speciesLink><speciesLink preferredKey='H2'>1</speciesLink></reactants></reaction>"));
            // Traced: H has nu -2, so it prints as "2H" on the left, and H2 has nu 1, so it prints
            // bare on the right.
            Assert.Equal("2H = H2", rx.ToString());
        }

        [Fact]
        public void ReactionRateNamedByItsReactionAndBibliography()
        {
            PrimeReactionRate rate = new PrimeReactionRate(Records.Load("reactions/data/r00000001/rk00000001.xml"));
            Assert.Equal("r00000001", rate.GetReaction().Rows[0]["primeID"]);
            Assert.Equal("b00000001", rate.GetBibliography().Rows[0]["primeID"]);
            // The summary is the reaction's equation, then " -- ", then a label taken from the
            // linked bibliography entry.
            Assert.Equal("CH4 = CH3 + H -- Smith 2001", rate.ToString());
            // A preferred key of its own replaces the reaction's key; rk00000000 is the recommended rate.
            rate = new PrimeReactionRate(Records.Parse("<reactionRate primeID='rk00000000'><preferredKey>k1</preferredKey><reactionLink preferredKey='A = B'/></reactionRate>"));
            // With no bibliography link, only the recommended wording and the key k1 appear, not
            // the reaction's equation.
            Assert.Equal("PrIMe-recommended rate for reaction k1", rate.ToString());
        }

        [Fact]
        public void ThermoPolySpeciesAndBibliography()
        {
            PrimeThermoPoly poly = new PrimeThermoPoly(Records.Load("species/data/s00000001/thp00000001.xml"));
            Assert.Equal("s00000001", poly.GetSpecies().Rows[0]["primeID"]);
            // For a polynomial the summary joins species key, polynomial kind and bibliography
            // label with " - ".
            Assert.Equal("CH4 - NASA7 - Jones 2005", poly.ToString());
            poly = new PrimeThermoPoly(Records.Parse("<thermodynamicPolynomials primeID='thp00000000'><speciesLink preferredKey='CH4'/></thermodynamicPolynomials>"));
            // The all-zero primeID takes the species key from speciesLink's preferredKey
            // attribute.
            Assert.Equal("PrIMe-recommended thermodynamic polynomial for CH4", poly.ToString());
        }

        [Fact]
        public void ModelSpeciesAndReactions()
        {
            PrimeModel model = new PrimeModel(Records.Load("models/catalog/m00000001.xml"));
            Assert.Equal(3, model.GetSpecies().Rows.Count);
            Assert.Equal("r00000001", model.GetReactions().Rows[0]["primeID"]);
            // The counts come from the species and reaction tables, and the word "reactions" stays
            // plural even for a count of one.
            Assert.Equal("methane pyrolysis -- Smith 2001 (3 species, 1 reactions)", model.ToString());
        }

        [Fact]
        public void DatasetAndSurrogateModel()
        {
            PrimeDataset dataset = new PrimeDataset(Records.Load("datasets/catalog/d00000001.xml"));
            Assert.Equal("sm00000001", dataset.GetSurrogateModels().Rows[0]["primeID"]);
            Assert.Equal("methane ignition (1 surrogate models)", dataset.ToString());
            PrimeSurrogateModel sm = new PrimeSurrogateModel(Records.Load("datasets/data/d00000001/sm00000001.xml"));
            // The surrogate model summary is a single text, with no counts or links.
            Assert.Equal("ignition delay fit", sm.ToString());
        }

        [Fact]
        public void ElementFieldsAndReferenceElement()
        {
            PrimeElement d = new PrimeElement(Records.Load("elements/catalog/e00000002.xml"));
            // Element fields are returned as the record's text, so the number and the mass compare
            // as strings.
            Assert.Equal("1", d.GetElementNumber());
            Assert.Equal("deuterium", d.GetElementName());
            Assert.Equal("2.014", d.GetAtomicMass());
            // ReferenceElement returns a table whose first row links deuterium back to e00000001.
            Assert.Equal("e00000001", d.ReferenceElement().Rows[0]["primeID"]);
            // The summary is primeID, key, then name, element number and relative atomic mass in
            // parentheses.
            Assert.Equal("e00000002, D (deuterium; element number: 1; relative atomic mass: 2.014)", d.ToString());
        }

        [Fact]
        public void BibliographyFieldsAndSummary()
        {
            PrimeBibliography article = new PrimeBibliography(Records.Load("bibliography/catalog/b00000001.xml"));
            Assert.Equal(new[] { "A. Smith", "B. Brown" }, article.GetAuthors());
            // The first author is the first entry of GetAuthors.
            Assert.Equal("A. Smith", article.GetFirstAuthor());
            Assert.Equal("123", article.GetFirstPage());
            Assert.Equal("journal article", article.GetReferenceType());
            // A journal article adds journal, volume and page range after the title.
            Assert.Equal("A. Smith, B. Brown, 2001. Decomposition of methane. Journal of Sample Kinetics, 12, 123-130.", article.ToString());
            // Other reference types end after the title.
            PrimeBibliography report = new PrimeBibliography(Records.Load("bibliography/catalog/b00000002.xml"));
            // The expected text keeps the space after the title, because nothing follows it for
            // this reference type.
            Assert.Equal("C. Jones, D. O'Neil, 2005. Thermochemistry of small hydrocarbons. ", report.ToString());
        }

        [Fact]
        public void DataAttributeSummaryIsItsKey()
        {
            PrimeDataAttribute attribute = new PrimeDataAttribute(Records.Load("dataAttributes/catalog/a00000001.xml"));
            Assert.Equal("temperature", attribute.ToString());
        }

        [Fact]
        public void RecordWithoutNamespaceReadsAlike()
        {
            // The root has no namespace, yet the same getters must find primeID, key and formula
            // as in namespaced catalog records.
            XmlDocument xmldoc = Records.Parse("<chemicalSpecies primeID='s1'><preferredKey>k</preferredKey><chemicalIdentifier><name type='formula'>CH3</name></chemicalIdentifier></chemicalSpecies>");
            PrimeSpecies sp = new PrimeSpecies(xmldoc);
            Assert.Equal("s1", sp.GetPrimeID());
            Assert.Equal(new[] { "CH3" }, sp.GetFormula());
            // Only identifier kinds that are present appear in the parentheses.
            Assert.Equal("k (formula: CH3)", sp.ToString());
        }

        [Fact]
        public void AbsentFieldsGiveEmptyValues()
        {
            // The root is namespaced but has no attributes or children, so every field is absent.
            XmlDocument xmldoc = Records.Parse("<bibliography xmlns='urn:x'/>");
            PrimeBibliography bib = new PrimeBibliography(xmldoc);
            // An absent primeID gives null, while an absent preferred key gives an empty string.
            Assert.Null(bib.GetPrimeID());
            Assert.Equal("", bib.GetPreferredKey());
            Assert.Empty(bib.GetAdditionalDataItems());
            Assert.Equal("", bib.GetFirstAuthor());
            Assert.Equal("", bib.GetFirstPage());
            // A record with no bibliography links gives an empty table, not null.
            Assert.Equal(0, Common.GetBibliography(xmldoc).Rows.Count);
            // Even with no identifiers, the species summary keeps the empty parentheses after the
            // key.
            Assert.Equal("k ()", new PrimeSpecies(Records.Parse("<s><preferredKey>k</preferredKey></s>")).ToString());
        }

        [Fact]
        public void CommonAttributeStepsNodesAndPaths()
        {
            XmlDocument bib = Records.Load("bibliography/catalog/b00000001.xml");
            // The path ends in an attribute step, so the nodes are primeID attributes in document
            // order, and index 2 is the third species link.
            XmlNodeList ids = Common.GetField(Records.Load("reactions/catalog/r00000001.xml"), "reactants/speciesLink/@primeID");
            Assert.Equal("s00000003", ids[2].Value);
            // SelectSingleNode looks up a child of the given element by name and gives null when
            // there is none.
            Assert.Equal("10.0000/sample.2001.123", Common.SelectSingleNode(bib.DocumentElement, "DOI").InnerText);
            Assert.Null(Common.SelectSingleNode(bib.DocumentElement, "URL"));
            // For these three prefixes the letter picks the catalog folder and the whole primeID
            // becomes the file name.
            Assert.Equal("depository/species/catalog/s00000001.xml", Common.PrimeID2path("s00000001"));
            Assert.Equal("depository/reactions/catalog/r00000001.xml", Common.PrimeID2path("r00000001"));
            Assert.Equal("depository/bibliography/catalog/b00000001.xml", Common.PrimeID2path("b00000001"));
        }
    }
}
