/*
 * Wraps a native string-to-string map, reached through a handle, as an IDictionary<string, string>
 * whose every operation calls into the native library. Entries are addressed by int iterators from
 * GetBegin, GetNext, GetEnd and key lookup. A return of -1 from these calls means failure, or a
 * missing key for lookup. The pair enumerator, CopyTo and the Keys and Values views all walk from
 * begin through next until the iterator equals end. At each step they read the key or value text
 * by first asking for its size and then filling a buffer of that size. The views keep only a
 * reference to the map, so they read its current contents on every call.
 */
using System;
using System.Runtime.InteropServices;
using TalvoDor.Internal;

namespace TalvoDor.Sign
{
    /// <summary>
    /// Represents a map from keys to values. Key and values are never <c>null</c>.
    /// </summary>
    /// <seealso cref="System.Collections.Generic.IDictionary{System.String, System.String}" />
    public class CustomTextVariableMap : NativeObject, System.Collections.Generic.IDictionary<string, string>
    {
        /// <summary>
        /// Passes the handle to NativeObject, whose Handle property every native call below uses to
        /// reach this map.
        /// </summary>
        internal CustomTextVariableMap(IntPtr handle) : base(handle)
        {
        }

        /// <summary>
        /// Factory used by Appearance.CustomTextVariables to wrap the pointer returned by the
        /// native getter.
        /// </summary>
        internal static CustomTextVariableMap CreateDynamicObject(IntPtr handle)
        {
            return new CustomTextVariableMap(handle);
        }

        /// <summary>
        /// Enumerates key/value pairs by walking native iterators, holding no copy of the entries.
        /// </summary>
        class NativeMapEnumerator : System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<string, string>>
        {
            readonly CustomTextVariableMap map;
            int it;
            int end;

            public NativeMapEnumerator(CustomTextVariableMap map)
            {
                this.map = map;
                // -1 marks the position before the first element, and MoveNext uses it to fetch
                // begin. NativeGetBegin throws rather than return -1, so -1 cannot be confused
                // with a real iterator.
                it = -1;
                // End is fetched once here, and every MoveNext compares against this stored value
                // instead of asking the native side again.
                end = map.NativeGetEnd();
            }

            /// <summary>
            /// Each access makes two native calls, one for the key and one for the value at the
            /// current iterator, and keeps nothing between accesses.
            /// </summary>
            public System.Collections.Generic.KeyValuePair<string, string> Current => new System.Collections.Generic.KeyValuePair<string, string>(map.NativeGetKey(it), map.NativeGetValue(it));

            object System.Collections.IEnumerator.Current => Current;

            public void Dispose()
            {
            }

            /// <summary>
            /// Example with entries at iterators a and b: the first call turns -1 into begin (a)
            /// and returns true, and the second moves to next(a) = b and returns true. The third
            /// gets next(b) = end and returns false, and later calls stop at the first check. For
            /// an empty map begin already equals end, so the first call returns false.
            /// </summary>
            public bool MoveNext()
            {
                // Staying at end keeps NativeGetNext from being called with the end iterator.
                if (it == end)
                    return false;

                if (it == -1)
                    it = map.NativeGetBegin();
                else
                    it = map.NativeGetNext(it);
                return it != end;
            }

            /// <summary>
            /// Going back to -1 makes the next MoveNext start again from begin. The stored end is
            /// not fetched again.
            /// </summary>
            public void Reset()
            {
                it = -1;
            }
        }

        /// <summary>Returns an enumerator that iterates through the collection.</summary>
        /// <returns>An enumerator that iterates through the collection.</returns>
        public System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<string, string>> GetEnumerator() => new NativeMapEnumerator(this);

        /// <summary>
        /// The non-generic enumerator forwards to the generic one, so both walk the same way.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// Forwards to Add(key, value), so a pair with an existing key throws ArgumentException and
        /// a null key or value throws ArgumentNullException.
        /// </summary>
        void System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, string>>.Add(System.Collections.Generic.KeyValuePair<string, string> item) => Add(item.Key, item.Value);

        /// <summary>
        /// Removes all keys and values from the collection.
        /// </summary>
        /// <remarks>
        /// <c>this.IsReadOnly</c> must be <c>false</c>.
        /// </remarks>
        public void Clear()
        {
            // The native call returns false on failure, and ThrowLastError turns that failure into
            // an exception.
            if (!TalvoDorSign_CustomTextVariableMap_Clear(Handle))
                NativeBase.ThrowLastError(false);
        }


