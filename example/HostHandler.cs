// Plays the host's part: the callbacks that the host authoring application hands the library.
using System;
using System.IO;

public class HostHandler : IEntityResolver
{
    // The file that systemId names, taken against baseURI, where it exists.
    public string ResolveEntity(string name, string publicId, string baseURI, string systemId)
    {
        return ExistingPath(new Uri(new Uri(baseURI), systemId));
    }

    public string ResolveEntity(string publicId, string systemId)
    {
        return Uri.TryCreate(systemId, UriKind.Absolute, out Uri uri) ? ExistingPath(uri) : null;
    }

    public void StartEntity(string name) { }

    public void EndEntity(string name) { }

    public void StartDTD(string name, string publicId, string systemId) { }

    public void EndDTD() { }

    // The path with its %-escapes decoded.
    public string FMDecodeString(string path)
    {
        return Uri.UnescapeDataString(path);
    }

    private static string ExistingPath(Uri uri)
    {
        return uri.IsFile && File.Exists(uri.LocalPath) ? uri.LocalPath : null;
    }
}
