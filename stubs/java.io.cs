// Stands in for IKVM's Java class library: the java.io types that src calls, on System.IO.
using System.IO;

namespace java.io
{
    public class IOException : java.lang.Exception
    {
        public IOException(string message) : base(message) { }
    }

    public class FileNotFoundException : IOException
    {
        public FileNotFoundException(string message) : base(message) { }
    }

    // A path name as Java's File holds it: a relative path is taken against the working directory,
    // and two Files are equal when their paths are.
    public class File
    {
        private readonly string path;

        public File(string pathname)
        {
            if (pathname == null)
            {
                throw new java.lang.NullPointerException();
            }
            path = pathname;
        }

        public File(File parent, string child) : this(child.Length == 0 ? parent.path : parent.path + Path.DirectorySeparatorChar + child) { }

        public string getName()
        {
            return Path.GetFileName(path);
        }

        public string getParent()
        {
            string parent = Path.GetDirectoryName(path);
            return string.IsNullOrEmpty(parent) ? null : parent;
        }

        public string getAbsolutePath()
        {
            return Path.IsPathRooted(path) ? path : Path.Combine(Directory.GetCurrentDirectory(), path);
        }

        public File getAbsoluteFile()
        {
            return new File(getAbsolutePath());
        }

        /// <summary>
        /// Symbolic links are left as they are in this stub, while Java's getCanonicalPath resolves
        /// them.
        /// </summary>
        public string getCanonicalPath()
        {
            return Path.TrimEndingDirectorySeparator(Path.GetFullPath(path));
        }

        public bool isAbsolute()
        {
            return Path.IsPathRooted(path);
        }

        public bool isDirectory()
        {
            return Directory.Exists(path);
        }

        public bool exists()
        {
            return System.IO.File.Exists(path) || Directory.Exists(path);
        }

        public bool createNewFile()
        {
            try
            {
                new FileStream(path, FileMode.CreateNew).Dispose();
                return true;
            }
            catch (System.Exception e)
            {
                if (exists())
                {
                    return false;
                }
                throw new IOException(e.Message);
            }
        }

        // Makes the folder with any missing parents: false where it exists.
        public bool mkdirs()
        {
            if (exists())
            {
                return false;
            }
            // A folder that cannot be made throws here, while Java's mkdirs returns false.
            Directory.CreateDirectory(path);
            return true;
        }

        public File[] listFiles()
        {
            if (!Directory.Exists(path))
            {
                return null;
            }
            return System.Array.ConvertAll(Directory.GetFileSystemEntries(path), entry => new File(this, Path.GetFileName(entry)));
        }

        public java.net.URI toURI()
        {
            // No trailing slash is added for a directory, unlike Java's toURI, which ends a
            // directory's URI with one.
            return new java.net.URI(new System.Uri(getAbsolutePath()).AbsoluteUri);
        }

        public override bool Equals(object other)
        {
            // Paths are compared case-sensitively on every platform, while Java on Windows ignores
            // case.
            return other is File file && file.path == path;
        }

        public override int GetHashCode()
        {
            return path.GetHashCode();
        }

        public override string ToString()
        {
            return path;
        }
    }

    public abstract class InputStream
    {
        internal Stream stream;

        public void close()
        {
            stream.Dispose();
        }
    }

    public class FileInputStream : InputStream
    {
        public FileInputStream(File file)
        {
            try
            {
                stream = System.IO.File.OpenRead(file.getAbsolutePath());
            }
            catch (System.Exception e)
            {
                throw new FileNotFoundException(file + " (" + e.Message + ")");
            }
        }
    }

    // Marks and resets by seeking in the stream it reads.
    public class BufferedInputStream : InputStream
    {
        public BufferedInputStream(InputStream input)
        {
            stream = input.stream;
        }
    }

    public abstract class Writer
    {
        internal TextWriter writer;

        public void write(string s)
        {
            writer.Write(s);
        }

        public void close()
        {
            writer.Dispose();
        }
    }

    public class FileWriter : Writer
    {
        public FileWriter(File file, bool append)
        {
            try
            {
                writer = new StreamWriter(file.getAbsolutePath(), append);
            }
            catch (System.Exception e)
            {
                throw new IOException(e.Message);
            }
        }
    }

    public class BufferedWriter : Writer
    {
        public BufferedWriter(Writer output)
        {
            writer = output.writer;
        }
    }

    public class PrintWriter : Writer
    {
        public PrintWriter(Writer output)
        {
            // A failed write throws here, while Java's PrintWriter swallows it and reports it
            // through checkError.
            writer = output.writer;
        }
    }

    public class StringWriter : Writer
    {
        public StringWriter()
        {
            writer = new System.IO.StringWriter();
        }

        public string toString()
        {
            return writer.ToString();
        }
    }

    public abstract class Reader
    {
        internal TextReader reader;
    }

    public class StringReader : Reader
    {
        public StringReader(string s)
        {
            reader = new System.IO.StringReader(s);
        }
    }
}
