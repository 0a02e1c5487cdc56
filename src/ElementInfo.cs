using java.util;

/// <summary>
/// Holds one element's name, text and id. No method here changes them after construction.
/// </summary>
public class ElementInfo {
    
    internal string elemName;          //name of the Element
    internal string elemText;          //text inside that element
    internal string elemId;

    //method for creating an empty ElementInfoMapList
    public static Map GetEmptyElementInfoMapList() {
        // Each call returns a new map, so no two callers share the same empty instance.
        return new HashMap();
    }
   
    //Method for setting an element info with elements name,text and id
    internal static ElementInfo SetElementInfo(string nodeName, string text, string id)
    {
        ElementInfo elemInfo = new ElementInfo();
        elemInfo.elemName = nodeName;
        elemInfo.elemText = text;
        elemInfo.elemId = id;
        return elemInfo;
    }
    
    //private default constructor for non usage
    private ElementInfo() { }

    //overloaded Constructor 
    public ElementInfo(string name, string text, string id) {
        elemName = name;
        elemText = text;
        elemId = id;
    }

    //Method for getting the element name
    public virtual string getName()
    {
        return elemName;
    }

    //Method for getting the element text
    public virtual string getText()
    {
        return elemText;
    }
    //Method for getting the element id
    public virtual string getId()
    {
        return elemId;
    }

    // Copy constructor 
    public ElementInfo(ElementInfo p) {  
        elemName = p.elemName;
        elemText = p.elemText;
        elemId = p.elemId;
    }
}
