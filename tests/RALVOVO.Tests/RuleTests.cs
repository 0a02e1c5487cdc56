/*
 * Checks SelriLiaHelper's rules, RALVOVODitaElemTypeGetter's type codes and what the layer's jobs
 * return on failure, against files in the test data folder. Walk results come through Host.Walk,
 * so each expected array reads as that output.
 */
using System.IO;
using org.w3c.dom;
using Xunit;

public class RuleTests
{
    private static readonly string Data = Host.Data;

    private static Element ById(Document doc, string id)
    {
        // Takes the first element whose id attribute matches the given id.
        return (Element)XPathQueryUtil.GetNodesListfromXpathQuery(doc, "//*[@id='" + id + "']").item(0);
    }

    [Fact]
    public void ExcludeDependencyDropsKindsByFlagUnlessExcludeNoneIsSet()
    {
        Assert.True(SelriLiaHelper.ExcludeDependency(1, 2));
        Assert.True(SelriLiaHelper.ExcludeDependency(8, 4));
        Assert.True(SelriLiaHelper.ExcludeDependency(32, 1));
        Assert.False(SelriLiaHelper.ExcludeDependency(1, 4));
        // With 16 among the flags, kind 2 is kept even though 1, 8 and 32 are set too.
        Assert.False(SelriLiaHelper.ExcludeDependency(1 | 8 | 32 | 16, 2));

        // Flags 33 (1 | 32) leave three nodes, with the movie's fragment kept in its path; adding
        // 16 gives five.
        Assert.Equal(new[] { "3 3 topic1.dita", "3 3 topic2.dita", "5 1 movie.mp4#t=10" }, Host.Walk("map.ditamap", 1 | 32));
        Assert.Equal(5, Host.Walk("map.ditamap", 1 | 32 | 16).Length);
    }

    [Fact]
    public void SlicingKeepsThePartBeforeTheLastHashAndWebValuesAreNotFiles()
    {
        // As asserted, one fragment is cut off to leave the file name, a value without one comes
        // back whole, and two fragments give the middle part.
        Assert.Equal("t", SelriLiaHelper.GetNodeNameAfterSlicing("a.dita#t#e"));
        Assert.Equal("a.dita", SelriLiaHelper.GetNodeNameAfterSlicing("a.dita#t1"));
        Assert.Equal("a.dita", SelriLiaHelper.GetNodeNameAfterSlicing("a.dita"));

        // Empty text and values with a scheme are rejected, whatever the case or a leading space;
        // a relative path is accepted.
        Assert.False(SelriLiaHelper.isValidUrl(""));
        Assert.False(SelriLiaHelper.isValidUrl("http://example.com/a.dita"));
        Assert.False(SelriLiaHelper.isValidUrl(" HTTPS://example.com/"));
        Assert.False(SelriLiaHelper.isValidUrl("dctm://repo/a.dita"));
        Assert.True(SelriLiaHelper.isValidUrl("../a.dita"));
    }

    [Fact]
    public void ElementTypeFollowsItsOrderAndFileTypeReadsTheReferencedFile()
    {
        Document doc = RALVOVODocumentBuilder.GetDocumentBuilder(new java.io.File(Path.Combine(Data, "kinds.dita")));

        Assert.Equal(1, RALVOVODitaElemTypeGetter.GetDitaElementType("conref", ById(doc, "conref-image")));
        Assert.Equal(2, RALVOVODitaElemTypeGetter.GetDitaElementType("value", ById(doc, "poster")));
        Assert.Equal(2, RALVOVODitaElemTypeGetter.GetDitaElementType("href", ById(doc, "classed")));
        Assert.Equal(0, RALVOVODitaElemTypeGetter.GetDitaElementType("href", ById(doc, "plain")));

        Element topicref = ById(doc, "ref");
        int FileType(string name) => RALVOVODitaElemTypeGetter.GetFileType(new java.io.File(Path.Combine(Data, name)), topicref);
        // File type codes as asserted: 2 for a map, 3 for a topic, 1 for an image, 0 for a file
        // that does not exist.
        Assert.Equal(2, FileType("map.ditamap"));
        Assert.Equal(3, FileType("topic2.dita"));
        Assert.Equal(3, FileType("wrapped.dita"));
        Assert.Equal(1, FileType("shot.png"));
        Assert.Equal(0, FileType("missing.dita"));
    }

    [Fact]
    public void FailuresGiveEmptyOrNullResults()
    {
        RALVOVOJavaLayer layer = Host.Layer();
        string missing = Path.Combine(Data, "missing.dita");
        string topic = Path.Combine(Data, "topic1.dita");

        Assert.Equal(0, layer.GetXmlDependencyList(missing, Host.Log, 0).size());
        Assert.Null(layer.GetXmlDocElementsInfo(missing, Host.Log, false));
        // A reference to a missing file is still listed, with file type 0, and the walk goes on to
        // the next one.
        Assert.Equal(new[] { "3 0 missing.dita", "3 3 nodecl.dita" }, Host.Walk("errors.ditamap", 0));

        Pair noHash = layer.GetHrefElementText(topic, "topic1.dita");
        // An href without a fragment gives a null first half and 0. An unknown id, or an unknown
        // part after the slash, also gives 0.
        Assert.Equal((null, 0), (noHash.getFirst(), noHash.getSecond()));
        Assert.Equal(0, layer.GetHrefElementText(topic, "#nope").getSecond());
        Assert.Equal(0, layer.GetHrefElementText(topic, "#t1/nope").getSecond());
    }
}
