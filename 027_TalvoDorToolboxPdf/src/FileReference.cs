using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using TalvoDor.Toolbox.Internal;
using DateNative = TalvoDor.Internal.DateNative;

namespace TalvoDor.Toolbox.Pdf
{
	/// <summary>
	/// A reference to a PDF file attachment.
	/// </summary>
	public class FileReference : NativeObject
	{
		/// <summary>
		/// Internal constructor. Do not use.
		/// </summary>
		/// <remarks>
		/// Only use this constructor for initialization within the managed wrapper library. The construction
		/// of instances of this class by  user code is not supported.
		/// </remarks>
		internal FileReference(IntPtr handle) : base(handle)
		{
		}

		internal static FileReference CreateDynamicObject(IntPtr handle)
		{
			return new FileReference(handle);
		}

		[DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern UIntPtr PtxPdf_FileReference_GetAssociationRelationshipW(IntPtr handle, StringBuilder associationRelationshipBuffer, UIntPtr associationRelationshipSize);

		[DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern bool PtxPdf_FileReference_SetAssociationRelationshipW(IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)] string associationRelationship);

		/// <summary>
		/// An optional AssociationRelationship. For instance Source, Alternative, Data, Supplement or Unspecified.
		/// </summary>
		public string AssociationRelationship {
			get {
				// The first call passes no buffer and a size of zero, so the native side only
				// reports the size needed, including the terminating character. A result of zero
				// means either no value or an error.
				var neededSize = PtxPdf_FileReference_GetAssociationRelationshipW(Handle, null, UIntPtr.Zero);
				if (neededSize == UIntPtr.Zero) {
					// With nullAllowed set, a zero size with no pending error means the entry is
					// absent, and the getter returns null instead of throwing.
					NativeBase.ThrowLastError(nullAllowed: true);
					return null;
				}
				// The buffer is sized from the first call, so the second call fits the whole
				// string. If the value changes between the two calls, the result depends on how
				// the native side handles a short buffer.
				var associationRelationshipBuffer = new StringBuilder((int) neededSize.ToUInt32());
				PtxPdf_FileReference_GetAssociationRelationshipW(Handle, associationRelationshipBuffer, neededSize);
				return associationRelationshipBuffer.ToString();
			}
			set {
				// A null value is passed through to the native setter unchanged.
				var success = PtxPdf_FileReference_SetAssociationRelationshipW(Handle, value);
				if (!success) {
					NativeBase.ThrowLastError();
				}
			}
		}

