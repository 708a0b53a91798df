using System;
using System.Runtime.InteropServices;
using TalvoDor.Internal;

namespace TalvoDor.Crypto.Providers
{
	/// <summary>
	/// A (signing) provider.
	/// </summary>
	public abstract class Provider : NativeObject, IDisposable
	{
		/// <summary>
		/// Closes this instance.
		/// </summary>
		/// <remarks>
		/// Please use Dispose(), which frees unmanaged memory by calling Close.
		/// </remarks>
		public void Dispose()
		{
			// The finally block clears the handle and suppresses finalization even when Close
			// fails or ThrowLastError throws, so the handle is never closed twice.
			try {
				// release unmanaged memory
				if (!TalvoDorCryptoProviders_Provider_Close(Handle)) {
					NativeBase.ThrowLastError(true); // dispose
				}
			} finally {
				// ensure finalizer will not be called
				GC.SuppressFinalize(this);

				// Zeroing the handle marks the instance as closed. Later native calls pass a zero
				// handle.
				Handle = IntPtr.Zero;
			}
		}

		#region Internal

		internal Provider(IntPtr handle): base(handle) {}

		/// <summary>
		/// Chooses the managed subclass from the native type code. Unknown codes give null, so
		/// callers must handle a null provider.
		/// </summary>
		internal static Provider CreateDynamicObject(IntPtr handle)
		{
			switch (TalvoDorCryptoProviders_Provider_GetType(handle)) {
				case /* GlobalSignDSS */ 1:
					return new GlobalSignDss.Session(handle);
				case /* SwisscomSigSrv */ 2:
					return new SwisscomSigSrv.Session(handle);
				case /* PKCS#11 */ 3:
					return new Pkcs11.Session(handle);
				case /* BuiltIn */ 4:
					return new BuiltIn.Provider(handle);
				default:
					return null;
			}
		}

		[DllImport(Constants.DllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern Int32 TalvoDorCryptoProviders_Provider_GetType(IntPtr handle);

		[DllImport(Constants.DllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern Boolean TalvoDorCryptoProviders_Provider_Close(IntPtr handle);

		#endregion
	}
}
