/*
 * Resolves a host name or literal address to one IPv4 or IPv6 address string, using the native
 * Windows getaddrinfo through P/Invoke. GetIpv4ByName and GetIpv6ByName first try to parse the
 * text as an address. Only when parsing fails do they resolve it, through GetAddrInfoIpv4 or
 * GetAddrInfoIpv6, which call TryGetAddrInfo with the wanted family as a hint. TryGetAddrInfo
 * walks the native linked list of results and copies each address into managed IPAddress objects.
 * It then closes the SafeFreeAddrInfo handle in a finally block, which frees the list and balances
 * the WSAStartup made when the handle was created.
 */
using System;
using System.Collections;
using System.Net.Sockets;
using System.Net;
using Microsoft.Win32.SafeHandles;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;


namespace BRIDATO.Util
{
	internal class ACDDNS
	{
		/// <summary>
		/// Template only: TryGetAddrInfo calls its Create method to turn a raw IPv4 SocketAddress
		/// into a new IPEndPoint.
		/// </summary>
		internal static IPEndPoint IPEndPoint_Any = new IPEndPoint(IPAddress.Any, 0);

		internal static IPEndPoint IPEndPoint_IPv6Any = new IPEndPoint(IPAddress.IPv6Any, 0);

		private const string WS2_32 = "ws2_32.dll";

		internal sealed class SafeFreeAddrInfo : SafeHandleZeroOrMinusOneIsInvalid
		{
			/// <summary>
			/// The marshaller calls this private constructor when GetAddrInfoW fills its out
			/// handle, so each result handle starts Winsock once; ReleaseHandle balances it with
			/// WSACleanup.
			/// </summary>
			private SafeFreeAddrInfo()
				: base(ownsHandle: true)
			{
				WSAData WSAData = default(WSAData);
				WSAStartup(514, out WSAData);
			}

			internal static int GetAddrInfo(string nodename, string servicename, ref AddressInfo hints, out SafeFreeAddrInfo outAddrInfo)
			{
				return SafeNetHandlesXPOrLater.GetAddrInfoW(nodename, servicename, ref hints, out outAddrInfo);
			}

			/// <summary>
			/// Runs when a valid handle is closed or finalized: frees the native list first, then
			/// drops the Winsock reference taken in the constructor, so no pointer into the list
			/// may be used afterwards.
			/// </summary>
			protected override bool ReleaseHandle()
			{
				SafeNetHandlesXPOrLater.freeaddrinfo(handle);
				WSACleanup();
				return true;
			}
		}

		/// <summary>
		/// Mirrors the native addrinfo record, so field order and sizes must match the native
		/// layout; results form a singly linked list through ai_next.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		internal struct AddressInfo
		{
			internal AddressInfoHints ai_flags;

			internal AddressFamily ai_family;

			internal SocketType ai_socktype;

			internal ProtocolFamily ai_protocol;

			internal int ai_addrlen;

			internal unsafe sbyte* ai_canonname;

			internal unsafe byte* ai_addr;

			internal unsafe AddressInfo* ai_next;
		}

		[Flags]
		internal enum AddressInfoHints
		{
			AI_PASSIVE = 1,
			AI_CANONNAME = 2,
			AI_NUMERICHOST = 4,
			AI_FQDN = 0x20000
		}

