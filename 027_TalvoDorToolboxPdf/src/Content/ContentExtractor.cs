/*
 * Walks the content of a page as a sequence of content elements by creating a native extractor for
 * a Content object and exposing it through IEnumerable. Each enumeration gets its own native
 * iterator handle from NativeGetIterator. The nested Iterator only holds that handle and routes
 * MoveNext and Current back to the extractor's native helpers. Every element read is typed by
 * ContentElement.CreateDynamicObject, and the Ungrouping setting is held on the extractor rather
 * than on any iterator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TalvoDor.Toolbox.Internal;

namespace TalvoDor.Toolbox.Pdf.Content
{
	/// <summary>
	/// Used to split <see cref="Content"/> into handy <see cref="ContentElement"/>s.
	/// </summary>
	public class ContentExtractor : NativeObject, IEnumerable<ContentElement>
	{
		/// <summary>
		/// Holds one native iterator handle plus a reference to the extractor that created it.
		/// Disposing releases the handle and zeroes it.
		/// </summary>
		private class Iterator : NativeObject, IEnumerator<ContentElement>
		{
			private readonly ContentExtractor iterable;

			[DllImport(@"TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
			private static extern void Ptx_Release(IntPtr handle);

			public Iterator(IntPtr handle, ContentExtractor iterable)
				: base(handle)
			{
				this.iterable = iterable;
			}

			/// <summary>
			/// Moves to the next element.
			/// </summary>
			/// <returns><c>true</c> if the enumerator was successfully advanced to the next element; <c>false</c> if the
			/// enumerator has passed the end of the collection.</returns>
			public bool MoveNext() => iterable.NativeMoveNext(Handle);

			/// <summary>
			/// Resets this instance.
			/// </summary>
			public void Reset()
			{
				// Releases the current native iterator before asking the extractor for a fresh
				// one, so a reset swaps in a new handle instead of rewinding the old one.
				CloseHandle(Handle);
				Handle = iterable.NativeGetIterator();
			}

			/// <summary>
			/// Reads through the native iterator on every access, so each get builds a new
			/// ContentElement wrapper, or null for a type code that CreateDynamicObject does not
			/// map.
			/// </summary>
			public ContentElement Current => iterable.NativeGetValue(Handle);

			object IEnumerator.Current => iterable.NativeGetValue(Handle);

			public void Dispose()
			{
				try
				{
					Ptx_Release(Handle);
				}
				finally
				{
					// Runs even if the release call throws, so in every case the finalizer is
					// skipped and the handle is cleared.
					GC.SuppressFinalize(this);
					Handle = IntPtr.Zero;
				}
			}

			private void CloseHandle(IntPtr handle)
			{
				Ptx_Release(handle);
			}
		}

		[DllImport(@"TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern UngroupingSelection PtxPdfContent_ContentExtractor_GetUngrouping(IntPtr handle);

		[DllImport(@"TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern bool PtxPdfContent_ContentExtractor_SetUngrouping(IntPtr handle, UngroupingSelection ungrouping);

		[DllImport(@"TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern IntPtr PtxPdfContent_ContentExtractor_New(IntPtr content);

		[DllImport(@"TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern IntPtr PtxPdfContent_ContentExtractor_GetIterator(IntPtr handle);

		[DllImport(@"TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern IntPtr PtxPdfContent_ContentExtractorIterator_GetValue(IntPtr handle);

		[DllImport(@"TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern bool PtxPdfContent_ContentExtractorIterator_MoveNext(IntPtr handle);

		internal ContentExtractor(IntPtr handle)
			: base(handle)
		{
		}

		/// <summary>
		/// Calls NativeBase.Init once before any member of this type is first used, including the
		/// public constructor that calls the native extractor factory.
		/// </summary>
		static ContentExtractor()
		{
			NativeBase.Init();
		}

		internal static ContentExtractor CreateDynamicObject(IntPtr handle)
		{
			return new ContentExtractor(handle);
		}

		/// <summary>
		/// Gets or sets the ungrouping setting.
		/// </summary>
		public UngroupingSelection Ungrouping
		{
			get
			{
				UngroupingSelection retNonNullable = PtxPdfContent_ContentExtractor_GetUngrouping(Handle);
				// Zero is the failure sentinel for this enum. It is checked with returnsNull:
				// true, as with the other zero-like returns in these wrappers.
				if (retNonNullable == (UngroupingSelection)0)
				{
					NativeBase.ThrowLastError(returnsNull: true);
				}

				return retNonNullable;
			}

			set
			{
				if (!PtxPdfContent_ContentExtractor_SetUngrouping(Handle, value))
				{
					NativeBase.ThrowLastError();
				}
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ContentExtractor"/> class.
		/// </summary>
		/// <param name="content">The content.</param>
		public ContentExtractor(Content content)
			: this(NewHelper(content))
		{
		}

		/// <summary>
		/// Runs before the base constructor through the this(...) chain. A null content therefore
		/// throws ArgumentNullException, and a failed native creation reaches ThrowLastError,
		/// before any wrapper exists.
		/// </summary>
		private static IntPtr NewHelper(Content content)
		{
			if (content == null)
			{
				throw new ArgumentNullException(nameof(content));
			}

			IntPtr ret = PtxPdfContent_ContentExtractor_New(content.Handle);
			if (ret == IntPtr.Zero)
			{
				NativeBase.ThrowLastError();
			}

			return ret;
		}

		/// <summary>
		/// Gets the enumerator.
		/// </summary>
		public IEnumerator<ContentElement> GetEnumerator()
		{
			return new Iterator(NativeGetIterator(), this);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		private IntPtr NativeGetIterator()
		{
			IntPtr ret = PtxPdfContent_ContentExtractor_GetIterator(Handle);
			if (ret == IntPtr.Zero)
			{
				NativeBase.ThrowLastError();
			}

			return ret;
		}

		private ContentElement NativeGetValue(IntPtr iteratorHandle)
		{
			IntPtr ret = PtxPdfContent_ContentExtractorIterator_GetValue(iteratorHandle);
			if (ret == IntPtr.Zero)
			{
				NativeBase.ThrowLastError();
			}

			return ContentElement.CreateDynamicObject(ret);
		}

		private bool NativeMoveNext(IntPtr iteratorHandle)
		{
			if (!PtxPdfContent_ContentExtractorIterator_MoveNext(iteratorHandle))
			{
				// A false result covers both the end of the sequence and a failure, so it goes
				// through ThrowLastError with returnsNull: true before the method reports the end.
				NativeBase.ThrowLastError(returnsNull: true);
				return false;
			}

			return true;
		}
	}
}
