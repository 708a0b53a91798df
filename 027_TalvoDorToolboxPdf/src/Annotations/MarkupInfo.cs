/*
 * Reads and writes the metadata of a markup annotation by calling into the native library with the
 * wrapper's handle: creation and modification dates, a locked flag, and author, subject and
 * content text. Dates cross the boundary through a DateNative object, which the native getter
 * fills in and which FromManaged builds for setters, with null standing for an absent date. Text
 * getters use two calls: the first asks for the required size, and the second fetches the text
 * into a buffer of that size. Every setter throws through NativeBase when the native call reports
 * false.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using TalvoDor.Toolbox.Internal;
using DateNative = TalvoDor.Internal.DateNative;
 
namespace TalvoDor.Toolbox.Pdf.Annotations
{
	public partial class MarkupInfo : NativeObject
	{
		[DllImport(NativeBase.NativeLibrary, CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode)]
		private static extern bool PtxPdfAnnots_MarkupInfo_GetCreationDate(IntPtr handle, DateNative creationDate);


		[DllImport(NativeBase.NativeLibrary, CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode)]
		private static extern bool PtxPdfAnnots_MarkupInfo_SetCreationDate(IntPtr handle, DateNative creationDate);


		[DllImport(NativeBase.NativeLibrary, CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode)]
		private static extern bool PtxPdfAnnots_MarkupInfo_GetModificationDate(IntPtr handle, DateNative modificationDate);


		[DllImport(NativeBase.NativeLibrary, CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode)]
		private static extern bool PtxPdfAnnots_MarkupInfo_SetModificationDate(IntPtr handle, DateNative modificationDate);


		[DllImport(NativeBase.NativeLibrary, CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode)]
		private static extern bool PtxPdfAnnots_MarkupInfo_GetLocked(IntPtr handle);


		[DllImport(NativeBase.NativeLibrary, CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode)]
		private static extern bool PtxPdfAnnots_MarkupInfo_SetLocked(IntPtr handle, bool locked);


		[DllImport(NativeBase.NativeLibrary, CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode)]
		private static extern UIntPtr PtxPdfAnnots_MarkupInfo_GetAuthorW(IntPtr handle, StringBuilder authorBuffer, UIntPtr authorSize);


		[DllImport(NativeBase.NativeLibrary, CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode)]
		private static extern bool PtxPdfAnnots_MarkupInfo_SetAuthorW(IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)] string author);


		[DllImport(NativeBase.NativeLibrary, CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode)]
		private static extern UIntPtr PtxPdfAnnots_MarkupInfo_GetSubjectW(IntPtr handle, StringBuilder subjectBuffer, UIntPtr subjectSize);


		[DllImport(NativeBase.NativeLibrary, CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode)]
		private static extern bool PtxPdfAnnots_MarkupInfo_SetSubjectW(IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)] string subject);


		[DllImport(NativeBase.NativeLibrary, CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode)]
		private static extern UIntPtr PtxPdfAnnots_MarkupInfo_GetContentW(IntPtr handle, StringBuilder contentBuffer, UIntPtr contentSize);


		[DllImport(NativeBase.NativeLibrary, CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode)]
		private static extern bool PtxPdfAnnots_MarkupInfo_SetContentW(IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)] string content);



		internal MarkupInfo(IntPtr handle) : base(handle)
		{
		}

		/// <summary>
		/// This method is called by the inherited members from NativeObject to return a strongly typed wrapper object. A derived class can hide this method with a new one to change behaviour.
		/// </summary>
		/// <param name="handle">Handle of the native object.</param>
		/// <returns>A wrapper object that can be used immediately. The object is also registered in the NativeBase for later use.</returns>
		internal static new MarkupInfo CreateDynamicObject(IntPtr handle)
		{
			return new MarkupInfo(handle);
		}


		#region Wrapper properties


		///<summary cref="PtxPdfAnnots_MarkupInfo_GetCreationDate(IntPtr,DateNative)">
		///</summary>
		public DateTimeOffset? CreationDate
		{
			get 
			{
				// A fresh DateNative is handed to the native call to be filled in, and it is
				// converted to DateTimeOffset only when the call succeeds.
				DateNative arg_creationDate = new DateNative();
				bool retVal = PtxPdfAnnots_MarkupInfo_GetCreationDate(Handle, arg_creationDate);
				// A false result with no recorded error means the date is absent, so
				// ThrowLastError(true) does not raise and the getter goes on to return null.
				if(!retVal)
					NativeBase.ThrowLastError(true);
				// The conditional discards the DateNative on failure, so the null-conditional
				// operator yields a null DateTimeOffset? instead of converting data that was never
				// filled.
				return ((retVal ? arg_creationDate : null)?.ToManaged());
			}
			set 
			{
				// Null may be assigned; it goes through DateNative.FromManaged like any other
				// value before reaching the native setter.
				if(!PtxPdfAnnots_MarkupInfo_SetCreationDate(Handle, DateNative.FromManaged(value)))
					NativeBase.ThrowLastError();
			}
		}
		///<summary cref="PtxPdfAnnots_MarkupInfo_GetModificationDate(IntPtr,DateNative)">
		///</summary>
		public DateTimeOffset? ModificationDate
		{
			get 
			{
				DateNative arg_modificationDate = new DateNative();
				// The modification date follows the same fill-then-convert scheme as CreationDate,
				// with null returned when the date is absent.
				bool retVal = PtxPdfAnnots_MarkupInfo_GetModificationDate(Handle, arg_modificationDate);
				if(!retVal)
					NativeBase.ThrowLastError(true);
				return ((retVal ? arg_modificationDate : null)?.ToManaged());
			}
			set 
			{
				if(!PtxPdfAnnots_MarkupInfo_SetModificationDate(Handle, DateNative.FromManaged(value)))
					NativeBase.ThrowLastError();
			}
		}
		///<summary cref="PtxPdfAnnots_MarkupInfo_GetLocked(IntPtr)">
		///</summary>
		public bool Locked
		{
			get 
			{
				bool retVal = PtxPdfAnnots_MarkupInfo_GetLocked(Handle);
				// As with MarkupAnnotation.Locked, false is a legitimate answer, so an exception
				// is raised only when the native side recorded an error.
				if(!retVal)
					NativeBase.ThrowLastError(true);
				return retVal;
			}
			set 
			{
				if(!PtxPdfAnnots_MarkupInfo_SetLocked(Handle, value))
					NativeBase.ThrowLastError();
			}
		}
		///<summary cref="PtxPdfAnnots_MarkupInfo_GetAuthorW(IntPtr,StringBuilder,UIntPtr)">
		///</summary>
		public string Author
		{
			get 
			{
				// The first call passes no buffer and a zero size, only to learn how large a
				// buffer the author text needs.
				UIntPtr authorSize = PtxPdfAnnots_MarkupInfo_GetAuthorW(Handle, null, UIntPtr.Zero);
				// A zero size means either a failure or no author; when no error was recorded, the
				// getter returns null instead of an empty string.
				if(authorSize == UIntPtr.Zero)
				{
					NativeBase.ThrowLastError(true);
					return default(string);
				}
				// The capacity comes from the size reported by the first call; for example, a
				// reported size of 6 gives a StringBuilder with capacity 6, which the second call
				// then fills.
				StringBuilder returnStringBuilder = new StringBuilder((int)authorSize.ToUInt32());
				// The second call passes the buffer together with the same size, so the native
				// side knows how much room it has.
				PtxPdfAnnots_MarkupInfo_GetAuthorW(Handle, returnStringBuilder, authorSize);
				return returnStringBuilder.ToString();

			}
			set 
			{
				// The value is marshalled as a null-terminated UTF-16 string because of the LPWStr
				// attribute on the import.
				if(!PtxPdfAnnots_MarkupInfo_SetAuthorW(Handle, value))
					NativeBase.ThrowLastError();
			}
		}
		///<summary cref="PtxPdfAnnots_MarkupInfo_GetSubjectW(IntPtr,StringBuilder,UIntPtr)">
		///</summary>
		public string Subject
		{
			get 
			{
				// The subject uses the same size-then-fetch sequence as Author, returning null for
				// a zero size when no error was recorded.
				UIntPtr subjectSize = PtxPdfAnnots_MarkupInfo_GetSubjectW(Handle, null, UIntPtr.Zero);
				if(subjectSize == UIntPtr.Zero)
				{
					NativeBase.ThrowLastError(true);
					return default(string);
				}
				StringBuilder returnStringBuilder = new StringBuilder((int)subjectSize.ToUInt32());
				PtxPdfAnnots_MarkupInfo_GetSubjectW(Handle, returnStringBuilder, subjectSize);
				return returnStringBuilder.ToString();

			}
			set 
			{
				if(!PtxPdfAnnots_MarkupInfo_SetSubjectW(Handle, value))
					NativeBase.ThrowLastError();
			}
		}
		///<summary cref="PtxPdfAnnots_MarkupInfo_GetContentW(IntPtr,StringBuilder,UIntPtr)">
		///</summary>
		public string Content
		{
			get 
			{
				// The content uses the same size-then-fetch sequence as Author, returning null for
				// a zero size when no error was recorded.
				UIntPtr contentSize = PtxPdfAnnots_MarkupInfo_GetContentW(Handle, null, UIntPtr.Zero);
				if(contentSize == UIntPtr.Zero)
				{
					NativeBase.ThrowLastError(true);
					return default(string);
				}
				StringBuilder returnStringBuilder = new StringBuilder((int)contentSize.ToUInt32());
				PtxPdfAnnots_MarkupInfo_GetContentW(Handle, returnStringBuilder, contentSize);
				return returnStringBuilder.ToString();

			}
			set 
			{
				if(!PtxPdfAnnots_MarkupInfo_SetContentW(Handle, value))
					NativeBase.ThrowLastError();
			}
		}


		#endregion

	}
}
