/*
 * Exposes the removal and conversion settings of an optimization profile as .NET properties over a
 * native handle. Three kinds of setting exist: plain bool flags, a RemovalStrategy for signature
 * appearances, and ConversionStrategy values for annotations, form fields and links. Setters treat
 * a false return from native code as failure and call ThrowLastError(false). Getters treat false
 * or nUndefined as a possible failure and call ThrowLastError(true), then return the value they
 * received. Instances are obtained through Profile.RemovalOptions, which calls CreateDynamicObject
 * with a handle from the native profile.
 */
using System;
using System.Runtime.InteropServices;


namespace TalvoDor.Optimization
{
    /// <summary>
    /// Holds no fields of its own; the handle kept by NativeObject is the only state, so every
    /// property reads or writes the native object directly.
    /// </summary>
    public class RemovalOptions : TalvoDor.Internal.NativeObject
    {
        #region DLL Import

        /// <summary>
        /// Bool getter exports return the flag itself, leaving false as both a valid value and the
        /// only error signal.
        /// </summary>
        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimization_RemovalOptions_GetRemoveAlternateImages", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorOptimization_RemovalOptions_GetRemoveAlternateImages(IntPtr handle);

        /// <summary>
        /// Setter exports return a success flag rather than echoing the value.
        /// </summary>
        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimization_RemovalOptions_SetRemoveAlternateImages", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorOptimization_RemovalOptions_SetRemoveAlternateImages(IntPtr handle, 
            bool removeAlternateImages);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimization_RemovalOptions_GetRemoveArticleThreads", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorOptimization_RemovalOptions_GetRemoveArticleThreads(IntPtr handle);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimization_RemovalOptions_SetRemoveArticleThreads", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorOptimization_RemovalOptions_SetRemoveArticleThreads(IntPtr handle, 
            bool removeArticleThreads);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimization_RemovalOptions_GetRemoveMetadata", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorOptimization_RemovalOptions_GetRemoveMetadata(IntPtr handle);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimization_RemovalOptions_SetRemoveMetadata", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorOptimization_RemovalOptions_SetRemoveMetadata(IntPtr handle, 
            bool removeMetadata);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimization_RemovalOptions_GetRemoveOutputIntents", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorOptimization_RemovalOptions_GetRemoveOutputIntents(IntPtr handle);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimization_RemovalOptions_SetRemoveOutputIntents", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorOptimization_RemovalOptions_SetRemoveOutputIntents(IntPtr handle, 
            bool removeOutputIntents);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimization_RemovalOptions_GetRemovePieceInfo", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorOptimization_RemovalOptions_GetRemovePieceInfo(IntPtr handle);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimization_RemovalOptions_SetRemovePieceInfo", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorOptimization_RemovalOptions_SetRemovePieceInfo(IntPtr handle, bool removePieceInfo);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimization_RemovalOptions_GetRemoveStructureTree", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorOptimization_RemovalOptions_GetRemoveStructureTree(IntPtr handle);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimization_RemovalOptions_SetRemoveStructureTree", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorOptimization_RemovalOptions_SetRemoveStructureTree(IntPtr handle, 
            bool removeStructureTree);


        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimization_RemovalOptions_GetRemoveThumbnails", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorOptimization_RemovalOptions_GetRemoveThumbnails(IntPtr handle);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimization_RemovalOptions_SetRemoveThumbnails", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorOptimization_RemovalOptions_SetRemoveThumbnails(IntPtr handle, bool removeThumbnails);

        /// <summary>
        /// Returns RemovalStrategy directly; RemovalStrategy.nUndefined is the failure sentinel the
        /// property tests.
        /// </summary>
        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimization_RemovalOptions_GetRemoveSignatureAppearances", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern RemovalStrategy TalvoDorOptimization_RemovalOptions_GetRemoveSignatureAppearances(IntPtr handle);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimization_RemovalOptions_SetRemoveSignatureAppearances", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorOptimization_RemovalOptions_SetRemoveSignatureAppearances(IntPtr handle, 
            RemovalStrategy removeSignatureAppearances);

        /// <summary>
        /// The three ConversionStrategy getters (annotations, form fields, links) report failure
        /// only as ConversionStrategy.nUndefined.
        /// </summary>
        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimization_RemovalOptions_GetAnnotations", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern ConversionStrategy TalvoDorOptimization_RemovalOptions_GetAnnotations(IntPtr handle);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimization_RemovalOptions_SetAnnotations", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorOptimization_RemovalOptions_SetAnnotations(IntPtr handle, 
            ConversionStrategy annotations);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimization_RemovalOptions_GetFormFields", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern ConversionStrategy TalvoDorOptimization_RemovalOptions_GetFormFields(IntPtr handle);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimization_RemovalOptions_SetFormFields", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorOptimization_RemovalOptions_SetFormFields(IntPtr handle, 
            ConversionStrategy formFields);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimization_RemovalOptions_GetLinks", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern ConversionStrategy TalvoDorOptimization_RemovalOptions_GetLinks(IntPtr handle);

