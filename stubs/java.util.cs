// Stands in for IKVM's Java class library: the java.util collections that src calls, non-generic
// as IKVM shows them.
using System.Collections.Generic;

namespace java.util
{
    public interface Iterator
    {
        bool hasNext();

        object next();
    }

    public interface Set
    {
        Iterator iterator();
    }

    public interface List
    {
        bool add(object o);

        object get(int index);

        int size();
    }

    public interface Queue
    {
        bool add(object o);
    }

    public interface Map
    {
        object put(object key, object value);

        object get(object key);

        bool isEmpty();

        Set entrySet();

        public interface Entry
        {
            object getKey();

            object getValue();
        }
    }

    public class LinkedList : List, Queue
    {
        private readonly System.Collections.Generic.List<object> items = new System.Collections.Generic.List<object>();

        public bool add(object o)
        {
            items.Add(o);
            return true;
        }

        public object get(int index)
        {
            // An index out of range throws .NET's ArgumentOutOfRangeException, not Java's
            // IndexOutOfBoundsException.
            return items[index];
        }

        public int size()
        {
            return items.Count;
        }

        public bool isEmpty()
        {
            return items.Count == 0;
        }

        // Takes the head of the list, or null when it is empty.
        public object poll()
        {
            if (items.Count == 0)
            {
                return null;
            }
            object head = items[0];
            items.RemoveAt(0);
            return head;
        }
    }

    public class HashMap : Map
    {
        /// <summary>
        /// Dictionary rejects a null key, so put or get with null throws here, where Java's HashMap
        /// accepts it.
        /// </summary>
        private readonly Dictionary<object, object> entries = new Dictionary<object, object>();

        public object put(object key, object value)
        {
            object old = get(key);
            entries[key] = value;
            return old;
        }

        public object get(object key)
        {
            return entries.TryGetValue(key, out object value) ? value : null;
        }

        public bool isEmpty()
        {
            return entries.Count == 0;
        }

        /// <summary>
        /// The entries are copied when this is called, so unlike Java's view the set does not
        /// follow later puts.
        /// </summary>
        public Set entrySet()
        {
            System.Collections.Generic.List<object> set = new System.Collections.Generic.List<object>();
            foreach (KeyValuePair<object, object> entry in entries)
            {
                set.Add(new MapEntry(entry.Key, entry.Value));
            }
            return new ListSet(set);
        }

        private sealed class MapEntry : Map.Entry
        {
            private readonly object key;
            private readonly object value;

            internal MapEntry(object key, object value)
            {
                this.key = key;
                this.value = value;
            }

            public object getKey()
            {
                return key;
            }

            public object getValue()
            {
                return value;
            }
        }

        private sealed class ListSet : Set, Iterator
        {
            private readonly System.Collections.Generic.List<object> items;
            private int next;

            internal ListSet(System.Collections.Generic.List<object> items)
            {
                this.items = items;
            }

            public Iterator iterator()
            {
                return new ListSet(items);
            }

            public bool hasNext()
            {
                return next < items.Count;
            }

            object Iterator.next()
            {
                return items[next++];
            }
        }
    }

    public class Stack
    {
        private readonly System.Collections.Generic.List<object> items = new System.Collections.Generic.List<object>();

        public void clear()
        {
            items.Clear();
        }
    }
}
