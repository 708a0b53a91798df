using TalvoDor.Internal;

namespace TalvoDor.Pdf2Image.Profiles
{
	// BEGIN CODEGEN CODE (do not edit above this point)
	/// <summary>
	///	Pdf2Image Viewing Profile.
	/// </summary>
	public class Viewing : Profile
	{
		/// <summary>
		///	To specify options of the produced image files.
		/// </summary>
		/// <remarks>
		/// An instance of a class derived from <see cref="ImageOptions" />. The actual
		/// type depends on the output type and can be for example a 
		/// <see cref="JpegImageOptions" />.
		/// </remarks>
		public ImageOptions ImageOptions
		{
			get
			{
				System.IntPtr ret = TalvoDorPdf2ImageProfiles_Viewing_GetImageOptions(Handle);
				if (ret == System.IntPtr.Zero) NativeBase.ThrowLastError(false);
				return ImageOptions.CreateDynamicObject(ret);
			}
			set
			{
				if (value == null) throw new System.ArgumentNullException("value");
				if (!TalvoDorPdf2ImageProfiles_Viewing_SetImageOptions(Handle, value.Handle)) NativeBase.ThrowLastError(false);
			}
		}

		/// <summary>
		///	Used to specify image resolution and can also be used to crop part of the
		///	page into the output image.
		/// </summary>
		/// <remarks>
		///	The value must be an instance of <see cref="RenderPageAtRasterSize" />, <see
		///	cref="RenderPageAtResolution" /> or <see cref="RenderPageAtResolutions" />.
		/// </remarks>
		public ImageSectionMapping ImageSectionMapping
		{
			get
			{
				System.IntPtr ret = TalvoDorPdf2ImageProfiles_Viewing_GetImageSectionMapping(Handle);
				if (ret == System.IntPtr.Zero) NativeBase.ThrowLastError(false);
				return ImageSectionMapping.CreateDynamicObject(ret);
			}
			set
			{
				if (value == null) throw new System.ArgumentNullException("value");
				if (!TalvoDorPdf2ImageProfiles_Viewing_SetImageSectionMapping(Handle, value.Handle)) NativeBase.ThrowLastError(false);
			}
		}

		///	Construct a new Viewing object.
		public Viewing() : this(NewHelper())
		{
		}
		private static System.IntPtr NewHelper()
		{
			System.IntPtr ret = TalvoDorPdf2ImageProfiles_Viewing_New();
			if (ret == System.IntPtr.Zero)
				NativeBase.ThrowLastError(false);
			return ret;
		}

		// BEGIN CODEGEN CODE
		static Viewing()
		{
			TalvoDor.Internal.NativeBase.Init();
		}

		/// <summary>
		/// Internal constructor for native object handle association.
		/// </summary>
		internal Viewing(System.IntPtr handle) : base(handle)
		{
		}

		[System.Runtime.InteropServices.DllImport("TalvoDorSdk", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		private static extern System.IntPtr TalvoDorPdf2ImageProfiles_Viewing_GetImageOptions(System.IntPtr handle);

		[System.Runtime.InteropServices.DllImport("TalvoDorSdk", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1) ]
		private static extern bool TalvoDorPdf2ImageProfiles_Viewing_SetImageOptions(System.IntPtr handle, System.IntPtr imageOptions);

		[System.Runtime.InteropServices.DllImport("TalvoDorSdk", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		private static extern System.IntPtr TalvoDorPdf2ImageProfiles_Viewing_GetImageSectionMapping(System.IntPtr handle);

		[System.Runtime.InteropServices.DllImport("TalvoDorSdk", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1) ]
		private static extern bool TalvoDorPdf2ImageProfiles_Viewing_SetImageSectionMapping(System.IntPtr handle, System.IntPtr imageSectionMapping);

		[System.Runtime.InteropServices.DllImport("TalvoDorSdk", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		private static extern System.IntPtr TalvoDorPdf2ImageProfiles_Viewing_New();

		// BEGIN CODEGEN CODE
		internal static TalvoDor.Pdf2Image.Profiles.Viewing CreateDynamicObject(System.IntPtr handle)
		{
			return new TalvoDor.Pdf2Image.Profiles.Viewing(handle);
		}
		// END CODEGEN CODE
	}
	// END CODEGEN CODE (do not edit below this point)
}
