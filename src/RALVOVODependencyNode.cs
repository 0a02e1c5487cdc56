/*
 * Holds one dependency record: a file path and two integer type codes, read and replaced through
 * plain getters and setters with no validation.
 */
using IKVM.Attributes;
using java.lang;
using java.util;

public class RALVOVODependencyNode : System.Object
{
    private string filePath;
    private int elemType;
    private int fileType;

    /// <summary>
    /// Default state is a null path and both type codes at zero.
    /// </summary>
    public RALVOVODependencyNode()
    {
        this.filePath = null;
        this.elemType = 0;
        this.fileType = 0;
    }

    public RALVOVODependencyNode(string filePath, int elemType, int fileType)
    {
        this.filePath = filePath;
        this.elemType = elemType;
        this.fileType = fileType;
    }

    /// <summary>
    /// Copies the three fields one by one, so later setter calls on either node do not affect the
    /// other; a null depNode throws on the first field read.
    /// </summary>
    public RALVOVODependencyNode(RALVOVODependencyNode depNode)
    {
        this.filePath = depNode.filePath;
        this.elemType = depNode.elemType;
        this.fileType = depNode.fileType;
    }

    public virtual string getFilePath()
    {
        return this.filePath;
    }

    public virtual int getElemType()
    {
        return this.elemType;
    }

    public virtual int getFileType()
    {
        return this.fileType;
    }

    public virtual void setFilePath(string path)
    {
        this.filePath = path;

    }

    public virtual void setElemType(int type)
    {
        this.elemType = type;

    }

    public virtual void setFileType(int type)
    {
        this.fileType = type;

    }
}
