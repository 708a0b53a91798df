/*
 * Presents a native string-to-string map as an IDictionary<string, string>. The native side
 * addresses entries by integer positions: GetBegin and GetEnd bound a walk, GetNext steps forward,
 * GetW finds a key's position, and key and value text is read from a position. Private Native*
 * helpers wrap these calls and route error results to NativeBase.ThrowLastError; lookups,
 * enumerators and the Keys and Values views all go through them, so apart from an enumerator's
 * stored end position nothing is held on the managed side. The three enumerator classes share one
 * walk pattern that starts from a -1 not-started state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace TalvoDor
{
    public class MetadataDictionary : TalvoDor.Internal.NativeObject, IDictionary<string, string>, ICollection<KeyValuePair<string, string>>, IEnumerable<KeyValuePair<string, string>>, IEnumerable
    {
        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDor_MetadataDictionary_New", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr TalvoDor_MetadataDictionary_New();

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDor_MetadataDictionary_GetCount", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int TalvoDor_MetadataDictionary_GetCount(IntPtr handle);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDor_MetadataDictionary_GetBegin", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int TalvoDor_MetadataDictionary_GetBegin(IntPtr handle);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDor_MetadataDictionary_GetEnd", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int TalvoDor_MetadataDictionary_GetEnd(IntPtr handle);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDor_MetadataDictionary_GetNext", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int TalvoDor_MetadataDictionary_GetNext(IntPtr handle, int it);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDor_MetadataDictionary_GetW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int TalvoDor_MetadataDictionary_GetW(IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)] string key);

        /// <summary>
        /// Called twice by NativeGetKey: first with a null buffer and zero size to learn the
        /// required capacity, then with a buffer of that capacity.
        /// </summary>
        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDor_MetadataDictionary_GetKeyW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern UIntPtr TalvoDor_MetadataDictionary_GetKeyW(IntPtr handle, int it, StringBuilder buffer, UIntPtr size);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDor_MetadataDictionary_Clear", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDor_MetadataDictionary_Clear(IntPtr handle);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDor_MetadataDictionary_Remove", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDor_MetadataDictionary_Remove(IntPtr handle, int it);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDor_MetadataDictionary_GetValueW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern UIntPtr TalvoDor_MetadataDictionary_GetValueW(IntPtr handle, int it, StringBuilder buffer, UIntPtr size);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDor_MetadataDictionary_SetW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDor_MetadataDictionary_SetW(IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)] string key, [MarshalAs(UnmanagedType.LPWStr)] string value);

        internal MetadataDictionary(IntPtr handle) : base(handle)
        {
        }

        /// <summary>
        /// Calls NativeBase.Init before the first use of this type, ahead of any native map
        /// creation.
        /// </summary>
        static MetadataDictionary()
        {
            TalvoDor.Internal.NativeBase.Init();
        }

        internal static MetadataDictionary CreateDynamicObject(IntPtr handle)
        {
            return new MetadataDictionary(handle);
        }

        /// <summary>
        /// Creates an empty native map; NewHelper hands a zero handle to ThrowLastError(false)
        /// before the base constructor receives it.
        /// </summary>
        public MetadataDictionary() : this(NewHelper())
        {
        }

        private static IntPtr NewHelper()
        {
            IntPtr handle = TalvoDor_MetadataDictionary_New();
            if (handle == IntPtr.Zero)
            {
                TalvoDor.Internal.NativeBase.ThrowLastError(false);
            }
            return handle;
        }

        /// <summary>
        /// Returns a new NativeMapEnumerator, which reads keys and values from the native map at
        /// each Current access instead of taking a snapshot.
        /// </summary>
        public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
        {
            return new NativeMapEnumerator(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Goes through Add(string, string), so a pair whose key already exists throws instead of
        /// overwriting.
        /// </summary>
        void ICollection<KeyValuePair<string, string>>.Add(KeyValuePair<string, string> item)
        {
            Add(item.Key, item.Value);
        }

        public void Clear()
        {
            if (!TalvoDor_MetadataDictionary_Clear(Handle))
            {
                TalvoDor.Internal.NativeBase.ThrowLastError(false);
            }
        }

        /// <summary>
        /// Ordinal comparison of the stored value; a missing key gives false without any
        /// comparison.
        /// </summary>
        bool ICollection<KeyValuePair<string, string>>.Contains(KeyValuePair<string, string> item)
        {
            return TryGetValue(item.Key, out string value) && string.Equals(value, item.Value);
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
            // Example: with Count 3 and an array of length 5, arrayIndex 2 passes (2 + 3 is not
            // above 5) and fills slots 2, 3 and 4, while arrayIndex 3 throws.
            if (arrayIndex + Count > array.Length)
            {
                throw new ArgumentException("The number of elements in the list is greater than the number of elements that the array can contain.");
            }
            int index = arrayIndex;
            // End is fetched once and the walk stops when GetNext returns that position; each step
            // reads key and value with separate native calls.
            int end = NativeGetEnd();
            for (int it = NativeGetBegin(); it != end; it = NativeGetNext(it))
            {
                array[index++] = new KeyValuePair<string, string>(NativeGetKey(it), NativeGetValue(it));
            }
        }

        bool ICollection<KeyValuePair<string, string>>.Remove(KeyValuePair<string, string> item)
        {
            // Removes only when the stored value matches ordinally; Remove(string) looks the key
            // up again, so this makes two native lookups.
            return TryGetValue(item.Key, out string value) && string.Equals(value, item.Value) && Remove(item.Key);
        }

        public int Count
        {
            get
            {
                // A negative count is the native failure signal; zero is a valid empty map.
                int count = TalvoDor_MetadataDictionary_GetCount(Handle);
                if (count < 0)
                {
                    TalvoDor.Internal.NativeBase.ThrowLastError(false);
                }
                return count;
            }
        }

        public bool IsReadOnly { get; set; }

        public bool ContainsKey(string key)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }
            // NativeGet returns -1 for a missing key and raises for other failures, so any other
            // position means the key is present.
            return NativeGet(key) != -1;
        }

        public void Add(string key, string value)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }
            // Add refuses existing keys before calling SetW, whereas the indexer setter uses the
            // same SetW to insert or overwrite; the value is not null-checked here and is passed
            // on as is.
            if (ContainsKey(key))
            {
                throw new ArgumentException(string.Format("The key {0} already exists.", key), "key");
            }
            if (!TalvoDor_MetadataDictionary_SetW(Handle, key, value))
            {
                TalvoDor.Internal.NativeBase.ThrowLastError(false);
            }
        }

        public bool Remove(string key)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }
            // The position from GetW is passed straight to the native Remove; a missing key
            // returns false with no native removal.
            int it = NativeGet(key);
            if (it == -1)
            {
                return false;
            }
            if (!TalvoDor_MetadataDictionary_Remove(Handle, it))
            {
                TalvoDor.Internal.NativeBase.ThrowLastError(false);
            }
            return true;
        }

        public bool TryGetValue(string key, out string value)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }
            // A missing key sets value to null and returns false; a found key has its value read
            // from the returned position.
            int it = NativeGet(key);
            if (it == -1)
            {
                value = null;
                return false;
            }
            value = NativeGetValue(it);
            return true;
        }

        public string this[string key]
        {
            get
            {
                if (key == null)
                {
                    throw new ArgumentNullException("key");
                }
                // Unlike TryGetValue, the getter throws KeyNotFoundException for a missing key.
                int it = NativeGet(key);
                if (it == -1)
                {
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
                // Inserts or replaces the entry without the existence check that Add performs.
                if (!TalvoDor_MetadataDictionary_SetW(Handle, key, value))
                {
                    TalvoDor.Internal.NativeBase.ThrowLastError(false);
                }
            }
        }

        public ICollection<string> Keys
        {
            // Each read of Keys or Values builds a new view object over this map; the view holds
            // no copy of the entries.
            get { return new KeyCollection(this); }
        }

        public ICollection<string> Values
        {
            get { return new ValueCollection(this); }
        }

        private int NativeGetBegin()
        {
            // -1 is the native error result for walk positions and goes to ThrowLastError(false);
            // the enumerators use -1 as their own not-started marker.
            int it = TalvoDor_MetadataDictionary_GetBegin(Handle);
            if (it == -1)
            {
                TalvoDor.Internal.NativeBase.ThrowLastError(false);
            }
            return it;
        }

        private int NativeGetEnd()
        {
            int it = TalvoDor_MetadataDictionary_GetEnd(Handle);
            if (it == -1)
            {
                TalvoDor.Internal.NativeBase.ThrowLastError(false);
            }
            return it;
        }

        private int NativeGetNext(int it)
        {
            // Steps to the following position; reaching the value from GetEnd ends a walk.
            int next = TalvoDor_MetadataDictionary_GetNext(Handle, it);
            if (next == -1)
            {
                TalvoDor.Internal.NativeBase.ThrowLastError(false);
            }
            return next;
        }

        private int NativeGet(string key)
        {
            int it = TalvoDor_MetadataDictionary_GetW(Handle, key);
            // -1 with ErrorNotFound as the last native error means the key is absent and is
            // returned as -1 for callers to test; -1 with any other error goes to
            // ThrowLastError(false).
            if (it == -1 && TalvoDor.Internal.NativeBase.TalvoDor_GetLastError() != TalvoDor.Internal.NativeBase.ErrorNotFound)
            {
                TalvoDor.Internal.NativeBase.ThrowLastError(false);
            }
            return it;
        }

        private string NativeGetKey(int it)
        {
            // Size query: a null buffer with zero size asks for the needed capacity, and a zero
            // answer is treated as failure.
            UIntPtr size = TalvoDor_MetadataDictionary_GetKeyW(Handle, it, null, UIntPtr.Zero);
            if (size == UIntPtr.Zero)
            {
                TalvoDor.Internal.NativeBase.ThrowLastError(false);
            }
            // The second call fills a StringBuilder sized to the reported capacity, so the size
            // query has to come first.
            var buffer = new StringBuilder((int)size.ToUInt32());
            TalvoDor_MetadataDictionary_GetKeyW(Handle, it, buffer, size);
            return buffer.ToString();
        }

        private string NativeGetValue(int it)
        {
            // A zero size for a value goes to ThrowLastError(true); if that call returns, the
            // value reads as null, which TryGetValue, the indexer and the enumerators pass on
            // unchanged.
            UIntPtr size = TalvoDor_MetadataDictionary_GetValueW(Handle, it, null, UIntPtr.Zero);
            if (size == UIntPtr.Zero)
            {
                TalvoDor.Internal.NativeBase.ThrowLastError(true);
                return null;
            }
            var buffer = new StringBuilder((int)size.ToUInt32());
            TalvoDor_MetadataDictionary_GetValueW(Handle, it, buffer, size);
            return buffer.ToString();
        }

        /// <summary>
        /// Walks the native map from GetBegin to the end position stored at construction; it holds
        /// -1 before the first MoveNext and after Reset, and key and value are fetched from the
        /// native map on each Current read.
        /// </summary>
        private class NativeMapEnumerator : IEnumerator<KeyValuePair<string, string>>, IEnumerator, IDisposable
        {
            private readonly MetadataDictionary map;
            private int it;
            private int end;

            public NativeMapEnumerator(MetadataDictionary map)
            {
                this.map = map;
                it = -1;
                end = map.NativeGetEnd();
            }

            public void Dispose()
            {
            }

            public bool MoveNext()
            {
                // Once the end has been reached, later calls return false without another native
                // call; an empty map has begin equal to end, so the first MoveNext fetches begin,
                // finds it equal to end and returns false.
                if (it == end)
                {
                    return false;
                }
                // The first step fetches GetBegin, later steps call GetNext from the current
                // position.
                it = it == -1 ? map.NativeGetBegin() : map.NativeGetNext(it);
                return it != end;
            }

            public void Reset()
            {
                // Only the position is reset; end keeps the value read at construction.
                it = -1;
            }

            public KeyValuePair<string, string> Current
            {
                get { return new KeyValuePair<string, string>(map.NativeGetKey(it), map.NativeGetValue(it)); }
            }

            object IEnumerator.Current
            {
                get { return Current; }
            }
        }

        /// <summary>
        /// Read-only live view of the values: Count and enumeration go to the map, while Clear,
        /// Add, CopyTo and Remove throw NotSupportedException.
        /// </summary>
        private class ValueCollection : ICollection<string>, IEnumerable<string>, IEnumerable
        {
            private readonly MetadataDictionary map;

            public ValueCollection(MetadataDictionary map)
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
                throw new NotSupportedException();
            }

            void ICollection<string>.Add(string item)
            {
                throw new NotSupportedException();
            }

            bool ICollection<string>.Contains(string item)
            {
                // Linear scan over all values; a null stored value matches only a null item.
                foreach (string value in this)
                {
                    if (string.Equals(value, item))
                    {
                        return true;
                    }
                }
                return false;
            }

            void ICollection<string>.CopyTo(string[] array, int arrayIndex)
            {
                throw new NotSupportedException();
            }

            IEnumerator<string> IEnumerable<string>.GetEnumerator()
            {
                // A new ValueCollectionEnumerator per call, walking the same native positions as
                // NativeMapEnumerator but reading only values.
                return new ValueCollectionEnumerator(map);
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return ((IEnumerable<string>)this).GetEnumerator();
            }

            bool ICollection<string>.Remove(string item)
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Same begin/next walk and -1 not-started state as NativeMapEnumerator, yielding only the
        /// value read at each Current access.
        /// </summary>
        private class ValueCollectionEnumerator : IEnumerator<string>, IEnumerator, IDisposable
        {
            private readonly MetadataDictionary map;
            private int it;
            private int end;

            public ValueCollectionEnumerator(MetadataDictionary map)
            {
                this.map = map;
                it = -1;
                end = map.NativeGetEnd();
            }

            public string Current
            {
                get { return map.NativeGetValue(it); }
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
                it = it == -1 ? map.NativeGetBegin() : map.NativeGetNext(it);
                return it != end;
            }

            public void Reset()
            {
                it = -1;
            }
        }

        /// <summary>
        /// Read-only live view of the keys; unlike ValueCollection, Contains is a single native
        /// lookup through ContainsKey, which throws ArgumentNullException for a null item.
        /// </summary>
        private class KeyCollection : ICollection<string>, IEnumerable<string>, IEnumerable
        {
            private readonly MetadataDictionary map;

            public KeyCollection(MetadataDictionary map)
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
                throw new NotSupportedException();
            }

            void ICollection<string>.Add(string item)
            {
                throw new NotSupportedException();
            }

            bool ICollection<string>.Contains(string item)
            {
                return map.ContainsKey(item);
            }

            void ICollection<string>.CopyTo(string[] array, int arrayIndex)
            {
                throw new NotSupportedException();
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
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Mirrors ValueCollectionEnumerator but reads keys through NativeGetKey at each Current
        /// access.
        /// </summary>
        private class KeyCollectionEnumerator : IEnumerator<string>, IEnumerator, IDisposable
        {
            private readonly MetadataDictionary map;
            private int it;
            private int end;

            public KeyCollectionEnumerator(MetadataDictionary map)
            {
                this.map = map;
                it = -1;
                end = map.NativeGetEnd();
            }

            public string Current
            {
                get { return map.NativeGetKey(it); }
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
                // First step from GetBegin, later ones from GetNext, stopping at the stored end
                // position.
                it = it == -1 ? map.NativeGetBegin() : map.NativeGetNext(it);
                return it != end;
            }

            public void Reset()
            {
                it = -1;
            }
        }
    }
}
