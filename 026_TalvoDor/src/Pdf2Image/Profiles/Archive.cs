using TalvoDor.Internal;

namespace TalvoDor.Pdf2Image.Profiles
{
	// BEGIN CODEGEN CODE (do not edit above this point)
	/// <summary>
	///	This profile is intended for archiving PDF files.
	/// </summary>
	public class Archive : Profile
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
				System.IntPtr ret = TalvoDorPdf2ImageProfiles_Archive_GetImageOptions(Handle);
				if (ret == System.IntPtr.Zero) NativeBase.ThrowLastError(false);
				return ImageOptions.CreateDynamicObject(ret);
			}
			set
			{
				if (value == null) throw new System.ArgumentNullException("value");
				if (!TalvoDorPdf2ImageProfiles_Archive_SetImageOptions(Handle, value.Handle)) NativeBase.ThrowLastError(false);
			}
		}

		/// <summary>
		///	Used to specify image resolution and can also be used to crop part of the
		///	page into the output image.
		/// </summary>
		/// <remarks>
		///	The value is an instance of <see cref="RenderPageAtResolution" />.
		/// </remarks>
		public RenderPageAtResolution ImageSectionMapping
		{
			get
			{
				System.IntPtr ret = TalvoDorPdf2ImageProfiles_Archive_GetImageSectionMapping(Handle);
				if (ret == System.IntPtr.Zero) NativeBase.ThrowLastError(false);
				return RenderPageAtResolution.CreateDynamicObject(ret);
			}
		}

		///	Construct a new Archive object.
		public Archive() : this(NewHelper())
		{
		}
		private static System.IntPtr NewHelper()
		{
			System.IntPtr ret = TalvoDorPdf2ImageProfiles_Archive_New();
			if (ret == System.IntPtr.Zero)
				NativeBase.ThrowLastError(false);
			return ret;
		}

		// BEGIN CODEGEN CODE
		static Archive()
		{
			TalvoDor.Internal.NativeBase.Init();
		}

		/// <summary>
		/// Internal constructor for native object handle association.
		/// </summary>
		internal Archive(System.IntPtr handle) : base(handle)
		{
		}

		[System.Runtime.InteropServices.DllImport("TalvoDorSdk", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		private static extern System.IntPtr TalvoDorPdf2ImageProfiles_Archive_GetImageOptions(System.IntPtr handle);

		[System.Runtime.InteropServices.DllImport("TalvoDorSdk", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1) ]
		private static extern bool TalvoDorPdf2ImageProfiles_Archive_SetImageOptions(System.IntPtr handle, System.IntPtr imageOptions);

		[System.Runtime.InteropServices.DllImport("TalvoDorSdk", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		private static extern System.IntPtr TalvoDorPdf2ImageProfiles_Archive_GetImageSectionMapping(System.IntPtr handle);

		[System.Runtime.InteropServices.DllImport("TalvoDorSdk", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		private static extern System.IntPtr TalvoDorPdf2ImageProfiles_Archive_New();

		// BEGIN CODEGEN CODE
		internal static TalvoDor.Pdf2Image.Profiles.Archive CreateDynamicObject(System.IntPtr handle)
		{
			return new TalvoDor.Pdf2Image.Profiles.Archive(handle);
		}
		// END CODEGEN CODE
	}
	// END CODEGEN CODE (do not edit below this point)
}
