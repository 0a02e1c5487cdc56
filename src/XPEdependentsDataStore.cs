/*
 * Bundles a dependency node list, a map from File to Boolean and a queue of File objects, all
 * handed in by the caller. It gives them back as the same instances, so changes made through a
 * getter are seen by every holder of that collection. GetEmptyDepNodeList supplies the empty
 * result used when a dependency lookup fails.
 */
using IKVM.Attributes;
using java.util;

public class XPEdependentsDataStore : System.Object
{
    [Signature("Ljava/util/List<LXPEDependencyNode;>;")]
    private List depNodeList;
    [Signature("Ljava/util/Map<Ljava/io/File;Ljava/lang/Boolean;>;")]
    private Map dependentsMap;
    [Signature("Ljava/util/Queue<Ljava/io/File;>;")]
    private Queue queue;

    /// <summary>
    /// Stores the caller's references without copying, so the store shares ownership of the three
    /// collections.
    /// </summary>
    [Signature("(Ljava/util/List<LXPEDependencyNode;>;Ljava/util/Map<Ljava/io/File;Ljava/lang/Boolean;>;Ljava/util/Queue<Ljava/io/File;>;)V")]
    public XPEdependentsDataStore(List list, Map map, Queue q)
    {
        this.depNodeList = list;
        this.dependentsMap = map;
        this.queue = q;
    }

    [Signature("()Ljava/util/List<LXPEDependencyNode;>;")]
    public virtual List GetDependentsPairList()
    {
        return this.depNodeList;

    }

    /// <summary>
    /// Returns a new list on each call, so callers may add to it without affecting other callers.
    /// </summary>
    [Signature("()Ljava/util/LinkedList<LXPEDependencyNode;>;")]
    public static LinkedList GetEmptyDepNodeList()
    {
        return new LinkedList();
    }

    [Signature("()Ljava/util/Map<Ljava/io/File;Ljava/lang/Boolean;>;")]
    public virtual Map GetDependentsMap()
    {
        return this.dependentsMap;

    }

    [Signature("()Ljava/util/Queue<Ljava/io/File;>;")]
    public virtual Queue GetDependentsQueue()
    {
        return this.queue;

    }

    /// <summary>
    /// Leaves all three collections null, so each getter returns null until a store built by the
    /// other constructor is used.
    /// </summary>
    public XPEdependentsDataStore()
    {
        this.depNodeList = null;
        this.dependentsMap = null;
        this.queue = null;
    }
}
