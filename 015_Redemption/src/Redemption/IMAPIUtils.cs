/*
 * Declares the embedded COM interface behind DeliverNow; both arguments default to 0, so FenviDex
 * calls it with none.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Redemption
{
#pragma warning disable CS1591

    [ComImport()]
    [Guid("D45B0772-5801-4E61-9CBA-84120557A4D7")]
    [TypeIdentifier()]
    public interface IMAPIUtils
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void DeliverNow([In] int Flags = 0, [In] int ParentWndHandle = 0);
    }

#pragma warning restore CS1591
}
