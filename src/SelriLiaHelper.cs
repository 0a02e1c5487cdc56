/*
 * Static helpers for collecting file dependencies from parsed documents: they classify input files
 * as XML or SVG, turn attribute values into resolved local files, decide from a bit mask which
 * element kinds to skip, and build dependency nodes from element and file types. Paths pass
 * through the host decode step in RALVOVOJavaLayer, web and file URLs are told apart by their
 * prefixes, and most failures are logged and reported as null. One shared empty Pair list is
 * handed out on request.
 */
using IKVM.Attributes;

using java.io;
using java.lang;
using java.net;
using java.util;

using org.w3c.dom;

public class SelriLiaHelper : Object
{
	/// <summary>
	/// Created on the first GetEmptyPairList call and then returned to every caller.
	/// </summary>
	[Signature("Ljava/util/List<LPair;>;")] private static global::java.util.List emptyList;

	/// <summary>
	/// Bit flags combined into the depModeflag mask for ExcludeDependency; each is a distinct power
	/// of two so they can be ORed, e.g. 1|8 = 9 excludes both images and links.
	/// </summary>
	private const int EXCLUDE_GRAPHICS_DEPENDENCIES = 1;

	private const int EXCLUDE_TEXT_INSET_DEPENDENCIES = 2;

	private const int EXCLUDE_OLE_DEPENDENCIES = 4;

	private const int EXCLUDE_XREF_DEPENDENCIES = 8;

	private const int EXCLUDE_NONE = 16;

	private const int EXCLUDE_CONREF_DEPENDENCIES = 32;

