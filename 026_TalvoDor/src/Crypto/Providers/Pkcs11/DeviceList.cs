using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TalvoDor.Internal;

namespace TalvoDor.Crypto.Providers.Pkcs11
{
    /// <summary>
    /// Collection of <see cref="Device"/>.
    /// </summary>
    public class DeviceList : NativeObject, IList<Device>
    {
        #region PInvoke Imports
        /// <summary>
        /// Every import returns a native handle or status; a zero handle, -1 count or false status
        /// means the native side has recorded an error that NativeBase.ThrowLastError turns into an
        /// exception.
        /// </summary>
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr TalvoDorCryptoProvidersPkcs11_DeviceList_GetSingle(IntPtr handle);
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr TalvoDorCryptoProvidersPkcs11_DeviceList_Get(IntPtr handle, int index);
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern int TalvoDorCryptoProvidersPkcs11_DeviceList_GetCount(IntPtr handle);
        #endregion

        /// <summary>
        /// Mark as read-only, as we use the native list directly.
        /// </summary>
        public bool IsReadOnly { get; set; } = true;

        /// <summary>
        /// Enumerates by index through the list's own indexer, so each step calls the native side
        /// and each Current builds a new Device wrapper from the returned handle.
        /// </summary>
        private class NativeListEnumerator : IEnumerator<Device>
        {
            private readonly IList<Device> list;
            /// <summary>
            /// Starts before the first element, so Current is only valid after MoveNext has
            /// returned true.
            /// </summary>
            private int index = -1;
            public NativeListEnumerator(IList<Device> list)
            {
                this.list = list;
            }

            /// <summary>
            /// Reading Current before MoveNext or after the end passes an out-of-range index to the
            /// native getter, which then throws through ThrowLastError.
            /// </summary>
            public Device Current => list[index];
            object System.Collections.IEnumerator.Current => Current;
            public void Dispose() { }
            /// <summary>
            /// Count is read again on every step, so a native list that changes size while
            /// iterating changes where the loop stops.
            /// </summary>
            public bool MoveNext() => ++index < list.Count;
            public void Reset() => index = -1;
        }

        internal DeviceList(IntPtr handle)
            : base(handle)
        {
        }

        /// <summary>
        /// Wraps an existing native handle without validating it; callers check for a zero handle
        /// before getting here.
        /// </summary>
        internal static DeviceList CreateDynamicObject(IntPtr handle)
        {
            return new DeviceList(handle);
        }

        /// <summary>
        /// Gets the single object of this collection.
        /// </summary>
        /// <returns>The single object of the collection.</returns>
        /// <exception cref="TalvoDorLicenseException">Throws when no license key is set.</exception>
        /// <exception cref="TalvoDorLicenseException">Throws when license key is invalid.</exception>
        /// <exception cref="TalvoDorLicenseException">Throws when license is expired.</exception>
        /// <exception cref="TalvoDorLicenseException">Throws when license does not permit this operation.</exception>
        /// <exception cref="FormatException">Throws when this collection does not contain exactly one object.</exception>
        /// <remarks>May require additional internet connectivity depending on the license.</remarks>
        public Device GetSingle()
        {
            // A zero handle is treated as an error, which covers a list that does not hold exactly
            // one device.
            var result = TalvoDorCryptoProvidersPkcs11_DeviceList_GetSingle(Handle);
            if (result == IntPtr.Zero)
            {
                NativeBase.ThrowLastError();
            }
            return Device.CreateDynamicObject(result);
        }

        /// <summary>
        /// Returns an enumerator that iterates through the <see cref="DeviceList" />.
        /// </summary>
        public IEnumerator<Device> GetEnumerator() => new NativeListEnumerator(this);

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
        /// <summary>
        /// The list mirrors native state, so every mutating member of IList throws
        /// NotSupportedException.
        /// </summary>
        void System.Collections.Generic.ICollection<Device>.Add(Device item)
            => throw new NotSupportedException("Add is not implemented for this list.");

        void System.Collections.Generic.ICollection<Device>.Clear()
            => throw new NotSupportedException("Clear is not implemented for this list.");

        /// <summary>
        /// Determines whether the <see cref="DeviceList" /> contains a specific
        /// device.
        /// </summary>
        /// <param name="item">The object to locate in the <see cref="DeviceList" />.</param>
        /// <returns>
        /// true if item is found in the <see cref="DeviceList" />; otherwise, false.
        /// </returns>
        public bool Contains(Device item) => IndexOf(item) != -1;

