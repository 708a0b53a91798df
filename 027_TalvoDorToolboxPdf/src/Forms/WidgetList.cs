using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TalvoDor.Toolbox.Internal;

namespace TalvoDor.Toolbox.Pdf.Forms
{
	/// <summary>
	/// Represents a ordered list of annotation widgets.
	/// </summary>
	public class WidgetList : NativeObject, IList<Widget>
	{
		#region Internal Class NativeListEnumerator

		/// <summary>
		/// Reads through the list's indexer on each step, so Count is queried again on every
		/// MoveNext and changes made while iterating are seen.
		/// </summary>
		private class NativeListEnumerator : IEnumerator<Widget>
		{
			private readonly IList<Widget> list;

			private int index = -1;

			public NativeListEnumerator(IList<Widget> list)
			{
				this.list = list;
			}

			public void Dispose()
			{
			}

			/// <summary>
			/// The index starts at -1, so the first MoveNext moves to element 0; an empty list
			/// returns false at once.
			/// </summary>
			public bool MoveNext() => ++index < list.Count;

			public void Reset() => index = -1;

			/// <summary>
			/// Reading Current before MoveNext or after the end passes an out-of-range index to the
			/// indexer, and the native lookup then fails.
			/// </summary>
			public Widget Current => list[index];

			object IEnumerator.Current => Current;
		}

		#endregion

