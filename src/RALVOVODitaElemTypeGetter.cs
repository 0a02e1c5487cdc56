/*
 * Classifies DITA XML elements by the kind of reference they carry, and classifies the files they
 * point to as graphics, maps or topics. Each element test reads the class attribute and looks for
 * a whole token such as " topic/image" through FindPosInWholeStr. It compares the tag name only
 * when that attribute is empty. GetDitaElementType runs these tests in a fixed priority order and
 * returns a reference-kind code. GetFileType first tries the element tests and the file extension,
 * and only then parses the dependency file to inspect its root element.
 */
using System;


using System.IO;

using System.Xml.Serialization;

using System.Xml.XPath;


using System.Xml.Xsl;

using org.w3c.dom;



/// <summary>
/// All members are static and the only fields are constants, so the methods can be called in any
/// order.
/// </summary>
public class RALVOVODitaElemTypeGetter

{

    /// <summary>
    /// Each class token starts with a space, so a match can only begin at a token boundary inside a
    /// value like "- topic/image ".
    /// </summary>
    private static String IMAGE_CLASSMATCH = " topic/image";

    private static String TOPICREF_CLASSMATCH = " map/topicref";

    private static String XREF_CLASSMATCH = " topic/xref";

    private static String LINK_CLASSMATCH = " topic/link";

    private static String DITAMAP_CLASSMATCH = " map/map";

    private static String DITA_CLASSMATCH = " topic/topic";

    private static String VIDEO_POSTER_CLASSMATCH = " topic/param media-d/video-poster";

    private static String MEDIA_SOURCE_CLASSMATCH = " topic/param media-d/media-source";

    private static String PARAM_CLASSMATCH = " topic/param";

    private static String OBJECT_CLASSMATCH = " topic/object";

    /// <summary>
    /// Tag names are consulted only when an element has an empty class attribute, as a fallback for
    /// files without specialization classes.
    /// </summary>
    private static String IMAGE_ELEMNAME = "image";

    private static String MAILTO_ATTRIBUTE = "mailto:";

    private static String TOPICREF_ELEMNAME = "topicref";

    private static String XREF_ELEMNAME = "xref";

    private static String LINK_ELEMNAME = "link";

    private static String MAP_ELEMNAME = "map";

    private static String BOOKMAP_ELEMNAME = "bookmap";

    private static String TOPIC_ELEMNAME = "topic";

    private static String TASK_ELEMNAME = "task";

    private static String CONCEPT_ELEMNAME = "concept";

    private static String REFERENCE_ELEMNAME = "reference";

    private static String GLOSSENTRY_ELEMNAME = "glossentry";

    private static String VIDEO_POSTER_ELEMNAME = "video-poster";

    private static String MEDIA_SOURCE_ELEMNAME = "media-source";

    private static String PARAM_ELEMNAME = "param";

    private static String OBJECT_ELEMNAME = "object";

    /// <summary>
    /// GetDitaElementType compares this with its attribute argument, case-sensitively, before it
    /// looks at the element.
    /// </summary>
    private static String CONREF_ATTNAME = "conref";

    private static String NAME_ATTNAME = "name";

    private static String POSTER_ATTVALUE = "poster";



    private static String DATA_ATTNAME = "data";







    /// <summary>
    /// These are the reference-kind codes returned by GetDitaElementType.
    /// </summary>
    internal const int UNKNOWN_TYPE = 0;



    internal const int CONREF_ATTR_TYPE = 1;

    internal const int IMAGE_TYPE = 2;

    internal const int TOPICREF_TYPE = 3;

    internal const int LINK_TYPE = 4;

    internal const int MEDIA_SRC_TYPE = 5;



    /// <summary>
    /// These are the file-kind codes from GetFileType, which starts from UNKNOWN_TYPE. Both that
    /// and OTHER_TYPE are 0, so an unclassified file reads as OTHER_TYPE.
    /// </summary>
    internal const int OTHER_TYPE = 0;

    internal const int GRAPHICS_TYPE = 1;