        [DllImport("TalvoDorSdk", EntryPoint = "TalvoDorOptimization_RemovalOptions_SetLinks", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorOptimization_RemovalOptions_SetLinks(IntPtr handle, 
            ConversionStrategy links);

        #endregion
        #region Properties
        /// <summary>
        /// All seven bool properties in this class share this get/set shape, each with its own
        /// export pair, so a change to the error handling must be made in each of them.
        /// </summary>
        public bool RemoveAlternateImages
        {
            set
            {
                if (!TalvoDorOptimization_RemovalOptions_SetRemoveAlternateImages(Handle, 
                    value
                    ))
                    TalvoDor.Internal.NativeBase.ThrowLastError(false);
            }
            get
            {
                bool ret = TalvoDorOptimization_RemovalOptions_GetRemoveAlternateImages(Handle);
                // A stored false and a failed call both arrive as false; ThrowLastError(true) is
                // called for both, and false is returned if it does not throw.
                if (!ret)
                    TalvoDor.Internal.NativeBase.ThrowLastError(true);

                return ret;
            }
        }

        /// <summary>
        /// Same pattern as RemoveAlternateImages, against the article thread exports.
        /// </summary>
        public bool RemoveArticleThreads
        {
            set
            {
                if (!TalvoDorOptimization_RemovalOptions_SetRemoveArticleThreads(Handle, 
                    value
                    ))
                    TalvoDor.Internal.NativeBase.ThrowLastError(false);
            }
            get
            {
                bool ret = TalvoDorOptimization_RemovalOptions_GetRemoveArticleThreads(Handle);
                // Example: if the flag is true, the getter returns at once; if it is false,
                // ThrowLastError(true) runs first.
                if (!ret)
                    TalvoDor.Internal.NativeBase.ThrowLastError(true);

                return ret;
            }
        }

        /// <summary>
        /// Separate from Profile.CopyMetadata, which lives on the profile itself; this flag goes
        /// through its own RemovalOptions exports.
        /// </summary>
        public bool RemoveMetadata
        {
            set
            {
                if (!TalvoDorOptimization_RemovalOptions_SetRemoveMetadata(Handle, 
                    value
                    ))
                    TalvoDor.Internal.NativeBase.ThrowLastError(false);
            }
            get
            {
                bool ret = TalvoDorOptimization_RemovalOptions_GetRemoveMetadata(Handle);
                // False leads to ThrowLastError(true) even when it is the stored setting.
                if (!ret)
                    TalvoDor.Internal.NativeBase.ThrowLastError(true);

                return ret;
            }
        }

        /// <summary>
        /// Same pattern, against the output intent exports.
        /// </summary>
        public bool RemoveOutputIntents
        {
            set
            {
                if (!TalvoDorOptimization_RemovalOptions_SetRemoveOutputIntents(Handle, 
                    value
                    ))
                    TalvoDor.Internal.NativeBase.ThrowLastError(false);
            }
            get
            {
                bool ret = TalvoDorOptimization_RemovalOptions_GetRemoveOutputIntents(Handle);
                // As above, a false flag passes through ThrowLastError(true) before being
                // returned.
                if (!ret)
                    TalvoDor.Internal.NativeBase.ThrowLastError(true);

                return ret;
            }
        }

        /// <summary>
        /// Same pattern, against the piece info exports.
        /// </summary>
        public bool RemovePieceInfo
        {
            set
            {
                if (!TalvoDorOptimization_RemovalOptions_SetRemovePieceInfo(Handle, 
                    value))
                    TalvoDor.Internal.NativeBase.ThrowLastError(false);
            }
            get
            {
                bool ret = TalvoDorOptimization_RemovalOptions_GetRemovePieceInfo(Handle);
                if (!ret)
                    TalvoDor.Internal.NativeBase.ThrowLastError(true);

                return ret;
            }
        }
        
        /// <summary>
        /// Same pattern, against the structure tree exports.
        /// </summary>
        public bool RemoveStructureTree
        {
            set
            {
                if (!TalvoDorOptimization_RemovalOptions_SetRemoveStructureTree(Handle, 
                    value
                    ))
                    TalvoDor.Internal.NativeBase.ThrowLastError(false);
            }
            get
            {
                bool ret = TalvoDorOptimization_RemovalOptions_GetRemoveStructureTree(Handle);
                // False goes through ThrowLastError(true); true is returned without any error
                // check.
                if (!ret)
                    TalvoDor.Internal.NativeBase.ThrowLastError(true);

                return ret;
            }
        }

        /// <summary>
        /// Same bool pattern, against the thumbnail exports.
        /// </summary>
        public bool RemoveThumbnails
        {
            set
            {
                if (!TalvoDorOptimization_RemovalOptions_SetRemoveThumbnails(Handle, value
                    ))
                    TalvoDor.Internal.NativeBase.ThrowLastError(false);
            }
            get
            {
                bool ret = TalvoDorOptimization_RemovalOptions_GetRemoveThumbnails(Handle);
                if (!ret)
                    TalvoDor.Internal.NativeBase.ThrowLastError(true);

                return ret;
            }
        }

        /// <summary>
        /// Uses RemovalStrategy rather than a bool, so the getter can use nUndefined as a sentinel
        /// that is distinct from every real choice.
        /// </summary>
        public RemovalStrategy RemoveSignatureAppearances
        {
            set
            {
                // A false return means the native side rejected the value; ThrowLastError(false)
                // is called.
                if (!TalvoDorOptimization_RemovalOptions_SetRemoveSignatureAppearances(Handle, 
                    value))
                    TalvoDor.Internal.NativeBase.ThrowLastError(false);
            }
            get
            {                
                RemovalStrategy ret = TalvoDorOptimization_RemovalOptions_GetRemoveSignatureAppearances(Handle);
                // If ThrowLastError(true) returns, nUndefined itself reaches the caller.
                if (ret == RemovalStrategy.nUndefined)
                    TalvoDor.Internal.NativeBase.ThrowLastError(true);
                return ret;
            }
        }
        /// <summary>
        /// Annotations, FormFields and Links share the ConversionStrategy enum and the same
        /// sentinel check, each bound to its own export pair.
        /// </summary>
        public ConversionStrategy Annotations
        {
            set
            {
                if (!TalvoDorOptimization_RemovalOptions_SetAnnotations(Handle, 
                    value))
                    TalvoDor.Internal.NativeBase.ThrowLastError(false);
            }
            get
            {
                ConversionStrategy ret = TalvoDorOptimization_RemovalOptions_GetAnnotations(Handle);
                // Example: a native return of nUndefined calls ThrowLastError(true); any other
                // value is returned unchecked.
                if (ret == ConversionStrategy.nUndefined)
                    TalvoDor.Internal.NativeBase.ThrowLastError(true);
                return ret;
            }
        }
        /// <summary>
        /// Same ConversionStrategy pattern, against the form field exports.
        /// </summary>
        public ConversionStrategy FormFields
        {
            set
            {
                if (!TalvoDorOptimization_RemovalOptions_SetFormFields(Handle, 
                    value))
                    TalvoDor.Internal.NativeBase.ThrowLastError(false);
            }
            get
            {
                ConversionStrategy ret = TalvoDorOptimization_RemovalOptions_GetFormFields(Handle);
                // nUndefined is the failure sentinel; it is returned as-is if ThrowLastError(true)
                // does not throw.
                if (ret == ConversionStrategy.nUndefined)
                    TalvoDor.Internal.NativeBase.ThrowLastError(true);
                return ret;
            }
        }

        /// <summary>
        /// Same ConversionStrategy pattern, against the link exports.
        /// </summary>
        public ConversionStrategy Links
        {
            set
            {
                if (!TalvoDorOptimization_RemovalOptions_SetLinks(Handle, 
                    value))
                    TalvoDor.Internal.NativeBase.ThrowLastError(false);
            }
            get
            {
                ConversionStrategy ret = TalvoDorOptimization_RemovalOptions_GetLinks(Handle);
                // nUndefined is treated as a possible failure and reported through
                // ThrowLastError(true).
                if (ret == ConversionStrategy.nUndefined)
                    TalvoDor.Internal.NativeBase.ThrowLastError(true);
                return ret;
            }
        }

        #endregion

        #region Internal
        /// <summary>
        /// Only passes the handle to NativeObject; no export is called.
        /// </summary>
        internal RemovalOptions(IntPtr handle) : base(handle)
        {
        }

        /// <summary>
        /// Called from Profile.RemovalOptions. Each call creates a new wrapper, so repeated
        /// property reads return distinct objects.
        /// </summary>
        internal static RemovalOptions CreateDynamicObject(IntPtr handle)
        {
            return new RemovalOptions(handle);
        }

        #endregion
    }
}
