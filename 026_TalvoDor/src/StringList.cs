using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Text;
using TalvoDor.Internal;

namespace TalvoDor
{
    /// <summary>
    /// A list of strings.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", MessageId = "List", Justification = "StringList is a special container which is a List<string>, but is implemented in native code.")]
    public class StringList : NativeObject, IList<string>
    {
        /// <summary>
        /// Enumerates by index through the list itself, so every step calls the native Count and
        /// indexer; the count is re-read on each MoveNext.
        /// </summary>
        private class NativeListEnumerator : IEnumerator<string>
        {
            readonly IList<string> list;
            public NativeListEnumerator(IList<string> list)
            {
                this.list = list;
            }

            int index = -1;

            public void Dispose()
            {
            }

            public bool MoveNext()
            {
                // Starting at -1 means the first MoveNext moves to index 0; on an empty list it
                // returns false at once.
                return (++index < list.Count);
            }

            public void Reset()
            {
                index = -1;
            }

            public string Current => list[index];

            object IEnumerator.Current => Current;
        }

        public IEnumerator<string> GetEnumerator()
        {
            return new NativeListEnumerator(this);
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public void Add(string item)
        {
            // Null is rejected in managed code, so a null never reaches the native list although
            // the import allows it.
            if (item == null)
                throw new ArgumentNullException(nameof(item));
            if (!TalvoDor_StringList_AddW(Handle!, item))
                NativeBase.ThrowLastError(false);
        }

        void ICollection<string>.Clear()
        {
            //This operation is not implement in native code
            throw new NotSupportedException("Clear is not implemented for this list.");
        }

        /// <summary>
        /// Determines whether an element is in the IList.
        /// </summary>
        /// <param name="item">The item to locate in the IList.</param>
        /// <returns></returns>
        public bool Contains(string item)
        {
            // Found-or-not is derived from IndexOf, so this is a linear scan costing one native
            // read per element checked.
            return !(IndexOf(item)==-1);
        }

        /// <summary>
        /// Copies the elements of the ICollection to an Array, starting at a particular Array index.
        /// </summary>
        /// <param name="array">The one-dimensional Array that is the destination of the elements copied from ICollection. The Array must have zero-based indexing.</param>
        /// <param name="arrayIndex">The zero-based index in array at which copying begins.</param>

        public void CopyTo(string[] array, int arrayIndex)
        {
            if(array==null)
                throw new ArgumentNullException(nameof(array));
            if(arrayIndex<0)
                throw new ArgumentOutOfRangeException(nameof(arrayIndex),"arrayIndex can not be less than zero.");
            // The check runs before copying so a short array leaves it untouched; for example
            // arrayIndex 2 with 3 elements needs length at least 5.
            if(arrayIndex+this.Count>array.Length)
                throw new ArgumentException("The number of elements in the list exceeds the size of the array.");
            int j=arrayIndex;
            // Count is re-read from native code on every iteration, and each element read makes
            // two native calls.
            for(int i=0;i<this.Count;i++)
            {
               array[j++]=this[i];
            }
            
        }

        bool ICollection<string>.Remove(string item)
        {
            //This operation is not implement in native code
            throw new NotSupportedException("Remove is not implemented for this list.");
        }


        /// <summary>
        /// Gets the number of elements contained in the list.
        /// </summary>
        public int Count {
            get
            {
            var ret = TalvoDor_StringList_GetCount(Handle!);
            if (ret == -1)
                NativeBase.ThrowLastError(false);
            return ret;
        }
    }
        /// <summary>
        /// This flag is a settable property that nothing here reads; Add still works whatever its
        /// value.
        /// </summary>
        public bool IsReadOnly { get; set; } = false;

        /// <summary>
        /// Determines the index of a specific item in the IList.
        /// </summary>
        /// <param name="item">The item to locate in the IList.</param>
        /// <returns></returns>
        public int IndexOf(string item)
        {
            for (int i = 0; i < TalvoDor_StringList_GetCount(Handle!); i++)
            {
                // Equals is called on the stored element, so a null item simply never matches
                // rather than throwing.
                if (this[i].Equals(item))
                {
                    return i;
                }
            }
            return -1;
        }

        public void Insert(int index, string item)
        {
            //This operation is not implement in native code
            throw new NotSupportedException("Insert is not implemented for this list.");
        }

        void IList<string>.RemoveAt(int index)
        {
            //This operation is not implement in native code
            throw new NotSupportedException("Remove is not implemented for this list.");
        }

        /// <summary>
        /// Gets or sets the element at the specified index.
        /// </summary>

        public string this[int index]
        {
        get
        {
            // A zero length is treated as failure, including for an out-of-range index, so the
            // last native error is thrown.
            UIntPtr length = TalvoDor_StringList_GetW(Handle, index, null!, UIntPtr.Zero);
            if (length == UIntPtr.Zero)
                NativeBase.ThrowLastError(false);
            StringBuilder buffer = new StringBuilder((int)length.ToUInt32());
            TalvoDor_StringList_GetW(Handle, index, buffer, length);
            return buffer.ToString();
        }
        set => throw new NotSupportedException("Set is not implemented for this list.");
    }

        /// <summary>
        /// The static constructor loads the native library before any instance or native call,
        /// since these members do not call Init themselves.
        /// </summary>
        static StringList()
        {
            NativeBase.Init();
        }



        [DllImport("TalvoDorSdk", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
extern private static System.IntPtr TalvoDor_StringList_New(
);

[DllImport("TalvoDorSdk", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
extern private static UIntPtr TalvoDor_StringList_GetW(
System.IntPtr handle,
int index,
[MarshalAs(UnmanagedType.LPWStr)]StringBuilder buffer,
UIntPtr size
);

[DllImport("TalvoDorSdk", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
extern private static int TalvoDor_StringList_GetCount(
System.IntPtr handle
);

[DllImport("TalvoDorSdk", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
extern private static bool TalvoDor_StringList_AddW(
System.IntPtr handle,
[MarshalAs(UnmanagedType.LPWStr)]string? value
);

    internal StringList(IntPtr handle): base(handle){}
    /// <summary>
    /// Creates a new, empty <see cref="StringList" />.
    /// </summary>
    public StringList() : this(NewHelper())
    {
    }

    /// <summary>
    /// The handle is created and checked before the base constructor runs, so no object is ever
    /// built around a zero handle.
    /// </summary>
    private static IntPtr NewHelper()
    {
        var ret = TalvoDor_StringList_New();
        if (ret == IntPtr.Zero)
            NativeBase.ThrowLastError(false);
        return ret;
    }

    internal static StringList CreateDynamicObject(IntPtr handle) => new StringList(handle);
    }
}
