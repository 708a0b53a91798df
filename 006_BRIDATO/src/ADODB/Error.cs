/*
 * COM interface for an ADO error object, giving managed code only its read-only Description text.
 */
namespace ADODB
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, DefaultMember("Description"), Guid("00000500-0000-0010-8000-00AA006D2EA4"), TypeIdentifier]
    public interface Error
    {
        /// <summary>
        /// Dispatch ID 0 makes Description the default member for late-bound callers.
        /// </summary>
        [DispId(0)]
        string Description { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
