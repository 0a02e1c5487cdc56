// Stands in for IKVM's Java class library: the org.xml.sax types that src calls.
namespace org.xml.sax
{
    public class SAXException : java.lang.Exception
    {
        public SAXException(string message) : base(message) { }
    }

    public class SAXParseException : SAXException
    {
        public SAXParseException(string message) : base(message) { }
    }

    // Where an entity is read from: a system id (a URL), or a character stream.
    public class InputSource
    {
        internal readonly string systemId;
        internal readonly java.io.Reader characterStream;

        public InputSource(string systemId)
        {
            this.systemId = systemId;
        }

        public InputSource(java.io.Reader characterStream)
        {
            this.characterStream = characterStream;
        }
    }

    public interface EntityResolver
    {
        InputSource resolveEntity(string publicId, string systemId);
    }

    public interface ErrorHandler
    {
        void warning(SAXParseException exception);

        void error(SAXParseException exception);

        void fatalError(SAXParseException exception);
    }
}

namespace org.xml.sax.ext
{
    public interface EntityResolver2 : EntityResolver
    {
        InputSource getExternalSubset(string name, string baseURI);

        InputSource resolveEntity(string name, string publicId, string baseURI, string systemId);
    }
}
