namespace TalvoDor.Toolbox.Pdf.Forms
{
    using TalvoDor.Toolbox.Internal;

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    /// <summary>
    /// A list of <see cref="ChoiceItem"/> elements.
    /// </summary>
    public class ChoiceItemList : NativeObject, IList<ChoiceItem>
    {
        #region Native methods

        /// <summary>
        /// Each entry point is resolved by name from the native library, so the name, parameter
        /// order and StdCall convention must match its exports exactly.
        /// </summary>
        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern /* choiceItemHandle */ IntPtr PtxPdfForms_ChoiceItemList_Get(
            /* choiceItemListHandle */ IntPtr handle,
            Int32 index);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 PtxPdfForms_ChoiceItemList_GetCount(
            /* choiceItemListHandle */ IntPtr handle);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern Boolean PtxPdfForms_ChoiceItemList_Clear(
            /* choiceItemListHandle */ IntPtr handle);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern Boolean PtxPdfForms_ChoiceItemList_Remove(
            /* choiceItemListHandle */ IntPtr handle,
            Int32 index);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern Boolean PtxPdfForms_ChoiceItemList_Add(
            /* choiceItemListHandle */ IntPtr handle,
            /* choiceItemHandle */ IntPtr obj);

        #endregion

        /// <summary>
        /// The handle is passed to the base class; this wrapper does no ownership bookkeeping of
        /// its own.
        /// </summary>
        internal ChoiceItemList(IntPtr handle)
            : base(handle)
        {
        }

        internal static ChoiceItemList CreateDynamicObject(IntPtr handle)
        {
            return new ChoiceItemList(handle);
        }

        #region IEnumerable<ChoiceItem> members

        /// <inheritdoc/>
        public IEnumerator<ChoiceItem> GetEnumerator()
        {
            // The enumerator reads through the live list by index, so adding or removing items
            // during enumeration changes what it yields and raises no exception.
            return new NativeListEnumerator(this);
        }

        #endregion

        #region IEnumerable members

        /// <inheritdoc/>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        #region ICollection<ChoiceItem> members

        /// <summary>
        /// Adds a <see cref="ChoiceItem"/> to this collection.
        /// </summary>
        /// <param name="item">The <see cref="ChoiceItem"/> to add.</param>
        /// <exception cref="ArgumentNullException">The argument is NULL.</exception>
        public void Add(ChoiceItem item)
        {
            // Checked before the native call so that a null item throws ArgumentNullException
            // rather than passing a zero handle.
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            // A false return from the native side means failure; ThrowLastError(false) then turns
            // the stored native error into an exception.
            if (!PtxPdfForms_ChoiceItemList_Add(this.Handle, item.Handle))
            {
                NativeBase.ThrowLastError(false);
            }
        }

        /// <summary>
        /// Removes all items from this collection.
        /// </summary>
        public void Clear()
        {
            if (!PtxPdfForms_ChoiceItemList_Clear(this.Handle))
            {
                NativeBase.ThrowLastError(false);
            }
        }

        /// <summary>
        /// Checks if this collection contains a certain item.
        /// </summary>
        /// <param name="item">The query to find an item for.</param>
        /// <returns>True if the queried element is contained in this collection, false otherwise.</returns>
        public Boolean Contains(ChoiceItem item)
        {
            // Containment is a linear scan through IndexOf, and each step wraps a fresh native
            // handle.
            return this.IndexOf(item) != -1;
        }

        /// <summary>
        /// Copies the elements of this collection to an <see cref="Array"/>, starting at a particular <see cref="Array"/> index.
        /// </summary>
        /// <param name="array">The <see cref="Array"/> that is the destination of the elements copied from this collection.</param>
        /// <param name="arrayIndex">The zero-based index in array at which copying begins.</param>
        /// <exception cref="ArgumentNullException"><paramref name="array"/> is null.</exception>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="arrayIndex"/> is less than 0.</exception>
        /// <exception cref="ArgumentException">The number of elements exceeds the array size.</exception>
        public void CopyTo(ChoiceItem[] array, Int32 arrayIndex)
        {
            if (array == null)
            {
                throw new ArgumentNullException("array");
            }

            if (arrayIndex < 0)
            {
                throw new ArgumentOutOfRangeException("arrayIndex", "arrayIndex can not be less than zero.");
            }

            // Checks the total fit before copying, so nothing is written on failure. Example:
            // arrayIndex 2, Count 4, array length 5 gives 6 > 5 and throws.
            if (arrayIndex + Count > array.Length)
            {
                throw new ArgumentException("The number of elements in the list exceeds the size of the array.");
            }

            Int32 j = arrayIndex;
            // Count is re-read on every pass, so each iteration makes one native count call and
            // one native get.
            for (Int32 i = 0; i < this.Count; i++)
            {
                array[j++] = this[i];
            }
        }

