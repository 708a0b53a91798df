/*
 * Limits the TSFactureTLS web access value to pilot clients, using a flag fixed at construction.
 * For non-pilot clients, activating that value throws, a message naming it is added to the option,
 * and the matching available value is switched off. For pilot clients, all three checks do
 * nothing.
 */
using System.Collections.Generic;
using BRIDATO.DiaClient.Gestion.Connexion.Enum;
using BRIDATO.DiaClient.Metier.GestionAcces.Enums;
using BRIDATO.DiaClient.Metier.GestionAcces.Interfaces;
using BRIDATO.DiaClient.Metier.GestionAcces.Modeles;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Metier.GestionAcces.Regles
{
    public sealed class BRIDATORegleOptionTsFacture : BRIDATORegleOptionBase, IACDGestionAccesRegleOption
    {
        private bool ClientPilote { get; }

        public BRIDATORegleOptionTsFacture(BRIDATOGestionAccesOption option, ICollection<BRIDATOGestionAccesOption> options, bool parametrePilotage) : base(option, options, null)
        {
            this.ClientPilote = parametrePilotage;
        }

        public override void VerifierDependances()
        {
            if (Option == null)
            {
                return;
            }

            if (Option.Active)
            {
                // Only the TSFactureTLS value is blocked; other active values pass even for
                // non-pilot clients.
                if (Option.Option == BRIDATOEnumOptionWeb.TSFactureTLS && !ClientPilote)
                {
                    var optionLibelle = BRIDATOChaine.getEnumDescription(BRIDATOEnumOptionWeb.TSFactureTLS);
                    throw new BRIDATOException($"L'accès {optionLibelle} n'est disponible que pour les clients pilotes.");
                }
            }
        }

        public override void GenererMessages()
        {
            // Pilot clients get no message, so the option's messages are left unchanged.
            if (Option == null || ClientPilote)
            {
                return;
            }

            var optionLibelle = BRIDATOChaine.getEnumDescription(BRIDATOEnumOptionWeb.TSFactureTLS);

            var messageParams = new List<string>
            {
                optionLibelle
            };

            // The message carries the option's description as its single parameter.
            Option.Messages.Add(BRIDATOEnumGestionAccesMessage.TsFacturePremiumDisponibleProchainement, messageParams);
        }

        public override void CalculerSiModifiable()
        {
            if (Option == null || ClientPilote)
            {
                return;
            }

            foreach (var valeurDispo in Option.ValeursDisponibles)
            {
                if (valeurDispo.Option == BRIDATOEnumOptionWeb.TSFactureTLS)
                {
                    valeurDispo.Active = false;
                    // Stops at the first match, so any later entry with the same value stays
                    // untouched.
                    return;
                }
            }
        }
    }
}
