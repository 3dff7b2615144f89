/*
 * Reads an XML file into a document while validating it against the given schema files.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Xml.Schema;

namespace DaliControl.Core.Util.Xml
{
    public static class XmlDocumentReaderAndValidator
    {
        /// <summary>
        /// Reads and validates; a schema error throws an XmlSchemaValidationException.
        /// </summary>
        public static XmlDocument ReadAndValidate(string filename, params string[] schemaFiles)
        {
            XmlDocument doc = new XmlDocument();
            using (XmlReader reader = XmlReader.Create(filename, CreateSettings(schemaFiles)))
            {
                doc.Load(reader);
            }
            return doc;
        }

        /// <summary>
        /// Reads and validates, counting the schema errors (each one is logged). Returns null when the
        /// file cannot be read as XML at all.
        /// </summary>
        public static XmlDocument ReadAndValidate(string filename, out int numberOfErrors, params string[] schemaFiles)
        {
            int errors = 0;
            XmlReaderSettings settings = CreateSettings(schemaFiles);
            settings.ValidationEventHandler += delegate(object sender, ValidationEventArgs e)
            {
                errors++;
                Log.Logger.SLogByLine(TraceLevel.Error, @"DaliControl.Core\Util\Xml\XmlDocumentReaderAndValidator.cs", 38, "XmlDocumentReaderAndValidator",
                    "{0}: line {1}, position {2}: {3}", filename, e.Exception.LineNumber, e.Exception.LinePosition, e.Message);
            };
            XmlDocument doc = new XmlDocument();
            try
            {
                using (XmlReader reader = XmlReader.Create(filename, settings))
                {
                    doc.Load(reader);
                }
            }
            catch (Exception ex)
            {
                Log.Logger.SLogByLine(TraceLevel.Error, @"DaliControl.Core\Util\Xml\XmlDocumentReaderAndValidator.cs", 50, "XmlDocumentReaderAndValidator", ex, "{0}", filename);
                doc = null;
            }
            numberOfErrors = errors;
            return doc;
        }

        private static XmlReaderSettings CreateSettings(string[] schemaFiles)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.ValidationType = ValidationType.Schema;
            settings.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;
            foreach (string schemaFile in schemaFiles)
            {
                if (File.Exists(schemaFile))
                {
                    settings.Schemas.Add(null, schemaFile);
                }
            }
            return settings;
        }
    }
}
