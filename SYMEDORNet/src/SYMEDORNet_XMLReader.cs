/*
 * Base for readers of one XML file. FileName must be set before Open, which loads the document
 * only once. XSDFileName must be set before Validate, which opens the file if needed and checks it
 * against that schema. Both methods throw the resource-based file-not-found exception when their
 * file is absent.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.IO;

public abstract class SYMEDORNet_XMLReader : IDisposable
{
    public SYMEDORNet_XMLReader()
    {
        _xmlDocument = null;
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
    }

    public string FileName { get; set; }
    public string XSDFileName { get; set; }

    public void Open()
    {
        if (_xmlDocument == null)
        {
            if (!File.Exists(FileName))
            {
                throw new SYMEDORNet_FileNotFoundException(FileName);
            }
            XmlDocument document = new XmlDocument();
            // With a null resolver, Load does not fetch external DTDs or entities referenced by
            // the file.
            document.XmlResolver = null;
            // Kept only once it has loaded, so a file that fails to load is read again next time.
            document.Load(FileName);
            _xmlDocument = document;
        }
    }

    public void Validate()
    {
        if (!File.Exists(XSDFileName))
        {
            throw new SYMEDORNet_FileNotFoundException(XSDFileName);
        }
        XmlSchemaSet schemaSet = new XmlSchemaSet();
        Open();
        schemaSet.Add("", XSDFileName);
        schemaSet.Compile();
        _xmlDocument.Schemas.Add(schemaSet);
        // Only errors stop validation: the handler throws with the file name and the schema
        // message. Warnings pass silently.
        _xmlDocument.Validate(OnValidationEvent);
    }

    protected XmlDocument _xmlDocument;
    protected string _rootElement;
	
    private void OnValidationEvent(object sender, ValidationEventArgs eventArgs)
    {
        if (eventArgs.Severity == XmlSeverityType.Error)
        {
            throw new SYMEDORNet_XMLValidationException(FileName, eventArgs.Message);
        }
    }
}
