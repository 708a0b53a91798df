using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using TalvoDor.Internal;

namespace TalvoDor.Crypto.Providers.SwisscomSigSrv
{
    /// <summary>
    /// The event arguments passed to the handler of the <see cref="StepUp.ConsentRequired"/> event.
    /// </summary>
    public class StepUpConsentRequiredEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the Url of the webpage, which will be opened to show an authorization link.
        /// </summary>
        public Uri Url { get; private set; }

        /// <summary>
        /// Internal so that only the native callback path creates these arguments.
        /// </summary>
        internal StepUpConsentRequiredEventArgs(Uri url)
        {
            Url = url;
        }
    }

    /// <summary>
    /// A step up authorization request that can be used to request the consent of a user for signing.
    /// The returned object represents the explicit consent of a user for signing.
    /// It must be passed to the <see cref="Session.CreateSignatureForOnDemandIdentity(string, string, StepUp)"/> method while creating a configured ISigner.
    /// </summary>
    public class StepUp : NativeObject
    {
        /// <summary>
        /// Each subscription wraps the handler in a delegate the native side can call. The
        /// dictionary keeps that delegate reachable so the GC does not collect it while native code
        /// still holds its pointer.
        /// </summary>
        public event EventHandler<StepUpConsentRequiredEventArgs> ConsentRequired
        {
            add
            {
                // A new wrapper is created only for a handler that is not yet subscribed; a
                // repeated handler reuses its stored wrapper.
                Tuple<ConsentRequiredCallback, int> tuple;
                ConsentRequiredCallback nonGcHandle = ConsentRequiredDic.TryGetValue(value, out tuple) ? tuple.Item1 : new ConsentRequiredCallback(new ConsentRequiredNativeClass(value).EventHandlerNative);

                // Registration happens before the bookkeeping, so a failed native add leaves the
                // dictionary unchanged.
                if (!TalvoDorCryptoProvidersSwisscomSigSrv_StepUp_AddConsentRequiredHandlerW(Handle, IntPtr.Zero, nonGcHandle))
                {
                    NativeBase.ThrowLastError(true);
                }

                // For a repeated handler only the count goes up, and the first wrapper is kept.
                // Removal uses that stored wrapper.
                if (ConsentRequiredDic.TryGetValue(value, out tuple))
                {
                    ConsentRequiredDic[value] = new Tuple<ConsentRequiredCallback, int>(tuple.Item1, tuple.Item2 + 1);
                }
                else
                {
                    tuple = new Tuple<ConsentRequiredCallback, int>(nonGcHandle, 1);
                    ConsentRequiredDic.Add(value, tuple);
                }
            }
            remove
            {
                Tuple<ConsentRequiredCallback, int> tuple;
                // Removing a handler that was never added does nothing.
                if (ConsentRequiredDic.TryGetValue(value, out tuple))
                {
                    try
                    {
                        if (!TalvoDorCryptoProvidersSwisscomSigSrv_StepUp_RemoveConsentRequiredHandlerW(Handle, IntPtr.Zero, tuple.Item1))
                        {
                            NativeBase.ThrowLastError(true);
                        }
                    }
                    catch (NotFoundException)
                    {
                        ConsentRequiredDic.Remove(value);
                    }

                    // The entry is dropped once its last subscription goes, e.g. a count of 2
                    // becomes 1 and a count of 1 is removed.
                    if (tuple.Item2 <= 1)
                    {
                        ConsentRequiredDic.Remove(value);
                    }
                    else
                    {
                        ConsentRequiredDic[value] = new Tuple<ConsentRequiredCallback, int>(tuple.Item1, tuple.Item2 - 1);
                    }
                }
            }
        }

        /// <summary>
        /// Keyed by the managed handler, with the value holding the native-facing delegate and its
        /// subscription count. The entries are what keep the delegates alive.
        /// </summary>
        private Dictionary<EventHandler<StepUpConsentRequiredEventArgs>, Tuple<ConsentRequiredCallback, int>> ConsentRequiredDic = new Dictionary<EventHandler<StepUpConsentRequiredEventArgs>, Tuple<ConsentRequiredCallback, int>>();


        /// <summary>
        /// Binds one managed handler to the instance method that native code invokes, since the
        /// native callback carries no managed sender.
        /// </summary>
        private class ConsentRequiredNativeClass
        {
            private readonly EventHandler<StepUpConsentRequiredEventArgs> eventHandler;

            public ConsentRequiredNativeClass(EventHandler<StepUpConsentRequiredEventArgs> eventHandler)
            {
                this.eventHandler = eventHandler;
            }

            internal void EventHandlerNative(IntPtr ctx, [MarshalAs(UnmanagedType.LPWStr)] string url)
            {
                // The url must be a valid absolute URI, or the Uri constructor throws before the
                // try block.
                StepUpConsentRequiredEventArgs eventArgs = new StepUpConsentRequiredEventArgs(new Uri(url));

                // Exceptions from user handlers are swallowed so they never unwind across the
                // native callback frame.
                try
                {
                    eventHandler(this, eventArgs);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// StdCall must match the native callback signature; a mismatch corrupts the stack on
        /// invocation.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void ConsentRequiredCallback(IntPtr ctx, [MarshalAs(UnmanagedType.LPWStr)] string url);

        #region Native library initialization
        /// <summary>
        /// Ensures the native library is initialised before any StepUp P/Invoke runs.
        /// </summary>
        static StepUp()
        {
            Internal.NativeBase.Init();
        }
        #endregion

        #region Native methods

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool TalvoDorCryptoProvidersSwisscomSigSrv_StepUp_AddConsentRequiredHandlerW(
            IntPtr handle,
            IntPtr ctx,
            [MarshalAs(UnmanagedType.FunctionPtr)] ConsentRequiredCallback func);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool TalvoDorCryptoProvidersSwisscomSigSrv_StepUp_RemoveConsentRequiredHandlerW(
            IntPtr handle,
            IntPtr ctx,
            [MarshalAs(UnmanagedType.FunctionPtr)] ConsentRequiredCallback func);

        /// <summary>
        /// The getter follows a two-call pattern: with a null buffer and zero size it returns the
        /// required size, then the second call fills a buffer of that capacity.
        /// </summary>
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern UIntPtr TalvoDorCryptoProvidersSwisscomSigSrv_StepUp_GetMSISDNW(
            IntPtr handle,
            StringBuilder mSISDNBuffer,
            UIntPtr mSISDNSize);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool TalvoDorCryptoProvidersSwisscomSigSrv_StepUp_SetMSISDNW(
            IntPtr handle,
            [MarshalAs(UnmanagedType.LPWStr)] string mSISDN);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern UIntPtr TalvoDorCryptoProvidersSwisscomSigSrv_StepUp_GetMessageW(
            IntPtr handle,
            StringBuilder messageBuffer,
            UIntPtr messageSize);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool TalvoDorCryptoProvidersSwisscomSigSrv_StepUp_SetMessageW(
            IntPtr handle,
            [MarshalAs(UnmanagedType.LPWStr)] string message);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern UIntPtr TalvoDorCryptoProvidersSwisscomSigSrv_StepUp_GetLanguageW(
            IntPtr handle,
            StringBuilder languageBuffer,
            UIntPtr languageSize);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool TalvoDorCryptoProvidersSwisscomSigSrv_StepUp_SetLanguageW(
            IntPtr handle,
            [MarshalAs(UnmanagedType.LPWStr)] string language);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr TalvoDorCryptoProvidersSwisscomSigSrv_StepUp_NewW(
            [MarshalAs(UnmanagedType.LPWStr)] string msisdn,
            [MarshalAs(UnmanagedType.LPWStr)] string message,
            [MarshalAs(UnmanagedType.LPWStr)] string language);
        #endregion

        #region Internal constructors
        internal StepUp(IntPtr handle) : base(handle)
        {
        }

        internal static StepUp CreateDynamicObject(IntPtr handle)
        {
            return new StepUp(handle);
        }
        #endregion

        /// <summary>
        /// Gets or sets the mobile number used for Mobile Non-Repudiation.
        /// It must comprise the country code with leading plus sign in case of international number without spaces or separators. 
        /// If the user does not consent within the given expiration time, the operation fails due to user timeout.
        /// </summary>
        public string MSISDN
        {
            get
            {
                // A size of zero signals failure, since even an empty string needs room for its
                // terminator.
                UIntPtr size = TalvoDorCryptoProvidersSwisscomSigSrv_StepUp_GetMSISDNW(Handle, null, UIntPtr.Zero);
                if (size == UIntPtr.Zero)
                {
                    Internal.NativeBase.ThrowLastError();
                }

                // The size is the capacity from the first call, in characters.
                var builder = new StringBuilder((int)size.ToUInt32());
                // The return value is not checked here; the length was already obtained by the
                // first call.
                TalvoDorCryptoProvidersSwisscomSigSrv_StepUp_GetMSISDNW(Handle, builder, size);
                return builder.ToString();
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");

                if (!TalvoDorCryptoProvidersSwisscomSigSrv_StepUp_SetMSISDNW(Handle, value))
                {
                    Internal.NativeBase.ThrowLastError();
                }
            }
        }

        /// <summary>
        /// Gets or sets the message that is shown to the mobile phone.
        /// In case of signing only, this is typically the PIN required by Mobile Non-Repudiation.
        /// To limit security risks the combining string of messageAnyText and message must not exceed a total length of 40 characters.
        /// </summary>
        public string Message
        {
            get
            {
                UIntPtr size = TalvoDorCryptoProvidersSwisscomSigSrv_StepUp_GetMessageW(Handle, null, UIntPtr.Zero);
                if (size == UIntPtr.Zero)
                {
                    Internal.NativeBase.ThrowLastError();
                }

                var builder = new StringBuilder((int)size.ToUInt32());
                TalvoDorCryptoProvidersSwisscomSigSrv_StepUp_GetMessageW(Handle, builder, size);
                return builder.ToString();
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");

                if (!TalvoDorCryptoProvidersSwisscomSigSrv_StepUp_SetMessageW(Handle, value))
                {
                    Internal.NativeBase.ThrowLastError();
                }
            }
        }

        /// <summary>
        /// Gets or sets the language of the messages to be shown to the mobile phone of the user.
        /// Currently supported languages: English (en), French (fr), German (de), Italian (it).
        /// If no language is specified, English will be used by default.
        /// </summary>
        public string Language
        {
            get
            {
                UIntPtr size = TalvoDorCryptoProvidersSwisscomSigSrv_StepUp_GetLanguageW(Handle, null, UIntPtr.Zero);
                if (size == UIntPtr.Zero)
                {
                    Internal.NativeBase.ThrowLastError();
                }

                var builder = new StringBuilder((int)size.ToUInt32());
                TalvoDorCryptoProvidersSwisscomSigSrv_StepUp_GetLanguageW(Handle, builder, size);
                return builder.ToString();
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");

                if (!TalvoDorCryptoProvidersSwisscomSigSrv_StepUp_SetLanguageW(Handle, value))
                {
                    Internal.NativeBase.ThrowLastError();
                }
            }
        }

        /// <summary>
        /// Initializes a new <see cref="StepUp"/> with the specified parameters.
        /// </summary>
        /// <param name="msisdn">The mobile phone of the user for the Mobile Non-Repudiation.</param>
        /// <param name="message">The message you wish to be displayed to the user for the MNR request.</param>
        /// <param name="language">The language to use for the MNR messages.</param>
        public StepUp(string msisdn, string message, string language) : this(NewHelper(msisdn, message, language))
        {
        }

        /// <summary>
        /// All three arguments are required; null is rejected before the native constructor runs.
        /// </summary>
        private static IntPtr NewHelper(string msisdn, string message, string language)
        {
            if (msisdn == null)
                throw new ArgumentNullException("msisdn");

            if (message == null)
                throw new ArgumentNullException("message");

            if (language == null)
                throw new ArgumentNullException("language");

            IntPtr handle = TalvoDorCryptoProvidersSwisscomSigSrv_StepUp_NewW(msisdn, message, language);
            if (handle == IntPtr.Zero)
            {
                NativeBase.ThrowLastError();
            }

            return handle;
        }
    }
}
