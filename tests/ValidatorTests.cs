/*
 * Checks that XmlValidator accepts a record that matches its schema and rejects both a record that
 * breaks its schema and malformed XML. A rejected record must leave errors in GetErrors.
 */
using System;
using System.IO;
using MivaTia.PrimeHandle.Data;
using Xunit;

namespace MivaTia.PrimeHandle.Tests
{
    public class ValidatorTests
    {
        /// <summary>
        /// Writes a small schema to the temp folder and returns a record that points to it through
        /// xsi:schemaLocation as a file URI. The n element must be an xs:int, so "12" conforms and
        /// "abc" does not.
        /// </summary>
        static string Record(string count)
        {
            string schema = Path.Combine(Path.GetTempPath(), "validator-test.xsd");
            File.WriteAllText(schema, "<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema' targetNamespace='urn:x' elementFormDefault='qualified'>"
                + "<xs:element name='r'><xs:complexType><xs:sequence><xs:element name='n' type='xs:int'/></xs:sequence></xs:complexType></xs:element></xs:schema>");
            return "<r xmlns='urn:x' xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance' xsi:schemaLocation='urn:x " + new Uri(schema).AbsoluteUri + "'><n>" + count + "</n></r>";
        }

        [Fact]
        public void ConformingRecordIsValid()
        {
            XmlValidator validator = new XmlValidator(Record("12"));
            Assert.True(validator.Validate());
            Assert.Empty(validator.GetErrors());
        }

        [Fact]
        public void RecordBreakingItsSchemaIsInvalid()
        {
            XmlValidator validator = new XmlValidator(Record("abc"));
            Assert.False(validator.Validate());
            Assert.NotEmpty(validator.GetErrors());
        }

        [Fact]
        public void MalformedRecordIsInvalid()
        {
            // The mismatched closing tag makes this not well-formed, and the test expects Validate
            // to return false with errors rather than throw.
            XmlValidator validator = new XmlValidator("<r><n>1</r>");
            Assert.False(validator.Validate());
            Assert.NotEmpty(validator.GetErrors());
        }
    }
}