    internal const int DITMAP_FILE = 2;

    internal const int DITA_FILE = 3;



 

    /// <summary>
    /// Tests are ordered: a conref attribute wins whatever the element is, then image or poster,
    /// topicref, link or xref, and finally media source. For example, a param with name="poster"
    /// returns IMAGE_TYPE, and anything unmatched returns 0.
    /// </summary>
    public static int GetDitaElementType(String attribute, Element elem)

    {

        int elemType = RALVOVODitaElemTypeGetter.UNKNOWN_TYPE;

       

        if (attribute.Equals(CONREF_ATTNAME))

        {

            elemType = RALVOVODitaElemTypeGetter.CONREF_ATTR_TYPE;



        }

        else

            if (DitaIsImageElem(elem) || DitaIsMediaPosterElem(elem))

            {

                elemType = RALVOVODitaElemTypeGetter.IMAGE_TYPE;

            }

            else

                if (DitaIsTopicRefElem(elem))

                {

                    elemType = RALVOVODitaElemTypeGetter.TOPICREF_TYPE;

                }

                else

                    if (DitaIslinkElem(elem) || DitaIsXrefElem(elem))

                    {

                        elemType = RALVOVODitaElemTypeGetter.LINK_TYPE;

                    }

                    else

                        if (DitaIsMediaSourceElem(elem))

                        {

                            elemType = RALVOVODitaElemTypeGetter.MEDIA_SRC_TYPE;

                        }

        return elemType;

    }

    /// <summary>

    /// This code returns true, if the string passed to it has a mailto attrubte

    /// else returns false.

    /// </summary>

    public static bool AttributeIsMaito(String attribute)

    {

        // Lowercasing first makes "MAILTO:someone" match too; null or empty input returns false
        // without logging.
        if (!String.IsNullOrEmpty(attribute) && attribute.ToLower().StartsWith(MAILTO_ATTRIBUTE))

        {

            RALVOVOLogger.WriteStringToLog("Valid mailto attrbute returning true");

            return true;

        }

        return false;

    }

    public static bool IsExternalLink(Element element)

    {

        // Both href and scope must be present, and scope must equal "external" exactly, so
        // "External" is not treated as external.
        if (element.hasAttribute("href") && element.hasAttribute("scope"))

        {

            String scopeString = element.getAttribute("scope");

            if (scopeString.Equals("external"))

                return true;

        }

        return false;

    }



    private static bool DitaIsImageElem(Element elem)

    {

        int imgChk = 0;

        String classStr = elem.getAttribute("class");

        // A non-empty class attribute decides alone: an element named image whose class lacks "
        // topic/image" is not an image, because the tag name is never checked in that branch.
        if (!String.IsNullOrEmpty(classStr))

        {

            int matchPos = FindPosInWholeStr(classStr, IMAGE_CLASSMATCH, 0);

            if (matchPos > -1)

            {

                imgChk = 1;

            }

        }

        else

        {

            String tagName = elem.getTagName();

            if (tagName.Equals(IMAGE_ELEMNAME))

            {

                imgChk = 1;

            }

        }

        return(imgChk > 0);

    }

    private static bool DitaIsMediaPosterElem(Element elem)

    {

        // The LwDITA video-poster class is tried first; otherwise a param element qualifies only
        // if its name attribute is exactly "poster".
        bool posterElem = DitaIsLwDITAMediaPosterElem(elem);

        if (!posterElem)

        {

            // A video-poster element also carries " topic/param", so it would pass this test as
            // well, but it has already returned true above.
            if (DitaIsParamElem(elem) && elem.getAttribute(NAME_ATTNAME).Equals(POSTER_ATTVALUE))

            {

                posterElem = true;

            }

        }

        return posterElem;

    }

    private static bool DitaIsTopicRefElem(Element elem)

