/*
 * Creates a COM object directly from a DLL file instead of through the registry. It loads the DLL,
 * finds its exported DllGetClassObject, asks it for the class factory of the given class GUID,
 * then has that factory build an instance of the requested interface. GetGuidAttribute supplies
 * such GUIDs from the Guid attribute of a C# type, and only 32-bit processes are accepted.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace BRIDATO.DiaClient.Metier.iCompte.MetierCom
{
    static class COMLoader
    {
        [DllImport("kernel32.dll", SetLastError = true)]
        static extern IntPtr LoadLibrary(string dllToLoad);

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);

        // 🔸 Récupère le GUID d'un type C#
        public static Guid GetGuidAttribute<T>()
        {
            // Only attributes declared on T itself count, because the inherit flag is false.
            var attr = typeof(T).GetCustomAttributes(typeof(GuidAttribute), false)
                                .Cast<GuidAttribute>()
                                .FirstOrDefault();
            if (attr == null)
                throw new InvalidOperationException("Pas d'attribut Guid trouvé sur le type " + typeof(T).FullName);
            return new Guid(attr.Value);
        }

        // 🔸 Charge la classe COM depuis une DLL
        public static T CreateInstance<T>(string dllPath, Guid classGuid, Guid interfaceGuid)
        {
            // LoadLibrary cannot load a DLL whose bitness differs from the process, so a 64-bit
            // process is rejected before any loading is tried.
            if (Environment.Is64BitProcess)
                throw new InvalidOperationException("L'application nécessite un environnement 32 bits pour charger la DLL.");

            IntPtr hModule = LoadLibrary(dllPath);
            // SetLastError on the import makes GetLastWin32Error report why the load failed.
            if (hModule == IntPtr.Zero)
                throw new Exception($"Impossible de charger la DLL : {dllPath}. Erreur code: {Marshal.GetLastWin32Error()}");

            IntPtr pDllGetClassObject = GetProcAddress(hModule, "DllGetClassObject");
            if (pDllGetClassObject == IntPtr.Zero)
                throw new Exception("DllGetClassObject introuvable dans la DLL.");

            // Wraps the native export in the stdcall delegate declared below so it can be called
            // like a managed method.
            var dllGetClassObject = Marshal.GetDelegateForFunctionPointer<DllGetClassObjectDelegate>(pDllGetClassObject);

            Guid iidIClassFactory = typeof(IClassFactory).GUID;
            // Any non-zero HRESULT from the export is turned into a COMException that carries that
            // code.
            int hr = dllGetClassObject(ref classGuid, ref iidIClassFactory, out IntPtr ppFactory);
            if (hr != 0)
                throw new COMException("DllGetClassObject a échoué", hr);

            var factory = (IClassFactory)Marshal.GetObjectForIUnknown(ppFactory);
            // Because this interface method is declared void, a failing HRESULT from the factory
            // is raised as an exception rather than returned.
            factory.CreateInstance(null, ref interfaceGuid, out IntPtr ppv);

            return (T)Marshal.GetObjectForIUnknown(ppv);
        }

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate int DllGetClassObjectDelegate([In] ref Guid clsid, [In] ref Guid iid, out IntPtr ppv);

        /// <summary>
        /// Standard IUnknown-based declaration of the COM IClassFactory interface; its Guid is also
        /// the IID that is passed to DllGetClassObject.
        /// </summary>
        [ComImport, Guid("00000001-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        interface IClassFactory
        {
            void CreateInstance(
                [MarshalAs(UnmanagedType.Interface)] object pUnkOuter,
                ref Guid riid,
                out IntPtr ppvObject);
            void LockServer(bool fLock);
        }

    }
}
