using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TalvoDor.Toolbox.Internal;

namespace TalvoDor.Toolbox.Pdf.Forms
{
    /// <summary>
    /// Represents a read-only list of radio buttons.
    /// </summary>
    public class RadioButtonList : NativeObject, IList<RadioButton>
    {
        /// <summary>
        /// Items are fetched from the native list on each access, so the list reflects the native
        /// state rather than a snapshot.
        /// </summary>
        [DllImport("TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr PtxPdfForms_RadioButtonList_Get(IntPtr handle, int index);

        [DllImport("TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern int PtxPdfForms_RadioButtonList_GetCount(IntPtr handle);

        /// <summary>
        /// Flag used to test if the list is readonly.
        /// Always true.
        /// </summary>
        public bool IsReadOnly { get; set; } = true;

        /// <summary>
        ///  Creates an object of this type wrapping the specified native object handle.
        /// </summary>
        /// <param name="handle">Native object handle.</param>
        internal RadioButtonList(IntPtr handle) : base(handle)
        {
        }

        /// <summary>
        /// This method creates objects such that the actual runtime type of the
        /// returned type is based on the native object handle.
        /// </summary>
        /// <param name="handle">Native object handle.</param>
        /// <returns>The wrapped object.</returns>
        internal static RadioButtonList CreateDynamicObject(IntPtr handle)
        {
            return new RadioButtonList(handle);
        }

        /// <summary>
        /// Enumerator class that calls back into the
        /// underlying class to fetch the next item for iteration.
        /// </summary>
        private class NativeListEnumerator : IEnumerator<RadioButton>
        {
            /// <summary>
            /// Holds the list, not a copy, so each step reads Count and items from the native side.
            /// </summary>
            private readonly IList<RadioButton> list;
            /// <summary>
            /// Starts before the first item; the first MoveNext brings the index to 0.
            /// </summary>
            private int index = -1;

            public NativeListEnumerator(IList<RadioButton> list)
            {
                this.list = list;
            }

            public void Dispose()
            {
            }

            public bool MoveNext()
            {
                // Count is re-read on every step, so an empty list ends at the first call.
                return ++index < list.Count;
            }

            public void Reset()
            {
                index = -1;
            }

            public RadioButton Current
            {
                // Each access creates a new wrapper for the item at the current index.
                get { return list[index]; }
            }

            object IEnumerator.Current
            {
                get { return Current; }
            }
        }

        /// <summary>
        /// Gets the enumerator for the list.
        /// </summary>
        /// <returns>The enumerator.</returns>
        public IEnumerator<RadioButton> GetEnumerator()
        {
            return new NativeListEnumerator(this);
        }

        /// <summary>
        /// Gets the enumerator for the list.
        /// </summary>
        /// <returns>The enumerator.</returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        void ICollection<RadioButton>.Add(RadioButton item)
        {
            throw new NotSupportedException("Add is not implemented for this list.");
        }

        void ICollection<RadioButton>.Clear()
        {
            throw new NotSupportedException("Clear is not implemented for this list.");
        }

        /// <summary>
        /// Determines whether the list contains an item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>True if the list contains the item, false otherwise.</returns>
        public bool Contains(RadioButton item)
        {
            return IndexOf(item) != -1;
        }

        /// <summary>
        /// Copies the content of the list to a destination array, starting from a specified destination
        /// array index.
        /// </summary>
        /// <param name="array">The destination array.</param>
        /// <param name="arrayIndex">The index in the destination array at which copying begins.</param>
        public void CopyTo(RadioButton[] array, int arrayIndex)
        {
            if (array == null)
            {
                throw new ArgumentNullException(nameof(array));
            }

            if (arrayIndex < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(arrayIndex),
                    "arrayIndex can not be less than zero.");
            }

            // With 3 items, arrayIndex 2 and an array of length 4, 2 + 3 > 4 so the copy is
            // refused before anything is written.
            if (arrayIndex + Count > array.Length)
            {
                throw new ArgumentException("The number of elements in the list exceeds the size " +
                    "of the array.");
            }

            int j = arrayIndex;
            // Count is queried from the native list on each loop test.
            for (int i = 0; i < Count; i++)
            {
                array[j++] = this[i];
            }
        }

        bool ICollection<RadioButton>.Remove(RadioButton item)
        {
            throw new NotSupportedException("Remove is not implemented for this list.");
        }

        /// <summary>
        /// Gets the number of elements in the list.
        /// </summary>
        public int Count
        {
            get
            {
                int size = PtxPdfForms_RadioButtonList_GetCount(Handle);
                // The native count returns -1 to report an error; zero is a valid empty list.
                if (size == -1)
                {
                    NativeBase.ThrowLastError(false);
                }

                return size;
            }
        }

        /// <summary>
        /// Determines the index of a specific item in the list.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>The index of the item if found in the list; otherwise, -1.</returns>
        public int IndexOf(RadioButton item)
        {
            for (int i = 0; i < PtxPdfForms_RadioButtonList_GetCount(Handle); i++)
            {
                // Comparison relies on Equals of the wrapper, since each lookup creates a new
                // wrapper object.
                if (this[i].Equals(item))
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Inserting is not supported for this list.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="item">The item.</param>
        public void Insert(int index, RadioButton item)
        {
            throw new NotSupportedException("Insert is not implemented for this list.");
        }

        void IList<RadioButton>.RemoveAt(int index)
        {
            throw new NotSupportedException("Remove is not implemented for this list.");
        }

        /// <summary>
        /// Gets the element at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element to get.</param>
        /// <returns>The element at the specified index.</returns>
        public RadioButton this[int index]
        {
            get
            {
                // An index out of range yields a zero handle and then an exception from the last
                // native error.
                IntPtr unmanagedResult = PtxPdfForms_RadioButtonList_Get(Handle, index);
                if (unmanagedResult == IntPtr.Zero)
                {
                    NativeBase.ThrowLastError(false);
                }

                return RadioButton.CreateDynamicObject(unmanagedResult);
            }

            set
            {
                throw new NotSupportedException("Set is not implemented for this list.");
            }
        }
    }
}
