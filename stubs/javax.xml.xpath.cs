// Stands in for IKVM's Java class library: javax.xml.xpath over System.Xml's XPath 1.0.
using System.Xml;
using org.w3c.dom;

namespace javax.xml.xpath
{
    public class XPathExpressionException : java.lang.Exception
    {
        public XPathExpressionException(string message) : base(message) { }
    }

    public static class XPathConstants
    {
        // The only result kind that src asks for: a NodeList.
        public static readonly object NODESET = new object();
    }

    public class XPathFactory
    {
        public static XPathFactory newInstance()
        {
            return new XPathFactory();
        }

        public XPath newXPath()
        {
            return new XPath();
        }
    }

    public class XPath
    {
        public XPathExpression compile(string expression)
        {
            try
            {
                System.Xml.XPath.XPathExpression.Compile(expression);
            }
            catch (System.Xml.XPath.XPathException e)
            {
                throw new XPathExpressionException(e.Message);
            }
            return new XPathExpression(expression);
        }
    }

    public class XPathExpression
    {
        private readonly string expression;

        internal XPathExpression(string expression)
        {
            this.expression = expression;
        }

        // A null item is taken as an empty document, so it gives an empty NodeList.
        public object evaluate(object item, object returnType)
        {
            XmlNode context = item == null ? new XmlDocument() : ((NodeImpl)item).node;
            try
            {
                return new NodeListImpl(context.SelectNodes(expression));
            }
            catch (System.Xml.XPath.XPathException e)
            {
                throw new XPathExpressionException(e.Message);
            }
        }
    }
}
