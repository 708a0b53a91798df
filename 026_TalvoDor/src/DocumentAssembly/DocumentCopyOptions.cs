/*
 * Holds four on/off choices in a native options object, reached through its handle, which
 * DocumentAssembler.Append receives to decide whether metadata, output intents, viewer preferences
 * and embedded files come along with appended pages. Each property getter and setter calls
 * straight into the TalvoDorSdk library, so nothing is cached on the managed side and every read
 * reflects the native state. Constructing an instance creates the native object first. Passing no
 * options to Append sends a zero handle instead. Failures surface through
 * NativeBase.ThrowLastError.
 */
using System;
using System.Runtime.InteropServices;
using TalvoDor.Internal;

namespace TalvoDor.DocumentAssembly
{
    /// <summary>
    /// Determines what objects that are copied when appending pages from a source document to a target document.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1724:TypeNamesShouldNotMatchNamespaces", Justification = "Would be confusing to call the type TalvoDor.DocumentAssembly.DocumentCopyOptions")]
    public class DocumentCopyOptions : NativeObject
    {
#region NativeMethods
        /// <summary>
        /// Every entry point takes the object handle first; a getter's bool result is both the flag
        /// and its only failure signal, while a setter's bool result only says whether the call
        /// succeeded.
        /// </summary>
        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorDocumentAssembly_DocumentCopyOptions_GetCopyMetadata(
         System.IntPtr handle
        );

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorDocumentAssembly_DocumentCopyOptions_SetCopyMetadata(
         System.IntPtr handle, 
         bool copyMetadata
        );

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorDocumentAssembly_DocumentCopyOptions_GetCopyOutputIntent(
         System.IntPtr handle
        );

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorDocumentAssembly_DocumentCopyOptions_SetCopyOutputIntent(
         System.IntPtr handle, 
         bool copyOutputIntent
        );

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorDocumentAssembly_DocumentCopyOptions_GetCopyViewerSettings(
         System.IntPtr handle
        );

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorDocumentAssembly_DocumentCopyOptions_SetCopyViewerSettings(
         System.IntPtr handle, 
         bool copyViewerSettings
        );

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorDocumentAssembly_DocumentCopyOptions_GetCopyEmbeddedFiles(
         System.IntPtr handle
        );

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorDocumentAssembly_DocumentCopyOptions_SetCopyEmbeddedFiles(
         System.IntPtr handle, 
         bool copyEmbeddedFiles
        );

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern System.IntPtr TalvoDorDocumentAssembly_DocumentCopyOptions_New();
#endregion

        /// <summary>
        /// Wraps an already created native handle without allocating a new native object; both the
        /// public constructor and CreateDynamicObject end up here.
        /// </summary>
        internal DocumentCopyOptions(System.IntPtr handle) : base(handle) { }

        /// <summary>
        /// The static constructor runs before any member of this type is first used, so
        /// NativeBase.Init has run before any of the native calls in this class.
        /// </summary>
        static DocumentCopyOptions()
        {
            TalvoDor.Internal.NativeBase.Init();
        }

        /// <summary>
        /// Factory for handles obtained from other native calls, following the same
        /// CreateDynamicObject pattern as the other wrapper types.
        /// </summary>
        internal static DocumentCopyOptions CreateDynamicObject(System.IntPtr handle)
        {
            return new DocumentCopyOptions(handle);
        }

        /// <summary>
        /// Metadata entries are copied from the document's metadata stream in the PDF, if present.
        /// Note that if there is no metadata stream, no metadata will be copied, regardless of this value.
        /// </summary>
        public bool CopyMetadata
        {
            get
            {
                // A false result is ambiguous: it may be the stored flag or a failed call.
                // ThrowLastError(true) is consulted to tell them apart; if it returns without
                // throwing, false is returned as the value.
                var tempResult = TalvoDorDocumentAssembly_DocumentCopyOptions_GetCopyMetadata(Handle);
                if (!tempResult)
                  NativeBase.ThrowLastError(true);
                return tempResult;
            }
            set
            {
                // Here a false return from the native call is treated purely as failure, so
                // ThrowLastError is called without the flag.
                if (!TalvoDorDocumentAssembly_DocumentCopyOptions_SetCopyMetadata(Handle, value))
                  NativeBase.ThrowLastError();
            }
        }

        /// <summary>
        /// Output intents are copied from the document's output intent array in the catalog.
        /// </summary>
        public bool CopyOutputIntent
        {
            get
            {
                // Same ambiguity as CopyMetadata: a cleared flag and a failed read both arrive as
                // false and both go through ThrowLastError(true).
                var tempResult = TalvoDorDocumentAssembly_DocumentCopyOptions_GetCopyOutputIntent(Handle);
                if (!tempResult)
                  NativeBase.ThrowLastError(true);
                return tempResult;
            }
            set
            {
                if (!TalvoDorDocumentAssembly_DocumentCopyOptions_SetCopyOutputIntent(Handle, value))
                  NativeBase.ThrowLastError();
            }
        }

        /// <summary>
        /// Copies various display options defined by the viewer preferences.
        /// </summary>
        public bool CopyViewerSettings
        {
            get
            {
                // Reading false here means either viewer settings are not copied or the read
                // failed; the ThrowLastError(true) call decides which.
                var tempResult = TalvoDorDocumentAssembly_DocumentCopyOptions_GetCopyViewerSettings(Handle);
                if (!tempResult)
                  NativeBase.ThrowLastError(true);
                return tempResult;
            }
            set
            {
                if (!TalvoDorDocumentAssembly_DocumentCopyOptions_SetCopyViewerSettings(Handle, value))
                  NativeBase.ThrowLastError();
            }
        }

        /// <summary>
        /// Copies embedded files from the documents's embedded files name tree.
        /// </summary>
        public bool CopyEmbeddedFiles
        {
            get
            {
                // Same false-versus-failure check as the other getters, applied to the embedded
                // files flag.
                var tempResult = TalvoDorDocumentAssembly_DocumentCopyOptions_GetCopyEmbeddedFiles(Handle);
                if (!tempResult)
                  NativeBase.ThrowLastError(true);
                return tempResult;
            }
            set
            {
                if (!TalvoDorDocumentAssembly_DocumentCopyOptions_SetCopyEmbeddedFiles(Handle, value))
                  NativeBase.ThrowLastError();
            }
        }


        /// <summary>
        /// Default constructor
        /// </summary>
        public DocumentCopyOptions() : this(NewHelper())
        {
        }

        /// <summary>
        /// Runs before the base constructor through this(NewHelper()), so the native object exists
        /// before the managed wrapper does, and a zero handle is reported through ThrowLastError
        /// instead of being wrapped. No flag is set here, so the initial values of all four come
        /// from the native New call.
        /// </summary>
        private static System.IntPtr NewHelper()
        {
            System.IntPtr result = TalvoDorDocumentAssembly_DocumentCopyOptions_New();
            if (result == System.IntPtr.Zero)
            {
                NativeBase.ThrowLastError();
            }
            return result;
        }

    }
}
