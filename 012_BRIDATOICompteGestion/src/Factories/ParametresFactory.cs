/*
 * Maps dossier and cabinet parameters onto a new Parametres. The publication mode string is parsed
 * into an enum and the value date is copied. Ech is taken either from the dossier's own code or,
 * when the dossier defers, from the cabinet's boolean.
 */
using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Entites.Enums;
using BRIDATO.ICompte.Gestion.Entites.Tuiles;
using Bridato.UtilsDivers;
using System;

namespace BRIDATO.ICompte.Gestion.Factories
{
    public static class ParametresFactory
    {
        public static Parametres ObtenirParametres(ParametreDossier parametresDossier, CabinetParametre parametresCabinet)
        {
            var parametres = new Parametres();

            // An unparsable mode throws ArgumentOutOfRangeException instead of falling back to a
            // default, so no Parametres is ever returned with an undefined mode.
            if (!BRIDATOEnum.TryParseEnum<BRIDATOEnumModePublicationiComptes>(parametresDossier.ModePublicationIcompte, out var modeEnum))
            {
                throw new ArgumentOutOfRangeException(nameof(parametresDossier.ModePublicationIcompte), parametresDossier.ModePublicationIcompte, $"La valeur '{parametresDossier.ModePublicationIcompte}' n'est pas valide pour l'enum ParametreICompte.ModePublication.");
            }
           
            parametres.ModePublicationICompte = modeEnum.Value;
            parametres.DateValeurICompte = parametresDossier.DateValeurIcompte;
            // Ech "C" uses the cabinet's value. Otherwise only "O" gives true, so any other
            // string, including null, gives false.
            if (parametresDossier.Ech == "C")
            {
                parametres.EcheancierDossier =  parametresCabinet.Ech;
            }
            else
            {
                parametres.EcheancierDossier = parametresDossier.Ech == "O";
            }
            
            return parametres;
        }
    }
}