    {

        int topicRefChk = 0;

        String classStr = elem.getAttribute("class");

        // Same rule as the image test: class token " map/topicref" when class is set, else tag
        // name topicref.
        if (!String.IsNullOrEmpty(classStr))

        {

            int matchPos = FindPosInWholeStr(classStr, TOPICREF_CLASSMATCH, 0);

            if (matchPos > -1)

            {

                topicRefChk = 1;

            }

        }

        else

        {

            String tagName = elem.getTagName();

            if (tagName.Equals(TOPICREF_ELEMNAME))

            {

                topicRefChk = 1;

            }

        }

        return (topicRefChk > 0);

    }

    private static bool DitaIslinkElem(Element elem)

    {

        int linkElemChk = 0;

        String classStr = elem.getAttribute("class");

        if (!String.IsNullOrEmpty(classStr))

        {

            // The end-boundary check in FindPosInWholeStr keeps " topic/link" from matching longer
            // tokens that start with it.
            int matchPos = FindPosInWholeStr(classStr, LINK_CLASSMATCH, 0);

            if (matchPos > -1)

            {

                linkElemChk = 1;

            }

        }

        else

        {

            String tagName = elem.getTagName();

            if (tagName.Equals(LINK_ELEMNAME))

            {

                linkElemChk = 1;

            }

        }

        return (linkElemChk > 0);



    }

    private static bool DitaIsXrefElem(Element elem)

    {

        int xrefElemChk = 0;

        String classStr = elem.getAttribute("class");

        if (!String.IsNullOrEmpty(classStr))

        {

            int matchPos = FindPosInWholeStr(classStr, XREF_CLASSMATCH, 0);

            if (matchPos > -1)

            {

                xrefElemChk = 1;

            }

        }

        else

        {

            String tagName = elem.getTagName();

            if (tagName.Equals(XREF_ELEMNAME))

            {

                xrefElemChk = 1;

            }

        }

        return (xrefElemChk > 0);

    }

    private static bool DitaIsMediaSourceElem(Element elem)

    {

        // A LwDITA media-source match wins; otherwise an object element counts only when its data
        // attribute is non-empty.
        bool mediaSrcElem = DitaIsLwDITAMediaSourceElem(elem);

        if (!mediaSrcElem)

        {

            if (DitaIsObjectElem(elem) && !String.IsNullOrEmpty(elem.getAttribute(DATA_ATTNAME)))

            {

                mediaSrcElem = true;

            }

        }

        return mediaSrcElem;

    }

    /// <summary>
    /// Returns the index of the first match of findStr at or after from that ends searchStr or is
    /// followed by a space, or -1 if there is none.
    /// Callers only test the result against -1.
    /// </summary>
    public static int FindPosInWholeStr(String searchStr, String findStr, int from)

    {

        int startIndex = -1;

        int searchLmt = 0;

        int searchStrLength = 0;

        int findStrLength = 0;

        searchStrLength = searchStr.Length;

        findStrLength = findStr.Length;

        // The loop stops where findStr no longer fits. If findStr is longer than searchStr it
        // never runs and -1 is returned. For "- topic/link " (13 chars) and " topic/link" (11
        // chars) it tries positions 0 to 2 and matches at 1, where the next character is a space.
        // from must not be negative, because Substring throws for a negative index.
        for (searchLmt = from; searchLmt < (searchStrLength - (findStrLength) + 1); searchLmt++)

        {

            if (searchStr.Substring(searchLmt, findStrLength).Equals(findStr))

            {

                // The character after the match must end the token, so " topic/link" does not
                // match " topic/linklist ".
                if (searchLmt + findStrLength == searchStrLength || (searchStr[searchLmt + findStrLength] == ' '))

                {

                    startIndex = searchLmt;

                    break;

                }

            }

        }

        return startIndex;

    }

    private static bool DitaIsLwDITAMediaPosterElem(Element elem)