		[DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern UIntPtr PtxPdf_FileReference_GetDescriptionW(IntPtr handle, StringBuilder descriptionBuffer, UIntPtr descriptionSize);

		/// <summary>
		/// An optional description.
		/// </summary>
		public string Description {
			get {
				var neededSize = PtxPdf_FileReference_GetDescriptionW(Handle, null, UIntPtr.Zero);
				if (neededSize == UIntPtr.Zero) {
					NativeBase.ThrowLastError(nullAllowed: true);
					return null;
				}
				var descriptionBuffer = new StringBuilder((int) neededSize.ToUInt32());
				PtxPdf_FileReference_GetDescriptionW(Handle, descriptionBuffer, neededSize);
				return descriptionBuffer.ToString();
			}
		}

		[DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern UIntPtr PtxPdf_FileReference_GetMediaTypeW(IntPtr handle, StringBuilder mediaTypeBuffer, UIntPtr mediaTypeSize);

		/// <summary>
		/// An optional media type, e.g. "application/pdf".
		/// </summary>
		public string MediaType {
			get {
				var neededSize = PtxPdf_FileReference_GetMediaTypeW(Handle, null, UIntPtr.Zero);
				if (neededSize == UIntPtr.Zero) {
					NativeBase.ThrowLastError(nullAllowed: true);
					return null;
				}
				var mediaTypeBuffer = new StringBuilder((int) neededSize.ToUInt32());
				PtxPdf_FileReference_GetMediaTypeW(Handle, mediaTypeBuffer, neededSize);
				return mediaTypeBuffer.ToString();
			}
		}

		[DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern bool PtxPdf_FileReference_GetModificationDate(IntPtr handle, DateNative modificationDate);

		/// <summary>
		/// An optional modification date.
		/// </summary>
		public DateTimeOffset? ModificationDate {
			get {
				// The native call fills this instance, so it must be created before the call
				// rather than passed as null.
				var modificationDateNative = new DateNative();
				bool success = PtxPdf_FileReference_GetModificationDate(Handle, modificationDateNative);
				if (!success) {
					NativeBase.ThrowLastError(nullAllowed: true);
				}
				// A failed call with no pending error means the date is absent, and the result is
				// null rather than a default date.
				return (success ? modificationDateNative : null)?.ToManaged();
			}
		}

		[DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern UIntPtr PtxPdf_FileReference_GetNameW(IntPtr handle, StringBuilder nameBuffer, UIntPtr nameSize);

		/// <summary>
		/// The file name.
		/// </summary>
		public string Name {
			get {
				var neededSize = PtxPdf_FileReference_GetNameW(Handle, null, UIntPtr.Zero);
				if (neededSize == UIntPtr.Zero) {
					// Unlike the optional strings, a missing name is always treated as an error.
					// If ThrowLastError does not throw, the code goes on with whatever size came
					// back.
					NativeBase.ThrowLastError();
				}
				var nameBuffer = new StringBuilder((int) neededSize.ToUInt32());
				PtxPdf_FileReference_GetNameW(Handle, nameBuffer, neededSize);
				return nameBuffer.ToString();
			}
		}

		[DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern bool PtxPdf_FileReference_GetData(IntPtr handle, ref NativeStreamDescriptor streamDescriptorOut);

		/// <summary>
		/// The file data.
		/// </summary>
		public Stream Data {
			get {
				NativeStreamDescriptor nativeStreamDescriptor;
				nativeStreamDescriptor = new NativeStreamDescriptor();
				// On success the native side fills the descriptor by reference, and the returned
				// stream wraps it.
				bool success = PtxPdf_FileReference_GetData(Handle, ref nativeStreamDescriptor);
				if (!success) {
					NativeBase.ThrowLastError(nullAllowed: true);
				}
				// The caller receives a new stream on every read of the property and is
				// responsible for it.
				return success ? new NativeStream(nativeStreamDescriptor) : null;
			}
		}

		[DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr PtxPdf_FileReference_CreateW(IntPtr targetDocument, in NativeStreamDescriptor data, [MarshalAs(UnmanagedType.LPWStr)] string name, [MarshalAs(UnmanagedType.LPWStr)] string mediaType, [MarshalAs(UnmanagedType.LPWStr)] string description, DateNative modificationDate);

		/// <summary>
		/// Create a new FileReference instance.
		/// </summary>
		/// <param name="targetDocument">
		/// The document associated to the created <see cref="FileReference"/> instance.
		/// </param>
		/// <param name="data">
		/// The attachment data.
		/// </param>
		/// <param name="name">
		/// The attachment name.
		/// </param>
		/// <param name="mediaType">
		/// The attachment media type.
		/// </param>
		/// <param name="description">
		/// An optional attachment description.
		/// </param>
		/// <param name="modificationDate">
		/// An optional modification date.
		/// </param>
		/// <returns>
		/// The created file reference instance.
		/// </returns>
		public static FileReference Create(Document targetDocument, Stream data, string name, string mediaType, string description, DateTimeOffset? modificationDate)
		{
			// Only the document, data and name are required. A null mediaType, description or
			// modificationDate is passed on to the native call as given.
			if (targetDocument is null)
            {
				throw new ArgumentNullException(nameof(targetDocument));
            }
			if (data is null)
            {
				throw new ArgumentNullException(nameof(data));
            }
			if (name is null)
            {
				throw new ArgumentNullException(nameof(name));
            }

			// Init must run before any native call made outside an existing object, because this
			// is the first call that reaches the library.
			NativeBase.Init();
			// The descriptor wraps the caller's stream, so that stream must stay usable for the
			// whole native call.
			var dataParam = new NativeStreamDescriptor(data);
			var res = PtxPdf_FileReference_CreateW(targetDocument.Handle, dataParam, name, mediaType, description, DateNative.FromManaged(modificationDate));	
			// A zero handle is the only failure signal the native create call gives.
			if (res == IntPtr.Zero)
			{
				NativeBase.ThrowLastError();
			}
			return CreateDynamicObject(res);
		}

		[DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr PtxPdf_FileReference_Copy(IntPtr targetDocument, IntPtr fileReference);

        /// <summary>
        /// Copy the file reference. The returned file reference is a copy of <paramref name="fileReference"/> in the target document.
        /// </summary>
        /// <param name="targetDocument">
        /// The document associated to the copied <see cref="FileReference"/> instance.
        /// </param>
        /// <param name="fileReference">
        /// The <see cref="FileReference"/> instance to copy.
        /// </param>
        /// <returns>
        /// The copied <see cref="FileReference"/> instance.
        /// </returns>
        public static FileReference Copy(Document targetDocument, FileReference fileReference)
        {
            if (targetDocument is null)
            {
                throw new ArgumentNullException(nameof(targetDocument));
            }
            if (fileReference is null)
            {
                throw new ArgumentNullException(nameof(fileReference));
            }

			// Both handles are passed to the native call, so the copy is tied to targetDocument,
			// which may differ from the document that owns fileReference.
			NativeBase.Init();
			var res = PtxPdf_FileReference_Copy(targetDocument.Handle, fileReference.Handle);
			if (res == IntPtr.Zero)
			{
				NativeBase.ThrowLastError();
			}
			return CreateDynamicObject(res);
        }
	}
}
