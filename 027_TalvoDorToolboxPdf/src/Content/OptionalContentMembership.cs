/*
 * Wraps a native optional content membership object. IsVisible reports whether the associated
 * content is visible under current document settings, Expression reads its serialized expression,
 * and DependsOn tests it against a given optional content group. Each member passes the object's
 * Handle to the native library. False results and a zero length are handed to ThrowLastError(true)
 * before the value is used.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using TalvoDor.Toolbox.Internal;
using static TalvoDor.Toolbox.Internal.NativeBase;

namespace TalvoDor.Toolbox.Pdf.Content
{
    /// <summary>
    /// Represents an optional content membership dictionary.
    /// </summary>
    public class OptionalContentMembership : NativeObject
    {
        /******************** Native functions ********************/

        [DllImportAttribute(NativeLib, EntryPoint = "PtxPdfContent_OptionalContentMembership_IsVisible", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        private static extern bool PtxPdfContent_OptionalContentMembership_IsVisible(System.IntPtr handle);

        /// <summary>
        /// Returns a length as UIntPtr and writes UTF-16 text into the StringBuilder, matching the
        /// W suffix and CharSet.Unicode.
        /// </summary>
        [DllImportAttribute(NativeLib, EntryPoint = "PtxPdfContent_OptionalContentMembership_GetExpressionW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern System.UIntPtr PtxPdfContent_OptionalContentMembership_GetExpressionW(System.IntPtr handle, System.Text.StringBuilder expressionBuffer, System.UIntPtr expressionSize);

        /// <summary>
        /// Takes the group's handle; the one-byte boolean result is both the answer and the failure
        /// signal.
        /// </summary>
        [DllImportAttribute(NativeLib, EntryPoint = "PtxPdfContent_OptionalContentMembership_DependsOn", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        private static extern bool PtxPdfContent_OptionalContentMembership_DependsOn(System.IntPtr handle, System.IntPtr ocg);

        internal OptionalContentMembership(System.IntPtr handle)
            : base(handle)
        {
        }

        internal static OptionalContentMembership CreateDynamicObject(System.IntPtr handle)
        {
            return new OptionalContentMembership(handle);
        }

        /******************** Properties ********************/

        /// <summary>
        /// Gets a value that indicates if the associated content is visible based on current document settings.
        /// </summary>
        public bool IsVisible
        {
            get
            {
                var result = PtxPdfContent_OptionalContentMembership_IsVisible(Handle);
                // False is both a valid answer and the failure signal, so it goes to
                // ThrowLastError(true) and is returned only if that call returns.
                if (!result)
                {
                    ThrowLastError(true);
                }
                return result;
            }
        }

        /// <summary>
        /// Returns the serialized expression of the optional content membership dictionary.
        /// </summary>
        public String Expression
        {
            get
            {
                // The first call passes no buffer and zero size to learn the required length, and
                // a zero length is also the failure signal.
                var length = PtxPdfContent_OptionalContentMembership_GetExpressionW(Handle, null, System.UIntPtr.Zero);
                if (length == System.UIntPtr.Zero)
                {
                    ThrowLastError(true);
                    // Reached only if ThrowLastError(true) returns; the property then yields null.
                    return null;
                }
                // The capacity equals the reported length, and the same length is passed as the
                // buffer size to the second call that fills it.
                var b = new System.Text.StringBuilder((int)length.ToUInt32());
                PtxPdfContent_OptionalContentMembership_GetExpressionW(Handle, b, length);
                return b.ToString();
            }
        }

        /// <summary>
        /// Checks if the OCMD depends on the given OCG.
        /// </summary>
        public bool DependsOn(OptionalContentGroup ocg)
        {
            // The null check runs before the native call, because ocg.Handle would otherwise be
            // read from a null reference.
            if (ocg == null)
                throw new System.ArgumentNullException(nameof(ocg));

            var result = PtxPdfContent_OptionalContentMembership_DependsOn(Handle, ocg.Handle);
            // As with IsVisible, false may mean no dependency or a failure, so
            // ThrowLastError(true) decides before false is returned.
            if (!result)
            {
                ThrowLastError(true);
            }
            return result;
        }



    }
}
