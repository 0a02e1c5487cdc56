// Stands in for IKVM's Java class library: the java.lang types that src calls, on .NET.
using System.Text.RegularExpressions;

namespace java.lang
{
    public class Object
    {
    }

    public class Throwable : System.Exception
    {
        public Throwable(string message) : base(message) { }

        // Java's toString: the class name, then the message.
        public override string ToString()
        {
            // Unlike Java, a null message (as NullPointerException passes) shows .NET's default
            // exception text here instead of the class name alone.
            return GetType().FullName + ": " + Message;
        }

        public static void instancehelper_printStackTrace(System.Exception t)
        {
            Print(t, System.Console.Error);
        }

        public static void instancehelper_printStackTrace(System.Exception t, java.io.PrintWriter s)
        {
            Print(t, s.writer);
        }

        private static void Print(System.Exception t, System.IO.TextWriter w)
        {
            w.WriteLine(t.GetType().FullName + ": " + t.Message);
            foreach (string line in (t.StackTrace ?? "").Split('\n', System.StringSplitOptions.RemoveEmptyEntries))
            {
                w.WriteLine("\t" + line.Trim());
            }
            w.Flush();
        }
    }

    public class Exception : Throwable
    {
        public Exception(string message) : base(message) { }
    }

    public class NullPointerException : Exception
    {
        public NullPointerException() : base(null) { }
    }

    // java.lang.String's methods as IKVM shows them on System.String.
    public static class String
    {
        public static bool instancehelper_isEmpty(string s)
        {
            return s.Length == 0;
        }

        public static bool instancehelper_equals(string s, object other)
        {
            return s.Equals(other);
        }

        public static bool instancehelper_startsWith(string s, string prefix)
        {
            return s.StartsWith(prefix, System.StringComparison.Ordinal);
        }

        public static bool instancehelper_endsWith(string s, string suffix)
        {
            return s.EndsWith(suffix, System.StringComparison.Ordinal);
        }

        public static string instancehelper_toLowerCase(string s)
        {
            // Lower-cases with invariant rules, where Java's toLowerCase uses the default locale.
            return s.ToLowerInvariant();
        }

        public static string instancehelper_trim(string s)
        {
            return s.Trim();
        }

        // Splits around matches of a regular expression; trailing empty strings are dropped, and
        // a string with no match gives itself.
        public static string[] instancehelper_split(string s, string regex)
        {
            // Regex.Split also returns the text of capturing groups, which Java's split leaves
            // out.
            string[] parts = Regex.Split(s, regex);
            int count = parts.Length;
            while (parts.Length > 1 && count > 0 && parts[count - 1].Length == 0)
            {
                count--;
            }
            return parts[..count];
        }

        public static string valueOf(object o)
        {
            return o == null ? "null" : o.ToString();
        }
    }

    public sealed class StringBuilder
    {
        private readonly System.Text.StringBuilder text;

        public StringBuilder(string s)
        {
            text = new System.Text.StringBuilder(s);
        }

        public StringBuilder append(string s)
        {
            text.Append(s);
            return this;
        }

        public string toString()
        {
            return text.ToString();
        }
    }

    public sealed class Boolean
    {
        private static readonly Boolean TRUE = new Boolean(true);
        private static readonly Boolean FALSE = new Boolean(false);

        private readonly bool value;

        private Boolean(bool value)
        {
            this.value = value;
        }

        public static Boolean valueOf(bool b)
        {
            return b ? TRUE : FALSE;
        }

        public override string ToString()
        {
            return value ? "true" : "false";
        }
    }
}
