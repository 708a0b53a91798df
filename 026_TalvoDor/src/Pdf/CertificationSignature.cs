using TalvoDor.Internal;

namespace TalvoDor.Pdf
{
	// BEGIN CODEGEN CODE (do not edit above this point)
	/// <summary>
	///	PDF Certification signature.
	/// </summary>
	/// <remarks>
	///	A PDF certification signature is a special type of PDF 
	///	signature. Unlike an approval signature, this is the the certifying digital 
	///	signature for the document. The certifying signature is new and is a part 
	///	of the 2008 revision of the PDF Signature specifications. It is placed
	///	to prevent unauthorized modification of the document and can also set document 
	///	access permissions. A certification signature will also invalidate later 
	///	approval signatures if there changes are made in the signed area.
	///	<br /><br /> PDF certification signature reference:
	///	http://www.pdfa.org/2011/08/pdf-reference-1-7/#G8.1947719
	/// </remarks>
	public class CertificationSignature : Signature
	{
		/// <summary>
		/// The document access permissions that was specified when signing signed the 
		/// document.
		/// </summary>
		/// <remarks>
		/// Permissions are set by selecting the MDP (Modification Detection and 
		/// Prevention) permission level when signing. If the document was signed 
		/// without any MDP permission level specified, then no documents access permissions are 
		/// applied.
		/// </remarks>
		public MdpPermissions Permissions
		{
			get
			{
				MdpPermissions e = TalvoDorPdf_CertificationSignature_GetPermissions(Handle);
				if (e == 0) NativeBase.ThrowLastError(true);
				return e;
			}
		}

		// BEGIN CODEGEN CODE
		/// <summary>
		/// Internal constructor for native object handle association.
		/// </summary>
		internal CertificationSignature(System.IntPtr handle) : base(handle)
		{
		}

		[System.Runtime.InteropServices.DllImport("TalvoDorSdk", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		private static extern TalvoDor.Pdf.MdpPermissions TalvoDorPdf_CertificationSignature_GetPermissions(System.IntPtr handle);

		// BEGIN CODEGEN CODE
		internal static TalvoDor.Pdf.CertificationSignature CreateDynamicObject(System.IntPtr handle)
		{
			return new TalvoDor.Pdf.CertificationSignature(handle);
		}
		// END CODEGEN CODE
	}
	// END CODEGEN CODE (do not edit below this point)
}
