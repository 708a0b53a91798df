/*
 * Applies the MEG rule to one access option against the full option list. GenererMessages records
 * which access options the MEG portal allows. If any active option falls outside that set, it
 * deactivates the simplified-MEG value and records why. Dependency checks and editability are left
 * unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using BRIDATO.DiaClient.Gestion.Connexion.Enum;
using BRIDATO.DiaClient.Metier.GestionAcces.Enums;
using BRIDATO.DiaClient.Metier.GestionAcces.Interfaces;
using BRIDATO.DiaClient.Metier.GestionAcces.Modeles;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Metier.GestionAcces.Regles
{
    public sealed class BRIDATORegleOptionMeg : BRIDATORegleOptionBase, IACDGestionAccesRegleOption
    {
        /// <summary>
        /// A null Option is never in this list, so an active option without one counts as outside
        /// it.
        /// </summary>
        private readonly List<BRIDATOEnumOptionWeb?> _optionsAutoriseesViaPortailMEG = new()
        {
            BRIDATOEnumOptionWeb.AT_CptImpayes,
            BRIDATOEnumOptionWeb.AT_GedMail,
            BRIDATOEnumOptionWeb.AT_WaibiArchivageAuto,
            BRIDATOEnumOptionWeb.AT_GedIFacture,
        };

        public BRIDATORegleOptionMeg(BRIDATOGestionAccesOption option, ICollection<BRIDATOGestionAccesOption> options) : base(option, options)
        {
        }

        public override void VerifierDependances() { }

        public override void GenererMessages()
        {
            if (Option is null)
            {
                return;
            }

            string nomValeurMegPourSiSioui = BRIDATOChaine.getEnumDescription(BRIDATOEnumOptionWeb.AT_MegSimplifiee);
            BRIDATOGestionAccesOption optionAccesPerso = RecupererAccesDepuisOption(BRIDATOEnumOptionWeb.AT_CptImpayes);
            BRIDATOGestionAccesOption optionAccesGid = RecupererAccesDepuisOption(BRIDATOEnumOptionWeb.AT_GedMail);
            BRIDATOGestionAccesOption optionAccesWaibi = RecupererAccesDepuisOption(BRIDATOEnumOptionWeb.AT_WaibiArchivageAuto);
            // Parameter order is the simplified-MEG description, then the three looked-up option
            // names, each falling back to a fixed label when the lookup returns null.
            List<string> parametres = new() { nomValeurMegPourSiSioui, optionAccesPerso?.Nom ?? "i-Compte", optionAccesGid?.Nom ?? "i-Ged", optionAccesWaibi?.Nom ?? "i-Dépôt" };

            Option.Messages.Add(BRIDATOEnumGestionAccesMessage.MegInformationsAccesAutorises, parametres);

            // Options flagged AccesGedMailAuto or AccesMeg are also exempt below; the first active
            // option that is not exempt decides the outcome, and later ones are not examined.
            List<BRIDATOGestionAccesOption> optionsActives = Options.Where(s => s.Active).ToList();

            foreach (BRIDATOGestionAccesOption optionActive in optionsActives)
            {
                if (!_optionsAutoriseesViaPortailMEG.Contains(optionActive.Option) && !optionActive.AccesGedMailAuto && !optionActive.AccesMeg)
                {
                    ValeurDisponible valeurMeg = Option.ValeursDisponibles?.FirstOrDefault(s => s.Option == BRIDATOEnumOptionWeb.AT_MegSimplifiee);
                    // With no simplified-MEG value there is nothing to deactivate, so the loop
                    // stops with only the information message recorded.
                    if (valeurMeg is null)
                    {
                        break;
                    }

                    valeurMeg.Active = false;
                    List<string> param = new() { nomValeurMegPourSiSioui };
                    Option.Messages.Add(BRIDATOEnumGestionAccesMessage.MegAccesViaPortailMegNonActif, param);

                    return;
                }
            }
        }

        public override void CalculerSiModifiable() { }
    }
}
