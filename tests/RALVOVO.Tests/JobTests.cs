using System.IO;
using java.util;
using Xunit;

public class JobTests
{
    private static readonly string Data = Path.Combine(System.AppContext.BaseDirectory, "data");

    // Plays the host's part: decodes a path by handing it back.
    private sealed class Host : IEntityResolver
    {
        public string ResolveEntity(string name, string publicId, string baseURI, string systemId) { return null; }

        public string ResolveEntity(string publicId, string systemId) { return null; }

        public void StartEntity(string name) { }

        public void EndEntity(string name) { }

        public void StartDTD(string name, string publicId, string systemId) { }

        public void EndDTD() { }

        public string FMDecodeString(string path) { return path; }
    }

    [Fact]
    public void DependencyWalkListsTheTopicsOfAMap()
    {
        RALVOVOJavaLayer layer = RALVOVOJavaLayer.GetInstance();
        layer.SetFMXPEJavaHandler(new Host());
        string log = Path.Combine(Path.GetTempPath(), "ralvovo-tests.log");

        List deps = layer.GetXmlDependencyList(Path.Combine(Data, "map.ditamap"), log, 0);

        RALVOVODependencyNode topic1 = (RALVOVODependencyNode)deps.get(0);
        RALVOVODependencyNode topic2 = (RALVOVODependencyNode)deps.get(1);
        Assert.Equal((Path.Combine(Data, "topic1.dita"), 3, 3), (topic1.getFilePath(), topic1.getElemType(), topic1.getFileType()));
        Assert.Equal((Path.Combine(Data, "topic2.dita"), 3, 3), (topic2.getFilePath(), topic2.getElemType(), topic2.getFileType()));
    }
}
