// Stand-in for the NetOffice Office wrapper: what its collection types share (Count, a 1-based indexer,
// enumeration). Office is the host program, so the items are kept in memory.
using System.Collections;
using System.Collections.Generic;

namespace NetOffice
{
    public partial class ComCollection<T> : COMObject, IEnumerable<T>
    {
        protected readonly List<T> Items = new List<T>();

        public ComCollection()
        {
        }

        public ComCollection(IEnumerable<T> items)
        {
            Items.AddRange(items);
        }

        public int Count
        {
            get { return Items.Count; }
        }

        public T this[int index]
        {
            get { return Items[index - 1]; }
        }

        public IEnumerator<T> GetEnumerator()
        {
            return Items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return Items.GetEnumerator();
        }
    }
}