    {

        int posterElemChk = 0;

        String classStr = elem.getAttribute("class");

        if (!String.IsNullOrEmpty(classStr))

        {

            // The full two-token string must appear in this order and be followed by a space or
            // the end of the value.
            int matchPos = FindPosInWholeStr(classStr, VIDEO_POSTER_CLASSMATCH, 0);

            if (matchPos > -1)

            {

                posterElemChk = 1;

            }

        }

        else

        {

            String tagName = elem.getTagName();

            if (tagName.Equals(VIDEO_POSTER_ELEMNAME))

            {

                posterElemChk = 1;

            }

        }

        return (posterElemChk > 0);

    }

    private static bool DitaIsParamElem(Element elem)

    {

        int paramElemChk = 0;

        String classStr = elem.getAttribute("class");

        if (!String.IsNullOrEmpty(classStr))

        {

            // Any element whose class includes the " topic/param" token passes, including
            // specializations such as video-poster and media-source.
            int matchPos = FindPosInWholeStr(classStr, PARAM_CLASSMATCH, 0);

            if (matchPos > -1)

            {

                paramElemChk = 1;

            }

        }

        else

        {

            String tagName = elem.getTagName();

            if (tagName.Equals(PARAM_ELEMNAME))

            {

                paramElemChk = 1;

            }

        }

        return (paramElemChk > 0);

    }

    private static bool DitaIsLwDITAMediaSourceElem(Element elem)

    {

        int mediaSrcElemChk = 0;

        String classStr = elem.getAttribute("class");

        if (!String.IsNullOrEmpty(classStr))

        {

            int matchPos = FindPosInWholeStr(classStr, MEDIA_SOURCE_CLASSMATCH, 0);

            if (matchPos > -1)

            {

                mediaSrcElemChk = 1;

            }

        }

        else

        {

            String tagName = elem.getTagName();

            if (tagName.Equals(MEDIA_SOURCE_ELEMNAME))

            {

                mediaSrcElemChk = 1;

            }

        }

        return (mediaSrcElemChk > 0);

    }

    private static bool DitaIsObjectElem(Element elem)

    {

        int objectElemChk = 0;

        String classStr = elem.getAttribute("class");

        if (!String.IsNullOrEmpty(classStr))

        {

            int matchPos = FindPosInWholeStr(classStr, OBJECT_CLASSMATCH, 0);

            if (matchPos > -1)

            {

                objectElemChk = 1;

            }

        }

        else

        {

            String tagName = elem.getTagName();

            if (tagName.Equals(OBJECT_ELEMNAME))

            {

                objectElemChk = 1;

            }

        }

        return (objectElemChk > 0);

    }

    /// <summary>
    /// Only the .mp4 and .mp3 extensions count, compared without regard to case; null returns
    /// false.
    /// </summary>
    public static bool IsMultimedia(String path)

    {

        if (path != null)

        {

            String lowerPath = path.ToLower();

            if (lowerPath.EndsWith(".mp4") || lowerPath.EndsWith(".mp3"))

            {

                return true;

            }

        }

        return false;

    }

    /// <summary>
    /// Only .png and .jpg count, so ".jpeg" or ".gif" return false; null returns false.
    /// </summary>
    public static bool IsImage(String path)

    {

        if (path != null)

        {

            String lowerPath = path.ToLower();

            if (lowerPath.EndsWith(".png") || lowerPath.EndsWith(".jpg"))

            {

                return true;

            }

        }

        return false;

    }

    public static bool IsDitamap(Node root)

    {

        int ditamapChk = 0;

        // The cast requires root to be an element node; GetFileType relies on its catch blocks if
        // it is not.
        Element rootElem = (Element)root;

        String classStr = rootElem.getAttribute("class");

        if (!String.IsNullOrEmpty(classStr))

        {

            int matchPos = FindPosInWholeStr(classStr, DITAMAP_CLASSMATCH, 0);

            if (matchPos > -1)

            {

                ditamapChk = 1;

            }

        }

        else

        {

            String tagName = rootElem.getTagName();

            // Without a class attribute, both map and bookmap roots are accepted as maps.
            if (tagName.Equals(MAP_ELEMNAME) || tagName.Equals(BOOKMAP_ELEMNAME))

            {

                ditamapChk = 1;

            }

        }

        return (ditamapChk > 0);

    }

