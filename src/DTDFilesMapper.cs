using java.io;
using java.util;

public class DTDFilesMapper {

    internal static Map dtdFilesMap;          //Global variable to store the dtd file name<->path key-value pairs

    /// <summary>
    /// Walks subdirectories depth-first. Keys are bare file names, so a later file with the same
    /// name overwrites the path stored for an earlier one.
    /// </summary>
    private static void putFilesinMap(File[] files)
    {                           //Recursive in-line function to insert dtd path into the map
    
        foreach (File file in files) {

            if (file.isDirectory()) {
                putFilesinMap(file.listFiles());
            }
            else {
                dtdFilesMap.put(file.getName(), file.getAbsolutePath());
            }
        }
    }

    public static void CreateDTDFilesMap() {            // called from SelriLia.cs for initializing and populating the map

        // Each call builds a new map and drops all entries from any earlier call.
        dtdFilesMap = new HashMap();

        File[] files = new File("C:/Program Files/Adobe/Adobe FrameMaker 2018/structure/xml/DITA_1.3/app").listFiles();  // root of FrameMaker

        putFilesinMap(files);
    }

    public static string getDTDFilePath(string fileName) {                 // called from FileType.cs
        // Scans entries in turn. A match needs exact, case-sensitive equality with the stored file
        // name, and null is returned when none matches.
        Iterator it = dtdFilesMap.entrySet().iterator();

        while(it.hasNext()) {
            Map.Entry pair = (Map.Entry)it.next();
            if ( fileName.Equals(pair.getKey()) ) {
                return (string) pair.getValue();
            }
        }
        return null;
    }
}
