/*
 * Wraps a native string-to-string map handle as an IDictionary<string, string>. Native calls name
 * entries by integer positions: GetBegin, GetNext and GetEnd walk the map, and GetW finds the
 * position of a key. The private helpers turn a native -1 into an exception, except that NativeGet
 * passes -1 back when the last error says the key does not exist. The enumerators and the Keys and
 * Values views hold no copies of the entries. They read every key and value from the native map
 * when asked, using the same probe-then-fill string pattern as the SDK getters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using TalvoDor.Toolbox.Internal;

namespace TalvoDor.Toolbox
{
    public class StringMap : NativeObject, IDictionary<string, string>
    {
        /// <summary>
        /// This is the native last-error code that NativeGet accepts as "key not present" rather
        /// than as a failure.
        /// </summary>
        const int NotExistsErrorCode = 5;

        #region Native

        /// <summary>
        /// A negative count signals a native error; Count checks for it.
        /// </summary>
        [DllImport("TalvoDor_Toolbox", EntryPoint = "Ptx_StringMap_GetCount", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern Int32 Ptx_StringMap_GetCount(IntPtr handle);

        /// <summary>
        /// Begin, end and next return positions as Int32, with -1 reserved for errors, so -1 can
        /// never be a valid position in the managed code.
        /// </summary>
        [DllImport("TalvoDor_Toolbox", EntryPoint = "Ptx_StringMap_GetBegin", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern Int32 Ptx_StringMap_GetBegin(IntPtr handle);

        [DllImport("TalvoDor_Toolbox", EntryPoint = "Ptx_StringMap_GetEnd", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern Int32 Ptx_StringMap_GetEnd(IntPtr handle);

        [DllImport("TalvoDor_Toolbox", EntryPoint = "Ptx_StringMap_GetNext", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern Int32 Ptx_StringMap_GetNext(IntPtr handle, Int32 it);

        /// <summary>
        /// Returns the entry position for the key, or -1 with the last error set when the key is
        /// absent or the call fails.
        /// </summary>
        [DllImport("TalvoDor_Toolbox", EntryPoint = "Ptx_StringMap_GetW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern Int32 Ptx_StringMap_GetW(
            IntPtr handle,
            [MarshalAs(UnmanagedType.LPWStr)]string key);

        /// <summary>
        /// Same size-probe contract as the value getter: a null buffer with size zero returns the
        /// needed size, and zero means failure.
        /// </summary>
        [DllImport("TalvoDor_Toolbox", EntryPoint = "Ptx_StringMap_GetKeyW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern UIntPtr Ptx_StringMap_GetKeyW(
            IntPtr handle,
            Int32 it,
            StringBuilder buffer,
            UIntPtr size);

        [DllImport("TalvoDor_Toolbox", EntryPoint = "Ptx_StringMap_Clear", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern bool Ptx_StringMap_Clear(IntPtr handle);

        /// <summary>
        /// Removes by position, so Remove first resolves the key through NativeGet.
        /// </summary>
        [DllImport("TalvoDor_Toolbox", EntryPoint = "Ptx_StringMap_Remove", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern bool Ptx_StringMap_Remove(IntPtr handle, Int32 it);

        [DllImport("TalvoDor_Toolbox", EntryPoint = "Ptx_StringMap_GetValueW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern UIntPtr Ptx_StringMap_GetValueW(
            IntPtr handle,
            Int32 it,
            StringBuilder buffer,
            UIntPtr size);

        /// <summary>
        /// Add calls this only after a duplicate check, while the indexer setter calls it with no
        /// such check.
        /// </summary>
        [DllImport("TalvoDor_Toolbox", EntryPoint = "Ptx_StringMap_SetW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern bool Ptx_StringMap_SetW(
            IntPtr handle,
            [MarshalAs(UnmanagedType.LPWStr)]string key,
            [MarshalAs(UnmanagedType.LPWStr)]string value);

        #endregion

        internal StringMap(IntPtr handle) : base(handle) { }

        internal static new StringMap CreateDynamicObject(IntPtr handle)
        {
            return new StringMap(handle);
        }

        #region Enumerator

        /// <summary>
        /// Walks positions from GetBegin to GetEnd and yields each key together with its value. A
        /// position of -1 means enumeration has not started.
        /// </summary>
        class NativeMapEnumerator : IEnumerator<KeyValuePair<string, string>>
        {
            readonly StringMap map;
            int it;
            int end;

            public NativeMapEnumerator(StringMap map)
            {
                this.map = map;
                // -1 is safe as a "not started" marker because every helper throws on a native -1
                // position.
                it = -1;
                // End is read once, when the enumerator is created, and every MoveNext compares
                // against that stored value.
                end = map.NativeGetEnd();
            }

            /// <summary>
            /// There is nothing to release, because the enumerator holds only a reference to the
            /// map and two integers.
            /// </summary>
            public void Dispose()
            {
            }

            /// <summary>
            /// Trace for an empty map, where begin equals end: the first call sets it to begin and
            /// returns false. Every later call hits the first check and returns false until Reset.
            /// </summary>
            public bool MoveNext()
            {
                if (it == end)
                {
                    return false;
                }
                if (it == -1)
                {
                    it = map.NativeGetBegin();
                }
                else
                {
                    it = map.NativeGetNext(it);
                }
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
                    // Each access makes two native lookups, one with two string calls for the key
                    // and one for the value, so reading Current twice costs twice as much.
                    return new KeyValuePair<string, string>(map.NativeGetKey(it), map.NativeGetValue(it));
                }
            }

            object IEnumerator.Current
            {
                get
                {
                    return Current;
                }
            }
        }

        #endregion

        public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
        {
            // Every call starts a fresh walk from the beginning.
            return new NativeMapEnumerator(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        void ICollection<KeyValuePair<string, string>>.Add(KeyValuePair<string, string> item)
        {
            // Routes through Add, so a duplicate key throws ArgumentException just as it does for
            // the two-argument Add.
            Add(item.Key, item.Value);
        }

        public void Clear()
        {
            if (!Ptx_StringMap_Clear(Handle))
            {
                NativeBase.ThrowLastError(false);
            }
        }

        bool ICollection<KeyValuePair<string, string>>.Contains(KeyValuePair<string, string> item)
        {
            string value;
            // Both the key and the value must match. The static string.Equals compares ordinally,
            // and a null value matches only a null item.
            return TryGetValue(item.Key, out value) && string.Equals(value, item.Value);
        }

        void ICollection<KeyValuePair<string, string>>.CopyTo(KeyValuePair<string, string>[] array, int arrayIndex)
        {
            if (array == null)
            {
                throw new ArgumentNullException("array");
            }
            if (arrayIndex < 0)
            {
                throw new ArgumentOutOfRangeException("arrayIndex", "arrayIndex can not be less than zero.");
            }
            // Count comes from a separate native call. For example, Count 3, arrayIndex 2 and
            // length 4 give 5 > 4, so the method throws before copying anything.
            if (arrayIndex + Count > array.Length)
            {
                throw new ArgumentException("The number of elements in the list is greater than the number of elements that the array can contain.");
            }

            int index = arrayIndex;
            int it = NativeGetBegin();
            int end = NativeGetEnd();
            // The copy loop walks positions directly, not through an enumerator, and writes one
            // slot per entry starting at arrayIndex.
            while (it != end)
            {
                array[index++] = new KeyValuePair<string, string>(NativeGetKey(it), NativeGetValue(it));
                it = NativeGetNext(it);
            }
        }

        bool ICollection<KeyValuePair<string, string>>.Remove(KeyValuePair<string, string> item)
        {
            string value;
            // Short-circuiting means Remove(key) runs only when the key exists and its stored
            // value equals item.Value.
            return TryGetValue(item.Key, out value) && string.Equals(value, item.Value) && Remove(item.Key);
        }

        /// <summary>
        /// Gets the number of elements contained in the <see cref="StringMap"/>.
        /// </summary>
        public int Count
        {
            get
            {
                var count = Ptx_StringMap_GetCount(Handle);
                // A native negative count is turned into an exception; zero is a valid empty map.
                if (count < 0)
                {
                    NativeBase.ThrowLastError(false);
                }
                return count;
            }
        }

        /// <summary>
        /// Returns true if the <see cref="StringMap"/> is read only.
        /// </summary>
        public bool IsReadOnly { get; set; }

        /// <summary>
        /// Determines whether this instance contains the specified key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>
        ///   <c>true</c> if [contains key] [the specified key]; otherwise, <c>false</c>.
        /// </returns>
        public bool ContainsKey(string key)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }
            // NativeGet returns -1 only for a missing key, because other native errors have
            // already thrown.
            return NativeGet(key) != -1;
        }

        /// <summary>
        /// Adds the specified key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        public void Add(string key, string value)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }
            // The extra lookup gives Add dictionary semantics: an existing key is rejected instead
            // of being overwritten by SetW.
            if (ContainsKey(key))
            {
                throw new ArgumentException(String.Format("The key {0} already exists.", key), "key");
            }
            // A null value is allowed through and marshalled as a null pointer; only the key is
            // checked.
            if (!Ptx_StringMap_SetW(Handle, key, value))
            {
                NativeBase.ThrowLastError(false);
            }
        }

        /// <summary>
        /// Removes the specified key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        public bool Remove(string key)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }
            // Removal takes two native steps, first resolving the key to a position and then
            // deleting that position.
            var it = NativeGet(key);
            if (it == -1)
            {
                // A missing key is reported by returning false, not by throwing.
                return false;
            }
            if (!Ptx_StringMap_Remove(Handle, it))
            {
                NativeBase.ThrowLastError(false);
            }
            return true;
        }

        /// <summary>
        /// Tries to get the value.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public bool TryGetValue(string key, out string value)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }
            var  it = NativeGet(key);
            if (it == -1)
            {
                // On a miss the out parameter is null, and only the return value tells a miss
                // apart from a stored value that reads back as null.
                value = null;
                return false;
            }
            value = NativeGetValue(it);
            return true;
        }

        /// <summary>
        /// Gets or sets the <see cref="System.String"/> with the specified key.
        /// </summary>
        public string this[string key]
        {
            get
            {
                if (key == null)
                {
                    throw new ArgumentNullException("key");
                }
                var it = NativeGet(key);
                if (it == -1)
                {
                    // Unlike TryGetValue, the getter throws for a missing key.
                    throw new KeyNotFoundException();
                }
                return NativeGetValue(it);
            }
            set
            {
                if (key == null)
                {
                    throw new ArgumentNullException("key");
                }
                // This setter adds or replaces without a ContainsKey check, which is why it does
                // not throw for an existing key as Add does.
                if (!Ptx_StringMap_SetW(Handle, key, value))
                {
                    NativeBase.ThrowLastError(false);
                }
            }
        }

        public ICollection<string> Keys
        {
            get
            {
                // Each call returns a new view over the live map, so later changes to the map show
                // in it.
                return new KeyCollection(this);
            }
        }

        public ICollection<string> Values
        {
            get
            {
                // Like Keys, this is a new live view, not a snapshot of the values.
                return new ValueCollection(this);
            }
        }

        #region Collections

        /// <summary>
        /// A read-only view of the map's values: IsReadOnly is true, and Clear, Add, CopyTo and
        /// Remove throw NotImplementedException.
        /// </summary>
        class ValueCollection : ICollection<string>
        {
            readonly StringMap map;

            public ValueCollection(StringMap map)
            {
                this.map = map;
            }

            public int Count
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
                // Contains is a linear scan that reads each value from native code until one
                // matches.
                foreach (string value in this)
                {
                    // The static string.Equals lets a null stored value match only a null item.
                    if (string.Equals(value, item))
                    {
                        return true;
                    }
                }
                return false;
            }

            void ICollection<string>.CopyTo(string[] array, int arrayIndex)
            {
                throw new NotImplementedException();
            }

            IEnumerator<string> IEnumerable<string>.GetEnumerator()
            {
                // The typed and untyped enumerators both end up in a ValueCollectionEnumerator
                // over the same map.
                return new ValueCollectionEnumerator(map);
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
        /// Uses the same position walk as NativeMapEnumerator but reads only values, which saves
        /// the key lookup for each entry.
        /// </summary>
        class ValueCollectionEnumerator : IEnumerator<string>
        {
            readonly StringMap map;
            int it;
            int end;

            public ValueCollectionEnumerator(StringMap map)
            {
                this.map = map;
                it = -1;
                // Like the pair enumerator, it reads end once when it is constructed.
                end = map.NativeGetEnd();
            }

            public string Current
            {
                get
                {
                    return map.NativeGetValue(it);
                }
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
                {
                    return false;
                }
                if (it == -1)
                {
                    it = map.NativeGetBegin();
                }
                else
                {
                    it = map.NativeGetNext(it);
                }
                // Returns false once the walk reaches the stored end, including on the first call
                // for an empty map.
                return it != end;
            }

            public void Reset()
            {
                it = -1;
            }
        }


        /// <summary>
        /// A read-only view of the map's keys. It has the same throwing mutators as
        /// ValueCollection, but it looks keys up directly instead of scanning.
        /// </summary>
        class KeyCollection : ICollection<string>
        {
            readonly StringMap map;

            public KeyCollection(StringMap map)
            {
                this.map = map;
            }

            public int Count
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
                // Delegates to ContainsKey, so a null item throws ArgumentNullException instead of
                // returning false.
                return map.ContainsKey(item);
            }

            void ICollection<string>.CopyTo(string[] array, int arrayIndex)
            {
                throw new NotImplementedException();
            }

            IEnumerator<string> IEnumerable<string>.GetEnumerator()
            {
                return new KeyCollectionEnumerator(map);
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
        /// Same walk again, yielding only the key at each position.
        /// </summary>
        class KeyCollectionEnumerator : IEnumerator<string>
        {
            readonly StringMap map;
            int it;
            int end;

            public KeyCollectionEnumerator(StringMap map)
            {
                this.map = map;
                it = -1;
                end = map.NativeGetEnd();
            }

            public string Current
            {
                get
                {
                    // Each access reads the key from native code with two calls, so nothing is
                    // cached between reads.
                    return map.NativeGetKey(it);
                }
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
                {
                    return false;
                }
                if (it == -1)
                {
                    it = map.NativeGetBegin();
                }
                else
                {
                    it = map.NativeGetNext(it);
                }
                // Returns true while the current position differs from the end captured at
                // construction.
                return it != end;
            }

            public void Reset()
            {
                it = -1;
            }
        }

        #endregion

        #region Helper Functions

        /// <summary>
        /// Every iterator helper treats -1 as a native failure and throws, so callers only ever see
        /// real positions.
        /// </summary>
        Int32 NativeGetBegin()
        {
            Int32 it = Ptx_StringMap_GetBegin(Handle);
            if (it == -1)
            {
                NativeBase.ThrowLastError(false);
            }
            return it;
        }

        Int32 NativeGetEnd()
        {
            Int32 it = Ptx_StringMap_GetEnd(Handle);
            if (it == -1)
            {
                NativeBase.ThrowLastError(false);
            }
            return it;
        }

        /// <summary>
        /// Advances from a position that an earlier begin or next call returned.
        /// </summary>
        Int32 NativeGetNext(Int32 it)
        {
            Int32 nextIt = Ptx_StringMap_GetNext(Handle, it);
            if (nextIt == -1)
            {
                NativeBase.ThrowLastError(false);
            }
            return nextIt;
        }

        /// <summary>
        /// Trace: for a missing key the native call returns -1 with last error 5, and -1 is passed
        /// back to the caller. A -1 with any other code throws. For a found key the last error is
        /// never read.
        /// </summary>
        Int32 NativeGet(string key)
        {
            var it = Ptx_StringMap_GetW(Handle, key);
            // The && short-circuit reads the last error only after a -1, so a stale error code
            // cannot affect a successful lookup.
            if (it == -1 && NativeBase.Ptx_GetLastError() != NotExistsErrorCode) {
                NativeBase.ThrowLastError(false);
            }

            return it;
        }

        string NativeGetKey(Int32 it)
        {
            // This is the size probe; zero is treated as failure before any buffer is allocated.
            UIntPtr size = Ptx_StringMap_GetKeyW(Handle, it, null, UIntPtr.Zero);
            if (size == UIntPtr.Zero)
            {
                NativeBase.ThrowLastError(false);
            }
            StringBuilder buffer = new StringBuilder((int)size.ToUInt32());
            // The fill call's return value is not checked.
            Ptx_StringMap_GetKeyW(Handle, it, buffer, size);

            return buffer.ToString();
        }

        string NativeGetValue(Int32 it)
        {
            UIntPtr size = Ptx_StringMap_GetValueW(Handle, it, null, UIntPtr.Zero);
            if (size == UIntPtr.Zero)
            {
                // Unlike the other helpers, this passes true rather than false to ThrowLastError.
                // If that call returns, the method yields null instead of a string.
                NativeBase.ThrowLastError(true);
                return null;
            }
            StringBuilder buffer = new StringBuilder((int)size.ToUInt32());
            // The buffer capacity and the size passed here both come from the probe above.
            Ptx_StringMap_GetValueW(Handle, it, buffer, size);

            return buffer.ToString();
        }

        #endregion
    }
}
