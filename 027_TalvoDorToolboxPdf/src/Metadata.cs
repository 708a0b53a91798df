/*
 * Wraps a native handle to a PDF document's metadata and exposes each field as a property that
 * calls into the native library on every read or write, so no values are cached on the managed
 * side. The string getters use a two-call pattern: a first call with a null buffer returns the
 * size needed, and a second call fills a StringBuilder of that capacity. A zero result or a false
 * status is handed to NativeBase.ThrowLastError. The optional getters pass nullAllowed: true and
 * then yield null. The static Create and Copy factories check their arguments, call
 * NativeBase.Init, and wrap the returned handle through CreateDynamicObject.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using TalvoDor.Toolbox.Internal;
using DateNative = TalvoDor.Internal.DateNative;

namespace TalvoDor.Toolbox.Pdf
{
	/// <summary>
	/// The metadata for a document.
	/// </summary>
	public class Metadata : NativeObject
	{
		/// <summary>
		/// Internal constructor. Do not use.
		/// </summary>
		/// <remarks>
		/// Only use this constructor for initialization within the managed wrapper library. The construction
		/// of instances of this class by  user code is not supported.
		/// </remarks>
		internal Metadata(IntPtr handle) : base(handle)
		{
		}

		/// <summary>
		/// Single point where a raw native handle becomes a managed Metadata; both Create and Copy
		/// return through it.
		/// </summary>
		internal static Metadata CreateDynamicObject(IntPtr handle)
		{
			return new Metadata(handle);
		}

		[DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern UIntPtr PtxPdf_Metadata_GetTitleW(IntPtr handle, StringBuilder titleBuffer, UIntPtr titleSize);

		[DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern bool PtxPdf_Metadata_SetTitleW(IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)] string title);

		/// <summary>
		/// The title.
		/// </summary>
		public string Title {
			get {
				// Passing a null buffer with size zero only asks the native side how large the
				// title buffer must be; the returned count becomes the StringBuilder capacity and
				// the buffer size of the second call.
				var neededSize = PtxPdf_Metadata_GetTitleW(Handle, null, UIntPtr.Zero);
				if (neededSize == UIntPtr.Zero) {
					// A zero size covers both an absent title and a failure; with nullAllowed:
					// true the decision is left to ThrowLastError, and if it returns the getter
					// reports the title as null.
					NativeBase.ThrowLastError(nullAllowed: true);
					return null;
				}
				var titleBuffer = new StringBuilder((int) neededSize.ToUInt32());
				// The second call reuses the size from the first and fills the buffer; its return
				// value is ignored, so the text is whatever the buffer holds afterwards.
				PtxPdf_Metadata_GetTitleW(Handle, titleBuffer, neededSize);
				return titleBuffer.ToString();
			}
			set {
				// The value is marshaled as a wide string; a false result goes to ThrowLastError
				// without nullAllowed, so a failed write is treated as an error, unlike a missing
				// value on read.
				var success = PtxPdf_Metadata_SetTitleW(Handle, value);
				if (!success) {
					NativeBase.ThrowLastError();
				}
			}
		}

		[DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern UIntPtr PtxPdf_Metadata_GetAuthorW(IntPtr handle, StringBuilder authorBuffer, UIntPtr authorSize);

		[DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern bool PtxPdf_Metadata_SetAuthorW(IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)] string author);

		/// <summary>
		/// The author.
		/// </summary>
		public string Author {
			get {
				// Same size query, null-on-zero and fill sequence as the Title getter, applied to
				// the author field.
				var neededSize = PtxPdf_Metadata_GetAuthorW(Handle, null, UIntPtr.Zero);
				if (neededSize == UIntPtr.Zero) {
					NativeBase.ThrowLastError(nullAllowed: true);
					return null;
				}
				var authorBuffer = new StringBuilder((int) neededSize.ToUInt32());
				PtxPdf_Metadata_GetAuthorW(Handle, authorBuffer, neededSize);
				return authorBuffer.ToString();
			}
			set {
				var success = PtxPdf_Metadata_SetAuthorW(Handle, value);
				if (!success) {
					NativeBase.ThrowLastError();
				}
			}
		}

		[DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern UIntPtr PtxPdf_Metadata_GetSubjectW(IntPtr handle, StringBuilder subjectBuffer, UIntPtr subjectSize);

		[DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern bool PtxPdf_Metadata_SetSubjectW(IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)] string subject);

		/// <summary>
		/// The subject of the content.
		/// </summary>
		public string Subject {
			get {
				// Same two-call pattern as Title; a zero size yields null for a missing subject
				// once ThrowLastError returns.
				var neededSize = PtxPdf_Metadata_GetSubjectW(Handle, null, UIntPtr.Zero);
				if (neededSize == UIntPtr.Zero) {
					NativeBase.ThrowLastError(nullAllowed: true);
					return null;
				}
				var subjectBuffer = new StringBuilder((int) neededSize.ToUInt32());
				PtxPdf_Metadata_GetSubjectW(Handle, subjectBuffer, neededSize);
				return subjectBuffer.ToString();
			}
			set {
				var success = PtxPdf_Metadata_SetSubjectW(Handle, value);
				if (!success) {
					NativeBase.ThrowLastError();
				}
			}
		}

		[DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern UIntPtr PtxPdf_Metadata_GetKeywordsW(IntPtr handle, StringBuilder keywordsBuffer, UIntPtr keywordsSize);

		[DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern bool PtxPdf_Metadata_SetKeywordsW(IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)] string keywords);

		/// <summary>
		/// The keywords.
		/// </summary>
		public string Keywords {
			get {
				// Keywords travel as one string through the same size-then-fill calls; no
				// splitting into separate keywords happens here.
				var neededSize = PtxPdf_Metadata_GetKeywordsW(Handle, null, UIntPtr.Zero);
				if (neededSize == UIntPtr.Zero) {
					NativeBase.ThrowLastError(nullAllowed: true);
					return null;
				}
				var keywordsBuffer = new StringBuilder((int) neededSize.ToUInt32());
				PtxPdf_Metadata_GetKeywordsW(Handle, keywordsBuffer, neededSize);
				return keywordsBuffer.ToString();
			}
			set {
				var success = PtxPdf_Metadata_SetKeywordsW(Handle, value);
				if (!success) {
					NativeBase.ThrowLastError();
				}
			}
		}

		[DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern UIntPtr PtxPdf_Metadata_GetCreatorW(IntPtr handle, StringBuilder creatorBuffer, UIntPtr creatorSize);

		[DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern bool PtxPdf_Metadata_SetCreatorW(IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)] string creator);

		/// <summary>
		/// The creator of the document content.
		/// </summary>
		public string Creator {
			get {
				// Same two-call read as Title, against the creator entry points.
				var neededSize = PtxPdf_Metadata_GetCreatorW(Handle, null, UIntPtr.Zero);
				if (neededSize == UIntPtr.Zero) {
					NativeBase.ThrowLastError(nullAllowed: true);
					return null;
				}
				var creatorBuffer = new StringBuilder((int) neededSize.ToUInt32());
				PtxPdf_Metadata_GetCreatorW(Handle, creatorBuffer, neededSize);
				return creatorBuffer.ToString();
			}
			set {
				var success = PtxPdf_Metadata_SetCreatorW(Handle, value);
				if (!success) {
					NativeBase.ThrowLastError();
				}
			}
		}

		[DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern UIntPtr PtxPdf_Metadata_GetProducerW(IntPtr handle, StringBuilder producerBuffer, UIntPtr producerSize);

		/// <summary>
		/// The producer of the PDF document. Read-only property.
		/// </summary>
		public string Producer {
			get {
				// Only a getter entry point is imported for the producer, so this property has no
				// setter; the read follows the same two-call pattern.
				var neededSize = PtxPdf_Metadata_GetProducerW(Handle, null, UIntPtr.Zero);
				if (neededSize == UIntPtr.Zero) {
					NativeBase.ThrowLastError(nullAllowed: true);
					return null;
				}
				var producerBuffer = new StringBuilder((int) neededSize.ToUInt32());
				PtxPdf_Metadata_GetProducerW(Handle, producerBuffer, neededSize);
				return producerBuffer.ToString();
			}
		}

		[DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern bool PtxPdf_Metadata_GetCreationDate(IntPtr handle, DateNative creationDate);

		[DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern bool PtxPdf_Metadata_SetCreationDate(IntPtr handle, DateNative creationDate);

		/// <summary>
		/// The creation date.
		/// </summary>
		public DateTimeOffset? CreationDate {
			get {
				// A fresh DateNative is handed to the native call to be filled; it is only
				// converted when the call reports success.
				var creationDateNative = new DateNative();
				bool success = PtxPdf_Metadata_GetCreationDate(Handle, creationDateNative);
				if (!success) {
					NativeBase.ThrowLastError(nullAllowed: true);
				}
				// On failure the conditional yields null, so ToManaged is skipped and the property
				// returns null instead of a default date.
				return (success ? creationDateNative : null)?.ToManaged();
			}
			set {
				// The nullable value is converted through DateNative.FromManaged before the call;
				// a false result is reported through ThrowLastError without nullAllowed.
				var success = PtxPdf_Metadata_SetCreationDate(Handle, DateNative.FromManaged(value));
				if (!success) {
					NativeBase.ThrowLastError();
				}
			}
		}

		[DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern bool PtxPdf_Metadata_GetModificationDate(IntPtr handle, DateNative modificationDate);

		/// <summary>
		/// The modification date. Read-only property.
		/// </summary>
		public DateTimeOffset? ModificationDate {
			get {
				var modificationDateNative = new DateNative();
				// Same fill-then-convert sequence as CreationDate; no setter entry point is
				// imported for this date.
				bool success = PtxPdf_Metadata_GetModificationDate(Handle, modificationDateNative);
				if (!success) {
					NativeBase.ThrowLastError(nullAllowed: true);
				}
				return (success ? modificationDateNative : null)?.ToManaged();
			}
		}

		[DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern bool PtxPdf_Metadata_GetXmp(IntPtr handle, ref NativeStreamDescriptor streamDescriptorOut);

		/// <summary>
		/// The XMP stream.
		/// </summary>
		public Stream Xmp {
			get {
				NativeStreamDescriptor nativeStreamDescriptor;
				// The descriptor starts zero-initialized and is filled by the native call through
				// the ref parameter; only on success is it wrapped in a NativeStream, otherwise
				// the property returns null.
				nativeStreamDescriptor = new NativeStreamDescriptor();
				bool success = PtxPdf_Metadata_GetXmp(Handle, ref nativeStreamDescriptor);
				if (!success) {
					NativeBase.ThrowLastError(nullAllowed: true);
				}
				return success ? new NativeStream(nativeStreamDescriptor) : null;
			}
		}

		[DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr PtxPdf_Metadata_GetCustomEntries(IntPtr handle);

		/// <summary>
		/// The custom metadata entries.
		/// </summary>
		public StringMap CustomEntries {
			get {
				// Unlike the optional properties, a zero handle goes to ThrowLastError without
				// nullAllowed; each read wraps the returned handle in a new StringMap object.
				var res = PtxPdf_Metadata_GetCustomEntries(Handle);
				if (res == IntPtr.Zero) {
					NativeBase.ThrowLastError();
				}
				return StringMap.CreateDynamicObject(res);
			}
		}

		[DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr PtxPdf_Metadata_Create(IntPtr targetDocument, in NativeStreamDescriptor xmp);

		/// <summary>
		/// Create a new Metadata instance.
		/// </summary>
		/// <param name="targetDocument">
		/// The document associated to the created <see cref="Metadata"/> instance.
		/// </param>
		/// <param name="xmp">
		/// The xmp stream of the metadata.
		/// </param>
		/// <returns>
		/// The created metadata instance.
		/// </returns>
		public static Metadata Create(Document targetDocument, Stream xmp)
		{
			// Arguments are checked before NativeBase.Init and the native call, so a null argument
			// raises ArgumentNullException without the native library being touched.
			if (targetDocument is null)
            {
				throw new ArgumentNullException(nameof(targetDocument));
            }
			if (xmp is null)
            {
				throw new ArgumentNullException(nameof(xmp));
            }

			// Init runs before the first native call of this static factory, matching the order
			// used in Copy.
			NativeBase.Init();
			// The managed stream is wrapped in a descriptor that the native side reads from; it is
			// passed with the in modifier, by read-only reference.
			var xmpParam = new NativeStreamDescriptor(xmp);
			var res = PtxPdf_Metadata_Create(targetDocument.Handle, xmpParam);	
			// A zero handle signals that creation failed, and the error is raised through
			// ThrowLastError.
			if (res == IntPtr.Zero)
			{
				NativeBase.ThrowLastError();
			}
			return CreateDynamicObject(res);
		}

		[DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr PtxPdf_Metadata_Copy(IntPtr targetDocument, IntPtr metadata);

        /// <summary>
        /// Copy the metadata. The returned metadata is a copy of <paramref name="metadata"/> in the target document.
        /// </summary>
        /// <param name="targetDocument">
        /// The document associated to the copied <see cref="Metadata"/> instance.
        /// </param>
        /// <param name="metadata">
        /// The <see cref="Metadata"/> instance to copy.
        /// </param>
        /// <returns>
        /// The copied <see cref="Metadata"/> instance.
        /// </returns>
        public static Metadata Copy(Document targetDocument, Metadata metadata)
        {
            // Both arguments are required; their handles are passed straight to the native copy
            // call, so null must be rejected here.
            if (targetDocument is null)
            {
                throw new ArgumentNullException(nameof(targetDocument));
            }
            if (metadata is null)
            {
                throw new ArgumentNullException(nameof(metadata));
            }

			NativeBase.Init();
			// The native side receives the target document handle first and the source metadata
			// handle second, and returns a handle to the copy in the target document.
			var res = PtxPdf_Metadata_Copy(targetDocument.Handle, metadata.Handle);
			if (res == IntPtr.Zero)
			{
				// A zero handle means the copy failed; the error is raised through ThrowLastError
				// without nullAllowed.
				NativeBase.ThrowLastError();
			}
			return CreateDynamicObject(res);
        }
	}
}
