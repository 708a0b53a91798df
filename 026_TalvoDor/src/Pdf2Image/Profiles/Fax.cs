using TalvoDor.Internal;

namespace TalvoDor.Pdf2Image.Profiles
{
	// BEGIN CODEGEN CODE (do not edit above this point)
	/// <summary>
	///	This profile is intended for rendering faxes and produces black and white TIFF images.
	/// </summary>
	public class Fax : Profile
	{
		/// <summary>
		/// To specify options of the produced image files.
		/// </summary>
		/// <remarks>
		/// An instance of <see cref="FaxImageOptions" />.
		/// </remarks>
		public FaxImageOptions ImageOptions
		{
			get
			{
				System.IntPtr ret = TalvoDorPdf2ImageProfiles_Fax_GetImageOptions(Handle);
				if (ret == System.IntPtr.Zero) NativeBase.ThrowLastError(false);
				return FaxImageOptions.CreateDynamicObject(ret);
			}
		}

		/// <summary>
		///	Used to specify image resolution and can also be used to crop part of the page into the output image.
		/// </summary>
		/// <remarks>
		///	The value must be an instance of <see cref="RenderPageAsFax" />. Use
		///	<see cref="RenderPageAsFax.Standard" /> and <see
		///	cref="RenderPageAsFax.Detailed" /> to produce images in fax resolution.
		/// </remarks>
		public RenderPageAsFax ImageSectionMapping
		{
			get
			{
				System.IntPtr ret = TalvoDorPdf2ImageProfiles_Fax_GetImageSectionMapping(Handle);
				if (ret == System.IntPtr.Zero) NativeBase.ThrowLastError(false);
				return RenderPageAsFax.CreateDynamicObject(ret);
			}
		}

		///	Construct a new Fax object.
		public Fax() : this(NewHelper())
		{
		}
		private static System.IntPtr NewHelper()
		{
			System.IntPtr ret = TalvoDorPdf2ImageProfiles_Fax_New();
			if (ret == System.IntPtr.Zero)
				NativeBase.ThrowLastError(false);
			return ret;
		}

		// BEGIN CODEGEN CODE
		static Fax()
		{
			TalvoDor.Internal.NativeBase.Init();
		}

		/// <summary>
		/// Internal constructor for native object handle association.
		/// </summary>
		internal Fax(System.IntPtr handle) : base(handle)
		{
		}

		[System.Runtime.InteropServices.DllImport("TalvoDorSdk", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		private static extern System.IntPtr TalvoDorPdf2ImageProfiles_Fax_GetImageOptions(System.IntPtr handle);

		[System.Runtime.InteropServices.DllImport("TalvoDorSdk", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		private static extern System.IntPtr TalvoDorPdf2ImageProfiles_Fax_GetImageSectionMapping(System.IntPtr handle);

		[System.Runtime.InteropServices.DllImport("TalvoDorSdk", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		private static extern System.IntPtr TalvoDorPdf2ImageProfiles_Fax_New();

		// BEGIN CODEGEN CODE
		internal static TalvoDor.Pdf2Image.Profiles.Fax CreateDynamicObject(System.IntPtr handle)
		{
			return new TalvoDor.Pdf2Image.Profiles.Fax(handle);
		}
		// END CODEGEN CODE
	}
	// END CODEGEN CODE (do not edit below this point)
}
