// Stands in for IKVM's Java class library: javax.xml.parsers over System.Xml. A parse keeps white
// space, expands entities and reads the DTD that the DOCTYPE names, asking the entity resolver for it.
using System;
using System.IO;
using System.Text;
using System.Xml;
using org.w3c.dom;
using org.xml.sax;
using org.xml.sax.ext;

namespace javax.xml.parsers
{
    public class DocumentBuilderFactory
    {
        private bool validating;

        public static DocumentBuilderFactory newInstance()
        {
            return new DocumentBuilderFactory();
        }

        // A builder takes the factory's settings as they are when it is made.
        public DocumentBuilder newDocumentBuilder()
        {
            return new DocumentBuilder(validating);
        }

        public void setValidating(bool validating)
        {
            this.validating = validating;
        }
    }

    public class DocumentBuilder
    {
        private readonly bool validating;
        private EntityResolver entityResolver;
        private ErrorHandler errorHandler;

        internal DocumentBuilder(bool validating)
        {
            this.validating = validating;
        }

        public void setEntityResolver(EntityResolver resolver)
        {
            entityResolver = resolver;
        }

        public void setErrorHandler(ErrorHandler handler)
        {
            errorHandler = handler;
        }

        public Document parse(java.io.File file)
        {
            string path = file.getAbsolutePath();
            string baseUri = file.toURI().toURL().toExternalForm();
            try
            {
                XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Parse };
                settings.XmlResolver = AskForDtd(path, baseUri);
                if (validating)
                {
                    settings.ValidationType = ValidationType.DTD;
                    // Every validation event, warnings included, goes to error, where Java reports
                    // warnings to warning.
                    settings.ValidationEventHandler += (sender, e) => errorHandler?.error(new SAXParseException(e.Message));
                }
                XmlDocument document = new XmlDocument { PreserveWhitespace = true };
                using (Stream input = Open(path))
                using (XmlReader reader = XmlReader.Create(input, settings, baseUri))
                {
                    document.Load(reader);
                }
                return new DocumentImpl(document);
            }
            catch (XmlException e)
            {
                SAXParseException exception = new SAXParseException(e.Message);
                errorHandler?.fatalError(exception);
                throw exception;
            }
        }

        private static Stream Open(string path)
        {
            try
            {
                return System.IO.File.OpenRead(path);
            }
            catch (Exception e)
            {
                throw new java.io.FileNotFoundException(path + " (" + e.Message + ")");
            }
        }

        // Reads the DOCTYPE's ids and asks the entity resolver for the DTD that they name.
        private DtdResolver AskForDtd(string path, string baseUri)
        {
            // Only the DOCTYPE's DTD is asked of the entity resolver. Other external entities are
            // read from their own URLs without it, unlike Java, which asks the resolver for each
            // external entity.
            if (entityResolver == null)
            {
                return new DtdResolver(null, null, null);
            }
            XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Parse, XmlResolver = null };
            using (Stream input = Open(path))
            using (XmlReader reader = XmlReader.Create(input, settings, baseUri))
            {
                while (reader.Read() && reader.NodeType != XmlNodeType.Element)
                {
                    string systemId = reader.NodeType == XmlNodeType.DocumentType ? reader.GetAttribute("SYSTEM") : null;
                    if (systemId != null)
                    {
                        string publicId = reader.GetAttribute("PUBLIC");
                        InputSource dtd = entityResolver is EntityResolver2 resolver2
                            ? resolver2.resolveEntity("[dtd]", publicId, baseUri, systemId)
                            : entityResolver.resolveEntity(publicId, systemId);
                        return new DtdResolver(dtd, publicId, systemId);
                    }
                }
            }
            return new DtdResolver(null, null, null);
        }

        // Reads the DOCTYPE's DTD from the InputSource that the entity resolver gave, and every
        // other entity from its own URL.
        private sealed class DtdResolver : XmlUrlResolver
        {
            private readonly string publicId;
            private readonly string systemId;
            private InputSource dtd;
            private bool dtdNext;

            internal DtdResolver(InputSource dtd, string publicId, string systemId)
            {
                this.dtd = dtd;
                this.publicId = publicId;
                this.systemId = systemId;
            }

            public override Uri ResolveUri(Uri baseUri, string relativeUri)
            {
                dtdNext = dtd != null && (relativeUri == systemId || relativeUri == publicId);
                if (dtdNext && dtd.systemId != null)
                {
                    return new Uri(dtd.systemId);
                }
                return base.ResolveUri(baseUri, dtdNext ? systemId : relativeUri);
            }

            public override object GetEntity(Uri absoluteUri, string role, Type ofObjectToReturn)
            {
                InputSource source = dtdNext ? dtd : null;
                if (source != null)
                {
                    dtd = null;
                }
                if (source?.characterStream == null)
                {
                    return base.GetEntity(absoluteUri, role, ofObjectToReturn);
                }
                return new MemoryStream(Encoding.UTF8.GetBytes(source.characterStream.reader.ReadToEnd()));
            }
        }
    }
}
