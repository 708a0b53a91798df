using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TalvoDor.Internal;

namespace TalvoDor.Crypto.Providers
{
	/// <summary>
	/// An enumerable read-only collection with random access certificates.
	/// </summary>
	public class CertificateList : NativeObject, IList<Certificate>
	{
		#region NativeListEnumerator

		/// <summary>
		/// Reads through the list's public members, so each step makes native calls rather than
		/// iterating a snapshot.
		/// </summary>
		private class NativeListEnumerator : IEnumerator<Certificate>
		{
			private readonly IList<Certificate> list;
			private int index = -1;

			public NativeListEnumerator(IList<Certificate> list)
			{
				this.list = list;
			}

			public void Dispose() {}
			/// <summary>
			/// Count is re-read on every step. Advancing past the end leaves the index beyond the
			/// last element.
			/// </summary>
			public Boolean MoveNext() { return ++index < list.Count; }
			public void Reset() { index = -1; }
			/// <summary>
			/// Each access goes through the indexer, which builds a new Certificate wrapper every
			/// time.
			/// </summary>
			public Certificate Current { get { return list[index]; } }
			Object IEnumerator.Current { get { return Current; } }
		}

		#endregion

		/// <summary>
		/// Gets the collection count.
		/// </summary>
		/// <value>
		/// The collection count.
		/// </value>
		public Int32 Count
		{
			// The native side returns -1 on failure. Zero means an empty list.
			get {
				// retrieve data
				var count = TalvoDorCryptoProviders_CertificateList_GetCount(Handle);
				if (count == -1) {
					NativeBase.ThrowLastError(false); // getter
				}

				return count;
			}
		}

		/// <summary>
		/// Gets the item at the specified index.
		/// </summary>
		/// <value>
		/// The item at the specified index.
		/// </value>
		public Certificate this[Int32 index]
		{
			// A zero handle from the native side is taken as failure, for example an index out of
			// range.
			get {
				// retrieve data
				var itemHandle = TalvoDorCryptoProviders_CertificateList_Get(Handle, index);
				if (itemHandle == IntPtr.Zero) {
					NativeBase.ThrowLastError(false); // getter
				}

				// create managed object from data
				return Certificate.CreateDynamicObject(itemHandle);
			}
			set {
				throw new NotSupportedException("Set is not implemented for this list.");
			}
		}

		/// <summary>
		/// Gets a value indicating whether this collection is read-only.
		/// </summary>
		/// <value>
		/// <c>true</c> if this collection is read-only; otherwise, <c>false</c>.
		/// </value>
		public Boolean IsReadOnly { get; set; } = true;

		#region IList<Certificate>

		void ICollection<Certificate>.Add(Certificate item)
		{
			throw new NotSupportedException("Add is not implemented for this list.");
		}

		void ICollection<Certificate>.Clear()
		{
			throw new NotSupportedException("Clear is not implemented for this list.");
		}

		/// <summary>
		/// Determines whether this collection contains a specific value.
		/// </summary>
		public Boolean Contains(Certificate item)
		{
			// The result depends on Certificate.Equals, because IndexOf compares freshly created
			// wrappers against the item.
			return IndexOf(item) != -1;
		}

		/// <summary>
		/// Copies the elements of this collection to an array, starting at the specified array index.
		/// </summary>
		public void CopyTo(Certificate[] array, Int32 arrayIndex)
		{
			if (array == null) {
				throw new ArgumentNullException("array");
			}
			if (arrayIndex < 0) {
				throw new ArgumentOutOfRangeException("arrayIndex", "arrayIndex can not be less than zero.");
			}
			// Rejects the copy up front so the array is never partly written. For example, with 3
			// items, arrayIndex 2 and array length 4, 2 + 3 > 4 throws.
			if (arrayIndex + Count > array.Length) {
				throw new ArgumentException("The number of elements in the list exceeds the size of the array.");
			}

			var targetIndex = arrayIndex;
			// Count is re-queried on each pass, which costs one native call per element in
			// addition to the indexer call.
			for (var i = 0; i < Count; i++) {
				array[targetIndex++] = this[i];
			}
		}

		Boolean ICollection<Certificate>.Remove(Certificate item)
		{
			throw new NotSupportedException("Remove is not implemented for this list.");
		}

		/// <summary>
		/// Gets the index of the specified value.
		/// </summary>
		public Int32 IndexOf(Certificate item)
		{
			// The count is taken from the native call directly, without the -1 failure check done
			// in Count. A -1 makes the loop run zero times and return -1.
			var count = TalvoDorCryptoProviders_CertificateList_GetCount(Handle);
			for (int i = 0; i < count; i++) {
				// Compares the element from the list against the item, so a null item does not
				// throw here.
				if (this[i].Equals(item)) {
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Inserts a value at the specified index.
		/// </summary>
		public void Insert(Int32 index, Certificate item)
		{
			throw new NotSupportedException("Insert is not implemented for this list.");
		}

		void IList<Certificate>.RemoveAt(Int32 index)
		{
			throw new NotSupportedException("Remove is not implemented for this list.");
		}

		/// <summary>
		/// Returns an enumerator that iterates through the collection.
		/// </summary>
		public IEnumerator<Certificate> GetEnumerator()
		{
			// Enumeration is lazy and re-queries the native list at each step.
			return new NativeListEnumerator(this);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		#endregion

		#region Internal

		internal CertificateList(IntPtr handle) : base(handle) {}

		internal static CertificateList CreateDynamicObject(IntPtr handle)
		{
			return new CertificateList(handle);
		}

		[DllImport(Constants.DllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern IntPtr TalvoDorCryptoProviders_CertificateList_Get(IntPtr handle, Int32 index);

		[DllImport(Constants.DllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern Int32 TalvoDorCryptoProviders_CertificateList_GetCount(IntPtr handle);

		#endregion
	}
}