		[SuppressUnmanagedCodeSecurity]
		internal static class SafeNetHandlesXPOrLater
		{
			/// <summary>
			/// Unicode entry point returning the result list as a SafeFreeAddrInfo so the handle
			/// frees it; callers treat any nonzero return as a Winsock error code.
			/// </summary>
			[DllImport("ws2_32.dll", CharSet = CharSet.Unicode, ExactSpelling = true, SetLastError = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
			internal static extern int GetAddrInfoW([In] string nodename, [In] string servicename, [In] ref AddressInfo hints, out SafeFreeAddrInfo handle);

			[DllImport("ws2_32.dll", ExactSpelling = true, SetLastError = true)]
			[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
			internal static extern void freeaddrinfo([In] IntPtr info);
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		internal struct WSAData
		{
			internal short wVersion;

			internal short wHighVersion;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
			internal string szDescription;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 129)]
			internal string szSystemStatus;

			internal short iMaxSockets;

			internal short iMaxUdpDg;

			internal IntPtr lpVendorInfo;
		}

		[DllImport("ws2_32.dll", EntryPoint = "WSAStartup", CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true, SetLastError = true)]
		internal static extern SocketError WSAStartup([In] short wVersionRequested, out WSAData lpWSAData);

		[DllImport("ws2_32.dll", SetLastError = true)]
		internal static extern SocketError WSACleanup();

		internal static string GetIpv4ByName(string hostName)
		{
			IPAddress address = default(IPAddress);
			if (IPAddress.TryParse(hostName, out address))
			{
				if (address.AddressFamily == AddressFamily.InterNetwork)
				{
					return address.ToString();
				}
				if (address.IsIPv4MappedToIPv6)
				{
					return address.MapToIPv4().ToString();
				}
				throw new BRIDATOException("Connexion impossible avec une ipv6");
			}
			IPHostEntry hostEntry = GetAddrInfoIpv4(hostName);
			if (hostEntry?.AddressList == null || hostEntry.AddressList.Length < 1)
			{
				throw new BRIDATOException("Aucune ipv4 trouvée");
			}
			return hostEntry.AddressList[0].ToString();
		}

		internal static string GetIpv6ByName(string hostName)
		{
			IPAddress address = default(IPAddress);
			if (IPAddress.TryParse(hostName, out address))
			{
				if (address.AddressFamily == AddressFamily.InterNetworkV6)
				{
					return address.ToString();
				}
				return address.MapToIPv6().ToString();
			}
			IPHostEntry hostEntry = GetAddrInfoIpv6(hostName);
			if (hostEntry?.AddressList == null || hostEntry.AddressList.Length < 1)
			{
				throw new BRIDATOException("Aucune ipv6 trouvée");
			}
			return hostEntry.AddressList[0].ToString();
		}

		/// <summary>
		/// Turns a nonzero code into a SocketException carrying it, so callers never receive the
		/// empty entry built on failure.
		/// </summary>
		private static IPHostEntry GetAddrInfoIpv6(string name)
		{
			SocketError socketError = TryGetAddrInfo(name, AddressFamily.InterNetworkV6, out var hostinfo);
			if (socketError != 0)
			{
				throw new SocketException((int)socketError);
			}
			return hostinfo;
		}

		private static IPHostEntry GetAddrInfoIpv4(string name)
		{
			// ws2_32.dll n'existe que sous Windows : ailleurs, le résolveur du framework donne les ipv4.
			if (Environment.OSVersion.Platform != PlatformID.Win32NT)
			{
				return new IPHostEntry { HostName = name, Aliases = new string[0], AddressList = Array.FindAll(Dns.GetHostAddresses(name), T => T.AddressFamily == AddressFamily.InterNetwork) };
			}
			SocketError socketError = TryGetAddrInfo(name, AddressFamily.InterNetwork, out var hostinfo);
			if (socketError != 0)
			{
				throw new SocketException((int)socketError);
			}
			return hostinfo;
		}

		/// <summary>
		/// Requests the canonical name so HostName can be filled from the first record carrying
		/// one.
		/// </summary>
		private static SocketError TryGetAddrInfo(string name, AddressFamily family, out IPHostEntry hostinfo)
		{
			return TryGetAddrInfo(name, AddressInfoHints.AI_CANONNAME, family, out hostinfo);
		}

		/// <summary>
		/// On failure returns the code with an empty entry named after the input; on success
		/// HostName is the first canonical name found, or name, and AddressList keeps the native
		/// list order.
		/// </summary>
		private unsafe static SocketError TryGetAddrInfo(string name, AddressInfoHints flags, AddressFamily family, out IPHostEntry hostinfo)
		{
			SafeFreeAddrInfo outAddrInfo = null;
			ArrayList arrayList = new ArrayList();
			string text = null;
			AddressInfo hints = default(AddressInfo);
			hints.ai_flags = flags;
			hints.ai_family = family;
			try
			{
				SocketError socketError = (SocketError)SafeFreeAddrInfo.GetAddrInfo(name, null, ref hints, out outAddrInfo);
				if (socketError != 0)
				{
					hostinfo = new IPHostEntry();
					hostinfo.HostName = name;
					hostinfo.Aliases = new string[0];
					hostinfo.AddressList = new IPAddress[0];
					return socketError;
				}
				AddressInfo* handle = (AddressInfo*)(void*)outAddrInfo.DangerousGetHandle();
				while (handle != null)
				{
					if (text == null && handle->ai_canonname != null)
					{
						text = Marshal.PtrToStringUni((IntPtr)handle->ai_canonname);
					}
					// IPv6 records are kept only when the OS supports IPv6; other families are
					// skipped.
					if (handle->ai_family == AddressFamily.InterNetwork || (handle->ai_family == AddressFamily.InterNetworkV6 && Socket.OSSupportsIPv6))
					{
						SocketAddress socketAddress = new SocketAddress(handle->ai_family, handle->ai_addrlen);
						// Copies the raw sockaddr into managed storage so nothing points into the
						// native list once it is freed.
						for (int i = 0; i < handle->ai_addrlen; i++)
						{
							socketAddress[i] = handle->ai_addr[i];
						}
						if (handle->ai_family == AddressFamily.InterNetwork)
						{
							arrayList.Add(((IPEndPoint)IPEndPoint_Any.Create(socketAddress)).Address);
						}
						else
						{
							arrayList.Add(((IPEndPoint)IPEndPoint_IPv6Any.Create(socketAddress)).Address);
						}
					}
					handle = handle->ai_next;
				}
			}
			finally
			{
				// Frees the list and balances WSAStartup even if the walk throws; the null check
				// covers a call that threw before a handle was assigned.
				outAddrInfo?.Close();
			}
			hostinfo = new IPHostEntry();
			hostinfo.HostName = ((text != null) ? text : name);
			hostinfo.Aliases = new string[0];
			hostinfo.AddressList = new IPAddress[arrayList.Count];
			arrayList.CopyTo(hostinfo.AddressList);
			return SocketError.Success;
		}
	}

}
