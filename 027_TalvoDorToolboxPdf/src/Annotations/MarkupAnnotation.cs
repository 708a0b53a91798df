/*
 * Wraps a native markup annotation handle and exposes its locked flag, its markup info and its
 * list of replies through P/Invoke calls into the native library. CreateDynamicObject asks the
 * native side for a type code and builds the matching wrapper class, so a handle obtained as a
 * generic markup annotation comes back as its concrete subclass. Each property getter calls the
 * native function on every access and turns a failure result into an exception through NativeBase.
 */
using System;
using System.Runtime.InteropServices;
using TalvoDor.Toolbox.Internal;
 
namespace TalvoDor.Toolbox.Pdf.Annotations
{
	///<summary><para>MarkupAnnotation is an abstract base class for annotations containing markup metadata with fields like
	///author, erdit date and modification date. MarkupAnnotation are used for both displaying and intercative editing of
	///annotations.
	///</para></summary>
	public partial class MarkupAnnotation : Annotation
	{
		[DllImport(NativeBase.NativeLibrary, CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode)]
		private static extern bool PtxPdfAnnots_MarkupAnnotation_GetLocked(IntPtr handle);

		[DllImport(NativeBase.NativeLibrary, CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode)]
		private static extern IntPtr PtxPdfAnnots_MarkupAnnotation_GetInfo(IntPtr handle);

		[DllImport(NativeBase.NativeLibrary, CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode)]
		private static extern IntPtr PtxPdfAnnots_MarkupAnnotation_GetReplies(IntPtr handle);


		[DllImport(NativeBase.NativeLibrary, CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode)]
		private static extern int PtxPdfAnnots_MarkupAnnotation_GetType(IntPtr handle);

		internal MarkupAnnotation(IntPtr handle) : base(handle)
		{
		}
		internal static MarkupAnnotation CreateDynamicObject(IntPtr handle)
		{
			// The native type code picks the wrapper class; for example, a handle reporting 8
			// becomes a LineAnnotation, and one reporting 0 stays a plain MarkupAnnotation.
			int type = PtxPdfAnnots_MarkupAnnotation_GetType(handle);
			switch(type)
			{
				case 0 : return new MarkupAnnotation(handle);
				case 1 : return new StickyNote(handle);
				case 2 : return new FileAttachment(handle);
				case 3 : return new Stamp(handle);
				case 4 : return new TextStamp(handle);
				case 5 : return new CustomStamp(handle);
				case 6 : return new FreeText(handle);
				case 7 : return new DrawingAnnotation(handle);
				case 8 : return new LineAnnotation(handle);
				case 9 : return new InkAnnotation(handle);
				case 10 : return new PolyLineAnnotation(handle);
				case 11 : return new PolygonAnnotation(handle);
				case 12 : return new RectangleAnnotation(handle);
				case 13 : return new EllipseAnnotation(handle);
				case 14 : return new TextMarkup(handle);
				case 15 : return new Highlight(handle);
				case 16 : return new Underline(handle);
				case 17 : return new StrikeThrough(handle);
				case 18 : return new Squiggly(handle);
				case 19 : return new TextInsert(handle);
			}
			// Any code outside 0 to 19 yields null rather than an exception, so callers get no
			// wrapper for an unrecognised annotation kind.
			return null;
		}

		#region Wrapper properties

		///<summary cref="PtxPdfAnnots_MarkupAnnotation_GetLocked(IntPtr)">
		///</summary>
		public bool Locked
		{
			get 
			{
				bool retVal = PtxPdfAnnots_MarkupAnnotation_GetLocked(Handle);
				// False is both a valid value and the failure signal, so ThrowLastError is called
				// with true to raise only when the native side recorded an error; otherwise false
				// is returned as the real value.
				if(!retVal)
					NativeBase.ThrowLastError(true);
				return retVal;
			}
		}
		///<summary cref="PtxPdfAnnots_MarkupAnnotation_GetInfo(IntPtr)">
		///</summary>
		public MarkupInfo Info
		{
			get 
			{
				IntPtr retVal = PtxPdfAnnots_MarkupAnnotation_GetInfo(Handle);
				// Unlike Locked, a zero handle is passed to ThrowLastError without the conditional
				// flag, because a markup annotation is expected to have info.
				if(retVal == IntPtr.Zero)
					NativeBase.ThrowLastError();
				return MarkupInfo.CreateDynamicObject(retVal);
			}
		}
		///<summary cref="PtxPdfAnnots_MarkupAnnotation_GetReplies(IntPtr)">
		///</summary>
		public MarkupInfoList Replies
		{
			get 
			{
				// Each access builds a new MarkupInfoList wrapper around the returned native
				// handle.
				IntPtr retVal = PtxPdfAnnots_MarkupAnnotation_GetReplies(Handle);
				if(retVal == IntPtr.Zero)
					NativeBase.ThrowLastError();
				return MarkupInfoList.CreateDynamicObject(retVal);
			}
		}

		#endregion
	}
}
