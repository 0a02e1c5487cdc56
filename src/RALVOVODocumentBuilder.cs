/*
 * Parses an XML file into a validating DOM with the shared resolver and error handler attached,
 * then normalizes it; any failure, whether parsing, I/O or configuration, is logged and gives null
 * instead of an exception.
 */
using IKVM.Attributes;

using java.io;
using java.lang;

using javax.xml.parsers;

using org.w3c.dom;

public class RALVOVODocumentBuilder : global::java.lang.Object
{
	[System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[LineNumberTable(new byte[]
	{
		159,
		133,
		130,
		135,
		104,
		136,
		135,
		105,
		108,
		159,
		0,
		99,
		136
	})]
	public static global::org.w3c.dom.Document GetDocumentBuilder(global::java.io.File inputFile)
	{
		try
		{
			DocumentBuilderFactory factory = DocumentBuilderFactory.newInstance();
			// Set before the builder is created, so this builder validates.
			factory.setValidating(true);
			DocumentBuilder builder = factory.newDocumentBuilder();
			// The resolver is attached before parse, so entity lookups during this parse go to the
			// host.
			RALVOVOResolver.SetEntityResolver(builder);
			Document doc = builder.parse(inputFile);
			// Normalizing merges adjacent text nodes and removes empty ones under the root, so
			// later node queries see one text node per run.
			doc.getDocumentElement().normalize();
			return doc;
		}
		catch (Exception e)
		{
			RALVOVOLogger.WriteStackToLog(e);
		}

		return null;
	}

	[System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[LineNumberTable(34)]
	public RALVOVODocumentBuilder()
	{
	}
}
