/*
 * Presents a native collection of markup info entries as a read-only IList<MarkupInfo>. The
 * indexer and Count call the native library on each access, so nothing is cached, and every read
 * builds a new MarkupInfo wrapper from the returned handle. Contains, IndexOf, CopyTo and the
 * nested enumerator are all built on those two members, while every mutating member throws
 * NotSupportedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TalvoDor.Toolbox.Internal;
 
namespace TalvoDor.Toolbox.Pdf.Annotations
{
	public partial class MarkupInfoList : NativeObject, IList<MarkupInfo>
	{
		[DllImport(NativeBase.NativeLibrary, CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode)]
		private static extern IntPtr PtxPdfAnnots_MarkupInfoList_Get(IntPtr handle, int index);

		[DllImport(NativeBase.NativeLibrary, CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode)]
		private static extern int PtxPdfAnnots_MarkupInfoList_GetCount(IntPtr handle);

		internal MarkupInfoList(IntPtr handle) : base(handle)
		{
		}

		/// <summary>
		/// This method is called by the inherited members from NativeObject to return a strongly typed wrapper object. A derived class can hide this method with a new one to change behaviour.
		/// </summary>
		/// <param name="handle">Handle of the native object.</param>
		/// <returns>A wrapper object that can be used immediately. The object is also registered in the NativeBase for later use.</returns>
		internal static new MarkupInfoList CreateDynamicObject(IntPtr handle)
		{
			return new MarkupInfoList(handle);
		}


		#region Wrapper properties

		#endregion

	
		#region Implementation of IList<MarkupInfo>

		/// <summary cref="PtxPdfAnnots_MarkupInfoList_Get" />
		public MarkupInfo this[int index]
		{
			get 
			{
				// The index goes to the native side unchecked; a zero handle signals failure and
				// is turned into an exception.
				IntPtr handle = PtxPdfAnnots_MarkupInfoList_Get(Handle, index);
				if(handle == IntPtr.Zero) 
					NativeBase.ThrowLastError();
				return MarkupInfo.CreateDynamicObject(handle);
			}
			set => throw new NotSupportedException("Set is not implemented for this list."); 
		}
		public IEnumerator<MarkupInfo> GetEnumerator()
		{
			return new NativeListEnumerator(this);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		void ICollection<MarkupInfo>.Add(MarkupInfo item)
		{
			throw new NotSupportedException("Add is not implemented for this list.");
		}

		void ICollection<MarkupInfo>.Clear()
		{
			throw new NotSupportedException("Clear is not implemented for this list.");
		}

		/// <summary cref="PtxPdfAnnots_MarkupInfoList_GetCount" />
		public int Count
		{
			get 
			{
				int retVal = PtxPdfAnnots_MarkupInfoList_GetCount(Handle);
				// -1 is the native failure signal, while zero is a valid count for an empty list.
				if (retVal == -1)
					NativeBase.ThrowLastError();
				return retVal;
			}
		}

		public bool IsReadOnly { get; set; } = true;


		public bool Contains(MarkupInfo item)
		{
			return IndexOf(item) != -1;
		}

		public void CopyTo(MarkupInfo[] array, int arrayIndex)
		{
			if (array == null)
				throw new ArgumentNullException(nameof(array));
			if (arrayIndex < 0)
				throw new ArgumentOutOfRangeException(nameof(arrayIndex), "arrayIndex can not be less than zero.");
			// Arrays too small for the whole list are rejected; for example, arrayIndex 2 with
			// Count 3 needs a length of at least 5, so an array of length 4 throws.
			if ((arrayIndex + Count) > array.Length)
				throw new ArgumentException("The number of elements in the list exceeds the size of the array.");

			int index = arrayIndex;
			// Count is read again from the native side on each iteration, and each element is
			// fetched through the indexer.
			for (int i = 0; i < Count; i++)
			{
				array[index++] = this[i];
			}
		}

		bool ICollection<MarkupInfo>.Remove(MarkupInfo item)
		{
			throw new NotSupportedException("Remove is not implemented for this list.");
		}

		public int IndexOf(MarkupInfo item)
		{
			// This is a linear search that compares each freshly built wrapper with item through
			// Equals; it returns the first matching position, or -1 when nothing matches or the
			// list is empty.
			for (int i = 0; i < PtxPdfAnnots_MarkupInfoList_GetCount(Handle); i++)
			{
				if (this[i].Equals(item))
					return i;
			}

			return -1;
		}

		public void Insert(int index, MarkupInfo item)
		{
			throw new NotSupportedException("Insert is not implemented for this list.");
		}

		void IList<MarkupInfo>.RemoveAt(int index)
		{
			throw new NotSupportedException("Remove is not implemented for this list.");
		}

		#endregion

		private class NativeListEnumerator : IEnumerator<MarkupInfo>
		{
			private readonly IList<MarkupInfo> list;
			/// <summary>
			/// The index starts before the first element, so the first MoveNext moves to index 0.
			/// </summary>
			private int index = -1;

			public NativeListEnumerator(IList<MarkupInfo> list)
			{
				this.list = list;
			}

			public void Dispose()
			{
			}

			public bool MoveNext()
			{
				// MoveNext increments first and then compares against the live Count, so
				// enumeration of an empty list ends on the first call.
				return ++index < list.Count;
			}

			public void Reset()
			{
				index = -1;
			}

			/// <summary>
			/// Current reads through the list indexer on each access and therefore yields a new
			/// wrapper every time.
			/// </summary>
			public MarkupInfo Current => list[index];

			object IEnumerator.Current => Current;
		}
	}
}
