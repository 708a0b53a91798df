/*
 * Exposes a native list of structure nodes as an IList<Node>. Every read goes straight to the
 * native handle, either for the count or for the node at an index, and each returned handle is
 * wrapped in a new Node. The only supported change is appending; clearing, removing, inserting and
 * setting by index all throw. Enumeration, Contains, IndexOf and CopyTo are all built on the count
 * and indexer calls, so each step crosses into native code.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using TalvoDor.Toolbox.Internal;

namespace TalvoDor.Toolbox.Pdf.Structure
{
    /// <summary>
    /// A list containing <see cref="Node"/> objects.
    /// </summary>
    public class NodeList : NativeObject, IList<Node>
    {
        /// <summary>
        /// Returns a zero handle on failure, which the indexer passes on to ThrowLastError.
        /// </summary>
        [DllImport(NativeBase.DotnetToolboxLib, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern IntPtr PtxPdfStructure_NodeList_Get(IntPtr handle, Int32 index);

        /// <summary>
        /// Returns -1 on failure, which Count checks for.
        /// </summary>
        [DllImport(NativeBase.DotnetToolboxLib, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern int PtxPdfStructure_NodeList_GetCount(IntPtr handle);

        [DllImport(NativeBase.DotnetToolboxLib, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern bool PtxPdfStructure_NodeList_Add(IntPtr handle, IntPtr obj);

        /// <summary>
        /// Wraps a handle obtained from native code; callers such as Node.Children create instances
        /// through CreateDynamicObject.
        /// </summary>
        internal NodeList(IntPtr handle)
            :
            base(handle)
        { }

        internal static NodeList CreateDynamicObject(IntPtr handle)
        {
            return new NodeList(handle);
        }

        // IEnumerable<Node>
        /// <exclude/>
        public IEnumerator<Node> GetEnumerator()
        {
            // The enumerator reads through the public Count and indexer, so at each step it sees
            // the list's current native state rather than a snapshot.
            return new NativeListEnumerator(this);
        }

        /// <exclude/>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        // ICollection<Node>
        /// <exclude/>
        public void Add(Node item)
        {
            if (item == null)
                throw new ArgumentNullException("item");

            // Appends the node's handle to the native list; a false return raises the last native
            // error.
            bool success = PtxPdfStructure_NodeList_Add(Handle, item.Handle);

            if (!success)
                NativeBase.ThrowLastError();
        }

        /// <exclude/>
        void ICollection<Node>.Clear()
        {
            throw new NotSupportedException("Clear is not implemented for this list.");
        }

        /// <exclude/>
        public bool Contains(Node item)
        {
            // Relies on IndexOf, which walks the list from the start, so this costs one native
            // fetch per element until a match is found.
            return (this.IndexOf(item) != -1);
        }

        /// <exclude/>
        public void CopyTo(Node[] array, int arrayIndex)
        {
            if (array == null)
                throw new ArgumentNullException("array");
            if (arrayIndex < 0)
                throw new ArgumentOutOfRangeException("arrayIndex", "arrayIndex can not be less than zero.");
            // For example, with arrayIndex 2 and a count of 3, an array of length 5 is filled at
            // positions 2, 3 and 4, while an array of length 4 throws.
            if (arrayIndex + this.Count > array.Length)
                throw new ArgumentException("The number of elements in the list exceeds the size of the array.");

            Int32 targetIndex = arrayIndex;

            // Count is read again from native code on each loop test.
            for (Int32 i = 0; i < this.Count; ++i)
                array[targetIndex++] = this[i];
        }

        /// <exclude/>
        bool ICollection<Node>.Remove(Node item)
        {
            throw new NotSupportedException("Remove is not implemented for this list.");
        }

        /// <exclude/>
        public int Count
        {
            get
            {
                int count = PtxPdfStructure_NodeList_GetCount(Handle);

                if (count == -1)
                    NativeBase.ThrowLastError();

                return count;
            }
        }

        /// <exclude/>
        public bool IsReadOnly { get; set; }

        // IList<Node>
        /// <exclude/>
        public int IndexOf(Node item)
        {
            // Reads the native count directly. Each element is fetched as a new Node wrapper and
            // compared with Node.Equals, so whether a match is found depends on how Equals treats
            // two wrappers.
            Int32 count = PtxPdfStructure_NodeList_GetCount(Handle);
            for (Int32 i = 0; i < count; ++i)
            {
                Node node = this[i];
                if (node.Equals(item))
                    return i;
            }
            return -1;
        }

        /// <exclude/>
        public void Insert(Int32 index, Node item)
        {
            throw new NotImplementedException();
        }

        /// <exclude/>
        void IList<Node>.RemoveAt(Int32 index)
        {
            throw new NotSupportedException("Remove is not implemented for this list.");
        }

        /// <exclude/>
        public Node this[Int32 index]
        {
            get
            {
                // A zero handle, which comes back for any index the native list rejects, is
                // reported through ThrowLastError before the handle is wrapped.
                IntPtr annotation = PtxPdfStructure_NodeList_Get(Handle, index);
                if (annotation == IntPtr.Zero)
                    NativeBase.ThrowLastError();

                return Node.CreateDynamicObject(annotation);
            }
            set
            {
                throw new NotSupportedException("Set is not implemented for this list.");
            }
        }

        private class NativeListEnumerator : IEnumerator<Node>
        {
            private readonly IList<Node> list;
            /// <summary>
            /// Starts at -1 so that the first MoveNext lands on index 0.
            /// </summary>
            private Int32 index = -1;

            public NativeListEnumerator(IList<Node> list)
            {
                this.list = list;
            }

            public void Dispose()
            {
                /* Do nothing */
            }

            public bool MoveNext()
            {
                // Increments first, then compares with a freshly read Count; on an empty list the
                // first call tests 0 < 0 and returns false.
                return ++this.index < this.list.Count;
            }

            public void Reset()
            {
                this.index = -1;
            }

            public Node Current
            {
                get
                {
                    return this.list[this.index];
                }
            }

            object IEnumerator.Current { get { return this.Current; } }
        }

    }
}
