/*
 * Declares embedded COM interfaces for the Redemption session, mail item, recipient and attachment
 * collections, folder item lists and signatures, each with only a few members. Every member
 * carries a DispId that must match the type library, and strings cross as BSTR. Optional arguments
 * are typed object and marshalled as VARIANT, so callers may omit them. FenviDex works through the
 * session: Logon, then GetDefaultFolder and Items.Add, then the mail members, and Logoff on
 * disposal.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Redemption
{
#pragma warning disable CS1591

    /// <summary>
    /// The collection interfaces derive from IEnumerable so they can be walked with foreach, and
    /// name _Item as their default member.
    /// </summary>
    [ComImport()]
    [DefaultMember("_Item")]
    [Guid("F8408EB8-6B65-4704-810C-29795E67C0DD")]
    [TypeIdentifier()]
    public interface IRDOItems : System.Collections.IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(4)]
        RDOMail Add([Optional, In, MarshalAs(UnmanagedType.Struct)] object Type);
    }

    [ComImport()]
    [Guid("9ED8DA28-908D-4DA3-B7AC-8DF8587A9DD0")]
    [DefaultMember("_Item")]
    [TypeIdentifier()]
    public interface IRDOAttachments : System.Collections.IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(101)]
        RDOAttachment Add([In, MarshalAs(UnmanagedType.Struct)] object Source, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Type, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Position, [Optional, In, MarshalAs(UnmanagedType.Struct)] object DisplayName);
    }

    [ComImport()]
    [Guid("D85047E0-7767-4D48-86B6-28BDB5728ABB")]
    [DefaultMember("Subject")]
    [TypeIdentifier()]
    public interface IRDOMail : _MAPIProp
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void Save();
        [DispId(201)]
        string EntryID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(201)]
            get;
        }
        [DispId(0)]
        string Subject
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(0)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(11)]
        string Body
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(11)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(26)]
        string HTMLBody
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(26)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(26)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(70)]
        void Send();
        [DispId(73)]
        RDOAttachments Attachments
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(73)]
            get;
        }
        [DispId(77)]
        RDORecipients Recipients
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(77)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(77)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(84)]
        void Display([Optional, In, MarshalAs(UnmanagedType.Struct)] object Modal, [Optional, In, MarshalAs(UnmanagedType.Struct)] object ParentWnd);
        [DispId(89)]
        RDOAccount Account
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(89)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(89)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
    }

    [ComImport()]
    [DefaultMember("_Item")]
    [Guid("F17B2E04-2E64-4A50-86A3-BEC908D58097")]
    [TypeIdentifier()]
    public interface IRDORecipients : System.Collections.IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(3)]
        RDORecipient AddEx([In, MarshalAs(UnmanagedType.BStr)] string Name, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Address, [Optional, In, MarshalAs(UnmanagedType.Struct)] object AddressType, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Type);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        bool ResolveAll([Optional, In, MarshalAs(UnmanagedType.Struct)] object ShowDialog, [Optional, In, MarshalAs(UnmanagedType.Struct)] object ParentWndHandle);
    }

    [ComImport()]
    [Guid("E54C5168-AA8C-405F-9C14-A4037302BD9D")]
    [TypeIdentifier()]
    public interface IRDOSession
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Logon([Optional, In, MarshalAs(UnmanagedType.Struct)] object ProfileName, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Password, [Optional, In, MarshalAs(UnmanagedType.Struct)] object ShowDialog, [Optional, In, MarshalAs(UnmanagedType.Struct)] object NewSession, [Optional, In, MarshalAs(UnmanagedType.Struct)] object ParentWindowHandle, [Optional, In, MarshalAs(UnmanagedType.Struct)] object NoMail);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RDOFolder GetDefaultFolder([In] rdoDefaultFolders FolderType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(9)]
        RDOMail GetMessageFromID([In, MarshalAs(UnmanagedType.BStr)] string EntryIDMessage, [Optional, In, MarshalAs(UnmanagedType.Struct)] object EntryIDStore, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Flags);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        void Logoff();
        [DispId(19)]
        RDOAccounts Accounts
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(19)]
            get;
        }
    }

    [ComImport()]
    [Guid("EDAC5D80-ED2C-4BB5-B2A9-4A82B1A6CE19")]
    [TypeIdentifier()]
    public interface IRDOSignature
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743810)]
        void ApplyTo([In, MarshalAs(UnmanagedType.Interface)] RDOMail Message, [Optional, In, MarshalAs(UnmanagedType.Struct)] object InsertAtTop);
    }

#pragma warning restore CS1591
}
