using TalvoDor.Internal;

namespace TalvoDor.Pdf2Image
{
	// BEGIN CODEGEN CODE (do not edit above this point)
	/// <summary>
	///	Pdf2Image TIFF (LZW) image options.
	/// </summary>
	public class TiffLzwImageOptions : ImageOptions
	{
		/// <summary>
		///	The type of background to use.
		/// </summary>
		/// <value>
		///	If set to <c>BackgroundType.White</c> the output image will have PDF content
		///	placed on a white image background. If set to <c>BackgroundType.None</c> then
		///	no background image is added and any content not covered by PDF page content
		///	will be transparent.
		///	<br /><br />Only some output file formats support transparency. If you
		///	select an output file format that cannot represent transparency then Pdf2Image
		///	will give an error when the <c>BackgroundType.None</c> is used. This
		///	applies to all output formats except PNG, GIF and SVG.
		///	<br /><br />If the content in the PDF file uses translucent colors or other
		///	translucent graphics, then it does not matter what value you set here and the
		///	output will always have a white background, since this is required to render the
		///	translucent content. If the PDF file uses opaque colors then the background
		///	will be transparent when <c>BackgroundType.None</c> is selected.
		/// 
		/// </value>
		public BackgroundType Background
		{
			get
			{
				BackgroundType e = TalvoDorPdf2Image_TiffLzwImageOptions_GetBackground(Handle);
				if (e == 0) NativeBase.ThrowLastError(true);
				return e;
			}
			set
			{
				if (!TalvoDorPdf2Image_TiffLzwImageOptions_SetBackground(Handle, value))
					NativeBase.ThrowLastError(false);
			}
		}

		/// <summary>
		///	Specifies the colorspace used for PDF rendering.
		/// </summary>
		/// <value>
		///	The supported output color spaces vary by the selected output format.
		/// </value>
		public ColorSpace? ColorSpace
		{
			get
			{
				ColorSpace e = (ColorSpace) 0;
				if (!TalvoDorPdf2Image_TiffLzwImageOptions_GetColorSpace(Handle, ref e))
				{
					NativeBase.ThrowLastError(true);
					return null;
				}
				return e;
			}
			set
			{
				if (!TalvoDorPdf2Image_TiffLzwImageOptions_SetColorSpace(Handle, NativeObject.NullableToArray(value)))
					NativeBase.ThrowLastError(false);
			}
		}

		///	Construct a new TiffLzwImageOptions object.
		public TiffLzwImageOptions() : this(NewHelper())
		{
		}
		private static System.IntPtr NewHelper()
		{
			System.IntPtr ret = TalvoDorPdf2Image_TiffLzwImageOptions_New();
			if (ret == System.IntPtr.Zero)
				NativeBase.ThrowLastError(false);
			return ret;
		}

		// BEGIN CODEGEN CODE
		static TiffLzwImageOptions()
		{
			TalvoDor.Internal.NativeBase.Init();
		}

		/// <summary>
		/// Internal constructor for native object handle association.
		/// </summary>
		internal TiffLzwImageOptions(System.IntPtr handle) : base(handle)
		{
		}

		[System.Runtime.InteropServices.DllImport("TalvoDorSdk", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		private static extern TalvoDor.Pdf2Image.BackgroundType TalvoDorPdf2Image_TiffLzwImageOptions_GetBackground(System.IntPtr handle);

		[System.Runtime.InteropServices.DllImport("TalvoDorSdk", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1) ]
		private static extern bool TalvoDorPdf2Image_TiffLzwImageOptions_SetBackground(System.IntPtr handle, TalvoDor.Pdf2Image.BackgroundType background);

		[System.Runtime.InteropServices.DllImport("TalvoDorSdk", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1) ]
		private static extern bool TalvoDorPdf2Image_TiffLzwImageOptions_GetColorSpace(System.IntPtr handle, ref TalvoDor.Pdf2Image.ColorSpace retNullable);

		[System.Runtime.InteropServices.DllImport("TalvoDorSdk", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1) ]
		private static extern bool TalvoDorPdf2Image_TiffLzwImageOptions_SetColorSpace(System.IntPtr handle, TalvoDor.Pdf2Image.ColorSpace[] colorSpace);

		[System.Runtime.InteropServices.DllImport("TalvoDorSdk", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		private static extern System.IntPtr TalvoDorPdf2Image_TiffLzwImageOptions_New();

		// BEGIN CODEGEN CODE
		internal static TalvoDor.Pdf2Image.TiffLzwImageOptions CreateDynamicObject(System.IntPtr handle)
		{
			return new TalvoDor.Pdf2Image.TiffLzwImageOptions(handle);
		}
		// END CODEGEN CODE
	}
	// END CODEGEN CODE (do not edit below this point)
}