        /// <summary>
        /// Removes a specific item from this collection.
        /// </summary>
        /// <param name="item">The query to find the item to remove for.</param>
        /// <returns>True if the item was removed, false if the item cannot be found.</returns>
        public Boolean Remove(ChoiceItem item)
        {
            // Only the first match found by Equals is removed, even if the item occurs more than
            // once.
            Int32 index = this.IndexOf(item);
            if (index == -1)
            {
                return false;
            }

            if (!PtxPdfForms_ChoiceItemList_Remove(this.Handle, index))
            {
                NativeBase.ThrowLastError(false);
            }

            return true;
        }

        /// <summary>
        /// Gets the number of elements contained in this collection.
        /// </summary>
        public Int32 Count
        {
            get
            {
                Int32 value = PtxPdfForms_ChoiceItemList_GetCount(this.Handle);

                // The native count reports failure as -1, which cannot be a valid count.
                if (value == -1)
                {
                    NativeBase.ThrowLastError(false);
                }

                return value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this collection is read-only.
        /// </summary>
        public Boolean IsReadOnly { get; set; }

        #endregion

        #region IList<ChoiceItem> members

        /// <summary>
        /// Determines the index of a specific item in this list.
        /// </summary>
        /// <param name="item">The item which index is requested.</param>
        /// <returns>The index of the requested item or -1 if the item cannot be found.</returns>
        public Int32 IndexOf(ChoiceItem item)
        {
            // The count is queried natively on each iteration rather than through Count, so a -1
            // failure result just ends the loop and yields -1.
            for (Int32 i = 0; i < PtxPdfForms_ChoiceItemList_GetCount(this.Handle); i++)
            {
                // Each call wraps a new object around the item's handle, so matching depends on
                // how ChoiceItem implements Equals, not on reference identity.
                if (this[i].Equals(item))
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Inserts an item into this list at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which item should be inserted.</param>
        /// <param name="item">The <see cref="ChoiceItem"/> to insert into the list.</param>
        public void Insert(Int32 index, ChoiceItem item)
        {
            throw new NotSupportedException("Insert is not implemented for this list.");
        }

        /// <summary>
        /// Removes the item at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element to remove.</param>
        public void RemoveAt(Int32 index)
        {
            // The index is not range-checked here; the native side rejects an invalid index and
            // the error surfaces through ThrowLastError.
            if (!PtxPdfForms_ChoiceItemList_Remove(this.Handle, index))
            {
                NativeBase.ThrowLastError(false);
            }
        }

        /// <summary>
        /// Gets or sets the element at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element to get or set.</param>
        /// <returns>The element at the specified index.</returns>
        public ChoiceItem this[Int32 index]
        {
            get
            {
                // A zero handle marks a failure, which includes an index out of range.
                IntPtr handle = PtxPdfForms_ChoiceItemList_Get(this.Handle, index);

                if (handle == IntPtr.Zero)
                {
                    NativeBase.ThrowLastError(false);
                }

                // Each access builds a new wrapper, so two reads of the same index give distinct
                // objects.
                return ChoiceItem.CreateDynamicObject(handle);
            }
            set
            {
                throw new NotSupportedException("Set is not implemented for this list.");
            }
        }

        #endregion

        #region Nested classes

        /// <summary>
        /// An enumerator to iterate over the items of a <see cref="ChoiceItemList"/>.
        /// </summary>
        private class NativeListEnumerator : IEnumerator<ChoiceItem>
        {
            private readonly IList<ChoiceItem> list;

            /// <summary>
            /// Starts one before the first element, so the first MoveNext moves to index 0.
            /// </summary>
            private Int32 index = -1;

            public NativeListEnumerator(IList<ChoiceItem> list)
            {
                this.list = list;
            }

            public void Dispose()
            {
            }

            public Boolean MoveNext()
            {
                // The increment comes before the compare, so an empty list returns false on the
                // first call.
                return ++this.index < this.list.Count;
            }

            public void Reset()
            {
                this.index = -1;
            }

            public ChoiceItem Current
            {
                get
                {
                    // Reading Current before MoveNext or after the end passes -1 or Count to the
                    // indexer, which then throws through the native error.
                    return this.list[this.index];
                }
            }

            Object IEnumerator.Current
            {
                get
                {
                    return this.Current;
                }
            }
        }

        #endregion

    }
}