        /// <summary>
        /// A pair counts as present only if its key is found and the stored value equals item.Value
        /// under string.Equals, which is ordinal and case-sensitive.
        /// </summary>
        bool System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, string>>.Contains(System.Collections.Generic.KeyValuePair<string, string> item) => TryGetValue(item.Key, out var value) && value.Equals(item.Value);

        void System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, string>>.CopyTo(System.Collections.Generic.KeyValuePair<string, string>[] array, int arrayIndex)
        {
            if (array == null)
                throw new ArgumentNullException(nameof(array));
            if (arrayIndex < 0)
                throw new ArgumentOutOfRangeException(
                    nameof(arrayIndex),
                    $"{nameof(arrayIndex)} can not be less than zero.");
            // Example: an array of length 5 with arrayIndex 3 and Count 3 needs slots 3 to 5.
            // Since 3 + 3 > 5, it throws before anything is written.
            if (arrayIndex + Count > array.Length)
                throw new ArgumentException(
                    "The number of elements in the list is greater than the number of elements that the array can contain.");

            var i = arrayIndex;
            // A do-while is used so the entry at begin is copied before the first comparison with
            // end. The empty case is returned early just below.
            var it = NativeGetBegin();
            if (it == NativeGetEnd())
                return;
            int next;
            do
            {
                array[i++] = new System.Collections.Generic.KeyValuePair<string, string>(NativeGetKey(it), NativeGetValue(it));
                // GetEnd is queried again on each loop test rather than stored once as the
                // enumerators do.
                next = NativeGetNext(it);
                it = next;
            } while (next != NativeGetEnd());
        }


        /// <summary>
        /// Removes only when the stored value matches. A key with a different value returns false
        /// and leaves the map unchanged.
        /// </summary>
        bool System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, string>>.Remove(System.Collections.Generic.KeyValuePair<string, string> item) => TryGetValue(item.Key, out var value) && value.Equals(item.Value) ? Remove(item.Key) : false;

