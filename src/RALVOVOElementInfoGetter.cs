/*
 * Parses one XML file and returns a map from its absolute path to a list of ElementInfo records,
 * one per element in document order, holding each element's name, full text content and id
 * attribute. The public entry point sets the log file path before parsing, so later log writes go
 * to that file. If an exception reaches the entry point, it logs it and returns a fallback map. A
 * lazily created shared empty map is also offered.
 */
using System;
using java.io;
using java.util;

public class RALVOVOElementInfoGetter
{
        /// <summary>
        /// Created on the first call to getInstance and reused after that.
        /// </summary>
        private static RALVOVOElementInfoGetter instance;
        /// <summary>
        /// Shared by every caller of GetEmptyMap, so anything put into it is seen by all of them.
        /// </summary>
        private static Map emptyMap;
       
        public RALVOVOElementInfoGetter() { }

        //Static method for getting the singleton instance
        public static RALVOVOElementInfoGetter getInstance()
        {
            if (instance == null)
                instance = new RALVOVOElementInfoGetter();
            return instance;
        }

        //Gets Element Information, text,attribute and name if an xml filepath is passed and text formatted log filepath
        //Calls CreateElemInfoList method which creates inforamtion list from the xml
        private Map getElementInfoList(string xmlFilepath,string logFilepath)
        {
            // Set first so that any exception logged while parsing goes to the requested log file.
            RALVOVOLogger.SetLogFilePath(logFilepath);
            File inputFile = new File(xmlFilepath);
            Map elementsInfoMap = CreateElemInfoList(inputFile);
            return elementsInfoMap;
        }

        
        private static Map CreateElemInfoList(File inputFile)
        {
            try
            {
                // Ends up holding a single entry: the input file's absolute path mapped to its
                // element list.
                Map mapElements = new HashMap();

                LinkedList dependentQueue = new LinkedList();
                dependentQueue.add(inputFile);

                // A parse failure here is logged by the catch below, and the method then returns
                // null instead of a map.
                var doc = RALVOVODocumentBuilder.GetDocumentBuilder(inputFile);

                List componentInfoList = GetAllElementInfo(doc);

                //Added resolved xml file to map (key being filepath and the value being the list of element information)
                mapElements.put(inputFile.getAbsolutePath(), componentInfoList);

                while (!dependentQueue.isEmpty()) //Call for every dependent element and populate hashmap
                {
                    inputFile = (File)dependentQueue.poll();
                    if (!SelriLiaHelper.FileTypeIsXml(inputFile))
                        continue;
                    doc = RALVOVODocumentBuilder.GetDocumentBuilder(inputFile);
                }
                return mapElements;
            }
            catch (Exception exc)
            {
                RALVOVOLogger.WriteStackToLog(exc);
                return null;

            }
        }

        //Takes document as input and returns list of component information
        private static List GetAllElementInfo(org.w3c.dom.Document document)
        {
           
            LinkedList componentInformationList = new LinkedList();

            // The "*" wildcard matches every element at any depth, in document order, so nested
            // elements each get their own record.
            org.w3c.dom.NodeList nodeList = document.getElementsByTagName("*");

            //Gets all elements from the xml file and stores name,text,attributes of element in the list
            for (int i = 0; i < nodeList.getLength(); i++)
            {
                org.w3c.dom.Node node = nodeList.item(i);//gets node
                if (node.getNodeType() == org.w3c.dom.Node.__Fields.ELEMENT_NODE)//checks for a node of element type
                {
                    org.w3c.dom.Element element = (org.w3c.dom.Element)node;//typecasting node to element as required by setElementInfo method
                    // getTextContent joins the text of all descendants, so a parent's text also
                    // contains its children's text. Of the attributes, only id is captured.
                    ElementInfo elemInfoObject = ElementInfo.SetElementInfo(node.getNodeName(), element.getTextContent(), element.getAttribute("id"));
                    componentInformationList.add(elemInfoObject);
                }
            }
            return componentInformationList;
        }

        //method for getting ElementInfo Map 
        public virtual Map GetXmlFileElementsInfoList(string xmlFilepath, string logFilepath)
        { 
            try
            {
                // Uses the shared instance rather than this one; the result is the same, because
                // the work is done by static methods.
                RALVOVOElementInfoGetter elemInfoObject = getInstance();
                Map resultMap = elemInfoObject.getElementInfoList(xmlFilepath,logFilepath);
                return resultMap;
            }
            catch (Exception exc)
            {
                RALVOVOLogger.WriteStackToLog(exc);
                // Parse errors are already caught inside CreateElemInfoList and come back as null.
                // This fallback only covers errors outside it, such as a failure while setting the
                // log path.
                return ElementInfo.GetEmptyElementInfoMapList();
            }
        }

        //method for getting an empty dependency map
        public static Map GetEmptyMap()
        {
            if (emptyMap == null)
            {
                emptyMap = new HashMap();
            }
            return emptyMap;
        }
}
