using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TalvoDor.Toolbox.Internal;

namespace TalvoDor.Toolbox.Pdf
{
    /// <summary>
    /// Represents a list of <see cref="Page"/> instances.
    /// </summary>
    public class PageList: NativeObject, IList<Page>
    {
        /// <summary>
        /// Copies the specified pages to a target document.
        /// </summary>
        /// <param name="targetDocument">The target document.</param>
        /// <param name="pageList">The pages to copy.</param>
        /// <param name="options">The copy options.</param>
        /// <returns>The list of copied pages in the order they were copied.</returns>
        /// <remarks>
        /// Note that when copying pages from an encrypted document, the resulting pages in the
        /// target document will be decrypted.
        /// </remarks>
        public static PageList Copy(Document targetDocument, PageList pageList, PageCopyOptions options)
        {
            // Both document and list are required. Options may be null, as handled below.
            if (targetDocument == null)
                throw new ArgumentNullException("targetDocument");
            if (pageList == null)
                throw new ArgumentNullException("pageList");
            // Copy is static and may run before any PageList instance exists, so the native
            // library is initialized explicitly here.
            NativeBase.Init();
            // A null options object is sent as a zero handle, which leaves the choice of settings
            // to the engine.
            var ret = PtxPdf_PageList_Copy(targetDocument.Handle, pageList.Handle, options != null? options.Handle : IntPtr.Zero);
            // The engine returns IntPtr.Zero when the copy fails. Otherwise it returns a new list
            // of the copied pages, in copy order.
            if (ret == IntPtr.Zero)
                NativeBase.ThrowLastError();
            return CreateDynamicObject(ret);
            
        }
        

        /// <summary>
        /// Returns an enumerator that iterates through the list.
        /// </summary>
        /// <returns>An enumerator that can be used to iterate through the list.</returns>
        public IEnumerator<Page> GetEnumerator()
        {
            // The enumerator reads from this live list by index. It holds no snapshot of the
            // pages.
            return new NativeListEnumerator(this);
        }

        /// <summary>
        /// The non-generic enumerator forwards to the generic one, so both walk the list the same
        /// way.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #region ICollection<Page> Members

        /// <summary>
        /// Adds a page to the end of the list.
        /// </summary>
        /// <param name="item">The page to add.</param>
        public void Add(Page item)
        {
            // A null page is rejected before its handle is read.
            if (item == null)
                throw new ArgumentNullException("item");

            // The page's native handle is appended on the engine side. A false return means the
            // add failed.
            if (!PtxPdf_PageList_Add(base.Handle, item.Handle))
                NativeBase.ThrowLastError();
        }

        /// <summary>
        /// This is an explicit implementation, so Clear is hidden from the public surface of
        /// PageList and reachable only through ICollection&lt;Page&gt;.
        /// </summary>
        void ICollection<Page>.Clear()
        {
            throw new NotSupportedException("Clear is not implemented for this list.");
        }

        /// <summary>
        /// Determines whether the <see cref="PageList" /> contains a specific value.
        /// </summary>
        /// <param name="item">The object to locate in the <see cref="PageList" />.</param>
        /// <returns>
        /// true if item is found in the list; otherwise, false.
        /// </returns>
        public bool Contains(Page item)
        {
            // Contains relies on IndexOf, so it has the same linear cost and the same Equals
            // rules.
            return IndexOf(item) != -1;
        }

        /// <summary>
        /// Copies this list to a compatible one-dimensional array,
        /// starting at a specified index of the target array.
        /// </summary>
        /// <param name="array">The one-dimensional array that is the destination of the elements
        /// copied from the List. The array must have zero-based indexing.</param>
        /// <param name="arrayIndex">The zero-based index in the array at which copying
        /// begins.</param>
        public void CopyTo(Page[] array, int arrayIndex)
        {
            if (array == null)
                throw new ArgumentNullException("array");
            if (arrayIndex < 0)
                throw new ArgumentOutOfRangeException("arrayIndex", "arrayIndex can not be less than zero.");
            // Rejects a copy that would run past the end of the array. For example, array length
            // 10, arrayIndex 8 and Count 3 give 11, which is greater than 10, so it throws.
            if (arrayIndex + this.Count > array.Length)
                throw new ArgumentException("The number of elements in the list exceeds the size of the array.");

            // targetIndex tracks the position in the array, and i tracks the position in the list.
            int targetIndex = arrayIndex;
            // Each element read goes through the indexer, so every copied element is a fresh Page
            // wrapper created from a native call.
            for (int i = 0; i < Count; i++)
                array[targetIndex++] = this[i];
        }

        /// <summary>
        /// Remove is an explicit implementation for the same reason as Clear: it stays off the
        /// public surface.
        /// </summary>
        bool ICollection<Page>.Remove(Page item)
        {
            throw new NotSupportedException("Remove is not implemented for this list.");
        }