        #region ICollection<Device>
        /// <summary>
        /// Copies the elements of the <see cref="DeviceList" /> to an <see
        /// cref="Array" />, starting at a particular <see cref="Array" /> index.
        /// </summary>
        /// <param name="array">
        /// The one-dimensional <see cref="Array" /> that is the destination
        /// of the elements copied from <see cref="DeviceList" />. The
        /// <see cref="Array" /> must have zero-based indexing.
        /// </param>
        /// <param name="arrayIndex">The zero-based index in array at which copying begins.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="array" /> is <see langword="null" />.
        /// </exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// <paramref name="arrayIndex" /> is less than 0.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// <paramref name="arrayIndex" /> is equal to or greater than the length of <paramref name="array" />.
        /// -or-
        /// The number of elements in the source <see>
        ///         <cref>System.Collections.ICollection</cref>
        ///     </see>
        /// is greater than the available space from <paramref name="arrayIndex" />
        /// to the end of the destination <paramref name="array" />.
        /// </exception>
        public void CopyTo(Device[] array, int arrayIndex)
        {
            if (array == null)
                throw new ArgumentNullException("array");
            if (arrayIndex < 0)
                throw new ArgumentOutOfRangeException("arrayIndex", "arrayIndex can not be less than zero.");
            // Each read of Count is a native call; for example 3 devices copied from index 2 need
            // an array of at least 5 elements.
            if (arrayIndex + Count > array.Length)
                throw new ArgumentException("The number of elements in the list exceeds the size of the array.");
            int targetIndex = arrayIndex;
            // Count is evaluated on every pass, so each iteration makes a native count call as
            // well as a native get call.
            for (int i = 0; i < Count; ++i)
                array[targetIndex++] = this[i];
        }

        bool System.Collections.Generic.ICollection<Device>.Remove(Device item)
            => throw new NotSupportedException("Remove is not implemented for this list.");

        /// <summary>
        /// Gets the number of elements contained in the <see cref="DeviceList" />.
        /// </summary>
        /// <exception cref="TalvoDorLicenseException">Throws when no license key is set.</exception>
        /// <exception cref="TalvoDorLicenseException">Throws when license key is invalid.</exception>
        /// <exception cref="TalvoDorLicenseException">Throws when license is expired.</exception>
        /// <exception cref="TalvoDorLicenseException">Throws when license does not permit this operation.</exception>
        /// <remarks>May require additional internet connectivity depending on the license.</remarks>
        public int Count
        {
            get
            {
                // A native count of -1 marks failure; 0 is a valid empty list and is returned as
                // is.
                var count = TalvoDorCryptoProvidersPkcs11_DeviceList_GetCount(Handle);
                if (count == -1)
                {
                    NativeBase.ThrowLastError();
                }
                return count;
            }
        }
        #endregion

        #region IList<Device>
        /// <summary>
        /// Determines the index of a specific item in the <see cref="DeviceList" />.
        /// </summary>
        /// <param name="item">The object to locate in the <see cref="DeviceList" />.</param>
        /// <returns>
        /// The index of item if found in the list; otherwise, -1.
        /// </returns>
        public int IndexOf(Device item)
        {
            // The native count is not checked for -1 here, so a failed count makes the loop run
            // zero times and the method return -1.
            var count = TalvoDorCryptoProvidersPkcs11_DeviceList_GetCount(Handle);
            for (var i = 0; i < count; i++)
            {
                // Comparison uses Device.Equals on freshly created wrappers, so whether a match is
                // found depends on how Device defines equality.
                if (this[i].Equals(item))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Inserting is not supported for this list.
        /// </summary>
        public void Insert(int index, Device item)
            => throw new NotSupportedException("Insert is not implemented for this list.");

        void System.Collections.Generic.IList<Device>.RemoveAt(int index)
            => throw new NotSupportedException("Remove is not implemented for this list.");

        /// <summary>
        /// Gets or sets the element at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element to get.</param>
        /// <value>The device.</value>
        public Device this[int index]
        {
            get
            {
                // The index is passed straight to the native side without a range check; an
                // invalid index comes back as a zero handle and is raised through ThrowLastError.
                var element = TalvoDorCryptoProvidersPkcs11_DeviceList_Get(Handle, index);
                if (element == IntPtr.Zero)
                {
                    NativeBase.ThrowLastError();
                }
                return Device.CreateDynamicObject(element);
            }
            set
                => throw new NotSupportedException("Set is not implemented for this list.");
        }
        #endregion
    } // class DeviceList
} // namespace TalvoDor.Crypto.Providers.Pkcs11