        /// <summary>
        /// Gets the number of keys contained in this instance.
        /// </summary>
        /// <value>The number of keys contained in this instance.</value>
        public int Count
        {
            get
            {
                // The native count is negative on failure, and a non-negative result is returned
                // as it is.
                var ret = TalvoDorSign_CustomTextVariableMap_GetCount(Handle);
                if (ret < 0)
                    NativeBase.ThrowLastError(false);
                return ret;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is read only. Clear, add and remove functions are not allowed on a read only instance.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is read only; otherwise, <c>false</c>.
        /// </value>
        public bool IsReadOnly { get; set; }


        /// <summary>Determines whether the map contains the specified key.</summary>
        /// <param name="key">The key to locate in the map.</param>
        /// <returns><c>true</c> if the map contains an element with the specified key;  otherwise, <c>false</c>.</returns>
        /// <exception cref="ArgumentNullException">The parameter <paramref name="key"/> is <c>null</c>.</exception>
        /// <remarks>
        /// This function performs a linear search.
        /// </remarks>
        public bool ContainsKey(string key)
        {
            if (key == null)
                throw new ArgumentNullException(nameof(key));

            // NativeGet returns -1 without throwing when the native error is the not-found code,
            // so a missing key gives false here.
            return NativeGet(key) != -1;
        }


        /// <summary>
        /// Adds a key-value pair to the map.
        /// </summary>
        /// <param name="key">The key</param>
        /// <param name="value">The value</param>
        /// <exception cref="ArgumentNullException">The value of <paramref name="key"/> or <paramref name="value"/> is null.</exception>
        /// <exception cref="ArgumentException">An element with the same key already exists in the map.</exception>
        public void Add(string key, string value)
        {
            if (key == null)
                throw new ArgumentNullException(nameof(key));
            // This lookup is what separates Add from the indexer setter, because both then store
            // the pair through the same SetW call.
            if (ContainsKey(key))
                throw new ArgumentException(
                    $"The key {key} already exists.",
                    nameof(key));
            if (value == null)
                throw new ArgumentNullException(nameof(value));

            // Key and value are marshalled as UTF-16 strings. A false result is turned into an
            // exception.
            if (!TalvoDorSign_CustomTextVariableMap_SetW(Handle, key, value))
                NativeBase.ThrowLastError(false);
        }


        /// <summary>
        /// Removes the value with the specified key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns><c>true</c> if the element is successfully found and removed; otherwise, <c>false</c>.</returns>
        /// <exception cref="ArgumentNullException">The parameter <paramref name="key"/> is <c>null</c>.</exception>
        public bool Remove(string key)
        {
            if (key == null)
                throw new ArgumentNullException(nameof(key));

            // The key is first turned into an iterator, because the native remove works by
            // iterator and not by key.
            var it = NativeGet(key);
            // A missing key returns false without calling the native remove.
            if (it == -1)
                return false;

            if (!TalvoDorSign_CustomTextVariableMap_Remove(Handle, it))
                NativeBase.ThrowLastError(false);
            return true;
        }


        /// <summary>Gets the value with the specified key.</summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value. This parameter is passed uninitialized.</param>
        /// <returns><c>true</c> if this instance contains an element with the specified key; otherwise, <c>false</c>.</returns>
        /// <exception cref="ArgumentNullException">The parameter <paramref name="key"/> is <c>null</c>.</exception>
        /// <remarks>
        /// This function performs a linear search.
        /// </remarks>
        public bool TryGetValue(string key, out string value)
        {
            if (key == null)
                throw new ArgumentNullException(nameof(key));

            var it = NativeGet(key);
            if (it == -1)
            {
                // On a miss the out value is null, which matches default(string).
                value = default(string);
                return false;
            }
            value = NativeGetValue(it);
            return true;
        }


        /// <summary>
        /// Gets or sets the value associated with the specified key.
        /// </summary>
        /// <param name="key">The key to locate in the map.</param>
        /// <value>The value associated with the specified key.</value>
        /// <exception cref="ArgumentNullException">The value being get or set is <c>null</c>.</exception>
        /// <exception cref="System.Collections.Generic.KeyNotFoundException">The map does not contain the given key.</exception>
        /// <remarks>
        /// This function performs a linear search on the getter and executes in amortized constant time on the setter.
        /// </remarks>
        public string this[string key]
        {
            get
            {
                if (key == null)
                    throw new ArgumentNullException(nameof(key));

                // The lookup is by key, and the value is then read from the iterator it returns.
                var it = NativeGet(key);
                // A missing key throws here instead of returning null, unlike TryGetValue.
                if (it == -1)
                    throw new System.Collections.Generic.KeyNotFoundException();
                return NativeGetValue(it);
            }
            set
            {
                if (key == null)
                    throw new ArgumentNullException(nameof(key));
                if (value == null)
                    throw new ArgumentNullException(nameof(value));

                // Unlike Add, no existence check is made before SetW.
                if (!TalvoDorSign_CustomTextVariableMap_SetW(Handle, key, value))
                    NativeBase.ThrowLastError(false);
            }
        }


        /// <summary>
        /// Gets the keys in the map.
        /// </summary>
        /// <value>The keys.</value>
        public System.Collections.Generic.ICollection<string> Keys => new KeyCollection(this);


        /// <summary>
        /// Gets the values in the map.
        /// </summary>
        /// <value>The values.</value>
        public System.Collections.Generic.ICollection<string> Values => new ValueCollection(this);


        /// <summary>
        /// A view that holds only the map reference, so its Count and enumeration read the map's
        /// current native state on each call.
        /// </summary>
        class ValueCollection : System.Collections.Generic.ICollection<string>
        {
            readonly CustomTextVariableMap map;

            public ValueCollection(CustomTextVariableMap map)
            {
                this.map = map;
            }

            public int Count => map.Count;

            /// <summary>
            /// The view reports itself read-only, and each mutating member throws
            /// NotSupportedException.
            /// </summary>
            bool System.Collections.Generic.ICollection<string>.IsReadOnly => true;

            public void Clear() => throw new NotSupportedException();
            void System.Collections.Generic.ICollection<string>.Add(string item) => throw new NotSupportedException();

            /// <summary>
            /// A linear scan through the value enumerator. A null item never matches, because
            /// string.Equals(null) on a stored value returns false.
            /// </summary>
            bool System.Collections.Generic.ICollection<string>.Contains(string item)
            {
                foreach (var s in this)
                    if (s.Equals(item))
                        return true;
                return false;
            }

            /// <summary>
            /// Only a null array is checked. Values are then written one after another starting at
            /// arrayIndex, in the order the enumerator yields them.
            /// </summary>
            void System.Collections.Generic.ICollection<string>.CopyTo(string[] array, int arrayIndex)
            {
                if (array == null)
                    throw new ArgumentNullException(nameof(array));
                foreach (var s in this)
                    array[arrayIndex++] = s;
            }

            /// <summary>
            /// Each call creates a new enumerator with its own iterator and stored end.
            /// </summary>
            System.Collections.Generic.IEnumerator<string> System.Collections.Generic.IEnumerable<string>.GetEnumerator() => new ValueCollectionEnumerator(map);

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => ((System.Collections.Generic.IEnumerable<string>)this).GetEnumerator();
            bool System.Collections.Generic.ICollection<string>.Remove(string item) => throw new NotSupportedException();
        }


        /// <summary>
        /// Uses the same begin/next/end walk as the pair enumerator, but Current reads only the
        /// value text at the iterator.
        /// </summary>
        class ValueCollectionEnumerator : System.Collections.Generic.IEnumerator<string>
        {
            readonly CustomTextVariableMap map;
            int it;
            int end;

            public ValueCollectionEnumerator(CustomTextVariableMap map)
            {
                this.map = map;
                it = -1;
                end = map.NativeGetEnd();
            }

            /// <summary>
            /// One native value read per access. Nothing is cached.
            /// </summary>
            public string Current => map.NativeGetValue(it);

            object System.Collections.IEnumerator.Current => Current;

            public void Dispose()
            {
            }

            /// <summary>
            /// Same state machine as the pair enumerator: -1 starts at begin, each later call
            /// advances, and reaching end stays false.
            /// </summary>
            public bool MoveNext()
            {
                if (it == end)
                    return false;

                if (it == -1)
                    it = map.NativeGetBegin();
                else
                    it = map.NativeGetNext(it);
                return it != end;
            }

            public void Reset() => it = -1;
        }


        /// <summary>
        /// A key view built like the value view: live, read-only, and backed by the map reference
        /// alone.
        /// </summary>
        class KeyCollection : System.Collections.Generic.ICollection<string>
        {
            readonly CustomTextVariableMap map;

            public KeyCollection(CustomTextVariableMap map)
            {
                this.map = map;
            }

            public int Count => map.Count;

            bool System.Collections.Generic.ICollection<string>.IsReadOnly => true;

            public void Clear() => throw new NotSupportedException();
            void System.Collections.Generic.ICollection<string>.Add(string item) => throw new NotSupportedException();

            /// <summary>
            /// Delegates to ContainsKey, which does a single native lookup. Unlike the value view,
            /// a null item throws ArgumentNullException here.
            /// </summary>
            bool System.Collections.Generic.ICollection<string>.Contains(string item) => map.ContainsKey(item);

            void System.Collections.Generic.ICollection<string>.CopyTo(string[] array, int arrayIndex)
            {
                if (array == null)
                    throw new ArgumentNullException(nameof(array));
                foreach (var s in this)
                    array[arrayIndex++] = s;
            }

            System.Collections.Generic.IEnumerator<string> System.Collections.Generic.IEnumerable<string>.GetEnumerator() => new KeyCollectionEnumerator(map);

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => ((System.Collections.Generic.IEnumerable<string>)this).GetEnumerator();
            bool System.Collections.Generic.ICollection<string>.Remove(string item) => throw new NotSupportedException();
        }


        /// <summary>
        /// Walks the same iterators as the other enumerators, but Current reads only the key text.
        /// </summary>
        class KeyCollectionEnumerator : System.Collections.Generic.IEnumerator<string>
        {
            readonly CustomTextVariableMap map;
            int it;
            int end;

            public KeyCollectionEnumerator(CustomTextVariableMap map)
            {
                this.map = map;
                it = -1;
                end = map.NativeGetEnd();
            }

            public string Current => map.NativeGetKey(it);

            object System.Collections.IEnumerator.Current => Current;

            public void Dispose()
            {
            }

            /// <summary>
            /// Same state machine: -1 starts at begin, each later call advances with next, and end
            /// stays terminal.
            /// </summary>
            public bool MoveNext()
            {
                if (it == end)
                    return false;

                if (it == -1)
                    it = map.NativeGetBegin();
                else
                    it = map.NativeGetNext(it);
                return it != end;
            }

            public void Reset() => it = -1;
        }


        #region Native

        /// <summary>
        /// Compared with the last native error in NativeGet, so that a missing key is reported as
        /// -1 instead of being thrown.
        /// </summary>
        const int ErrorNotFound = 5;

        /// <summary>
        /// A -1 result is treated as a native failure and thrown, so callers only ever receive
        /// valid iterators from this method.
        /// </summary>
        int NativeGetBegin()
        {
            var ret = TalvoDorSign_CustomTextVariableMap_GetBegin(Handle);
            if (ret == -1)
                NativeBase.ThrowLastError(false);
            return ret;
        }

        /// <summary>
        /// Also throws on -1. The enumerators compare their iterator against this value to decide
        /// when to stop.
        /// </summary>
        int NativeGetEnd()
        {
            var ret = TalvoDorSign_CustomTextVariableMap_GetEnd(Handle);
            if (ret == -1)
                NativeBase.ThrowLastError(false);
            return ret;
        }

        /// <summary>
        /// Advances one entry. A -1 result is thrown, so walking loops never go on with an invalid
        /// iterator.
        /// </summary>
        int NativeGetNext(int it)
        {
            var ret = TalvoDorSign_CustomTextVariableMap_GetNext(Handle, it);
            if (ret == -1)
                NativeBase.ThrowLastError(false);
            return ret;
        }

        /// <summary>
        /// Returns the iterator for key, or -1 when the native error equals ErrorNotFound. A -1
        /// with any other error code is thrown.
        /// </summary>
        int NativeGet(string key)
        {
            var ret = TalvoDorSign_CustomTextVariableMap_GetW(Handle, key);
            if (ret == -1 && NativeBase.TalvoDor_GetLastError() != ErrorNotFound)
                NativeBase.ThrowLastError(false);
            return ret;
        }


        string NativeGetKey(int it)
        {
            // First call with a null buffer and size zero asks only for the needed size. A zero
            // result is treated as an error and thrown.
            var neededSize = TalvoDorSign_CustomTextVariableMap_GetKeyW(Handle, it, null, UIntPtr.Zero);
            if (neededSize == UIntPtr.Zero)
                NativeBase.ThrowLastError(false);
            // The builder gets exactly the size reported by the first call, and the second call
            // fills it.
            var builder = new System.Text.StringBuilder((int)neededSize.ToUInt32());
            TalvoDorSign_CustomTextVariableMap_GetKeyW(Handle, it, builder, neededSize);
            return builder.ToString();
        }

        string NativeGetValue(int it)
        {
            // Same two-call pattern as NativeGetKey: query the size with a null buffer, then fill
            // a builder of that size.
            var neededSize = TalvoDorSign_CustomTextVariableMap_GetValueW(Handle, it, null, UIntPtr.Zero);
            if (neededSize == UIntPtr.Zero)
                NativeBase.ThrowLastError(false);
            var builder = new System.Text.StringBuilder((int)neededSize.ToUInt32());
            TalvoDorSign_CustomTextVariableMap_GetValueW(Handle, it, builder, neededSize);
            return builder.ToString();
        }

        /// <summary>
        /// Returns a negative value on failure, which Count checks.
        /// </summary>
        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int TalvoDorSign_CustomTextVariableMap_GetCount(IntPtr handle);

        /// <summary>
        /// Returns -1 on failure, which NativeGetBegin turns into an exception.
        /// </summary>
        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int TalvoDorSign_CustomTextVariableMap_GetBegin(IntPtr handle);

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int TalvoDorSign_CustomTextVariableMap_GetEnd(IntPtr handle);

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int TalvoDorSign_CustomTextVariableMap_GetNext(IntPtr handle, int it);

        /// <summary>
        /// The key is passed as a UTF-16 string, and the call returns the entry's iterator or -1.
        /// </summary>
        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int TalvoDorSign_CustomTextVariableMap_GetW(IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)] string key);

        /// <summary>
        /// With a null buffer and zero size it returns the needed size. Otherwise it fills the
        /// buffer with the key at iterator it.
        /// </summary>
        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern UIntPtr TalvoDorSign_CustomTextVariableMap_GetKeyW(IntPtr handle, int it, System.Text.StringBuilder buffer, UIntPtr size);

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorSign_CustomTextVariableMap_Clear(IntPtr handle);

        /// <summary>
        /// Removes the entry at a given iterator, which is why Remove looks up the key first.
        /// </summary>
        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorSign_CustomTextVariableMap_Remove(IntPtr handle, int it);

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern UIntPtr TalvoDorSign_CustomTextVariableMap_GetValueW(IntPtr handle, int it, System.Text.StringBuilder buffer, UIntPtr size);

        /// <summary>
        /// Stores the pair by key. It is used both by Add after its duplicate check and by the
        /// indexer setter without one.
        /// </summary>
        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorSign_CustomTextVariableMap_SetW(IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)] string key, [MarshalAs(UnmanagedType.LPWStr)] string value);

        #endregion
    }
}
