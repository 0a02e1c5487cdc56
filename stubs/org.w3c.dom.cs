// Stands in for IKVM's Java class library: the org.w3c.dom interfaces that src calls, over
// System.Xml's nodes.
using System.Xml;

namespace org.w3c.dom
{
    public interface Node
    {
        short getNodeType();

        string getNodeName();

        string getTextContent();

        NodeList getChildNodes();

        Node getFirstChild();

        void normalize();

        public static class __Fields
        {
            public const short ELEMENT_NODE = 1;

            public const short TEXT_NODE = 3;
        }
    }

    public interface Element : Node
    {
        string getAttribute(string name);

        bool hasAttribute(string name);

        string getTagName();
    }

    public interface Document : Node
    {
        Element getDocumentElement();

        NodeList getElementsByTagName(string tagname);
    }

    public interface NodeList
    {
        int getLength();

        Node item(int index);
    }

    // Wraps a System.Xml node: only an element is an Element and only a document a Document, so a
    // cast to another kind throws, as in Java.
    internal class NodeImpl : Node
    {
        internal readonly XmlNode node;

        internal NodeImpl(XmlNode node)
        {
            this.node = node;
        }

        internal static Node Wrap(XmlNode node)
        {
            switch (node)
            {
                case null: return null;
                case XmlElement element: return new ElementImpl(element);
                case XmlDocument document: return new DocumentImpl(document);
                default: return new NodeImpl(node);
            }
        }

        // System.Xml numbers node types as the DOM does, but for white space, which the DOM
        // counts as text.
        public short getNodeType()
        {
            bool space = node.NodeType == XmlNodeType.Whitespace || node.NodeType == XmlNodeType.SignificantWhitespace;
            // System.Xml keeps the XML declaration as a child node of type 17, which the DOM has
            // no node for, so it shows up among a document's children here.
            return space ? Node.__Fields.TEXT_NODE : (short)node.NodeType;
        }

        public string getNodeName()
        {
            return getNodeType() == Node.__Fields.TEXT_NODE ? "#text" : node.Name;
        }

        public string getTextContent()
        {
            // For a document this gives all its text, where the DOM's getTextContent gives null.
            return node.InnerText;
        }

        public NodeList getChildNodes()
        {
            return new NodeListImpl(node.ChildNodes);
        }

        public Node getFirstChild()
        {
            return Wrap(node.FirstChild);
        }

        public void normalize()
        {
            node.Normalize();
        }
    }

    internal sealed class ElementImpl : NodeImpl, Element
    {
        private readonly XmlElement element;

        internal ElementImpl(XmlElement element) : base(element)
        {
            this.element = element;
        }

        public string getAttribute(string name)
        {
            return element.GetAttribute(name);
        }

        public bool hasAttribute(string name)
        {
            return element.HasAttribute(name);
        }

        public string getTagName()
        {
            return element.Name;
        }
    }

    internal sealed class DocumentImpl : NodeImpl, Document
    {
        private readonly XmlDocument document;

        internal DocumentImpl(XmlDocument document) : base(document)
        {
            this.document = document;
        }

        public Element getDocumentElement()
        {
            return (Element)Wrap(document.DocumentElement);
        }

        public NodeList getElementsByTagName(string tagname)
        {
            return new NodeListImpl(document.GetElementsByTagName(tagname));
        }
    }

    internal sealed class NodeListImpl : NodeList
    {
        private readonly XmlNodeList nodes;

        internal NodeListImpl(XmlNodeList nodes)
        {
            this.nodes = nodes;
        }

        public int getLength()
        {
            return nodes.Count;
        }

        public Node item(int index)
        {
            return index >= 0 && index < nodes.Count ? NodeImpl.Wrap(nodes[index]) : null;
        }
    }
}