    public static bool IsDita(Node node)

    {

        int ditaChk = 0;

        Element rootElem = (Element)node;

        String classStr = rootElem.getAttribute("class");

        if (!String.IsNullOrEmpty(classStr))

        {

            int matchPos = FindPosInWholeStr(classStr, DITA_CLASSMATCH, 0);

            if (matchPos > -1)

            {

                ditaChk = 1;

            }

        }

        else

        {

            String tagName = rootElem.getTagName();

            // Without a class attribute, only these five tag names count as topics; a specialized
            // topic needs its " topic/topic" class token.
            if (tagName.Equals(TOPIC_ELEMNAME) || tagName.Equals(TASK_ELEMNAME)

                || tagName.Equals(CONCEPT_ELEMNAME) || tagName.Equals(REFERENCE_ELEMNAME) || tagName.Equals(GLOSSENTRY_ELEMNAME))

            {

                ditaChk = 1;

            }

        }

        return (ditaChk > 0);

    }

    public static int GetFileType(java.io.File depFile, Element elem)

    {

        // The value stays UNKNOWN_TYPE whenever no test matches or an exception is caught below.
        int dependencyFileType = RALVOVODitaElemTypeGetter.UNKNOWN_TYPE;

        try

        {

            // These element-only tests come first and do not read the file, so an image reference
            // is classified even if the file is missing.
            if (DitaIsImageElem(elem) || DitaIsMediaPosterElem(elem) || DitaIsMediaSourceElem(elem))

            {

                dependencyFileType = RALVOVODitaElemTypeGetter.GRAPHICS_TYPE;

            }

            else

                if (DitaIsTopicRefElem(elem) && (IsMultimedia(depFile.getCanonicalPath()) ||

                        IsImage(depFile.getCanonicalPath())))

                    {

                        dependencyFileType = RALVOVODitaElemTypeGetter.GRAPHICS_TYPE;

                    }

                    else

                        try

                        {

                            // A parse or query failure here is caught by the inner catch and
                            // logged, leaving the result unchanged.
                            Document dependencyFileDocument = RALVOVODocumentBuilder.GetDocumentBuilder(depFile);

                            NodeList docChildrens = XPathQueryUtil.GetNodesListfromXpathQuery(dependencyFileDocument, "/*");

                            Node dependencyFileRoot = docChildrens.item(0);

                            RALVOVOLogger.WriteStringToLog(depFile.getAbsolutePath());

                            if (IsDitamap(dependencyFileRoot))

                            {

                                dependencyFileType = RALVOVODitaElemTypeGetter.DITMAP_FILE;

                            }

                            else

                                if (IsDita(dependencyFileRoot))

                                {

                                    dependencyFileType = RALVOVODitaElemTypeGetter.DITA_FILE;

                                }

                                else

                                {

                                    //考虑到ditamap根元素前面有注释节点时会将注释节点当做根元素。故这里重新找根节点

                                    Node dependencyFileRealRoot = dependencyFileRoot.getFirstChild();

                                    NodeList nodeList = dependencyFileRoot.getChildNodes();

                                    for (int i = 0; i < nodeList.getLength(); i ++)

                                    {

                                        Node node = nodeList.item(i);

                                        if (node.getNodeType() == org.w3c.dom.Node.__Fields.ELEMENT_NODE){

                                            dependencyFileRealRoot = node;

                                            break;

                                        }

                                    }

                                    // Only the topic test is repeated on the fallback node, so a
                                    // map found this way is not reported as DITMAP_FILE.
                                    if (IsDita(dependencyFileRealRoot))

                                    {

                                        dependencyFileType = RALVOVODitaElemTypeGetter.DITA_FILE;

                                    }

                                }

                        }

                        catch (Exception e)

                        {

                            RALVOVOLogger.WriteStackToLog(e);

                        }

        }

        catch (java.io.IOException e)

        {

            RALVOVOLogger.WriteStackToLog(e);

        }

        return dependencyFileType;

    }



}
