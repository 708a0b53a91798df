// Part of the payroll engine stand-in (BRIDATO.PaieExpert, vendor assembly): what the engine's
// per-file processings (ControleEtat, BoucleCalcul, CalculDsn, GenerationDsn,
// TraitementTeledeclaration) share: the DiaClient connection on the current file, the stop signal
// and the error handler of the calling loop.
using System;
using System.Threading;
using BRIDATO.DiaClient.Metier;
using BRIDATO.PaieExpert.Gestion.Superviseur;

namespace BRIDATO.PaieExpert.Calcul.Dossier
{
    public abstract class TraitementDossierPaie
    {
        protected readonly BRIDATOBddDiaClientCnx cnxDia;
        protected readonly CancellationToken ct;
        protected readonly Action<Exception, string> gererException;

        protected TraitementDossierPaie(BRIDATOBddDiaClientCnx cnxDia, CancellationToken ct, Action<Exception, string> gererException)
        {
            this.cnxDia = cnxDia;
            this.ct = ct;
            this.gererException = gererException;
        }

        /// <summary>
        /// Traite le dossier en cours ; vrai si tout ce qu'il y avait à faire est fait sans erreur.
        /// </summary>
        public abstract bool Executer(BRIDATOEnrAvancement_dossier avancement);
    }
}