	[System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[global::IKVM.Attributes.LineNumberTable(new byte[]
	{
		159,
		112,
		162,
		114,
		104,
		103,
		100,
		99
	})]
	[global::IKVM.Attributes.Throws("java.io.IOException")]
	public static bool FileTypeIsXml(File inputFile)
	{
		// The content type is guessed from the leading bytes of the stream, not from the file
		// name; the finally closes the stream even when guessing throws.
		BufferedInputStream bufferedInputStream = new BufferedInputStream(new FileInputStream(inputFile));
		string contentType;
		try
		{
			contentType = URLConnection.guessContentTypeFromStream(bufferedInputStream);
		}
		finally
		{
			bufferedInputStream.close();
		}
		// Null means the leading bytes matched no known type; only the exact string
		// application/xml counts, and any other type gives false.
		if (contentType == null)
		{
			return false;
		}
		else
		{
			return global::java.lang.String.instancehelper_equals(contentType, "application/xml");
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[global::IKVM.Attributes.LineNumberTable(new byte[]
	{
		159,
		109,
		66,
		104,
		132,
		104,
		141
	})]
	[global::IKVM.Attributes.Throws("java.io.IOException")]
	public static bool FileTypeIsSvg(File inputFile)
	{
		// Decided by extension alone, case-insensitively: C:\Art\Logo.SVG gives true and logo.svgz
		// gives false; an IOException from canonicalizing goes to the caller.
		string canonicalPath = inputFile.getCanonicalPath();
		if (canonicalPath != null)
		{
			string lowerPath = global::java.lang.String.instancehelper_toLowerCase(canonicalPath);
			return global::java.lang.String.instancehelper_endsWith(lowerPath, ".svg");
		}
		else
		{
			return false;
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[LineNumberTable(new byte[]
	{
		159,
		104,
		130,
		109,
		102,
		104
	})]
	public static string GetNodeNameAfterSlicing(string nodeValue)
	{
		// Java split drops trailing empty pieces, so a#b#c gives b, a#b gives a, and a# splits to
		// one piece and is returned whole.
		string[] segments = global::java.lang.String.instancehelper_split(nodeValue, "#");
		if (segments.Length > 1)
		{
			return segments[segments.Length - 2];
		}

		return nodeValue;
	}

	[LineNumberTable(new byte[]
	{
		159,
		101,
		162,
		131,
		106,
		163,
		138,
		131,
		139,
		131,
		103,
		163
	})]
	public static bool ExcludeDependency(int depModeflag, int elemtype)
	{
		// An image is excluded by the graphics bit, a link by the xref bit and a conref by the
		// conref bit. EXCLUDE_NONE is checked last so it wins, and the text inset and OLE bits have
		// no effect here. Example: flags 1|16 with an image give false.
		int flag = 0;
		if (((depModeflag & EXCLUDE_GRAPHICS_DEPENDENCIES) != 0) && (elemtype == RALVOVODitaElemTypeGetter.IMAGE_TYPE))
		{
			flag = 1;
		}

		if (((depModeflag & EXCLUDE_XREF_DEPENDENCIES) != 0) && (elemtype == RALVOVODitaElemTypeGetter.LINK_TYPE))
		{
			flag = 1;
		}

		if (((depModeflag & EXCLUDE_CONREF_DEPENDENCIES) != 0) && (elemtype == RALVOVODitaElemTypeGetter.CONREF_ATTR_TYPE))
		{
			flag = 1;
		}

		if ((depModeflag & EXCLUDE_NONE) != 0)
		{
			flag = 0;
		}

		return flag != 0;
	}

	[System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[LineNumberTable(new byte[]
	{
		159,
		124,
		130,
		114,
		131,
		105,
		105,
		114,
		131,
		168,
		159,
		20,
		99,
		136
	})]
	public static File GetResolvedFilePath(File inputFile, string attributeVal)
	{
		try
		{
			// inputFile must have a parent directory; if getParent is null, the File constructor
			// throws and the catch returns null.
			File parentDir = new File(inputFile.getParent());
			File resolvedFile = null;
			// Relative values resolve against the input file's directory and are canonicalized:
			// with /docs/a/topic.dita and ../img/x.png the result is /docs/img/x.png.
			if (!isAbsoluteFilePath(attributeVal))
			{
				File relativeFile = new File(parentDir, attributeVal);
				resolvedFile = new File(relativeFile.getCanonicalPath());
			}
			else
			{
				// A file URI gives its path; a plain absolute path is taken as it is.
				resolvedFile = new File(FileUriScheme(attributeVal) ? new URL(attributeVal).getPath() : attributeVal);
			}

			// The host decoder runs last, on the absolute path, after joining and canonicalizing.
			return new File(FilePathDecode(resolvedFile.getAbsolutePath()));
		}
		catch (Exception e)
		{
			RALVOVOLogger.WriteStackToLog(e);
		}

		return null;
	}

	[System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[Signature("(Ljava/util/Map<Ljava/io/File;Ljava/lang/Boolean;>;Ljava/io/File;)Z")]
	[LineNumberTable(68)]
	public static bool IsAttrNodePresentInMap(Map dependentsMap, File attrValue)
	{
		// A key mapped to null counts as absent, so only a non-null value gives true; the isEmpty
		// test only skips the lookup for an empty map.
		if (!dependentsMap.isEmpty() && dependentsMap.@get(attrValue) != null) return true;
		return false;
	}

	[System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[LineNumberTable(new byte[]
	{
		159,
		107,
		130,
		126,
		99
	})]
	public static bool isValidUrl(string location)
	{
		if (global::java.lang.String.instancehelper_isEmpty(location) || isWebUrl(location) ||
		    global::java.lang.String.instancehelper_startsWith(location, "dctm://"))
		{
			return false;
		}

		return true;
	}

	[System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[LineNumberTable(new byte[]
	{
		159,
		129,
		66,
		104,
		104,
		105,
		137,
		107,
		158,
		131,
		136
	})]
	public static RALVOVODependencyNode CreateDepNode(File attrValue, string attrNode, Node node,
		string attribute)
	{
		try
		{
			string canonicalPath = attrValue.getCanonicalPath();
			// node must be an Element, since it is cast without a check; only an IOException from
			// canonicalizing is caught, and it gives null.
			Element element = (Element) node;
			// The element type comes from the attribute name and element, the file type from the
			// target file and element; both are codes from RALVOVODitaElemTypeGetter.
			int ditaElemType = RALVOVODitaElemTypeGetter.GetDitaElementType(attribute, element);
			int fileType = RALVOVODitaElemTypeGetter.GetFileType(attrValue, element);
			return new RALVOVODependencyNode(canonicalPath, ditaElemType, fileType);
		}
		catch (IOException e)
		{
			RALVOVOLogger.WriteStackToLog(e);
		}

		return null;
	}

	[System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[LineNumberTable(new byte[]
	{
		159,
		114,
		66,
		104
	})]
	private static bool isAbsoluteFilePath(string attributeVal)
	{
		File file = new File(attributeVal);
		// Web and file URLs count as absolute, so GetResolvedFilePath does not join them to the
		// input directory.
		if (file.isAbsolute() || isWebUrl(attributeVal) || FileUriScheme(attributeVal))
			return true;
		else
			return false;
	}

	[System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[LineNumberTable(new byte[]
	{
		159,
		116,
		162,
		109
	})]
	public static string FilePathDecode(string filePath)
	{
		return RALVOVOJavaLayer.GetInstance().FMDecodeString(filePath);
	}

	[System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[LineNumberTable(new byte[]
	{
		159,
		105,
		66,
		109
	})]
	public static bool isWebUrl(string location)
	{
		string lowerLocation = global::java.lang.String.instancehelper_toLowerCase(global::java.lang.String.instancehelper_trim(location));
		if (!global::java.lang.String.instancehelper_startsWith(lowerLocation, "http://") &&
		    !global::java.lang.String.instancehelper_startsWith(lowerLocation, "https://"))
		{
			return false;
		}
		else
		{
			return true;
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[LineNumberTable(new byte[]
	{
		159,
		113,
		98,
		109
	})]
	public static bool FileUriScheme(string attrNode)
	{
		string lowerAttrNode = global::java.lang.String.instancehelper_toLowerCase(global::java.lang.String.instancehelper_trim(attrNode));

		return global::java.lang.String.instancehelper_startsWith(lowerAttrNode, "file:///");
	}

	[System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[LineNumberTable(41)]
	public SelriLiaHelper()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[Signature("()Ljava/util/List<LPair;>;")]
	[LineNumberTable(new byte[]
	{
		159,
		102,
		98,
		104,
		107
	})]
	public static global::java.util.List GetEmptyPairList()
	{
		// Every caller gets the same mutable list, so anything added through one caller is seen by
		// all later callers.
		if (emptyList == null)
		{
			emptyList = new LinkedList();
		}

		return emptyList;
	}
}