        /// <summary>
        /// Gets the number of elements contained in the <see cref="PageList" />.
        /// </summary>
        /// <value>The count.</value>
        public int Count
        {
            get
            {
                // The native count returns -1 on failure, which is why a count of -1 never reaches
                // the caller.
                var ret = PtxPdf_PageList_GetCount(base.Handle);
                if (ret == -1)
                    NativeBase.ThrowLastError();
                return ret;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this
        /// <see cref="PageList" /> is read only.
        /// </summary>
        /// <value><c>true</c> if this <see cref="PageList" /> is read
        /// only; otherwise, <c>false</c>.</value>
        /// <remarks>This property will be ignored.</remarks>
        public bool IsReadOnly { get; set; }

        #endregion

        #region IList<T> Members

        /// <summary>
        /// Determines the index of a specific item in the <see cref="PageList" />.
        /// </summary>
        /// <param name="item">The object to locate in the <see cref="PageList" />.</param>
        /// <returns>The index of item if found in the list; otherwise, -1.</returns>
        public int IndexOf(Page item)
        {
            // The count is fetched from the engine on every pass of the loop. If the list changes
            // during the search, the bound changes with it.
            for (int i = 0; i < PtxPdf_PageList_GetCount(base.Handle); i++)
            {
                // Each this[i] builds a new Page wrapper, so the match depends on how Page.Equals
                // compares wrappers, not on reference identity.
                if (this[i].Equals(item))
                {
                    return i;
                }
            }

            // Returns -1 for an empty list and for an item that is not found.
            return -1;
        }

        /// <summary>
        /// Inserting is not supported for this list.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="item">The page.</param>
        public void Insert(int index, Page item)
        {
            // Insert is public to satisfy IList<Page>, but it always throws.
            throw new NotSupportedException("Insert is not implemented for this list.");
        }

        /// <summary>
        /// RemoveAt is explicit and always throws, like Remove.
        /// </summary>
        void IList<Page>.RemoveAt(int index)
        {
            throw new NotSupportedException("Remove is not implemented for this list.");
        }

        /// <summary>
        /// Gets the <see cref="Page"/> at the specified index.
        /// </summary>
        public Page this[int index]
        {
            get
            {
                // The index is not checked here. An out-of-range index makes the engine return
                // IntPtr.Zero, which is turned into an exception.
                var ret = PtxPdf_PageList_Get(base.Handle, index);
                if (ret == IntPtr.Zero)
                    NativeBase.ThrowLastError();
                // A new wrapper is created on every access, even for the same index.
                return Page.CreateDynamicObject(ret);
            }
            set
            {
                // Pages cannot be replaced by position; only Add and AddRange change the list.
                throw new NotSupportedException("Set is not implemented for this list.");
            }
        }

        #endregion

        /// <summary>
        /// Gets the specified amount of pages, starting at index.
        /// </summary>
        /// <param name="index">The first index to include into the output page list.</param>
        /// <param name="count">The amount of pages to include into the output page list.</param>
        /// <returns>The specified pages.</returns>
        public PageList GetRange(int index, int count)
        {
            // Index and count are passed to the engine without managed checks. Any failure shows
            // up as IntPtr.Zero.
            var ret = PtxPdf_PageList_GetRange(base.Handle, index, count);
            if (ret == IntPtr.Zero)
                NativeBase.ThrowLastError();
            return CreateDynamicObject(ret);
        }

        /// <summary>
        /// Adds the pages from another list to this list.
        /// </summary>
        /// <param name="list">The list to add the pages from.</param>
        public void AddRange(PageList list)
        {
            // A null list is rejected before its handle is read.
            if (list == null)
                throw new ArgumentNullException("list");

            // Appends all pages of the other list to this one in a single native call.
            if (!PtxPdf_PageList_AddRange(base.Handle, list.Handle))
                NativeBase.ThrowLastError();
        }        

        /// <summary>
        /// A plain index cursor over the list. It adds no version check, so changes made during
        /// enumeration are not detected.
        /// </summary>
        private class NativeListEnumerator : IEnumerator<Page>
        {
            private readonly IList<Page> list;

            /// <summary>
            /// Starts at -1, so the first MoveNext moves to index 0.
            /// </summary>
            private int index = -1;


            public NativeListEnumerator(IList<Page> list)
            {
                this.list = list;
            }

            public void Dispose()
            {
            }

            public bool MoveNext()
            {
                // The count is re-read on every step. For an empty list, the first call returns
                // false.
                return ++index < list.Count;
            }

            public void Reset()
            {
                // Reset goes back to before the first element, as at construction.
                index = -1;
            }

            public Page Current
            {
                get
                {
                    return list[index];
                }
            }

            object IEnumerator.Current
            {
                get { return Current; }
            }
        }

        internal PageList(IntPtr handle)
            : base(handle)
        {
        }

        [DllImport("TalvoDor_Toolbox", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        private static extern IntPtr PtxPdf_PageList_Copy(IntPtr targetDocument, IntPtr pageList, IntPtr options);

        [DllImport("TalvoDor_Toolbox", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        static extern IntPtr PtxPdf_PageList_Get(IntPtr handle, int index);

        [DllImport("TalvoDor_Toolbox", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        private static extern int PtxPdf_PageList_GetCount(IntPtr handle);

        [DllImport("TalvoDor_Toolbox", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        private static extern IntPtr PtxPdf_PageList_GetRange(IntPtr handle, int startIndex, int count);

        [DllImport("TalvoDor_Toolbox", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        private static extern bool PtxPdf_PageList_AddRange(IntPtr handle, IntPtr handleInput);

        [DllImport("TalvoDor_Toolbox", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        private static extern bool PtxPdf_PageList_Add(IntPtr handle, IntPtr obj);

        internal static PageList CreateDynamicObject(IntPtr  handle)
        {
            return new PageList(handle);
        }
    }
}
