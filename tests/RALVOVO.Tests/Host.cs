/*
 * Builds the library as the tests use it. Turns a dependency walk over a file in the data folder
 * into one string per node (element type, file type and path) so tests can compare it with a fixed
 * array.
 */
using System.IO;

// The library as a host reaches it: example/'s handler set, the log in a temporary file.
internal static class Host
{
    internal static readonly string Data = Path.Combine(System.AppContext.BaseDirectory, "data");

    internal static readonly string Log = Path.Combine(Path.GetTempPath(), "ralvovo-tests.log");

    internal static RALVOVOJavaLayer Layer()
    {
        RALVOVOJavaLayer layer = RALVOVOJavaLayer.GetInstance();
        layer.SetFMXPEJavaHandler(new HostHandler());
        RALVOVOLogger.SetLogFilePath(Log);
        return layer;
    }

    internal static string[] Walk(string file, int flags)
    {
        java.util.List deps = Layer().GetXmlDependencyList(Path.Combine(Data, file), Log, flags);
        string[] lines = new string[deps.size()];
        for (int i = 0; i < lines.Length; i++)
        {
            RALVOVODependencyNode node = (RALVOVODependencyNode)deps.get(i);
            // The path is made relative to the data folder, so a node reads as "3 3 topic1.dita"
            // wherever the tests run.
            lines[i] = node.getElemType() + " " + node.getFileType() + " " + Path.GetRelativePath(Data, node.getFilePath());
        }
        return lines;
    }
}
