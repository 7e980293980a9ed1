using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Collections;

namespace MivaTia.PrimeHandle.Data
{
    public class XmlValidator
    {
        #region "Fields"

        private string strXml;
        private ArrayList errors = new ArrayList();
        private bool bValid;

        #endregion
        #region "Constructors"
         public XmlValidator(string strXml)
        {
            this.strXml = strXml;
            bValid = true;
        }
        #endregion

        #region "Methods"

        /// <summary>
        /// Determines whether the given xml is a valid xml  as per the given schema(xsd).
        /// </summary>
        
        /// <returns>
        /// returns true - if the given xml is a valid xml
        /// returns false - if the given xml is not valid
        /// </returns>

        public Boolean Validate()
        {
            XmlReader reader = null;

            try
            {
                errors.Clear();
                bValid = true;

                // Setting the property "ValidationType" to "Schema" enables XmlTextReader to chect for
                // the conformance of the xml document with its Schema definition.
                // If the xml doqument does not conform to its schema definition, then it return errors
                // specifying that the xml document is invalid.

                XmlReaderSettings settings = new XmlReaderSettings();
                settings.ValidationType = ValidationType.Schema;

                // Without ProcessSchemaLocation and a resolver the reader would not load the schema
                // named in the document, and no schema checks would run.
                settings.ValidationFlags |= XmlSchemaValidationFlags.ProcessSchemaLocation;
                settings.XmlResolver = new XmlUrlResolver();
                settings.ValidationEventHandler += new ValidationEventHandler(ValidationCallBack);

                // The string is parsed as the document text itself, not as a path or URL.
                XmlTextReader textReader = new XmlTextReader(strXml, XmlNodeType.Document, null);
                // With no resolver, external entities and references are not fetched.
                textReader.XmlResolver = null;
                reader = XmlReader.Create(textReader, settings);

                // just iterate through the xml contents.
                using (reader)
                {
                    while (reader.Read()) ;
                }

            }
            catch (Exception ex)
            {
                // A parse failure or unreadable schema lands here, so the returned errors can mix
                // exception messages with validation messages.
                bValid = false;
                errors.Add(ex.Message);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }

            return bValid;
        }

        /// <summary>
        /// Returns the validation-errors (if any)
        /// </summary>

        public ArrayList GetErrors()
        {
            // Returns the list itself, which the next Validate call on this instance clears.
            return errors;
        }

        /// <summary>
        /// Event callback, which occurs when an validation-error occurs, while validating the
        /// xml-data against the schema.
        /// </summary>

        /// <param name="sender">default</param>
        /// <param name="args">default</param>

        private void ValidationCallBack(Object sender, ValidationEventArgs args)
        {
            bValid = false;
            errors.Add(args.Message);
        }

        #endregion
    }
}
