using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TalvoDor.Toolbox.Internal;

namespace TalvoDor.Toolbox.Pdf
{
	/// <summary>
	/// Representation of a file reference list.
	/// </summary>
	/// <remarks>
	/// <para>
	/// The <see cref="FileReferenceList"/> implements the <see cref="IList{FileReference}" /> interface and may be used
	/// to retrieve the file reference from a PDF document.
	/// </para>
	/// <para>
	/// Instances of this class are lazily loaded. On instantiation of a document instance no file reference instances
	/// are loaded. A call to the <see cref="FileReferenceList.GetEnumerator" /> method will execute the actual loading.
	/// </para>
	/// <para>
	/// The <see cref="FileReferenceList"/> is dynamically loaded. It will always reflect the current state of the
	/// referenced object.
	/// </para>
	/// </remarks>
	public class FileReferenceList : NativeObject, IList<FileReference>
	{
		/// <summary>
		/// Internal constructor. Do not use.
		/// </summary>
		/// <remarks>
		/// Only use this constructor for initialization within the managed wrapper library. The construction
		/// of instances of this class by  user code is not supported.
		/// </remarks>
		internal FileReferenceList(IntPtr handle) : base(handle)
		{
		}

		internal static FileReferenceList CreateDynamicObject(IntPtr handle)
		{
			return new FileReferenceList(handle);
		}

		#region IList interface

		[DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr PtxPdf_FileReferenceList_Get(IntPtr handle, int index);

		[DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern int PtxPdf_FileReferenceList_GetCount(IntPtr handle);

		[DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern bool PtxPdf_FileReferenceList_Add(IntPtr handle, IntPtr obj);

		#region IEnumerable implementation

		/// <inheritdoc />
		public IEnumerator<FileReference> GetEnumerator()
		{
			// The enumerator reads through the live list by index, so changes to the document
			// while enumerating show up in the items it returns.
			return new NativeListEnumerator(this);
		}

		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

		#endregion

		#region ICollection implementation

		/// <inheritdoc />
		public void Add(FileReference item)
		{
			if (item is null)
				throw new ArgumentNullException(nameof(item));
			// The native call receives only the item's handle, and any failure is reported through
			// the last error.
			if (!PtxPdf_FileReferenceList_Add(Handle, item.Handle)) {
				NativeBase.ThrowLastError();
			}
		}

		/// <summary>
		/// Only appending is supported. Clear, Remove, RemoveAt, Insert and the indexer setter all
		/// throw NotSupportedException.
		/// </summary>
		void ICollection<FileReference>.Clear()
		{
			throw new NotSupportedException("Clear is not implemented for this list.");
		}

		/// <inheritdoc />
		public bool Contains(FileReference item)
		{
			return IndexOf(item) != -1;
		}

		/// <inheritdoc />
		public void CopyTo(FileReference[] array, int arrayIndex)
		{
			if (array is null)
			{
				throw new ArgumentNullException(nameof(array));
			}
			if (arrayIndex < 0)
			{
				throw new ArgumentOutOfRangeException(nameof(arrayIndex), "arrayIndex can not be less than zero.");
			}
			// Count is read on every loop check and on this check, and each read is a native call.
			// If the list grows between the checks, writes can run past the end of the array.
			if (arrayIndex + Count > array.Length)
			{
				throw new ArgumentException("The number of elements in the list exceeds the size of the array.");
			}
			for (int i = 0, j = arrayIndex; i < Count; i++, j++)
			{
				array[j] = this[i];
			}
		}

		bool ICollection<FileReference>.Remove(FileReference item)
		{
			throw new NotSupportedException("Remove is not implemented for this list.");
		}

		/// <inheritdoc />
		public int Count {
			get {
				var res = PtxPdf_FileReferenceList_GetCount(Handle);
				// The native count returns -1 to signal an error. Any other value is the actual
				// count.
				if (res == -1) {
					NativeBase.ThrowLastError();
				}
				return res;
			}
		}

		/// <inheritdoc />
		public bool IsReadOnly { get; set; }

		#endregion

		#region IList implementation

		/// <inheritdoc />
		public int IndexOf(FileReference item)
		{
			// The count is queried on every iteration. Each access through this[i] builds a new
			// wrapper, so matching relies on how FileReference implements Equals.
			for (int i = 0; i < PtxPdf_FileReferenceList_GetCount(Handle); i++)
			{
				// A null item is never matched, because Equals is called on the element and not on
				// the argument.
				if (this[i].Equals(item)) return i;
			}
			return -1;
		}

		/// <inheritdoc />
		public void Insert(int index, FileReference item)
		{
			throw new NotSupportedException("Insert is not implemented for this list.");
		}

		void IList<FileReference>.RemoveAt(int index)
		{
			throw new NotSupportedException("Remove is not implemented for this list.");
		}

		/// <inheritdoc />
		public FileReference this[int index] {
			get {
				// An out-of-range index is not checked here. It shows up as a zero handle from the
				// native side.
				var res = PtxPdf_FileReferenceList_Get(Handle, index);
				if (res == IntPtr.Zero) {
					NativeBase.ThrowLastError();
				}
				return FileReference.CreateDynamicObject(res);
			}
			set {
				throw new NotSupportedException("Set is not implemented for this list.");
			}
		}

		#endregion

		#endregion

		private class NativeListEnumerator : IEnumerator<FileReference>
		{
			private readonly IList<FileReference> list;
			/// <summary>
			/// The index starts at -1 so that the first MoveNext moves to element 0.
			/// </summary>
			private int index = -1;

			public NativeListEnumerator(IList<FileReference> list)
			{
				this.list = list;
			}

			public void Dispose()
			{
			}

			public bool MoveNext()
			{
				// Count is read again on each step, so the enumeration reflects the current length
				// of the list.
				return (++index < list.Count);
			}

			public void Reset()
			{
				index = -1;
			}

			public FileReference Current {
				// Each access creates a new wrapper from the native list, and reading it before
				// MoveNext fails at index -1.
				get { return list[index]; }
			}

			object IEnumerator.Current {
				get { return Current; }
			}
		}
	}
}
