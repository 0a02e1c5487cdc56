/*
 * Walks, breadth first, the files that an XML file refers to and returns one dependency node per
 * referenced file. It also resolves the title text that an href fragment points at.
 * CreateDependencyList keeps a queue of files still to scan, a map of files already seen and the
 * result list, bundled in an XPEdependentsDataStore. InsertNodesInDependencyList updates that
 * store for every href, conref, object data, poster, media-source and video-poster node found.
 * GetElementText splits an href at '#' and hands the file and fragment to ElementLocator, which
 * returns a Pair of text and a found flag.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using java.io;
using java.util;

public class SelriLia
{
    /** Singleton instance of Depedency Walker.*/
    private static SelriLia instance;

    private SelriLia() { }

    //attr -- href or conref      
    //collects the nodes depending upon the attribute and the queries for them in the nodelist
    private static void InsertNodesInDependencyList(File inputFile, org.w3c.dom.NodeList nodes, string attribute, XPEdependentsDataStore depsObject, int depModeFlag)
    {
        for (int i = 0; i < nodes.getLength(); i++)
        {
            org.w3c.dom.Node node = nodes.item(i);
            // The cast holds because every XPath query passed in selects elements.
            org.w3c.dom.Element elem = (org.w3c.dom.Element)node;
            string attributeValue = elem.getAttribute(attribute);
            // The type is read before the mailto and external-link checks. It later decides both
            // whether the value is sliced and whether depModeFlag excludes the reference.
            int attValelemType = RALVOVODitaElemTypeGetter.GetDitaElementType(attribute, elem);

            if (RALVOVODitaElemTypeGetter.AttributeIsMaito(attributeValue))
            {
                RALVOVOLogger.WriteStringToLog("found a mail to attribute " + attributeValue);
            }
            //checks if a particular attribute has its value as external link
            else if (RALVOVODitaElemTypeGetter.IsExternalLink(elem))
            {
                RALVOVOLogger.WriteStringToLog("External Link skipped:  " + attributeValue);
            }
            else
            {
                // Image and object references keep the attribute value as written. Every other
                // type has it passed through GetNodeNameAfterSlicing before the file path is
                // resolved.
                switch (attValelemType)
                {
                    case EDitaElementType.IMAGE:
                    case EDitaElementType.OBJECT:
                        break;

                    default:
                        attributeValue = SelriLiaHelper.GetNodeNameAfterSlicing(elem.getAttribute(attribute));
                        break;
                }
                if (!SelriLiaHelper.ExcludeDependency(depModeFlag, attValelemType))
                {
                
                    // The value is resolved against the referring file, so a relative reference is
                    // looked up from that file's location.
                    File newInputFile = SelriLiaHelper.GetResolvedFilePath(inputFile, attributeValue);
                    // The seen-map check stops a file that is referenced many times, or that links
                    // back to an earlier file, from being queued again. This is what lets the walk
                    // end on cyclic links.
                    if (!SelriLiaHelper.IsAttrNodePresentInMap(depsObject.GetDependentsMap(), newInputFile) && SelriLiaHelper.isValidUrl(attributeValue))
                    {
                        // The file is marked seen before it is queued, so a second reference later
                        // in the same node list is already rejected.
                        depsObject.GetDependentsMap().put(newInputFile, java.lang.Boolean.valueOf(true));
                        depsObject.GetDependentsQueue().add(newInputFile);
                        // The list gets one node per distinct file, built from the first reference
                        // that reached it.
                        depsObject.GetDependentsPairList().add(SelriLiaHelper.CreateDepNode(newInputFile, attributeValue, node, attribute));
                    }
                }
            }
        }
    }

    //method for creating the dependency list and returns LinkedList containing RALVOVODependencyNode objects
    private static List CreateDependencyList(File inputFile, int depModeFlag) //File list as inut from xml webservice
    {
        try
        {
            LinkedList dependentsPairList = new LinkedList();
            HashMap dependentsMap = new HashMap();
            LinkedList dependentQueue = new LinkedList();
            // The starting file is both queued and marked seen, so a link back to it is not added
            // to the list.
            dependentQueue.add(inputFile);
            dependentsMap.put(inputFile, java.lang.Boolean.valueOf(true));
            XPEdependentsDataStore dependentsPairObject = new XPEdependentsDataStore(dependentsPairList, dependentsMap, dependentQueue);

            // If the root file cannot be parsed, this throws before the loop, and the outer catch
            // returns the empty list.
            var document = RALVOVODocumentBuilder.GetDocumentBuilder(inputFile);

            while (!dependentQueue.isEmpty()) //Call for every dependent element and populate map
            {
                try
                {
                    // poll removes from the head while add appends to the tail, so files are
                    // scanned in the order they were found.
                    inputFile = (File)dependentQueue.poll();
                    // Files that are not XML, or that are SVG, stay in the result list but are not
                    // scanned for further references.
                    if (!SelriLiaHelper.FileTypeIsXml(inputFile))
                        continue;

                    if (SelriLiaHelper.FileTypeIsSvg(inputFile))
                        continue;
                }
                catch (java.io.FileNotFoundException fnfe)
                {
                    // A missing file is logged and skipped, so one broken reference does not stop
                    // the rest of the walk.
                    RALVOVOLogger.WriteStringToLog(fnfe.ToString());
                    continue;
                }

                //https://docs.oracle.com/javase/7/docs/api/javax/xml/xpath/XPathExpression.html
                //https://www.ibm.com/developerworks/library/x-javaxpathapi/index.html
                document = RALVOVODocumentBuilder.GetDocumentBuilder(inputFile);

                //Hyperlinks
                org.w3c.dom.NodeList nodes = XPathQueryUtil.GetNodesListfromXpathQuery(document,"//*[@href]");
                InsertNodesInDependencyList(inputFile, nodes, "href", dependentsPairObject, depModeFlag);

                //Conref (Content References)
                nodes = XPathQueryUtil.GetNodesListfromXpathQuery(document,"//*[@conref]");
                InsertNodesInDependencyList(inputFile, nodes, "conref", dependentsPairObject, depModeFlag);

                //Images (Within Object Tag)
                nodes = XPathQueryUtil.GetNodesListfromXpathQuery(document,"//object[@data]");
                InsertNodesInDependencyList(inputFile, nodes, "data", dependentsPairObject, depModeFlag);

                //Images ()
                nodes = XPathQueryUtil.GetNodesListfromXpathQuery(document,"//object/param[@name='poster']");
                // The poster, media-source and video-poster queries all read their target from the
                // value attribute.
                InsertNodesInDependencyList(inputFile, nodes, "value", dependentsPairObject, depModeFlag);

                nodes = XPathQueryUtil.GetNodesListfromXpathQuery(document,"//media-source");
                InsertNodesInDependencyList(inputFile, nodes, "value", dependentsPairObject, depModeFlag);

                nodes = XPathQueryUtil.GetNodesListfromXpathQuery(document,"//video/video-poster");
                InsertNodesInDependencyList(inputFile, nodes, "value", dependentsPairObject, depModeFlag);

            }
            // Holds only referenced files; the starting file is never added to this list.
            return dependentsPairObject.GetDependentsPairList();
        }
        catch (Exception exc)
        {
            RALVOVOLogger.WriteStackToLog(exc);
            return XPEdependentsDataStore.GetEmptyDepNodeList();
        }
    }

    //method for getting instance
    public static SelriLia getInstance()
    {
        if (instance == null)
            instance = new SelriLia();
        return instance;
    }

    //method for wrapping dependency list
    private List getDependencyList(string xmlFilepath, string logFilepath, int depModeFlag)
    {
        // Set before the walk, so every log write during it goes to the requested file.
        RALVOVOLogger.SetLogFilePath(logFilepath);
        File inputFile = new File(xmlFilepath);
        List dependencyList = CreateDependencyList(inputFile, depModeFlag);
        return dependencyList;
    }

    //method for element identification
    public virtual Pair ElementLocator(File xmlFilePath, string fragmentIdentifier)
    {
        StringBuilder strgBuilder = new StringBuilder();
        Pair returnPair = new Pair(null,0);
        // Parsed outside the try, so a parse failure goes to the caller instead of returning the
        // default pair.
        var doc = RALVOVODocumentBuilder.GetDocumentBuilder(xmlFilePath);

        // fragmentIdentifier keeps its leading '#', as passed by GetElementText, so both branches
        // skip its first character.
        int occurrence = fragmentIdentifier.IndexOf('/');     // checking if there is any '/' in it.

        try
        {
            if (occurrence != -1)    // if '/' present, we are looking for element with IDs.
            {
                // For "#parent/child", occurrence is 7, so parentID is "parent" and childID is
                // "child".
                string parentID = fragmentIdentifier.Substring(1, occurrence - 1);
                string childID = fragmentIdentifier.Substring(occurrence + 1);

                //returning nested node based on Ids
                org.w3c.dom.NodeList elementsList = XPathQueryUtil.GetNodesListfromXpathQuery(doc, "//*[@id='"+parentID+"']//*[@id='"+childID+"']");
                // Only the first match is used. With no match, the next call throws, and the catch
                // returns the pair unchanged as (null, 0).
                org.w3c.dom.Node nestedNode = elementsList.item(0);
                org.w3c.dom.Element nestedElem = (org.w3c.dom.Element)nestedNode;

                // resolving headerText of nested node
                org.w3c.dom.NodeList childNodes = nestedElem.getChildNodes();
                org.w3c.dom.Node firstChild = nestedElem.getFirstChild();
                if (firstChild != null)
                {
                    //handled CASE 1. If the immediate child node is a text node.
                    if ((childNodes.getLength() == 1) && (firstChild.getNodeType() == org.w3c.dom.Node.__Fields.TEXT_NODE))
                    {
                        strgBuilder.Append(Regex.Replace(nestedElem.getTextContent(), "\\s+", " ").Trim());
                    }
                    else 
                    {
                        // Indentation before the first child element appears as a whitespace-only
                        // text node, so the second child is taken instead.
                        if (firstChild.getNodeType() == org.w3c.dom.Node.__Fields.TEXT_NODE && (firstChild.getTextContent().Trim().Length == 0))// Case where the firstchild has empty text
                        {
                            firstChild = childNodes.item(1); // Moving to the node next to it
                        }
                        org.w3c.dom.Element firstChildElem = (org.w3c.dom.Element)firstChild;
                        //CASE 2. If the class attribute has topic/title inside
                        if (Regex.IsMatch(firstChildElem.getAttribute("class").Trim(), "^(.*)/title$")) 
                        {
                            strgBuilder.Append(Regex.Replace(firstChildElem.getTextContent(), "\\s+", " ").Trim());
                        }
                    }
                }
            }
            // if '/' not present we need to return the text of the element with topic/title first child that appears at the top
            else
            {
                // Drops the leading '#', so "#intro" looks for id "intro".
                string foundElementId = fragmentIdentifier.Substring(1);
                // Selects the direct children of the matching topic element whose class contains
                // topic/title. The loop then takes the first one whose class ends in /title.
                org.w3c.dom.NodeList titleNodesList = XPathQueryUtil.GetNodesListfromXpathQuery(doc, "//*[@id='"+foundElementId+"'][contains(@class, ' topic/topic')][1] /*[contains(@class, 'topic/title')]");
                for (int i = 0; i < titleNodesList.getLength(); i++)
                {
                    org.w3c.dom.Node foundElementNode = titleNodesList.item(i);
                    org.w3c.dom.Element foundElement = (org.w3c.dom.Element)foundElementNode;
                    // Handling the case where attribute is possibly 'topic/title task/title' or something of that sort.
                    if (Regex.IsMatch(foundElement.getAttribute("class").Trim(), "^(.*)/title$"))
                    {
                        strgBuilder.Append(Regex.Replace(foundElement.getTextContent(), "\\s+", " ").Trim());
                        returnPair.setSecond(1);
                        break;
                    }
                }
            }

            returnPair.setFirst(strgBuilder.ToString());
            // The flag follows the text alone: 1 when any title text was found, 0 otherwise,
            // replacing any value set earlier.
            if (strgBuilder.ToString().Length != 0)
            {
                returnPair.setSecond(1);
            }
            else
            {
                returnPair.setSecond(0);
            }

            return returnPair;
        }
        catch (Exception exc)
        {
            RALVOVOLogger.WriteStackToLog(exc);
            return returnPair;
        }
    }

    //method for wraping GetXmlFileDependency list
    public virtual List GetXmlFileDependencyList(string xmlFilepath,  string logFilepath, int depModeFlag)
    {
        try
        {
            // The shared instance does the work. Any exception is logged and an empty dependency
            // list is returned.
            SelriLia depCaller = getInstance();
            List resultlist = depCaller.getDependencyList(xmlFilepath, logFilepath, depModeFlag);
            return resultlist;
        }
        catch (Exception exc)
        {
            RALVOVOLogger.WriteStackToLog(exc);
            return XPEdependentsDataStore.GetEmptyDepNodeList();
        }
    }

    //method for getting element text from href
    public virtual Pair GetElementText(string xmlFilepath, string href)
    {
        File xmlPath = new File(xmlFilepath);
        // href must contain '#'; with none, IndexOf gives -1 and Substring throws. For
        // "intro.dita#intro/t1", topicHref is "intro.dita" and the fragment is "#intro/t1",
        // keeping the '#'.
        string topicHref = href.Substring(0, href.IndexOf('#'));
        string fragmentIdentifier = href.Substring(href.IndexOf('#'));
        Pair returnPair = new Pair(null,0);


        // An href that starts with '#' gives an empty topicHref and points inside the same file.
        if (topicHref != null && topicHref.Length != 0)      //when topicHref is not empty 
        {
            // The topic path is resolved relative to the given file, the same way dependency paths
            // are.
            File absoluteFilePath = SelriLiaHelper.GetResolvedFilePath(xmlPath, topicHref);
            returnPair = ElementLocator(absoluteFilePath, fragmentIdentifier);
        }
        else                                              //when there is no topicHref (meaning inside same topic 
        {
            returnPair = ElementLocator(xmlPath, fragmentIdentifier);
        }

        return returnPair;
    }

   
}
