/*
 * Runs signature validation on a PDF document through a native validator and lets callers observe
 * constraint results as .NET events. Validate passes the document handle, the profile handle and a
 * selector to native code, then wraps the returned pointer as ValidationResults. Native code can
 * call back through the Constraint event: each subscribed handler is wrapped in a delegate that
 * native code can call, which turns the raw arguments into ValidatorConstraintEventArgs. A
 * dictionary keyed by handler holds each wrapper and a registration count, so subscribing and
 * unsubscribing hand the same delegate to the native add and remove calls.
 */
using TalvoDor.Internal;
using TalvoDor.Pdf;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TalvoDor.SignatureValidation.Profiles;

namespace TalvoDor.SignatureValidation
{
    #region Class
    /// <summary>
    /// Validator
    /// </summary>
    public class Validator : NativeObject
    {
        #region Events

        #region Constraint
        /// <summary>
        /// Signature of the native callback. The strings arrive as UTF-16 pointers and are
        /// marshalled to managed strings, and the signature arrives as a raw pointer that the
        /// wrapper turns into a field object.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void ConstraintCallback(
            IntPtr ctx,
            [MarshalAs(UnmanagedType.LPWStr)] string message,
            global::TalvoDor.SignatureValidation.Indication indication,
            global::TalvoDor.SignatureValidation.SubIndication subIndication,
            IntPtr signature,
            [MarshalAs(UnmanagedType.LPWStr)] string dataPart
        );

        /// <summary>
        /// Binds one managed handler to an instance method so that the handler can be given to
        /// native code as a ConstraintCallback.
        /// </summary>
        private class ConstraintNativeClass
        {
            private readonly EventHandler<ValidatorConstraintEventArgs> eventHandler;
            public ConstraintNativeClass(EventHandler<ValidatorConstraintEventArgs> eventHandler)
            {
                this.eventHandler = eventHandler;
            }

