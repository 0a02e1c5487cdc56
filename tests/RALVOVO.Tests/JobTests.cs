/*
 * Runs RALVOVOJavaLayer, through Host, over the data files and checks its results: the dependency
 * walk, the per-element info list, title lookup by href, DTD resolution, the DTD file map and the
 * log. Every test shares process-wide state: the working directory, DTDFilesMapper's static map
 * and RALVOVOLogger's static flag and log file. The two tests that change such state put it back
 * in a finally block.
 */
using System.IO;
using System.Text.RegularExpressions;
using java.util;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    private static readonly string Data = Host.Data;

    [Fact]
    public void DependencyWalkListsEachReferencedFileOnceWithItsTypes()
    {
        // Each line is in Host.Walk's format and in the walk's order, so a change to either order
        // breaks the match; movie.mp4 keeps its #t=10 fragment.
        Assert.Equal(new[] { "3 3 topic1.dita", "3 3 topic2.dita", "2 1 pic.png", "1 3 topic3.dita", "5 1 movie.mp4#t=10" }, Host.Walk("map.ditamap", 0));
    }

    [Fact]
    public void ElementListGivesNamesIdsAndTextsInDocumentOrder()
    {
        string topic = Path.Combine(Data, "topic3.dita");

        Map map = Host.Layer().GetXmlDocElementsInfo(topic, Host.Log, false);

        // The map must hold exactly one entry, keyed by the topic path exactly as it was passed
        // in.
        Iterator entries = map.entrySet().iterator();
        Map.Entry entry = (Map.Entry)entries.next();
        Assert.False(entries.hasNext());
        Assert.Equal(topic, entry.getKey());
        List infos = (List)entry.getValue();
        string[] lines = new string[infos.size()];
        for (int i = 0; i < lines.Length; i++)
        {
            ElementInfo info = (ElementInfo)infos.get(i);
            // Whitespace runs collapse to one space, so line breaks and indentation in the file
            // don't matter: "Third topic\n   Reused" becomes "Third topic Reused".
            lines[i] = info.getName() + "|" + info.getId() + "|" + Regex.Replace(info.getText(), "\\s+", " ").Trim();
        }
        // A null id concatenates as an empty string, so "title||" passes whether getId gives null
        // or "".
        Assert.Equal(new[] { "topic|t3|Third topic Reused", "title||Third topic", "body||Reused", "p|p3|Reused" }, lines);
    }

    [Fact]
    public void TitleOfAnHrefIsFoundByTopicAndByNestedElement()
    {
        RALVOVOJavaLayer layer = Host.Layer();

        // The href forms are a file with a topic id, a topic id with an element id after a slash,
        // and an absolute file URI with a fragment.
        Pair title = layer.GetHrefElementText(Path.Combine(Data, "map.ditamap"), "topic1.dita#t1");
        Pair nested = layer.GetHrefElementText(Path.Combine(Data, "map.ditamap"), "topic1.dita#t1/p1");
        Pair nestedTitle = layer.GetHrefElementText(Path.Combine(Data, "map.ditamap"), "topic1.dita#t1/s1");
        Pair byFileUri = layer.GetHrefElementText(Path.Combine(Data, "map.ditamap"), new System.Uri(Path.Combine(Data, "topic1.dita")).AbsoluteUri + "#t1");

        // The second value is 1 for every lookup that finds text; the test with the handler set to
        // null expects 0 instead.
        Assert.Equal(("First topic", 1), (title.getFirst(), title.getSecond()));
        Assert.Equal(("Plain text", 1), (nested.getFirst(), nested.getSecond()));
        Assert.Equal(("Section title", 1), (nestedTitle.getFirst(), nestedTitle.getSecond()));
        Assert.Equal(("First topic", 1), (byFileUri.getFirst(), byFileUri.getSecond()));
    }

    [Fact]
    public void HostResolvesTheDtdAndDecodesPaths()
    {
        RALVOVOJavaLayer layer = Host.Layer();
        string topic = Path.Combine(Data, "dtdtopic.dita");

        Pair title = layer.GetHrefElementText(topic, "#d1");
        Assert.Equal(("Title from the DTD", 1), (title.getFirst(), title.getSecond()));
        Assert.Equal(new[] { "3 3 dtdtopic.dita" }, Host.Walk("decode.ditamap", 0));

        // Once the handler is null the element list still comes back, but the #d1 lookup no longer
        // gives 1 as its second value.
        layer.SetFMXPEJavaHandler(null);
        Assert.NotNull(layer.GetXmlDocElementsInfo(topic, Host.Log, false));
        Assert.Equal(0, layer.GetHrefElementText(topic, "#d1").getSecond());
    }

    [Fact]
    public void DtdFilesMapFindsFilesInNestedFoldersByName()
    {
        string root = System.AppContext.BaseDirectory;
        // Walks up from the test binaries until it reaches the folder that holds
        // src/DTDFilesMapper.cs.
        while (!File.Exists(Path.Combine(root, "src", "DTDFilesMapper.cs")))
        {
            root = Path.GetDirectoryName(root);
        }
        string source = File.ReadAllText(Path.Combine(root, "src", "DTDFilesMapper.cs"));
        // Takes the quoted folder name from the mapper's own new File("...").listFiles call, so
        // the test builds exactly the folder the mapper scans.
        string folder = Regex.Match(source, "new File\\(\"([^\"]+)\"\\)\\.listFiles").Groups[1].Value;
        string work = Directory.CreateTempSubdirectory().FullName;
        string before = Directory.GetCurrentDirectory();
        try
        {
            // That folder name is relative, so the working directory moves to the temp folder; the
            // finally block restores it before deleting the folder.
            Directory.SetCurrentDirectory(work);
            string nested = Path.Combine(work, folder, "technicalContent", "dtd");
            Directory.CreateDirectory(nested);
            File.WriteAllText(Path.Combine(nested, "concept.dtd"), "");
            File.WriteAllText(Path.Combine(work, folder, "catalog.xml"), "");

            DTDFilesMapper.CreateDTDFilesMap();

            // A DTD two levels down is found by its bare file name; a name that is not on disk
            // gives null.
            Assert.Equal(Path.Combine(nested, "concept.dtd"), DTDFilesMapper.getDTDFilePath("concept.dtd"));
            Assert.Null(DTDFilesMapper.getDTDFilePath("task.dtd"));
        }
        finally
        {
            Directory.SetCurrentDirectory(before);
            Directory.Delete(work, true);
        }
    }

    [Fact]
    public void LogTakesTheWalksMessagesUnlessLoggingIsOff()
    {
        string log = Path.Combine(Directory.CreateTempSubdirectory().FullName, "walk.log");
        string quiet = Path.ChangeExtension(log, ".quiet.log");

        Host.Layer().GetXmlDependencyList(Path.Combine(Data, "topic1.dita"), log, 0);
        // Writes straight to the log after the walk, and the assertion below expects it as the
        // file's last line in the " [node]message" form.
        RALVOVOLogger.WriteStringToLog("message", "node");
        // The flag is static, so the finally block turns it back on for the tests that follow.
        RALVOVOLogger.m_enableLogging = false;
        try
        {
            Host.Layer().GetXmlDependencyList(Path.Combine(Data, "topic1.dita"), quiet, 0);
        }
        finally
        {
            RALVOVOLogger.m_enableLogging = true;
        }

        Assert.Contains("found a mail to attribute mailto:a@b.c\n", File.ReadAllText(log));
        Assert.EndsWith(" [node]message\n", File.ReadAllText(log));
        // With logging off, the walk creates no log file at all.
        Assert.False(File.Exists(quiet));
    }
}
