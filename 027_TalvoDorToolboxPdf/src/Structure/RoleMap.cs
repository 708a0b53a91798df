/*
 * Presents a native role map as an IDictionary<string, string>. Native access uses integer
 * iterators: GetBegin and GetEnd give the bounds, GetNext advances, GetW finds a key, and GetKeyW
 * and GetValueW read the strings at an iterator, with -1 marking failure or, for a lookup, a
 * missing key. The private Native helpers wrap these calls and raise the last native error. Every
 * read, lookup, copy and enumerator goes through those helpers. Keys and Values return fresh live
 * views whose enumerators walk the same iterators, and entries can be added or overwritten but not
 * removed or cleared.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

using TalvoDor.Toolbox.Internal;

namespace TalvoDor.Toolbox.Pdf.Structure
{
    /// <summary>
    /// Describes the mapping between custom structure types and the standard types specified by PDF.
    /// </summary>
    public class RoleMap : NativeObject, IDictionary<string, string>
    {
        /// <summary>
        /// Returns a negative value on failure; Count checks for any value below zero.
        /// </summary>
        [DllImport(NativeBase.DotnetToolboxLib, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern int PtxPdfStructure_RoleMap_GetCount(IntPtr handle);

        /// <summary>
        /// The begin iterator comes back as a plain int, with -1 as the failure value that
        /// NativeGetBegin checks for.
        /// </summary>
        [DllImport(NativeBase.DotnetToolboxLib, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern int PtxPdfStructure_RoleMap_GetBegin(IntPtr handle);

        /// <summary>
        /// The end iterator marks the position one past the last entry, and every walk stops when
        /// it reaches this value; -1 signals failure.
        /// </summary>
        [DllImport(NativeBase.DotnetToolboxLib, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern int PtxPdfStructure_RoleMap_GetEnd(IntPtr handle);

        /// <summary>
        /// Takes an iterator and returns the one after it, or -1 on failure.
        /// </summary>
        [DllImport(NativeBase.DotnetToolboxLib, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern int PtxPdfStructure_RoleMap_GetNext(IntPtr handle, int it);

        /// <summary>
        /// Returns the iterator for a key, or -1 when the key is absent or the call fails;
        /// NativeGet tells these two cases apart using the last error code.
        /// </summary>
        [DllImport(NativeBase.DotnetToolboxLib, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern int PtxPdfStructure_RoleMap_GetW(IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)] string key);

        /// <summary>
        /// Called twice per read: first with a null buffer and zero size to learn the needed size,
        /// then with a builder of that capacity. GetValueW follows the same pattern.
        /// </summary>
        [DllImport(NativeBase.DotnetToolboxLib, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern UIntPtr PtxPdfStructure_RoleMap_GetKeyW(IntPtr handle, int it, StringBuilder buffer, UIntPtr size);

        [DllImport(NativeBase.DotnetToolboxLib, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern UIntPtr PtxPdfStructure_RoleMap_GetValueW(IntPtr handle, int it, StringBuilder buffer, UIntPtr size);

        /// <summary>
        /// Used both by Add, after its duplicate check, and directly by the indexer setter.
        /// </summary>
        [DllImport(NativeBase.DotnetToolboxLib, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern bool PtxPdfStructure_RoleMap_SetW(IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)] string key, [MarshalAs(UnmanagedType.LPWStr)] string value);

        internal RoleMap(IntPtr handle)
            :
            base(handle)
        { }

        internal static RoleMap CreateDynamicObject(IntPtr handle)
        {
            return new RoleMap(handle);
        }

        // IEnumerable overrides, extension of IEnumerable
        /// <exclude/>
        public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
        {
            // Each new enumerator captures the end iterator when it is created.
            return new NativeMapEnumerator(this);
        }

        /// <exclude/>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        // ICollection<T> overrides, implements of ICollection<T>
        /// <exclude/>
        void ICollection<KeyValuePair<string, string>>.Add(KeyValuePair<string, string> item)
        {
            // Goes through the checked Add, so adding a pair whose key already exists throws.
            Add(item.Key, item.Value);
        }

        /// <exclude/>
        void ICollection<KeyValuePair<string, string>>.Clear()
        {
            throw new NotSupportedException("Clear is not implemented for this map.");
        }

        /// <exclude/>
        bool ICollection<KeyValuePair<string, string>>.Contains(KeyValuePair<string, string> item)
        {
            string value;
            // Both key and value must match. string.Equals is ordinal and treats two nulls as
            // equal, so a key whose value reads back as null matches a pair whose value is null.
            return this.TryGetValue(item.Key, out value) && string.Equals(value, item.Value);
        }

        /// <exclude/>
        void ICollection<KeyValuePair<string, string>>.CopyTo(KeyValuePair<string, string>[] array, int arrayIndex)
        {
            if (array == null)
                throw new ArgumentNullException("array");
            if (arrayIndex < 0)
                throw new ArgumentOutOfRangeException("arrayIndex", "arrayIndex can not be less than zero.");
            // Capacity is checked against Count, but the copy itself walks the native iterators.
            if (arrayIndex + this.Count > array.Length)
                throw new ArgumentException("The number of elements in the list is greater than the number of elements that the array can contain.");

            Int32 index = arrayIndex;
            Int32 it = this.NativeGetBegin();
            Int32 end = this.NativeGetEnd();
            // Visits entries in native iterator order, from begin up to but excluding end.
            while (it != end)
            {
                array[index++] = new KeyValuePair<string, string>(this.NativeGetKey(it), this.NativeGetValue(it));
                it = this.NativeGetNext(it);
            }
        }

        /// <exclude/>
        bool ICollection<KeyValuePair<string, string>>.Remove(KeyValuePair<string, string> item)
        {
            throw new NotSupportedException("Remove is not implemented for this map.");
        }

        /// <exclude/>
        public int Count
        {
            get
            {
                int count = PtxPdfStructure_RoleMap_GetCount(Handle);

                // Any negative count is passed to ThrowLastError.
                if (count < 0)
                    NativeBase.ThrowLastError();

                return count;
            }
        }

        /// <exclude/>
        public bool IsReadOnly { get; set; }

        // IDictionary<string, string> overrides: implements of IDictionary<string, string>
        /// <exclude/>
        public bool ContainsKey(string key)
        {
            if (key == null)
                throw new ArgumentNullException("key");

            // NativeGet returns -1 to the caller only for the KeyNotFound case; other native
            // errors are passed to ThrowLastError there.
            return (this.NativeGet(key) != -1);
        }

        /// <exclude/>
        public void Add(string key, string value)
        {
            if (key == null)
                throw new ArgumentNullException("key");
            // Rejects duplicate keys here, following the IDictionary Add rule; the indexer setter
            // makes the same native call without this check.
            if (this.ContainsKey(key))
                throw new ArgumentException(String.Format("The key {0} already exists.", key), "key");

            bool success = PtxPdfStructure_RoleMap_SetW(Handle, key, value);

            if (!success)
                NativeBase.ThrowLastError();
        }

        /// <exclude/>
        bool IDictionary<string, string>.Remove(string key)
        {
            throw new NotSupportedException("Remove is not implemented for this map.");
        }

        /// <exclude/>
        public bool TryGetValue(string key, out string value)
        {
            if (key == null)
                throw new ArgumentNullException("key");

            // A missing key is reported by the false return, not by an exception. A present key
            // whose value reads back as null gives true with a null value.
            int it = this.NativeGet(key);
            if (it == -1)
            {
                value = null;
                return false;
            }
            else
            {
                value = this.NativeGetValue(it);
                return true;
            }
        }

        /// <exclude/>
        public string this[string key]
        {
            get
            {
                if (key == null)
                    throw new ArgumentNullException("key");

                // Unlike TryGetValue, a missing key throws KeyNotFoundException here.
                int it = this.NativeGet(key);
                if (it == -1)
                    throw new KeyNotFoundException();

                return this.NativeGetValue(it);
            }
            set
            {
                if (key == null)
                    throw new ArgumentNullException("key");

                // There is no existence check here, unlike in Add.
                bool success = PtxPdfStructure_RoleMap_SetW(Handle, key, value);

                if (!success)
                    NativeBase.ThrowLastError();
            }
        }


        /// <summary>
        /// A -1 result goes to ThrowLastError. The enumerators separately use -1 as their marker
        /// for not started.
        /// </summary>
        private int NativeGetBegin()
        {
            int it = PtxPdfStructure_RoleMap_GetBegin(Handle);
            if (it == -1)
                NativeBase.ThrowLastError();

            return it;
        }

        private int NativeGetEnd()
        {
            int it = PtxPdfStructure_RoleMap_GetEnd(Handle);
            if (it == -1)
                NativeBase.ThrowLastError();

            return it;
        }

        private int NativeGetNext(int it)
        {
            int next = PtxPdfStructure_RoleMap_GetNext(Handle, it);
            if (next == -1)
                NativeBase.ThrowLastError();

            return next;
        }

        private int NativeGet(string key)
        {
            int it = PtxPdfStructure_RoleMap_GetW(Handle, key);
            // A -1 with the KeyNotFound error code is the normal result for an absent key and is
            // returned to the caller; a -1 with any other error code goes to ThrowLastError.
            if (it == -1 && NativeBase.Ptx_GetLastError() != (int)ExceptionType.KeyNotFound)
                NativeBase.ThrowLastError();

            return it;
        }

        private string NativeGetKey(int it)
        {
            // A zero size is treated as an error here, unlike in NativeGetValue.
            UIntPtr size = PtxPdfStructure_RoleMap_GetKeyW(Handle, it, null, UIntPtr.Zero);
            if (size == UIntPtr.Zero)
                NativeBase.ThrowLastError();

            var sb = new StringBuilder((int)size.ToUInt32());
            PtxPdfStructure_RoleMap_GetKeyW(Handle, it, sb, size);
            return sb.ToString();
        }

        private string NativeGetValue(int it)
        {
            UIntPtr size = PtxPdfStructure_RoleMap_GetValueW(Handle, it, null, UIntPtr.Zero);
            // A zero size goes to the lenient ThrowLastError and then yields null, so an entry can
            // report a null value.
            if (size == UIntPtr.Zero)
            {
                NativeBase.ThrowLastError(true);
                return null;
            }

            var sb = new StringBuilder((int)size.ToUInt32());
            PtxPdfStructure_RoleMap_GetValueW(Handle, it, sb, size);
            return sb.ToString();
        }

        private class NativeMapEnumerator : IEnumerator<KeyValuePair<string, string>>
        {
            private readonly RoleMap map;
            /// <summary>
            /// -1 means MoveNext has not run yet. end is fixed at construction, so Reset restarts
            /// from begin but keeps the end captured then.
            /// </summary>
            private int it = -1;
            private int end;

            public NativeMapEnumerator(RoleMap map)
            {
                this.map = map;
                it = -1;
                this.end = this.map.NativeGetEnd();
            }

            public void Dispose()
            {
                /* Do nothing */
            }

            public bool MoveNext()
            {
                // Once end is reached the enumerator stays finished, and further calls return
                // false without calling into native code.
                if (it == end)
                    return false;

                // The first call fetches begin; if begin already equals end, that first call
                // returns false.
                if (it == -1)
                    it = this.map.NativeGetBegin();
                else
                    it = this.map.NativeGetNext(it);

                return it != end;
            }

            public void Reset()
            {
                it = -1;
            }

            public KeyValuePair<string, string> Current
            {
                get
                {
                    // Reads both key and value at the current iterator on every access, each
                    // through a size query followed by a fetch.
                    return new KeyValuePair<string, string>(this.map.NativeGetKey(it), this.map.NativeGetValue(it));
                }
            }

            object IEnumerator.Current { get { return this.Current; } }
        }

        /// <summary>
        /// Live read-only view of the values. Count delegates to the map, and each enumeration
        /// walks the native iterators again.
        /// </summary>
        private class ValueCollection : ICollection<string>
        {
            private readonly RoleMap map;

            public ValueCollection(RoleMap map)
            {
                this.map = map;
            }

            public Int32 Count
            {
                get { return map.Count; }
            }

            bool ICollection<string>.IsReadOnly
            {
                get { return true; }
            }

            public void Clear()
            {
                throw new NotImplementedException();
            }

            void ICollection<string>.Add(string item)
            {
                throw new NotImplementedException();
            }

            bool ICollection<string>.Contains(string item)
            {
                // This is a linear scan over all values, and null values are compared with the
                // static string.Equals.
                foreach (string value in this)
                    if (string.Equals(value, item))
                        return true;
                return false;
            }

            void ICollection<string>.CopyTo(string[] array, int arrayIndex)
            {
                throw new NotImplementedException();
            }

            IEnumerator<string> IEnumerable<string>.GetEnumerator()
            {
                return new ValueCollectionEnumerator(this.map);
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return ((IEnumerable<string>)this).GetEnumerator();
            }

            bool ICollection<string>.Remove(string item)
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Walks the iterators the same way as NativeMapEnumerator but yields only values, which
        /// may be null.
        /// </summary>
        private class ValueCollectionEnumerator : IEnumerator<string>
        {
            private readonly RoleMap map;
            private int it = -1;
            private int end;

            public ValueCollectionEnumerator(RoleMap map)
            {
                this.map = map;
                it = -1;
                this.end = this.map.NativeGetEnd();
            }

            public string Current
            {
                get { return this.map.NativeGetValue(it); }
            }

            object IEnumerator.Current
            {
                get { return Current; }
            }

            public void Dispose()
            {
            }

            public bool MoveNext()
            {
                if (it == end)
                    return false;

                if (it == -1)
                    it = this.map.NativeGetBegin();
                else
                    it = this.map.NativeGetNext(it);

                return it != end;
            }

            public void Reset()
            {
                it = -1;
            }
        }

        /// <summary>
        /// Live read-only view of the keys. Contains does a direct native lookup through
        /// ContainsKey, so a null item throws ArgumentNullException.
        /// </summary>
        private class KeyCollection : ICollection<string>
        {
            private readonly RoleMap map;

            public KeyCollection(RoleMap map)
            {
                this.map = map;
            }

            public Int32 Count
            {
                get { return map.Count; }
            }

            bool ICollection<string>.IsReadOnly
            {
                get { return true; }
            }

            public void Clear()
            {
                throw new NotImplementedException();
            }

            void ICollection<string>.Add(string item)
            {
                throw new NotImplementedException();
            }

            bool ICollection<string>.Contains(string item)
            {
                return map.ContainsKey(item);
            }

            void ICollection<string>.CopyTo(string[] array, int arrayIndex)
            {
                throw new NotImplementedException();
            }

            IEnumerator<string> IEnumerable<string>.GetEnumerator()
            {
                return new KeyCollectionEnumerator(this.map);
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return ((IEnumerable<string>)this).GetEnumerator();
            }

            bool ICollection<string>.Remove(string item)
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Walks the iterators the same way as the other enumerators but yields only keys.
        /// </summary>
        private class KeyCollectionEnumerator : IEnumerator<string>
        {
            private readonly RoleMap map;
            private int it = -1;
            private int end;

            public KeyCollectionEnumerator(RoleMap map)
            {
                this.map = map;
                it = -1;
                this.end = this.map.NativeGetEnd();
            }

            public string Current
            {
                get { return this.map.NativeGetKey(it); }
            }

            object IEnumerator.Current
            {
                get { return Current; }
            }

            public void Dispose()
            {
            }

            public bool MoveNext()
            {
                if (it == end)
                    return false;

                if (it == -1)
                    it = this.map.NativeGetBegin();
                else
                    it = this.map.NativeGetNext(it);

                return it != end;
            }

            public void Reset()
            {
                it = -1;
            }
        }

        /// <summary>
        /// Each access builds a new view over this map rather than a copy, so entries added later
        /// appear in it.
        /// </summary>
        public ICollection<string> Keys { get { return new RoleMap.KeyCollection(this); } }

        public ICollection<string> Values { get { return new RoleMap.ValueCollection(this); } }
    }
}
