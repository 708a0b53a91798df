using System;
using System.Runtime.InteropServices;
using TalvoDor.Toolbox.Internal;
 
namespace TalvoDor.Toolbox.Pdf.Annotations
{
	///<summary><para>PolygonAnnotation draws a closed polygon on the page.
	///</para></summary>
	public partial class PolygonAnnotation : DrawingAnnotation
	{
		[DllImport(NativeBase.NativeLibrary, CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode)]
		private static extern IntPtr PtxPdfAnnots_PolygonAnnotation_GetFill(IntPtr handle);

		[DllImport(NativeBase.NativeLibrary, CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode)]
		private static extern IntPtr PtxPdfAnnots_PolygonAnnotation_Create(IntPtr targetDocument, IntPtr path, IntPtr stroke, IntPtr fill);

		internal PolygonAnnotation(IntPtr handle) : base(handle)
		{
		}

		/// <summary>
		/// This method is called by the inherited members from NativeObject to return a strongly typed wrapper object. A derived class can hide this method with a new one to change behaviour.
		/// </summary>
		/// <param name="handle">Handle of the native object.</param>
		/// <returns>A wrapper object that can be used immediately. The object is also registered in the NativeBase for later use.</returns>
		internal static new PolygonAnnotation CreateDynamicObject(IntPtr handle)
		{
			return new PolygonAnnotation(handle);
		}


		#region Wrapper properties


		///<summary cref="PtxPdfAnnots_PolygonAnnotation_GetFill(IntPtr)">
		///</summary>
		public Toolbox.Pdf.Content.Paint Fill
		{
			get 
			{
				// A zero handle is treated as an error only when one was recorded; otherwise the
				// annotation has no fill and null is returned.
				IntPtr retVal = PtxPdfAnnots_PolygonAnnotation_GetFill(Handle);
				if(retVal == IntPtr.Zero)
				{
					NativeBase.ThrowLastError(true);
					return null;
				}
				return Toolbox.Pdf.Content.Paint.CreateDynamicObject(retVal);
			}
		}
		#endregion

		#region Create method

		///<summary><para>Creates a PolygonAnnotation.
		///</para></summary>
		///<param name="targetDocument"><para>The document associated with the path.
		///</para></param>
		///<param name="path"><para>The annotation path.
		///</para></param>
		///<param name="stroke"><para>How to stroke this annotation.
		///</para></param>
		///<param name="fill"><para>How to fill this annotation.
		///</para></param>
		///<returns><para>Returns Polygon annotation.
		///</para></returns>
		public static PolygonAnnotation Create(Document targetDocument, Toolbox.Pdf.Content.Path path, Toolbox.Pdf.Content.Stroke stroke, Toolbox.Pdf.Content.Paint fill)
		{
			if(targetDocument == null)
				throw new ArgumentNullException("targetDocument");
			// Stroke and fill may be null and are passed to the engine as zero handles; only the
			// document and path are required.
			if(path == null)
				throw new ArgumentNullException("path");

			// Init runs before the native call because this static factory may be the first entry
			// into the engine.
			NativeBase.Init();
			IntPtr retVal = PtxPdfAnnots_PolygonAnnotation_Create(targetDocument.Handle, path.Handle, (stroke != null ? stroke.Handle : IntPtr.Zero), (fill != null ? fill.Handle : IntPtr.Zero));
			if(retVal == IntPtr.Zero)
				NativeBase.ThrowLastError();
			return CreateDynamicObject(retVal);
		}
		#endregion
	}
}
