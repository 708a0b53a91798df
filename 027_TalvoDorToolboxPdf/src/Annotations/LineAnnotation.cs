using System;
using System.Runtime.InteropServices;
using TalvoDor.Toolbox.Internal;
 
namespace TalvoDor.Toolbox.Pdf.Annotations
{
	///<summary><para>LineAnnotation draws a straight line on the page.
	///</para></summary>
	public partial class LineAnnotation : DrawingAnnotation
	{
		[DllImport(NativeBase.NativeLibrary, CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode)]
		private static extern bool PtxPdfAnnots_LineAnnotation_GetStart(IntPtr handle, ref Geometry.Real.Point start);

		[DllImport(NativeBase.NativeLibrary, CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode)]
		private static extern bool PtxPdfAnnots_LineAnnotation_GetEnd(IntPtr handle, ref Geometry.Real.Point end);

		[DllImport(NativeBase.NativeLibrary, CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode)]
		private static extern LineEnding PtxPdfAnnots_LineAnnotation_GetStartStyle(IntPtr handle);

		[DllImport(NativeBase.NativeLibrary, CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode)]
		private static extern LineEnding PtxPdfAnnots_LineAnnotation_GetEndStyle(IntPtr handle);

		[DllImport(NativeBase.NativeLibrary, CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode)]
		private static extern IntPtr PtxPdfAnnots_LineAnnotation_GetLineEndingFill(IntPtr handle);

		[DllImport(NativeBase.NativeLibrary, CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode)]
		private static extern IntPtr PtxPdfAnnots_LineAnnotation_Create(IntPtr targetDocument, in Geometry.Real.Point start, in Geometry.Real.Point end, IntPtr stroke);

		internal LineAnnotation(IntPtr handle) : base(handle)
		{
		}

		/// <summary>
		/// This method is called by the inherited members from NativeObject to return a strongly typed wrapper object. A derived class can hide this method with a new one to change behaviour.
		/// </summary>
		/// <param name="handle">Handle of the native object.</param>
		/// <returns>A wrapper object that can be used immediately. The object is also registered in the NativeBase for later use.</returns>
		internal static new LineAnnotation CreateDynamicObject(IntPtr handle)
		{
			return new LineAnnotation(handle);
		}


		#region Wrapper properties


		///<summary cref="PtxPdfAnnots_LineAnnotation_GetStart(IntPtr,ref Geometry.Real.Point)">
		///</summary>
		public Geometry.Real.Point Start
		{
			get 
			{
				// The point is passed by reference and filled in by the engine; a false return
				// means the read failed.
				Geometry.Real.Point retVal = new Geometry.Real.Point();
				if(!PtxPdfAnnots_LineAnnotation_GetStart(Handle, ref retVal))
					NativeBase.ThrowLastError();
				return retVal;
			}
		}
		///<summary cref="PtxPdfAnnots_LineAnnotation_GetEnd(IntPtr,ref Geometry.Real.Point)">
		///</summary>
		public Geometry.Real.Point End
		{
			get 
			{
				Geometry.Real.Point retVal = new Geometry.Real.Point();
				if(!PtxPdfAnnots_LineAnnotation_GetEnd(Handle, ref retVal))
					NativeBase.ThrowLastError();
				return retVal;
			}
		}
		///<summary cref="PtxPdfAnnots_LineAnnotation_GetStartStyle(IntPtr)">
		///</summary>
		public LineEnding StartStyle
		{
			get 
			{
				LineEnding retVal = PtxPdfAnnots_LineAnnotation_GetStartStyle(Handle);
				// None doubles as the failure value, so ThrowLastError(true) is called, which,
				// going by its flag, is expected to throw only when an error was actually recorded
				// and otherwise let a genuine None through.
				if(retVal == LineEnding.None)
					NativeBase.ThrowLastError(true);
				return retVal;
			}
		}

		///<summary cref="PtxPdfAnnots_LineAnnotation_GetEndStyle(IntPtr)">
		///</summary>
		public LineEnding EndStyle
		{
			get 
			{
				LineEnding retVal = PtxPdfAnnots_LineAnnotation_GetEndStyle(Handle);
				// Same rule as StartStyle: None may be a real value or a failure signal.
				if(retVal == LineEnding.None)
					NativeBase.ThrowLastError(true);
				return retVal;
			}
		}

		///<summary cref="PtxPdfAnnots_LineAnnotation_GetLineEndingFill(IntPtr)">
		///</summary>
		public Toolbox.Pdf.Content.Paint LineEndingFill
		{
			get 
			{
				// A zero handle is treated as an error only when one was recorded; otherwise the
				// fill is absent and null is returned.
				IntPtr retVal = PtxPdfAnnots_LineAnnotation_GetLineEndingFill(Handle);
				if(retVal == IntPtr.Zero)
					NativeBase.ThrowLastError(true);
				return (retVal != IntPtr.Zero) ? Toolbox.Pdf.Content.Paint.CreateDynamicObject(retVal) : null;
			}
		}
		#endregion

		#region Create method

		///<summary><para>Creates a LineAnnotation.
		///</para></summary>
		///<param name="targetDocument"><para>The document associated with the path.
		///</para></param>
		///<param name="start"><para>The starting point of this line annotation.
		///</para></param>
		///<param name="end"><para>The end point of this line annotation.
		///</para></param>
		///<param name="stroke"><para>How to stroke this line annotation.
		///</para></param>
		///<returns><para>Returns a new Line annotation.
		///</para></returns>
		public static LineAnnotation Create(Document targetDocument, Geometry.Real.Point start, Geometry.Real.Point end, Toolbox.Pdf.Content.Stroke stroke)
		{
			// Start and end are value types and need no null check; only the reference arguments
			// are checked.
			if(targetDocument == null)
				throw new ArgumentNullException("targetDocument");
			if(stroke == null)
				throw new ArgumentNullException("stroke");

			NativeBase.Init();
			// The points are passed with in, so the engine reads them by reference without the
			// wrapper copying them back.
			IntPtr retVal = PtxPdfAnnots_LineAnnotation_Create(targetDocument.Handle, in start, in end, stroke.Handle);
			// With the flag set, ThrowLastError may return without throwing, so a zero handle can
			// fall through to the next line.
			if(retVal == IntPtr.Zero)
				NativeBase.ThrowLastError(true);
			// When no exception was raised, a zero handle yields null instead of a wrapper around
			// an invalid handle.
			return (retVal != IntPtr.Zero) ? CreateDynamicObject(retVal) : null;
		}
		#endregion
	}
}
