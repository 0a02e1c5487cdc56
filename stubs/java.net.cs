// Stands in for IKVM's Java class library: the java.net types that src calls.
using System.Text;

namespace java.net
{
    public class MalformedURLException : java.io.IOException
    {
        public MalformedURLException(string message) : base(message) { }
    }

    public sealed class URI
    {
        private readonly string uri;

        internal URI(string uri)
        {
            this.uri = uri;
        }

        // File.toURI makes only absolute URIs, so none is malformed.
        public URL toURL()
        {
            return new URL(uri);
        }
    }

    public sealed class URL
    {
        private readonly string url;

        public URL(string url)
        {
            this.url = url;
        }

        // The path as the URL writes it, %-escapes kept: no query or fragment.
        public string getPath()
        {
            return new System.Uri(url).AbsolutePath;
        }

        public string toExternalForm()
        {
            return url;
        }
    }

    public static class URLConnection
    {
        // "application/xml" when the stream starts with an XML declaration, after a UTF-8 or UTF-16
        // byte-order mark if there is one; otherwise null. The stream is left where it was.
        public static string guessContentTypeFromStream(java.io.InputStream input)
        {
            long start = input.stream.Position;
            byte[] head = new byte[16];
            int count = input.stream.ReadAtLeast(head, head.Length, false);
            input.stream.Position = start;

            string text;
            if (count >= 2 && head[0] == 0xFE && head[1] == 0xFF)
            {
                text = Encoding.BigEndianUnicode.GetString(head, 2, count - 2);
            }
            else if (count >= 2 && head[0] == 0xFF && head[1] == 0xFE)
            {
                text = Encoding.Unicode.GetString(head, 2, count - 2);
            }
            else if (count >= 3 && head[0] == 0xEF && head[1] == 0xBB && head[2] == 0xBF)
            {
                text = Encoding.UTF8.GetString(head, 3, count - 3);
            }
            else
            {
                text = Encoding.UTF8.GetString(head, 0, count);
            }
            return text.StartsWith("<?xml ", System.StringComparison.Ordinal) ? "application/xml" : null;
        }
    }
}
