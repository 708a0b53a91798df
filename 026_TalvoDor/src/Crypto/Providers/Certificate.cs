using System;
using System.Text;
using System.Runtime.InteropServices;
using TalvoDor.Internal;

namespace TalvoDor.Crypto.Providers
{
	/// <summary>
	/// An X.509 certificate.
	/// </summary>
	public class Certificate : NativeObject
	{
		/// <summary>
		/// Gets the certificate name.
		/// </summary>
		/// <value>
		/// The certificate name.
		/// </value>
		public String Name
		{
			// Two-call pattern. The first call passes a null buffer and zero size to learn the
			// required size. The second call fills a buffer of that capacity. A zero size is taken
			// as failure.
			get {
				// query length
				var nameSize = TalvoDorCryptoProviders_Certificate_GetNameW(Handle, null, UIntPtr.Zero);
				// Null is returned only if ThrowLastError does not throw.
				if (nameSize == UIntPtr.Zero) {
					NativeBase.ThrowLastError(true); // getter
					return null;
				}

				// allocate memory
				var nameBuffer = new StringBuilder((int) nameSize.ToUInt32());

				// retrieve data
				TalvoDorCryptoProviders_Certificate_GetNameW(Handle, nameBuffer, nameSize);

				// create managed object from data
				return nameBuffer.ToString();
			}
		}

		/// <summary>
		/// Gets the certificate subject.
		/// </summary>
		/// <value>
		/// The certificate subject.
		/// </value>
		public String Subject
		{
			// Uses the same size-query then fill sequence as Name.
			get {
				// query length
				var subjectSize = TalvoDorCryptoProviders_Certificate_GetSubjectW(Handle, null, UIntPtr.Zero);
				if (subjectSize == UIntPtr.Zero) {
					NativeBase.ThrowLastError(false); // getter
				}

				// allocate memory
				var subjectBuffer = new StringBuilder((int) subjectSize.ToUInt32());

				// retrieve data
				TalvoDorCryptoProviders_Certificate_GetSubjectW(Handle, subjectBuffer, subjectSize);

				// create managed object from data
				return subjectBuffer.ToString();
			}
		}

		/// <summary>
		/// Gets the certificate issuer.
		/// </summary>
		/// <value>
		/// The certificate issuer.
		/// </value>
		public String Issuer
		{
			// Uses the same size-query then fill sequence as Name. Null is returned if the error
			// check does not throw.
			get {
				// query length
				var issuerSize = TalvoDorCryptoProviders_Certificate_GetIssuerW(Handle, null, UIntPtr.Zero);
				if (issuerSize == UIntPtr.Zero) {
					NativeBase.ThrowLastError(true); // getter
					return null;
				}

				// allocate memory
				var issuerBuffer = new StringBuilder((int) issuerSize.ToUInt32());

				// retrieve data
				TalvoDorCryptoProviders_Certificate_GetIssuerW(Handle, issuerBuffer, issuerSize);

				// create managed object from data
				return issuerBuffer.ToString();
			}
		}

		/// <summary>
		/// Gets the certificate fingerprint.
		/// </summary>
		/// <value>
		/// The certificate fingerprint.
		/// </value>
		public String Fingerprint
		{
			// Uses the same size-query then fill sequence as Name.
			get {
				// query length
				var fingerprintSize = TalvoDorCryptoProviders_Certificate_GetFingerprintW(Handle, null, UIntPtr.Zero);
				if (fingerprintSize == UIntPtr.Zero) {
					NativeBase.ThrowLastError(true); // getter
					return null;
				}

				// allocate memory
				var fingerprintBuffer = new StringBuilder((int) fingerprintSize.ToUInt32());

				// retrieve data
				TalvoDorCryptoProviders_Certificate_GetFingerprintW(Handle, fingerprintBuffer, fingerprintSize);

				// create managed object from data
				return fingerprintBuffer.ToString();
			}
		}

		/// <summary>
		/// Gets a value indicating whether the certificate has a private key.
		/// </summary>
		/// <value>
		/// <c>true</c> if the certificate has a private key; otherwise, <c>false</c>.
		/// </value>
		public Boolean HasPrivateKey
		{
			// Only true or false can come back, so a false result also goes through the last-error
			// check before being returned.
			get {
				var hasPrivateKey = TalvoDorCryptoProviders_Certificate_GetHasPrivateKey(Handle);
				if (!hasPrivateKey) {
					NativeBase.ThrowLastError(true); // getter
				}
				return hasPrivateKey;
			}
		}

		#region Internal

		/// <summary>
		/// Instances are created only from native handles, through CreateDynamicObject.
		/// </summary>
		internal Certificate(IntPtr handle) : base(handle) {}

		internal static Certificate CreateDynamicObject(IntPtr handle)
		{
			return new Certificate(handle);
		}

		[DllImport(Constants.DllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern UIntPtr TalvoDorCryptoProviders_Certificate_GetNameW(IntPtr handle, [Out] StringBuilder nameBuffer, UIntPtr nameSize);

		[DllImport(Constants.DllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern UIntPtr TalvoDorCryptoProviders_Certificate_GetSubjectW(IntPtr handle, [Out] StringBuilder subjectBuffer, UIntPtr subjectSize);

		[DllImport(Constants.DllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern UIntPtr TalvoDorCryptoProviders_Certificate_GetIssuerW(IntPtr handle, [Out] StringBuilder issuerBuffer, UIntPtr issuerSize);

		[DllImport(Constants.DllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern UIntPtr TalvoDorCryptoProviders_Certificate_GetFingerprintW(IntPtr handle, [Out] StringBuilder fingerprintBuffer, UIntPtr fingerprintSize);

		[DllImport(Constants.DllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern Boolean TalvoDorCryptoProviders_Certificate_GetHasPrivateKey(IntPtr handle);

		#endregion
	}
}