            internal void EventHandlerNative(
                IntPtr ctx,
                [MarshalAs(UnmanagedType.LPWStr)] string message,
                global::TalvoDor.SignatureValidation.Indication indication,
                global::TalvoDor.SignatureValidation.SubIndication subIndication,
                IntPtr signature,
                [MarshalAs(UnmanagedType.LPWStr)] string dataPart
            )
            {
                // The signature pointer is wrapped as a SignedSignatureField before the handler
                // runs; the ctx argument is not used.
                var args = new ValidatorConstraintEventArgs(
                    message,
                    indication,
                    subIndication,
                    TalvoDor.Pdf.SignedSignatureField.CreateDynamicObject(signature),
                    dataPart
                );
                // The handler receives this wrapper object as sender, not the Validator. Any
                // exception it throws is caught and discarded, so no exception travels back into
                // the native caller.
                try
                {
                    this.eventHandler(this, args);
                }
                catch (Exception)
                {
                }
            }
        }

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorSignatureValidation_Validator_AddConstraintHandlerW", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern bool TalvoDorSignatureValidation_Validator_AddConstraintHandlerW(
            IntPtr handle, IntPtr ctx, [MarshalAs(UnmanagedType.FunctionPtr)] ConstraintCallback func
        );

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorSignatureValidation_Validator_RemoveConstraintHandlerW", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern bool TalvoDorSignatureValidation_Validator_RemoveConstraintHandlerW(
            IntPtr handle, IntPtr ctx, [MarshalAs(UnmanagedType.FunctionPtr)] ConstraintCallback func
        );

        /// <summary>
        /// Keeps each wrapper delegate referenced from managed code, which stops the garbage
        /// collector from collecting a delegate that native code still holds as a function pointer.
        /// The int counts how many times the handler was added.
        /// </summary>
        private Dictionary<EventHandler<ValidatorConstraintEventArgs>, Tuple<ConstraintCallback, int>> ConstraintDic = new Dictionary<EventHandler<ValidatorConstraintEventArgs>, Tuple<ConstraintCallback, int>>();
        public event EventHandler<ValidatorConstraintEventArgs> Constraint
        {
            add
            {
                // A new wrapper is created only for a handler not yet present; otherwise the stored
                // wrapper is registered again, and the removal path passes that stored wrapper
                // back to the native side.
                Tuple<ConstraintCallback, int> existing;
                bool known = this.ConstraintDic.TryGetValue(value, out existing);
                var eventWrapper = known ? existing.Item1 : new ConstraintCallback(new ConstraintNativeClass(value).EventHandlerNative);
                // Native registration happens before the dictionary update, so if registration
                // fails and ThrowLastError throws, the dictionary is left unchanged.
                if (!TalvoDorSignatureValidation_Validator_AddConstraintHandlerW(Handle, IntPtr.Zero, eventWrapper)) NativeBase.ThrowLastError(true);
                if (known)
                {
                    // Example: adding handler h twice registers the same wrapper twice in native
                    // code and leaves its entry at count 2.
                    this.ConstraintDic[value] = new Tuple<ConstraintCallback, int>(existing.Item1, existing.Item2 + 1);
                }
                else
                {
                    Tuple<ConstraintCallback, int> newValues = new Tuple<ConstraintCallback, int>(eventWrapper, 1);
                    ConstraintDic.Add(value, newValues);
                }
            }
            remove
            {
                Tuple<ConstraintCallback, int> event2;
                // A handler that was never added is ignored, and no native call is made.
                if (this.ConstraintDic.TryGetValue(value, out event2))
                {
                    try
                    {
                        // Each unsubscribe removes one native registration of the stored wrapper.
                        if (!TalvoDorSignatureValidation_Validator_RemoveConstraintHandlerW(Handle, IntPtr.Zero, event2.Item1)) NativeBase.ThrowLastError(true);
                    }
                    catch (NotFoundException)
                    {
                        ConstraintDic.Remove(value);
                    }
                    // Example: count 2 drops to 1 and the entry stays. A later unsubscribe at
                    // count 1 removes the entry, which drops the last managed reference to the
                    // wrapper.
                    if (event2.Item2 <= 1)
                    {
                        ConstraintDic.Remove(value);
                    }
                    else
                    {
                        this.ConstraintDic[value] = new Tuple<ConstraintCallback, int>(event2.Item1, event2.Item2 - 1);
                    }
                }
            }
        }

        #endregion // Constraint
        #endregion // Events

        #region Constructor
        internal Validator(IntPtr handle) : base(handle) { }
        /// <summary>
        /// Runs NativeBase.Init once before the Validator type is first used, including
        /// construction through CreateDynamicObject.
        /// </summary>
        static Validator()
        {
            NativeBase.Init();
        }
        internal static Validator CreateDynamicObject(IntPtr handle)
        {
            return new Validator(handle);
        }
        #endregion // Constructor


        #region Methods

        #region Validate

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorSignatureValidation_Validator_Validate", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern IntPtr TalvoDorSignatureValidation_Validator_Validate(
            IntPtr handle, IntPtr document, IntPtr profile, SignatureSelector selector
        );

        /// <summary>
        /// Validate document signatures
        /// </summary>
        /// <param name="document">PDF document</param>
        /// <param name="profile">
        /// Validation profile
        /// </param>
        /// <param name="selector">
        /// Validate all signatures or only the latest signature
        /// </param>
        public ValidationResults Validate(
            Document document, Profiles.Profile profile, SignatureSelector selector
        )
        {
            // The null checks come first because document.Handle and profile.Handle would
            // otherwise be read from a null reference.
            if (document == null) throw new ArgumentNullException(nameof(document));
if (profile == null) throw new ArgumentNullException(nameof(profile));
IntPtr retval_ = TalvoDorSignatureValidation_Validator_Validate(Handle, document.Handle, profile.Handle, selector);
            // A zero result pointer from native validation goes to ThrowLastError(false) before
            // anything is wrapped.
            if (retval_ == IntPtr.Zero) NativeBase.ThrowLastError(false);
            return ValidationResults.CreateDynamicObject(retval_);
        }
        #endregion // Validate



        #region Constructor snippet

        /// <summary>
        /// Construct Validator instance with default settings
        /// </summary>
        public Validator() : this(NewHelper()) { }

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorSignatureValidation_Validator_New", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr TalvoDorSignatureValidation_Validator_New();

        /// <summary>
        /// A zero handle from the native constructor goes to ThrowLastError(false) before the base
        /// constructor stores it.
        /// </summary>
        private static IntPtr NewHelper()
        {
            var returnValue = TalvoDorSignatureValidation_Validator_New();
            if (returnValue == IntPtr.Zero)
                NativeBase.ThrowLastError(false);
            return returnValue;
        }
        #endregion // Constructor snippet

        #endregion // Methods
    } // Validator
    #endregion // Class
} // TalvoDor.SignatureValidation
