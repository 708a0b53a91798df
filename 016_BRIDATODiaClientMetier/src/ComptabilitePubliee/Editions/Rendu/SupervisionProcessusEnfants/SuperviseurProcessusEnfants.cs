using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Rendu.GestionProcessusEnfants;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Rendu.SupervisionProcessusEnfants
{
    /// <summary>
    /// Puts child processes into a Windows Job Object so they end when the job handle closes, which
    /// includes when this process exits.
    /// </summary>
    internal static class SuperviseurProcessusEnfants
    {
        // Handle (global) du Job Object permettant de suivre et centraliser
        // les processus enfants
        private static readonly IntPtr _handleJob;

        [DllImport("kernel32.dll", EntryPoint = "CreateJobObject")]
        private static extern IntPtr CreerObjetJob(IntPtr lpAttributsJob, string nom);

        [DllImport("kernel32.dll", EntryPoint = "SetInformationJobObject")]
        private static extern bool DefinirInformationsObjetJob(
            IntPtr job,
            TypeInformationsObjetJob typeInfo,
            IntPtr lpInfoObjetJob,
            uint tailleInfo);

        [DllImport("kernel32.dll", EntryPoint = "AssignProcessToJobObject")]
        private static extern bool AssignerProcessusAObjetJob(IntPtr job, IntPtr processus);

        /// <summary>
        /// Runs once per process. The return values of CreateJobObject and SetInformationJobObject
        /// are not checked, so a failure here is not reported.
        /// </summary>
        static SuperviseurProcessusEnfants()
        {
            // Création du Job (sans nom particulier => visibilité intra-processus suffisante)
            _handleJob = CreerObjetJob(IntPtr.Zero, null);

            // Limite : l'ensemble des process du Job sera automatiquement terminé quand
            // le handle du Job sera fermé, y compris en cas de crash ou kill du parent
            var limitesBase = new LimitesJob
            {
                IndicateursLimite = 0x00002000 // JobObjectLimitKillOnJobClose
            };

            var limitesEtendues = new LimitesEtenduesJob
            {
                LimitesBase = limitesBase
            };

            // The size must be that of the extended structure, because information class 9 expects
            // the extended limits layout.
            int taille = Marshal.SizeOf(typeof(LimitesEtenduesJob));
            IntPtr ptr = Marshal.AllocHGlobal(taille);

            try
            {
                // fDeleteOld is false because the memory is freshly allocated and holds no
                // previous structure.
                Marshal.StructureToPtr(limitesEtendues, ptr, false);

                // Définition de la limite sur le Handle de Job
                DefinirInformationsObjetJob(
                    _handleJob,
                    TypeInformationsObjetJob.InformationsEtenduesLimite,
                    ptr,
                    (uint)taille);
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }
        }

        /// <summary>
        /// The process must already be started so that Handle is valid. The result of the
        /// assignment is ignored.
        /// </summary>
        public static void AjouterProcessus(Process processus)
        {
            // Ajout du processus enfant au Job
            AssignerProcessusAObjetJob(_handleJob, processus.Handle);
        }

        //
        // Classe d'information passée à l'API système des Jobs Windows
        //

        private enum TypeInformationsObjetJob
        {
            /// <summary>
            /// Value 9 is JobObjectExtendedLimitInformation in the Windows API.
            /// </summary>
            InformationsEtenduesLimite = 9
        }
    }
}
