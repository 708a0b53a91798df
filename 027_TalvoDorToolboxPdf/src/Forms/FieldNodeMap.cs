using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using TalvoDor.Toolbox.Internal;
namespace TalvoDor.Toolbox.Pdf.Forms
{
  /// <summary>
  /// Wraps a native map of field nodes keyed by name; every read and write goes through the native
  /// handle, so nothing is cached on the managed side and each access reflects the current native
  /// state.
  /// </summary>
  public class FieldNodeMap : NativeObject, IDictionary<string, FieldNode>
  {
    [DllImport(NativeBase.LIBRARY, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    static extern IntPtr PtxPdfForms_FieldNodeMap_LookupW(
      IntPtr handle, 
      [MarshalAs(UnmanagedType.LPWStr)]
      string identifierPath);
  
    
    [DllImport(NativeBase.LIBRARY, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    static extern int PtxPdfForms_FieldNodeMap_GetCount(
      IntPtr handle);

    [DllImport(NativeBase.LIBRARY, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    static extern int PtxPdfForms_FieldNodeMap_GetBegin(
      IntPtr handle);

    [DllImport(NativeBase.LIBRARY, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    static extern int PtxPdfForms_FieldNodeMap_GetEnd(
      IntPtr handle);

    [DllImport(NativeBase.LIBRARY, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    static extern int PtxPdfForms_FieldNodeMap_GetNext(
      IntPtr handle, 
      int it);

    [DllImport(NativeBase.LIBRARY, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    static extern int PtxPdfForms_FieldNodeMap_GetW(
      IntPtr handle, 
      [MarshalAs(UnmanagedType.LPWStr)]
      string key);

    [DllImport(NativeBase.LIBRARY, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    static extern UIntPtr PtxPdfForms_FieldNodeMap_GetKeyW(
      IntPtr handle, 
      int it, 
      StringBuilder buffer, 
      UIntPtr size);

    [DllImport(NativeBase.LIBRARY, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    static extern IntPtr PtxPdfForms_FieldNodeMap_GetValue(
      IntPtr handle, 
      int it);

    [DllImport(NativeBase.LIBRARY, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    static extern bool PtxPdfForms_FieldNodeMap_SetW(
      IntPtr handle, 
      [MarshalAs(UnmanagedType.LPWStr)]
      string key, 
      IntPtr obj);
  

    /// <summary>
    /// Walks the native map by integer iterator: -1 means "not started", and the end value is
    /// captured once at construction, so entries added during enumeration may be missed or reached
    /// after the captured end.
    /// </summary>
    class NativeMapEnumerator : IEnumerator<KeyValuePair<string, FieldNode>>
    {
      FieldNodeMap map;
      int it;
      int end;

      public NativeMapEnumerator(FieldNodeMap map)
      {
        this.map = map;
        it = -1;
        // Reading the end iterator here calls into native code, so creating an enumerator already
        // throws if the native call reports failure.
        end = map.NativeGetEnd();
      }

      public void Dispose()
      { }

      public bool MoveNext()
      {
        // Once the iterator has reached end, further MoveNext calls keep returning false instead
        // of stepping past end.
        if (it == end)
          return false;
        // The first MoveNext fetches the begin iterator; on an empty map begin equals end and this
        // returns false at once.
        if (it == -1)
          it = map.NativeGetBegin();
        else
          it = map.NativeGetNext(it);
        return it != end;
      }

      public void Reset()
      {
        // Reset only rewinds to the "not started" state; the end captured at construction is kept.
        it = -1;
      }

      public KeyValuePair<string, FieldNode> Current
      {
        get
        {
          // Key and value are fetched from native code on every read, so each access to Current
          // builds a new key string and a new node wrapper.
          return new KeyValuePair<string, FieldNode> (map.NativeGetKey (it), map.NativeGetValue (it));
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

    /// <summary>
    /// Read-only view of the map's values; it holds only the map reference, so it always reflects
    /// the live map rather than a snapshot.
    /// </summary>
    class ValueCollection : ICollection<FieldNode>
    {
      FieldNodeMap map;

      public ValueCollection(FieldNodeMap map)
      {
        this.map = map;
      }

      public int Count
      {
        get { return map.Count; }
      }

      bool ICollection<FieldNode>.IsReadOnly
      {
        get { return true; }
      }

      public void Clear()
      {
        throw new NotImplementedException();
      }

      void ICollection<FieldNode>.Add(FieldNode item)
      {
        throw new NotImplementedException();
      }

      bool ICollection<FieldNode>.Contains(FieldNode item)
      {
        // Linear scan over all values using FieldNode.Equals, so the cost grows with the map size.
        foreach (FieldNode node in this)
        {
          if (node.Equals (item))
            return true;
        }
        return false;
      }

      void ICollection<FieldNode>.CopyTo(FieldNode[] array, int arrayIndex)
      {
        throw new NotImplementedException();
      }

      IEnumerator<FieldNode> IEnumerable<FieldNode>.GetEnumerator()
      {
        return new ValueCollectionEnumerator (map);
      }

      IEnumerator IEnumerable.GetEnumerator()
      {
        return ((IEnumerable<FieldNode>)this).GetEnumerator();
      }

      bool ICollection<FieldNode>.Remove(FieldNode item)
      {
        throw new NotImplementedException();
      }
    }

    /// <summary>
    /// Same iterator protocol as NativeMapEnumerator, but yields only values.
    /// </summary>
    class ValueCollectionEnumerator : IEnumerator<FieldNode>
    {
      FieldNodeMap map;
      int it;
      int end;

      public ValueCollectionEnumerator(FieldNodeMap map)
      {
        this.map = map;
        it = -1;
        end = map.NativeGetEnd();
      }

      public FieldNode Current
      {
        get { return map.NativeGetValue (it); }
      }

      object IEnumerator.Current
      {
        get { return Current; }
      }

      public void Dispose()
      { }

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

      public void Reset()
      {
        it = -1;
      }
    }

    /// <summary>
    /// Read-only view of the map's keys backed by the live map.
    /// </summary>
    class KeyCollection : ICollection<string>
    {
      FieldNodeMap map;

      public KeyCollection(FieldNodeMap map)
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
        // Delegates to the map, so this lookup goes to native code rather than scanning and throws
        // on a null key.
        return map.ContainsKey (item);
      }

      void ICollection<string>.CopyTo(string[] array, int arrayIndex)
      {
        throw new NotImplementedException();
      }

      IEnumerator<string> IEnumerable<string>.GetEnumerator()
      {
        return new KeyCollectionEnumerator (map);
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
    /// Same iterator protocol as NativeMapEnumerator, but yields only keys.
    /// </summary>
    class KeyCollectionEnumerator : IEnumerator<string>
    {
      FieldNodeMap map;
      int it;
      int end;

      public KeyCollectionEnumerator(FieldNodeMap map)
      {
        this.map = map;
        it = -1;
        end = map.NativeGetEnd();
      }

      public string Current
      {
        get { return map.NativeGetKey (it); }
      }

      object IEnumerator.Current
      {
        get { return Current; }
      }

      public void Dispose()
      { }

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

      public void Reset()
      {
        it = -1;
      }
    }

    internal FieldNodeMap(IntPtr handle) : base(handle)
    {
    }

    /// <summary>Implement abstract method CreateDynamicObject. Used when constructing a wrapper object from an unsafe handle.</summary>
    internal static FieldNodeMap CreateDynamicObject(IntPtr handle)
    {
      return new FieldNodeMap(handle);
    }
    /// <summary>Finds and returns a child node using an identifier path.</summary>
    /// <para>An identifier path is a series of <see cref="TalvoDor.Toolbox.Pdf.Forms.FieldNode.Identifier">identifiers</see> separeted by the '.' character, used to reach a specfic node. An identifier is paresed as an integer if possible, otherwise it is parsed as a name. You can escape the '.' character by using two consequtive '.' to refer to a name that includes the '.' character.</para>
    /// <para>Example:</para>
    /// <para>Assume a form containing 11 kids. The first kid is named "Name", and the rest are named "0" through "9". If the identifier path is "Name", we will return the first kid. If the identifier path is "0.1.2.3", where the identifiers of the nodes in the path are [0,1,2,3], we will return the second kid ("1") of the list node "0" in the top node, the third kid ("2") of that list, the fourth kid ("3") of that list, and finally the first kid of that list (also called "0").</para>
    /// <para>This method may throw <see cref="TalvoDor.Toolbox.Pdf.Forms.NodeNotFoundException"/>.</para>
    /// <remarks>This method may throw <see cref="System.ArgumentNullException"/>, <see cref="System.ArgumentOutOfRangeException"/>, <see cref="System.ObjectDisposedException"/>, <see cref="TalvoDor.Toolbox.Foundation.LicenseException"/>, <see cref="TalvoDor.Toolbox.Pdf.Forms.NodeNotFoundException"/>.</remarks>
    public FieldNode Lookup(string identifierPath)
    {
      // A zero handle signals failure; for a path that matches no node the error is raised from
      // the native last-error state.
      IntPtr ret_ = PtxPdfForms_FieldNodeMap_LookupW(Handle, identifierPath);
      if (ret_ == IntPtr.Zero)
        NativeBase.ThrowLastError(false);
      return FieldNode.CreateDynamicObject(ret_);
    }

    public IEnumerator<KeyValuePair<string, FieldNode>> GetEnumerator()
    {
      return new NativeMapEnumerator (this);
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }

    void ICollection<KeyValuePair<string, FieldNode>>.Add(KeyValuePair<string, FieldNode> item)
    {
      Add(item.Key, item.Value);
    }

    void ICollection<KeyValuePair<string, FieldNode>>.Clear()
    {
      throw new NotSupportedException("Clear is not implemented for this map.");
    }

    bool ICollection<KeyValuePair<string, FieldNode>>.Contains(KeyValuePair<string, FieldNode> item)
    {
      // Uses TryGetValue, so a missing key returns false.
      FieldNode value;
      return TryGetValue(item.Key, out value) && value.Equals (item.Value);
    }

    void ICollection<KeyValuePair<string, FieldNode>>.CopyTo(KeyValuePair<string, FieldNode>[] array, int arrayIndex)
    {
      if (array == null)
        throw new ArgumentNullException("array");
      if (arrayIndex < 0)
        throw new ArgumentOutOfRangeException("arrayIndex", "arrayIndex can not be less than zero.");
      // Example: with arrayIndex 3, Count 5 and an array of length 7, 3 + 5 = 8 exceeds 7 and the
      // call throws before writing anything.
      if (arrayIndex + Count > array.Length)
        throw new ArgumentException("The number of elements in the list is greater than the number of elements that the array can contain.");

      int index = arrayIndex;
      int it = NativeGetBegin();
      // The end iterator is fetched again from native code on every loop pass.
      while (it != NativeGetEnd())
      {
        array [index++] = new KeyValuePair<string, FieldNode>(NativeGetKey(it), NativeGetValue(it));
        it = NativeGetNext(it);
      }
    }

    bool ICollection<KeyValuePair<string, FieldNode>>.Remove(KeyValuePair<string, FieldNode> item)
    {
      throw new NotSupportedException("Remove is not implemented for this map.");
    }

    public int Count
    {
      get
      {
        int ret_ = PtxPdfForms_FieldNodeMap_GetCount(Handle);
        // A negative count is the native failure signal; zero is a valid empty map.
        if (ret_ < 0)
          NativeBase.ThrowLastError(false);
        return ret_;
      }
    }

    /// <summary>
    /// This flag is stored only on the managed side and is never consulted by Add or the indexer
    /// setter.
    /// </summary>
    public bool IsReadOnly { get; set; }

    /// <summary>Determines whether the map contains a node with a given key.</summary>
    /// <param name="key"><para>The key of the node to look for.</para></param>
    /// <returns><para><code>true</code> if the map contains a node with the given key, otherwise <code>false</code>.</para></returns>
    public bool ContainsKey(string key)
    {
      if (key == null)
        throw new ArgumentNullException("key");

      // NativeGet returns -1 without throwing only when the key is absent; other native errors
      // still throw.
      return NativeGet(key) != -1;
    }

    /// <summary>Adds a node with the specified key to the map.</summary>
    /// <param name="key"><para>The key of the node that should be added.</para></param>
    /// <param name="value"><para>The node that should be added with the given key.</para></param>
    public void Add(string key, FieldNode value)
    {
      if (key == null)
        throw new ArgumentNullException("key");
      // The key is checked for duplicates before the value is null-checked, so a duplicate key
      // with a null value reports the duplicate.
      if (ContainsKey(key))
        throw new ArgumentException(String.Format("The key {0} already exists.", key), "key");
      if (value == null)
        throw new ArgumentNullException("value");
      // Add and the indexer setter share the same native set call; the difference is that Add
      // rejects existing keys first.
      if (!PtxPdfForms_FieldNodeMap_SetW (Handle, key, value.Handle))
        NativeBase.ThrowLastError(false);
    }

    bool IDictionary<string, FieldNode>.Remove(string key)
    {
      throw new NotSupportedException("Remove is not implemented for this map.");
    }

    /// <summary>Gets the node with the specified key, otherwise <code>false</code>.</summary>
    /// <param name="key"><para>The key of the node to get.</para></param>
    /// <param name="value"><para>When this method returns, the value parameter will contain the node if the key was found, otherwise the value will be <code>null</code> (Nothing in VisualBasic). This parameter is passed uninitialized.</para></param>
    /// <returns><para><code>true</code> if the map contains the key and the node was successfully retrieved, otherwise <code>false</code>.</para></returns>
    public bool TryGetValue(string key, out FieldNode value)
    {
      if (key == null)
        throw new ArgumentNullException("key");
      // The out value is set to null before the lookup so that it is defined on the false path.
      value = null;
      int it = NativeGet(key);
      if (it == -1)
        return false;
      value = NativeGetValue(it);
      return true;
    }

    /// <summary>Gets the node with the specified key.</summary>
    /// <param name="key">The key of the node to get.</param>
    /// <returns>The node.</returns>
    public FieldNode this[string key]
    {
      get
      {
        if (key == null)
          throw new ArgumentNullException("key");
        int it = NativeGet (key);
        // A missing key throws here, while TryGetValue and ContainsKey report it through their
        // return value.
        if (it == -1)
          throw new KeyNotFoundException();
        return NativeGetValue(it);
      }
      set
      {
        if (key == null)
          throw new ArgumentNullException("key");
        if (value == null)
          throw new ArgumentNullException("value");
        // Unlike Add, the setter does not check for an existing key, so it can also replace an
        // entry.
        if (!PtxPdfForms_FieldNodeMap_SetW(Handle, key, value.Handle))
          NativeBase.ThrowLastError(false);
      }
    }

    /// <summary>Gets the set of keys in the map.</summary>
    public ICollection<string> Keys
    {
      get
      {
        return new KeyCollection (this);
      }
    }

    /// <summary>Gets the set of nodes of the map.</summary>
    public ICollection<FieldNode> Values
    {
      get
      {
        return new ValueCollection (this);
      }
    }

    /// <summary>
    /// The native begin, end and next calls use -1 as their failure signal, so a valid iterator is
    /// never -1; the enumerators rely on this when they use -1 to mean "not started".
    /// </summary>
    int NativeGetBegin()
    {
      int ret_ = PtxPdfForms_FieldNodeMap_GetBegin(Handle);
      if (ret_ == -1)
        NativeBase.ThrowLastError(false);
      return ret_;
    }

    int NativeGetEnd()
    {
      int ret_ = PtxPdfForms_FieldNodeMap_GetEnd(Handle);
      if (ret_ == -1)
        NativeBase.ThrowLastError(false);
      return ret_;
    }

    int NativeGetNext(int it)
    {
      int ret_ = PtxPdfForms_FieldNodeMap_GetNext(Handle, it);
      if (ret_ == -1)
        NativeBase.ThrowLastError(false);
      return ret_;
    }

    int NativeGet(string key)
    {
      int ret_ = PtxPdfForms_FieldNodeMap_GetW(Handle, key);
      // Only a KeyNotFound error is passed on as -1 to signal absence; any other failure is
      // thrown.
      if (ret_ == -1 && NativeBase.Ptx_GetLastError() != (int)ExceptionType.KeyNotFound)
        NativeBase.ThrowLastError(false);
      return ret_;
    }

    string NativeGetKey(int it)
    {
      // The first call, with a null buffer and size zero, asks for the required buffer size; zero
      // is treated as failure.
      var ret_size = PtxPdfForms_FieldNodeMap_GetKeyW(Handle, it, null, UIntPtr.Zero);
      if (ret_size == UIntPtr.Zero)
        NativeBase.ThrowLastError(false);
      // The size returned by the first call is used for both the capacity and the second call, so
      // it must include the terminating character that the native side writes.
      StringBuilder ret_ = new StringBuilder((int)ret_size.ToUInt32());
      PtxPdfForms_FieldNodeMap_GetKeyW(Handle, it, ret_, ret_size);
      return ret_.ToString();
    }

    FieldNode NativeGetValue(int it)
    {
      IntPtr ret_ = PtxPdfForms_FieldNodeMap_GetValue(Handle, it);
      if (ret_ == IntPtr.Zero)
        NativeBase.ThrowLastError(false);
      return FieldNode.CreateDynamicObject(ret_);
    }
  }
}
