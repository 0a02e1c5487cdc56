/*
 * Acts as a single shared entry point that forwards entity and DTD callbacks to one registered
 * IEntityResolver and runs dependency, element-info and href lookups through other singletons. The
 * resolver must be registered with SetFMXPEJavaHandler before callbacks have any effect. Until
 * then, the string-returning callbacks give null and the void ones do nothing. The lookup methods
 * catch every exception, log its stack trace through RALVOVOLogger and return a fallback value
 * instead of throwing.
 */
using IKVM.Attributes;
using System;
using java.util;

public class RALVOVOJavaLayer : System.Object
{
    private IEntityResolver m_fmRALVOVOJavaHandler;

    /// <summary>
    /// Created lazily on the first GetInstance call and reused for every later call.
    /// </summary>
    private static RALVOVOJavaLayer m_ralvovoJavaLayer;

    private RALVOVOJavaLayer()
    {
    }

    /// <summary>
    /// The null check and the assignment are not locked, so the code itself does not prevent two
    /// first calls running at once from each building an instance.
    /// </summary>
    public static RALVOVOJavaLayer GetInstance()
    {
        if (RALVOVOJavaLayer.m_ralvovoJavaLayer == null)
        {
            RALVOVOJavaLayer.m_ralvovoJavaLayer = new RALVOVOJavaLayer();
        }
        return RALVOVOJavaLayer.m_ralvovoJavaLayer;
    }

    public virtual IEntityResolver GetFMXSLTJavaHandler()
    {
        return this.m_fmRALVOVOJavaHandler;
    }

    public virtual void SetFMXPEJavaHandler(IEntityResolver fmRALVOVOJavaHandler)
    {
        this.m_fmRALVOVOJavaHandler = fmRALVOVOJavaHandler;

    }

    /// <summary>
    /// Gives null both when no handler is registered and when the handler itself returns null, so
    /// callers cannot tell these cases apart.
    /// </summary>
    public virtual string ResolveEntity(string publicId, string systemId)
    {
        if (this.m_fmRALVOVOJavaHandler != null)
        {
            return this.m_fmRALVOVOJavaHandler.ResolveEntity(publicId, systemId);
        }
        return null;

    }

    public virtual string ResolveEntity(string name, string publicId, string baseURI, string systemId)
    {
        if (this.m_fmRALVOVOJavaHandler != null)
        {
            return this.m_fmRALVOVOJavaHandler.ResolveEntity(name, publicId, baseURI, systemId);
        }
        return null;

    }

    public virtual void StartEntity(string name)
    {
        if (this.m_fmRALVOVOJavaHandler != null)
        {
            this.m_fmRALVOVOJavaHandler.StartEntity(name);
        }

    }

    public virtual void EndEntity(string name)
    {
        if (this.m_fmRALVOVOJavaHandler != null)
        {
            this.m_fmRALVOVOJavaHandler.EndEntity(name);
        }

    }

    public virtual void StartDTD(string name, string publicId, string systemId)
    {
        if (this.m_fmRALVOVOJavaHandler != null)
        {
            this.m_fmRALVOVOJavaHandler.StartDTD(name, publicId, systemId);
        }

    }

    public virtual void EndDTD()
    {
        if (m_fmRALVOVOJavaHandler != null)
        {
            this.m_fmRALVOVOJavaHandler.EndDTD();
        }

    }

    /// <summary>
    /// Like ResolveEntity, passes the path through unchanged and gives null when no handler is set.
    /// </summary>
    public virtual string FMDecodeString(string path)
    {
        if (this.m_fmRALVOVOJavaHandler != null)
        {
            return this.m_fmRALVOVOJavaHandler.FMDecodeString(path);
        }
        return null;

    }

    /// <summary>
    /// On any exception the stack trace is logged and a new empty LinkedList is returned, so a
    /// failed lookup looks the same as a file with no dependencies.
    /// </summary>
    [Signature("(Ljava/lang/String;Ljava/lang/String;I)Ljava/util/List<LXPEDependencyNode;>;")]
    public virtual List GetXmlDependencyList(string xmlFilepath, string logFilepath, int depModeFlag)
    {
        try
        {
            SelriLia selriLia = SelriLia.getInstance();
            return selriLia.GetXmlFileDependencyList(xmlFilepath, logFilepath, depModeFlag);
        }
        catch (System.Exception ex)
        {
            RALVOVOLogger.WriteStackToLog(ex);
            return XPEdependentsDataStore.GetEmptyDepNodeList();
        }

    }

    /// <summary>
    /// Unlike GetXmlDependencyList, this returns null on failure, so callers must check for null.
    /// Elemsid is not passed on.
    /// </summary>
    [Signature("(Ljava/lang/String;Ljava/lang/String;Z)Ljava/util/Map<Ljava/lang/String;Ljava/util/List<LElementInfo;>;>;")]
    public virtual Map GetXmlDocElementsInfo(string xmlFilepath, string logFilepath, bool Elemsid)
    {
        try
        {
            RALVOVOElementInfoGetter ralvovoElementInfoGetter = RALVOVOElementInfoGetter.getInstance();
            return ralvovoElementInfoGetter.GetXmlFileElementsInfoList(xmlFilepath, logFilepath);
        }
        catch (System.Exception ex)
        {
            RALVOVOLogger.WriteStackToLog(ex);
            return null;
        }
    }

    /// <summary>
    /// The Pair(null, 0) default is what comes back if the SelriLia lookup throws; otherwise its
    /// result replaces it.
    /// </summary>
    public virtual Pair GetHrefElementText(string xmlFilepath, string href)
    {
        Pair returnPair = new Pair(null, 0);

        try
        {
            SelriLia selriLia = SelriLia.getInstance();
            returnPair = selriLia.GetElementText(xmlFilepath, href);
        }
        catch (System.Exception ex)
        {
            RALVOVOLogger.WriteStackToLog(ex);
        }

        return returnPair;

    }
}
