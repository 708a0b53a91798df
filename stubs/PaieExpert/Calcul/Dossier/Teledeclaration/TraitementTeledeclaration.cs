// Stand-in for BRIDATO.PaieExpert.Calcul.Dossier.Teledeclaration.TraitementTeledeclaration of the
// payroll engine (vendor assembly): hands the current file to the teledeclaration of
// BRIDATOTeledeclarationMetier (001, TraitementDossier). 001 itself uses this engine's Metier
// layer, so the stand-in reaches it by name at run time, not by a reference; the answers of the
// declaration accounts are kept for the whole process, as 001 expects.
using System;
using System.Reflection;
using System.Threading;
using BRIDATO.DiaClient.Metier;
using BRIDATO.PaieExpert.Gestion.Superviseur;

namespace BRIDATO.PaieExpert.Calcul.Dossier.Teledeclaration
{
    public class TraitementTeledeclaration : TraitementDossierPaie
    {
        private const string TypeTraitementDossier = "BRIDATO.Teledeclaration.Metier.Traitements.TraitementDossier, BRIDATOTeledeclarationMetier";

        private static object reponsesComptes;

        public TraitementTeledeclaration(BRIDATOBddDiaClientCnx cnxDia, CancellationToken ct, Action<Exception, string> gererException)
            : base(cnxDia, ct, gererException) { }

        public string LibelleTraitement => "télédéclaration du dossier " + cnxDia.adresseEnCours?.sCode;

        public override bool Executer(BRIDATOEnrAvancement_dossier avancement)
        {
            var type = Type.GetType(TypeTraitementDossier, true);
            var constructeur = type.GetConstructors()[0];
            if (reponsesComptes == null)
                Interlocked.CompareExchange(ref reponsesComptes, Activator.CreateInstance(constructeur.GetParameters()[2].ParameterType), null);
            object traitement = constructeur.Invoke(new object[] { cnxDia, new Func<bool>(() => ct.IsCancellationRequested), reponsesComptes });
            try
            {
                type.GetMethod("Executer", Type.EmptyTypes).Invoke(traitement, null);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
            return true;
        }
    }
}
