using TalvoDor.Internal;

namespace TalvoDor.Pdf2Image.Profiles
{
	// BEGIN CODEGEN CODE (do not edit above this point)
	/// <summary>
	///	Pdf2Image Profile.
	/// </summary>
	public abstract class Profile : TalvoDor.Internal.NativeObject
	{
		/// <summary>
		///	Specifies how much content to render into the image.
		/// </summary>
		public ContentOptions ContentOptions
		{
			get
			{
				System.IntPtr ret = TalvoDorPdf2ImageProfiles_Profile_GetContentOptions(Handle);
				if (ret == System.IntPtr.Zero) NativeBase.ThrowLastError(false);
				return ContentOptions.CreateDynamicObject(ret);
			}
		}

		/// <summary>
		/// Internal constructor for native object handle association.
		/// </summary>
		internal Profile(System.IntPtr handle) : base(handle)
		{
		}

		[System.Runtime.InteropServices.DllImport("TalvoDorSdk", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		private static extern System.IntPtr TalvoDorPdf2ImageProfiles_Profile_GetContentOptions(System.IntPtr handle);

		[System.Runtime.InteropServices.DllImport("TalvoDorSdk", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		private static extern int TalvoDorPdf2ImageProfiles_Profile_GetType(System.IntPtr handle);

		// BEGIN CODEGEN CODE
		internal static TalvoDor.Pdf2Image.Profiles.Profile CreateDynamicObject(System.IntPtr handle)
		{
			switch (TalvoDorPdf2ImageProfiles_Profile_GetType(handle))
			{
				case 1:
					return new TalvoDor.Pdf2Image.Profiles.Fax(handle);
				case 2:
					return new TalvoDor.Pdf2Image.Profiles.Archive(handle);
				case 3:
					return new TalvoDor.Pdf2Image.Profiles.Viewing(handle);
				default:
					return null;
			}
		}
		// END CODEGEN CODE
	}
	// END CODEGEN CODE (do not edit below this point)
}
