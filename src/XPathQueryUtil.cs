/*
 * Compiles an XPath expression and evaluates it against a whole DOM document, returning the
 * matching nodes; a bad expression or a result that cannot be a node set is logged and gives null.
 */
using IKVM.Attributes;

using java.lang;

using javax.xml.xpath;

using org.w3c.dom;

public class XPathQueryUtil : Object
{
	[System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[LineNumberTable(new byte[]
	{
		159,
		133,
		130,
		108,
		121,
		157,
		99,
		136
	})]
	public static NodeList GetNodesListfromXpathQuery(Document doc, string XPathString)
	{
		try
		{
			// A new factory and XPath object on each call, so no XPath state is shared between
			// calls.
			XPath xpath = XPathFactory.newInstance().newXPath();
			return (NodeList) xpath.compile(XPathString).evaluate(doc, XPathConstants.NODESET);
		}
		catch (Exception e)
		{
			RALVOVOLogger.WriteStackToLog(e);
		}

		return null;
	}

	[System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[LineNumberTable(34)]
	public XPathQueryUtil()
	{
	}
}
