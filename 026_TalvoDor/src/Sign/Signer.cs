using TalvoDor.Crypto.Providers;
using TalvoDor.Internal;
using TalvoDor.Pdf;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace TalvoDor.Sign
{
    /////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// The main class for PDF signing. Create a single object of this class that can
    /// then be reused for multiple operations.
    /// </summary>
    /// <seealso cref="TalvoDor.Crypto.Providers.Provider"/>
    public class Signer : NativeObject
    {
        internal Signer(IntPtr handle) : base(handle) { }

        /// <summary>
        /// The static constructor runs NativeBase.Init before any native entry point of this class
        /// is called, including the one in NewHelper.
        /// </summary>
        static Signer()
        {
            NativeBase.Init();
        }

        internal static Signer CreateDynamicObject(IntPtr handle)
        {
            return new Signer(handle);
        }


        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool TalvoDorSign_Signer_AddWarningHandlerW(IntPtr handle, IntPtr ctx, [MarshalAs(UnmanagedType.FunctionPtr)] WarningCallback func);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool TalvoDorSign_Signer_RemoveWarningHandlerW(IntPtr handle, IntPtr ctx, [MarshalAs(UnmanagedType.FunctionPtr)] WarningCallback func);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void WarningCallback(IntPtr ctx, [MarshalAs(UnmanagedType.LPWStr)] string message, WarningCategory category, [MarshalAs(UnmanagedType.LPWStr)] string context);

        /// <summary>
        /// Binds one managed handler to a native callback; each Warning subscription creates its
        /// own instance and delegate.
        /// </summary>
        private class WarningNativeClass
        {
            private readonly EventHandler<SignerWarningEventArgs> eventHandler;
            public WarningNativeClass(EventHandler<SignerWarningEventArgs> eventHandler)
            {
                this.eventHandler = eventHandler;
            }

            /// <summary>
            /// Invoked from native code, so any exception thrown by the subscriber is swallowed
            /// here rather than allowed to cross back into the native caller.
            /// </summary>
            internal void EventHandlerNative(IntPtr ctx, [MarshalAs(UnmanagedType.LPWStr)] string message, WarningCategory category,
                [MarshalAs(UnmanagedType.LPWStr)] string context)
            {
                var e = new SignerWarningEventArgs(message, category, context);
                try
                {
                    // The sender passed to the subscriber is this wrapper, not the Signer.
                    eventHandler(this, e);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Maps each subscribed handler to the delegate handed to native code and a subscription
        /// count. Holding the delegate here keeps it from being collected while native code may
        /// still call it.
        /// </summary>
        private Dictionary<EventHandler<SignerWarningEventArgs>, System.Tuple<WarningCallback, int>> WarningDic = new Dictionary<EventHandler<SignerWarningEventArgs>, System.Tuple<WarningCallback, int>>();

        /// <summary>Signer Warning event</summary>
        public event EventHandler<SignerWarningEventArgs> Warning
        {
            add
            {
                // A fresh delegate is built on the first add of a handler; a repeated add registers
                // the stored delegate again with native code.
                var warningCallback = WarningDic.TryGetValue(value, out var existing) ? existing.Item1 : new WarningCallback(new WarningNativeClass(value).EventHandlerNative);
                // The native registration happens before the dictionary is updated, so a failed
                // registration leaves the dictionary untouched.
                if (!TalvoDorSign_Signer_AddWarningHandlerW(Handle, IntPtr.Zero, warningCallback))
                {
                    NativeBase.ThrowLastError(true);
                }
                // On a repeated add only the count grows and the stored delegate, the one just
                // registered, is kept. Example: adding the same handler twice gives count 2.
                if (WarningDic.TryGetValue(value, out var callback))
                {
                    WarningDic[value] =  new Tuple<WarningCallback, int>(callback.Item1,callback.Item2+1);
                }
                else
                {
                    callback = new Tuple<WarningCallback, int>(warningCallback, 1);
                    WarningDic.Add(value, callback);
                }
            }
            // Removing a handler that was never added does nothing.
            remove
            {
                if (WarningDic.TryGetValue(value, out var callback))
                {
                    try
                    {
                        // Unregisters one registration of the stored delegate, which every add of
                        // this handler registered.
                        if (!TalvoDorSign_Signer_RemoveWarningHandlerW(Handle, IntPtr.Zero, callback.Item1))
                        {
                            NativeBase.ThrowLastError(true);
                        }
                    }
                    catch (NotFoundException)
                    {
                        WarningDic.Remove(value);
                    }
                    // Count 1 removes the entry entirely; a higher count is decremented. Example:
                    // count 2 becomes 1.
                    if (callback.Item2 <= 1)
                    {
                        WarningDic.Remove(value);
                    }
                    else
                    {
                        WarningDic[value] = new Tuple<WarningCallback, int>(callback.Item1, callback.Item2 - 1);
                    }
                }
            }
        }

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr TalvoDorSign_Signer_Sign(IntPtr handle, IntPtr document, IntPtr configuration, in NativeStreamDescriptor stream, IntPtr outputOptions);

        /// <summary>
        /// Signs a document with a passed configuration.
        /// </summary>
        /// <param name="document">Document to be signed.</param>
        /// <param name="configuration">Signature configuration.</param>
        /// <param name="stream">Output stream.</param>
        /// <param name="outputOptions">Optional output options to produce actual PDF output (e.g. adding pages to the PDF document)</param>
        /// <returns>Returns the signed document.</returns>
        public Document Sign(Document document, SignatureConfiguration configuration, Stream stream, OutputOptions outputOptions = null)
        {
            if (document == null)
            {
                throw new ArgumentNullException(nameof(document));
            }
            if (configuration == null)
            {
                throw new ArgumentNullException(nameof(configuration));
            }
            if (stream == null)
            {
                throw new ArgumentNullException(nameof(stream));
            }

            var streamNative = new NativeStreamDescriptor(stream);
            // The stream is passed through a descriptor built over the managed stream; native code
            // writes the result to it during this call.
            var resultDocument = TalvoDorSign_Signer_Sign(Handle, document.Handle, configuration.Handle, in streamNative, outputOptions != null ? outputOptions.Handle : IntPtr.Zero);
            // A zero handle marks failure, and the native layer's last error is raised as an
            // exception.
            if (resultDocument == IntPtr.Zero)
            {
                NativeBase.ThrowLastError();
            }
            return Document.CreateDynamicObject(resultDocument);
        }

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr TalvoDorSign_Signer_Certify(IntPtr handle, IntPtr document, IntPtr configuration, in NativeStreamDescriptor stream,
            IntPtr permissions, IntPtr outputOptions);

        /// <summary>
        /// Certifies a document with a passed signature configuration and MDP permissions.
        /// </summary>
        /// <param name="document">Document to be certified.</param>
        /// <param name="configuration">Signature configuration.</param>
        /// <param name="stream">Output stream.</param>
        /// <param name="permissions">MDP permission settings (optional).</param>
        /// <param name="outputOptions">Optional output options to produce actual PDF output (e.g. adding pages to the PDF document)</param>
        /// <returns>Returns the certified document.</returns>
        public Document Certify(Document document, SignatureConfiguration configuration, Stream stream,
            MdpPermissionOptions permissions = null, OutputOptions outputOptions = null)
        {
            if (document == null)
            {
                throw new ArgumentNullException(nameof(document));
            }
            if (configuration == null)
            {
                throw new ArgumentNullException(nameof(configuration));
            }
            if (stream == null)
            {
                throw new ArgumentNullException(nameof(stream));
            }

            var streamNative = new NativeStreamDescriptor(stream);
            var resultDocument =
                TalvoDorSign_Signer_Certify(Handle, document.Handle, configuration.Handle, streamNative, 
                permissions != null ? permissions.Handle : IntPtr.Zero,
                outputOptions != null ? outputOptions.Handle : IntPtr.Zero);
            if (resultDocument == IntPtr.Zero)
            {
                NativeBase.ThrowLastError();
            }
            return Document.CreateDynamicObject(resultDocument);
        }

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr TalvoDorSign_Signer_AddTimestamp(IntPtr handle, IntPtr document, IntPtr configuration, in NativeStreamDescriptor stream, IntPtr outputOptions);

        /// <summary>
        /// Adds a document timestamp (RFC 3161) to the document.
        /// </summary>
        /// <param name="document">Document being timestamped.</param>
        /// <param name="configuration">Timestamp configuration.</param>
        /// <param name="stream">Output stream.</param>
        /// <param name="outputOptions">Optional output options to produce actual PDF output (e.g. adding pages to the PDF document)</param>
        /// <returns>Returns the document containing the timestamp.</returns>
        public Document AddTimestamp(Document document, TimestampConfiguration configuration, Stream stream, OutputOptions outputOptions = null)
        {
            if (document == null) throw new ArgumentNullException(nameof(document));
            if (configuration == null) throw new ArgumentNullException(nameof(configuration));
            if (stream == null) throw new ArgumentNullException(nameof(stream));

            var streamNative = new NativeStreamDescriptor(stream);
            var resultDocument = TalvoDorSign_Signer_AddTimestamp(Handle, document.Handle, configuration.Handle, streamNative, outputOptions != null ? outputOptions.Handle : IntPtr.Zero);
            if (resultDocument == IntPtr.Zero)
            {
                NativeBase.ThrowLastError();
            }
            return Document.CreateDynamicObject(resultDocument);
        }

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr TalvoDorSign_Signer_AddSignatureField(IntPtr handle, IntPtr document, IntPtr options, in NativeStreamDescriptor stream, IntPtr outputOptions);

        /// <summary>
        /// Adds a document signature field to the document.
        /// </summary>
        /// <param name="document">Document being modified.</param>
        /// <param name="options">Signature field options.</param>
        /// <param name="stream">Output stream.</param>
        /// <param name="outputOptions">Optional output options to produce actual PDF output (e.g. adding pages to the PDF document)</param>
        /// <returns>Returns the modified document.</returns>
        public Document AddSignatureField(Document document, SignatureFieldOptions options, Stream stream, OutputOptions outputOptions = null)
        {
            if (document == null) throw new ArgumentNullException(nameof(document));
            if (options == null) throw new ArgumentNullException(nameof(options));
            if (stream == null) throw new ArgumentNullException(nameof(stream));

            var streamNative = new NativeStreamDescriptor(stream);
            var resultDocument = TalvoDorSign_Signer_AddSignatureField(Handle, document.Handle, options.Handle, streamNative, outputOptions != null ? outputOptions.Handle : IntPtr.Zero);
            if (resultDocument == IntPtr.Zero)
            {
                NativeBase.ThrowLastError();
            }
            return Document.CreateDynamicObject(resultDocument);
        }

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr TalvoDorSign_Signer_AddPreparedSignature(IntPtr handle, IntPtr document, IntPtr configuration, in NativeStreamDescriptor stream, IntPtr outputOptions);

        /// <summary>
        /// Adds a prepared signature to the document.
        /// <para>The returned PreparedDocument can be used to add the final signature value at a later stage.</para>
        /// </summary>
        /// <param name="document">Document to sign.</param>
        /// <param name="configuration">Signature configuration.</param>
        /// <param name="stream">Output stream.</param>
        /// <param name="outputOptions">Optional output options to produce actual PDF output (e.g. adding pages to the PDF document)</param>
        /// <returns>A document that contains a signature that was prepared, but does not contain the final signature value.</returns>
        public PreparedDocument AddPreparedSignature(Document document, SignatureConfiguration configuration, Stream stream, OutputOptions outputOptions = null)
        {
            if (document == null)
            {
                throw new ArgumentNullException(nameof(document));
            }
            if (configuration == null)
            {
                throw new ArgumentNullException(nameof(configuration));
            }
            if (stream == null)
            {
                throw new ArgumentNullException(nameof(stream));
            }

            var streamNative = new NativeStreamDescriptor(stream);
            var resultDocument = TalvoDorSign_Signer_AddPreparedSignature(Handle, document.Handle, configuration.Handle, streamNative, outputOptions != null ? outputOptions.Handle : IntPtr.Zero);
            if (resultDocument == IntPtr.Zero)
            {
                NativeBase.ThrowLastError();
            }
            return PreparedDocument.CreateDynamicObject(resultDocument);
        }

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr TalvoDorSign_Signer_SignPreparedSignature(IntPtr handle, IntPtr document, IntPtr configuration, in NativeStreamDescriptor stream);

        /// <summary>
        /// Finalizes a prepared signature.
        /// </summary>
        /// <param name="document">Document with previously prepared signature.</param>
        /// <param name="configuration">Signature configuration.</param>
        /// <param name="stream">Output stream.</param>
        /// <returns>The signed document.</returns>
        public Document SignPreparedSignature(Document document, SignatureConfiguration configuration, Stream stream)
        {
            if (document == null)
            {
                throw new ArgumentNullException(nameof(document));
            }
            if (configuration == null)
            {
                throw new ArgumentNullException(nameof(configuration));
            }
            if (stream == null)
            {
                throw new ArgumentNullException(nameof(stream));
            }

            var streamNative = new NativeStreamDescriptor(stream);
            var resultDocument = TalvoDorSign_Signer_SignPreparedSignature(Handle, document.Handle, configuration.Handle, streamNative);
            if (resultDocument == IntPtr.Zero)
            {
                NativeBase.ThrowLastError();
            }
            return Document.CreateDynamicObject(resultDocument);
        }

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr TalvoDorSign_Signer_Process(IntPtr handle, IntPtr document, in NativeStreamDescriptor stream, IntPtr outputOptions, IntPtr provider);

        /// <summary>
        /// Process the document.
        /// </summary>
        /// <param name="document">Document to process.</param>
        /// <param name="stream">Output stream.</param>
        /// <param name="outputOptions">Optional output options to produce actual PDF output (e.g. adding pages to the PDF document)</param>
        /// <param name="provider">Optional provider.</param>
        /// <returns>The processed document.</returns>
        public Document Process(Document document, Stream stream, OutputOptions outputOptions = null, Provider provider = null)
        {
            if (document == null)
            {
                throw new ArgumentNullException(nameof(document));
            }
            if (stream == null)
            {
                throw new ArgumentNullException(nameof(stream));
            }

            var streamNative = new NativeStreamDescriptor(stream);
            var resultDocument = TalvoDorSign_Signer_Process(Handle, document.Handle, streamNative, outputOptions != null ? outputOptions.Handle : IntPtr.Zero, provider != null ? provider.Handle : IntPtr.Zero);
            if (resultDocument == IntPtr.Zero)
            {
                NativeBase.ThrowLastError();
            }
            return Document.CreateDynamicObject(resultDocument);
        }


        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr TalvoDorSign_Signer_New();

        /// <summary>
        /// Initializes a new instance of the Signer class and allocates native resources.
        /// </summary>
        /// <exception cref="System.Exception">General failures.</exception>
        public Signer() : base(NewHelper()) { }

        /// <summary>
        /// Runs before the base constructor, so a failed native allocation throws before the object
        /// exists.
        /// </summary>
        private static IntPtr NewHelper()
        {
            var handle = TalvoDorSign_Signer_New();
            if (handle == IntPtr.Zero)
            {
                NativeBase.ThrowLastError();
            }
            return handle;
        }
    }

}
