/*
 * Presents a native list of optional content groups as a read-only IList and caches nothing on the
 * managed side. Count, the indexer, IndexOf and the enumerator all query the native library each
 * time they are used. Each element read wraps the returned handle in a new OptionalContentGroup.
 * Every mutating member throws NotSupportedException.
 */
#pragma warning disable 0105
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TalvoDor.Toolbox.Internal;
#pragma warning restore 0105
 
namespace TalvoDor.Toolbox.Pdf
{
    public partial class OptionalContentGroupList
    {
        [DllImport("TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode,
            SetLastError = false)]
        static extern IntPtr PtxPdf_OptionalContentGroupList_Get(IntPtr handle, int index);

        [DllImport("TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode,
            SetLastError = false)]
        static extern int PtxPdf_OptionalContentGroupList_GetCount(IntPtr handle);
    }

    public partial class OptionalContentGroupList : NativeObject, IList<OptionalContentGroup>
    {
        /// <summary>
        /// The flag defaults to true and can be set, but no member reads it; Add, Clear, Insert,
        /// Remove, RemoveAt and the indexer setter throw whatever its value.
        /// </summary>
        public bool IsReadOnly { get; set; } = true;

        internal OptionalContentGroupList(IntPtr handle) : base(handle)
        {
        }

        internal static OptionalContentGroupList CreateDynamicObject(IntPtr handle)
        {
            return new OptionalContentGroupList(handle);
        }
        
        public IEnumerator<OptionalContentGroup> GetEnumerator()
        {
            // The enumerator holds this list and reads Count and the indexer through it, so at
            // each step it sees the native list as it is then.
            return new NativeListEnumerator(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        /// <summary>
        /// The explicit implementation keeps Add off the class's public surface; it can only be
        /// reached through ICollection.
        /// </summary>
        void ICollection<OptionalContentGroup>.Add(OptionalContentGroup item)
        {
            throw new NotSupportedException("Add is not implemented for this list.");
        }

        void ICollection<OptionalContentGroup>.Clear()
        {
            throw new NotSupportedException("Clear is not implemented for this list.");
        }

        public bool Contains(OptionalContentGroup item)
        {
            // Relies on IndexOf, so a match depends on how Equals is defined for
            // OptionalContentGroup, since each element read is a new wrapper object.
            return IndexOf(item) != -1;
        }

        public void CopyTo(OptionalContentGroup[] array, int arrayIndex)
        {
            if (array == null)
                throw new ArgumentNullException(nameof(array));
            if (arrayIndex < 0)
                throw new ArgumentOutOfRangeException(nameof(arrayIndex), "arrayIndex can not be less than zero.");
            // Checks that the whole list fits from arrayIndex on. With arrayIndex 2, Count 3 and
            // an array of length 4, 2 + 3 = 5 exceeds 4, so this throws before anything is
            // written.
            if (arrayIndex + Count > array.Length)
                throw new ArgumentException("The number of elements in the list exceeds the size of the array.");

            var index = arrayIndex;
            // Count is queried from the native side on every pass, and each element is fetched
            // through the indexer.
            for (var i = 0; i < Count; i++)
            {
                array[index++] = this[i];
            }
        }

        bool ICollection<OptionalContentGroup>.Remove(OptionalContentGroup item)
        {
            throw new NotSupportedException("Remove is not implemented for this list.");
        }

        public int Count
        {
            get
            {
                var _return = PtxPdf_OptionalContentGroupList_GetCount(Handle);
                if (_return == -1)
                    NativeBase.ThrowLastError();
                return _return;
            }
        }

        public int IndexOf(OptionalContentGroup item)
        {
            // Calls the native count directly on every pass, without the -1 check in Count. A -1
            // result makes the loop run zero times, so the method returns -1.
            for (var i = 0; i < PtxPdf_OptionalContentGroupList_GetCount(Handle); i++)
            {
                if (this[i].Equals(item))
                {
                    return i;
                }
            }

            return -1;
        }

        public void Insert(int index, OptionalContentGroup item)
        {
            throw new NotSupportedException("Insert is not implemented for this list.");
        }

        void IList<OptionalContentGroup>.RemoveAt(int index)
        {
            throw new NotSupportedException("Remove is not implemented for this list.");
        }

        public OptionalContentGroup this[int index]
        {
            get
            {
                // The index goes unchanged to the native call with no managed bounds check; a zero
                // handle is the failure signal.
                var _return = PtxPdf_OptionalContentGroupList_Get(Handle, index);
                if (_return == IntPtr.Zero)
                    NativeBase.ThrowLastError();
                return OptionalContentGroup.CreateDynamicObject(_return);
            }
            set {throw new NotSupportedException("Set is not implemented for this list.");}
        }

        private class NativeListEnumerator : IEnumerator<OptionalContentGroup>
        {
            private readonly IList<OptionalContentGroup> list;
            /// <summary>
            /// Starts before the first element, so the first MoveNext moves to index 0.
            /// </summary>
            private int index = -1;

            public NativeListEnumerator(IList<OptionalContentGroup> list)
            {
                this.list = list;
            }

            public void Dispose() {}

            public bool MoveNext()
            {
                // Increments first, then compares against a fresh Count, so on an empty list the
                // first call returns false.
                return ++index < list.Count;
            }

            public void Reset()
            {
                index = -1;
            }

            /// <summary>
            /// Fetches the element again on each access and returns a new wrapper every time.
            /// </summary>
            public OptionalContentGroup Current => list[index];

            object IEnumerator.Current => Current;
        }
    }
}
