using System.IO;
using java.util;
using Xunit;

public class JobTests
{
    private static readonly string Data = Path.Combine(System.AppContext.BaseDirectory, "data");

    [Fact]
    public void DependencyWalkListsTheTopicsOfAMap()
    {
        RALVOVOJavaLayer layer = RALVOVOJavaLayer.GetInstance();
        layer.SetFMXPEJavaHandler(new HostHandler());
        string log = Path.Combine(Path.GetTempPath(), "ralvovo-tests.log");

        List deps = layer.GetXmlDependencyList(Path.Combine(Data, "map.ditamap"), log, 0);

        RALVOVODependencyNode topic1 = (RALVOVODependencyNode)deps.get(0);
        RALVOVODependencyNode topic2 = (RALVOVODependencyNode)deps.get(1);
        Assert.Equal((Path.Combine(Data, "topic1.dita"), 3, 3), (topic1.getFilePath(), topic1.getElemType(), topic1.getFileType()));
        Assert.Equal((Path.Combine(Data, "topic2.dita"), 3, 3), (topic2.getFilePath(), topic2.getElemType(), topic2.getFileType()));
    }
}