		[DllImport(@"TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern IntPtr PtxPdfForms_WidgetList_Get(IntPtr handle, int index);

		[DllImport(@"TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int PtxPdfForms_WidgetList_GetCount(IntPtr handle);

		[DllImport(@"TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern bool PtxPdfForms_WidgetList_Add(IntPtr handle, IntPtr obj);

		internal WidgetList(IntPtr handle)
			: base(handle)
		{
		}

		internal static WidgetList CreateDynamicObject(IntPtr handle)
		{
			return new WidgetList(handle);
		}

		/// <summary>
		/// Returns an enumerator that iterates through a collection.
		/// </summary>
		/// <returns>An enumerator that can be used to iterate through the collection.</returns>
		public IEnumerator<Widget> GetEnumerator()
		{
			return new NativeListEnumerator(this);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		#region IList<Widget> implementation

		/// <summary>
		/// <para>Adds an item to the <see cref="WidgetList" />.</para>
		/// </summary>
		/// <param name="item">The object to add to the <see cref="WidgetList" />.</param>
		/// <exception cref="System.ArgumentNullException"><paramref name="item"/> is <c>null</c>.</exception>
		public void Add(Widget item)
		{
			// A null item is rejected here because its Handle would otherwise be dereferenced.
			if (item == null)
			{
				throw new ArgumentNullException(nameof(item));
			}

			if (!PtxPdfForms_WidgetList_Add(Handle, item.Handle))
			{
				NativeBase.ThrowLastError();
			}
		}

		/// <summary>
		/// The native list offers no way to clear or remove entries, so these members exist only to
		/// satisfy the interface.
		/// </summary>
		void ICollection<Widget>.Clear()
		{
			throw new NotSupportedException("Clear is not implemented for this list.");
		}

		/// <summary>
		/// Determines whether the <see cref="WidgetList" /> contains an item.
		/// </summary>
		/// <param name="item">The object to locate in the <see cref="WidgetList" />.</param>
		/// <returns>
		/// <c>true</c> if <paramref name="item" /> is found in the <see cref="WidgetList" />; otherwise, <c>false</c>.
		/// </returns>
		public bool Contains(Widget item) => IndexOf(item) != -1;

		/// <summary>
		/// <para>Copies the elements of the <see cref="WidgetList" /> to an <see cref="T:System.Array" />, starting at a
		/// particular index.</para>
		/// </summary>
		/// <param name="array">The one-dimensional <see cref="T:System.Array" /> that is the destination of the elements copied from
		/// <see cref="WidgetList" />. The <see cref="T:System.Array" /> must have zero-based indexing.</param>
		/// <param name="arrayIndex">The zero-based index in <paramref name="array" /> at which copying begins.</param>
		/// <exception cref="System.ArgumentNullException"><paramref name="array" /> is <c>null</c>.</exception>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="arrayIndex" /> is less than 0.</exception>
		/// <exception cref="ArgumentException">
		/// <para>The number of elements in the source <see cref="WidgetList" /> is greater than the available space from
		/// <paramref name="arrayIndex" /> to the end of the destination <paramref name="array" />.</para>
		/// </exception>
		public void CopyTo(Widget[] array, int arrayIndex)
		{
			if (array == null)
			{
				throw new ArgumentNullException(nameof(array));
			}

			if (arrayIndex < 0)
			{
				throw new ArgumentOutOfRangeException(nameof(arrayIndex), "arrayIndex can not be less than zero.");
			}

			// Checks room for the whole list before copying anything, so a short array leaves the
			// destination unchanged. Example: arrayIndex 3, Count 5 and Length 7 gives 8 > 7, so
			// it throws.
			if ((arrayIndex + Count) > array.Length)
			{
				throw new ArgumentException("The number of elements in the list exceeds the size of the array.");
			}

			int dstIndex = arrayIndex;
			// Count is a native call made on every loop pass.
			for (int srcIndex = 0; srcIndex < Count; srcIndex++)
			{
				array[dstIndex++] = this[srcIndex];
			}
		}

		bool ICollection<Widget>.Remove(Widget item)
		{
			throw new NotSupportedException("Remove is not implemented for this list.");
		}

		/// <summary>
		/// Gets the number of elements.
		/// </summary>
		public int Count
		{
			get
			{
				// -1 is the native failure signal; zero is a valid count for an empty list.
				int retNonNullable = PtxPdfForms_WidgetList_GetCount(Handle);
				if (retNonNullable == -1)
				{
					NativeBase.ThrowLastError();
				}

				return retNonNullable;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is read only.
		/// </summary>
		public bool IsReadOnly { get; set; }

		/// <summary>
		/// <para>Determines the index of a specific item in the <see cref="WidgetList" />.</para>
		/// </summary>
		/// <param name="item">The object to locate in the <see cref="WidgetList" />.</param>
		/// <returns>The index of <paramref name="item" /> if found in the list; otherwise, -1.</returns>
		public int IndexOf(Widget item)
		{
			// Each pass fetches a new wrapper, so matching depends on how Widget.Equals compares
			// wrappers, not on reference identity.
			for (int i = 0; i < PtxPdfForms_WidgetList_GetCount(Handle); i++)
			{
				if (this[i].Equals(item))
				{
					return i;
				}
			}

			return -1;
		}

		/// <summary>
		/// Inserts an item to the <see cref="WidgetList" /> at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index at which <paramref name="item" /> should be inserted.</param>
		/// <param name="item">The object to insert into the <see cref="WidgetList" />.</param>
		/// <exception cref="NotSupportedException">Inserting is not supported by this list.</exception>
		public void Insert(int index, Widget item)
		{
			throw new NotSupportedException("Insert is not implemented for this list.");
		}

		void IList<Widget>.RemoveAt(int index)
		{
			throw new NotSupportedException("Remove is not implemented for this list.");
		}

		/// <summary>
		/// Gets or sets the <see cref="Widget"/> at the specified index.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <returns>The <see cref="Widget"/> at the specified index.</returns>
		public Widget this[int index]
		{
			get
			{
				// A zero handle means the index was out of range or the lookup failed; the native
				// side sets the error.
				IntPtr ret = PtxPdfForms_WidgetList_Get(Handle, index);
				if (ret == IntPtr.Zero)
				{
					NativeBase.ThrowLastError();
				}

				return Widget.CreateDynamicObject(ret);
			}

			set
			{
				throw new NotSupportedException("Set is not implemented for this list.");
			}
		}

		#endregion
	}
}
