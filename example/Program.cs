// Plays the host's part: sets the host's handler on the library and runs its jobs from the command
// line.
using System;
using System.IO;
using System.Text.RegularExpressions;
using java.util;

public static class Program
{
    private const string Log = "selriliaj.log";

    public static int Main(string[] args)
    {
        RALVOVOJavaLayer layer = RALVOVOJavaLayer.GetInstance();
        // The handler is set before any job is started, so each command below runs with it.
        layer.SetFMXPEJavaHandler(new HostHandler());
        string command = args.Length > 0 ? args[0] : "";
        int flags = 0;

        // FLAGS is optional and defaults to 0. "deps a.ditamap 33" walks with 33, while "deps
        // a.ditamap x" fails to parse and falls through to the usage line and exit code 2.
        if (command == "deps" && args.Length >= 2 && (args.Length == 2 || int.TryParse(args[2], out flags)))
        {
            List deps = layer.GetXmlDependencyList(Path.GetFullPath(args[1]), Log, flags);
            for (int i = 0; i < deps.size(); i++)
            {
                RALVOVODependencyNode node = (RALVOVODependencyNode)deps.get(i);
                Console.WriteLine(node.getElemType() + " " + node.getFileType() + " " + node.getFilePath());
            }
            return 0;
        }
        if (command == "elements" && args.Length >= 2)
        {
            Map elements = layer.GetXmlDocElementsInfo(Path.GetFullPath(args[1]), Log, false);
            // A null map ends the run with exit code 1 and no output.
            if (elements == null)
            {
                return 1;
            }
            for (Iterator it = elements.entrySet().iterator(); it.hasNext();)
            {
                Map.Entry entry = (Map.Entry)it.next();
                Console.WriteLine(entry.getKey());
                List infos = (List)entry.getValue();
                for (int i = 0; i < infos.size(); i++)
                {
                    ElementInfo info = (ElementInfo)infos.get(i);
                    // Runs of white space in the text, line breaks included, become one space and
                    // the ends are trimmed, so each element stays on one tab-separated line.
                    Console.WriteLine(info.getName() + "\t" + info.getId() + "\t" + Regex.Replace(info.getText(), "\\s+", " ").Trim());
                }
            }
            return 0;
        }
        if (command == "title" && args.Length >= 3)
        {
            Pair pair = layer.GetHrefElementText(Path.GetFullPath(args[1]), args[2]);
            // The second half of the pair is printed first. A null first half prints as nothing,
            // since C# concatenation treats null as empty.
            Console.WriteLine(pair.getSecond() + "\t" + pair.getFirst());
            return 0;
        }
        Console.Error.WriteLine("usage: example deps FILE [FLAGS] | elements FILE | title FILE HREF");
        return 2;
    }
}
