using System;
using System.Runtime.InteropServices;
using TalvoDor.Toolbox.Internal;
 
namespace TalvoDor.Toolbox.Pdf.Annotations
{
	///<summary><para>InkAnnotation to store an arbitrary number of complex curves drawn using a FreeForm tool.
	///</para></summary>
	public partial class InkAnnotation : DrawingAnnotation
	{
		[DllImport(NativeBase.NativeLibrary, CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode)]
		private static extern IntPtr PtxPdfAnnots_InkAnnotation_Create(IntPtr targetDocument, IntPtr path, IntPtr stroke);

		internal InkAnnotation(IntPtr handle) : base(handle)
		{
		}

		/// <summary>
		/// This method is called by the inherited members from NativeObject to return a strongly typed wrapper object. A derived class can hide this method with a new one to change behaviour.
		/// </summary>
		/// <param name="handle">Handle of the native object.</param>
		/// <returns>A wrapper object that can be used immediately. The object is also registered in the NativeBase for later use.</returns>
		internal static new InkAnnotation CreateDynamicObject(IntPtr handle)
		{
			// The handle is wrapped as an InkAnnotation without asking the engine for a subtype.
			return new InkAnnotation(handle);
		}

		///<summary><para>Creates a new Ink annotation.
		///</para></summary>
		///<param name="targetDocument"><para>The document associated with the path.
		///</para></param>
		///<param name="path"><para>The Ink annotation's path.
		///</para></param>
		///<param name="stroke"><para>The Ink annotation's line style.
		///</para></param>
		///<returns><para>Returns a new Ink annotation.
		///</para></returns>
		public static InkAnnotation Create(Document targetDocument, Toolbox.Pdf.Content.Path path, Toolbox.Pdf.Content.Stroke stroke)
		{
			// Arguments are checked here because the native call takes only raw handles and would
			// receive zero for a missing object.
			if(targetDocument == null)
				throw new ArgumentNullException("targetDocument");
			if(path == null)
				throw new ArgumentNullException("path");
			if(stroke == null)
				throw new ArgumentNullException("stroke");

			// The native library is initialised before the first native call, since Create is
			// static and may run before any other wrapper has touched the engine.
			NativeBase.Init();
			IntPtr retVal = PtxPdfAnnots_InkAnnotation_Create(targetDocument.Handle, path.Handle, stroke.Handle);
			// A zero handle signals failure in the engine; ThrowLastError turns the engine's last
			// error into an exception.
			if(retVal == IntPtr.Zero)
				NativeBase.ThrowLastError();
			return CreateDynamicObject(retVal);
		}
	}
}
