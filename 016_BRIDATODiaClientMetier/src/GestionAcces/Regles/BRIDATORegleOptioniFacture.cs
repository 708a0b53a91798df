using System.Collections.Generic;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Gestion.Connexion.Enum;
using BRIDATO.DiaClient.Metier.GestionAcces.Enums;
using BRIDATO.DiaClient.Metier.GestionAcces.Interfaces;
using BRIDATO.DiaClient.Metier.GestionAcces.Modeles;
using BRIDATO.DiaClient.Metier.PlateformeAgreee;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Metier.GestionAcces.Regles
{
    /// <inheritdoc />
    /// <summary>
    /// i-Facture dématérialisée : Dépandant à i-dépot
    /// </summary>
    public sealed class BRIDATORegleOptioniFacture : BRIDATORegleOptionBase, IACDGestionAccesRegleOption
    {
        public BRIDATORegleOptioniFacture(BRIDATOGestionAccesOption option, ICollection<BRIDATOGestionAccesOption> options, ICollection<BRIDATOEnrAdresse_pdp> enrAdressesPdp) : base(option, options, enrAdressesPdp)
        {
            // The badge is fixed when the rule is constructed, from the address list passed in.
            // Later changes to that list do not update it.
            if (Option != null)
            {
                // Si un adhésion en cours, la vignette de i-Facture dispose d'un badge.
                Option.BadgeVisible = AdhesionPaEnCours;
            }
        }

        /// <inheritdoc cref="IACDGestionAccesRegleOption.VerifierDependances" />
        /// <summary>
        /// Vérifie si l'option i-Facture peut être activée ou désactivée en fonction i-Dépot.
        /// </summary>
        public override void VerifierDependances()
        {
            if (Option == null)
            {
                return;
            }

            // Recherche de l'accès i-Dépot dans les options	
            var accesIDepot = RecupererAccesDepuisOption(BRIDATOEnumOptionWeb.Depot);

            // Vérification de la dépendance: si l'accès i-Dépot est absent ou désactivé	
            if (accesIDepot == null || !accesIDepot.Active)
            {
                // Vérification de l'activation de l'option i-Facture
                if (Option.Active)
                {
                    throw new BRIDATOException($"L'accès {accesIDepot?.Nom ?? "i-Dépôt"} est requis pour l'accès {Option.Nom}");
                }
            }

            // Si il existe une demande d'adhésion en cours, l'option i-Facture devient obligatoire.
            if (AdhesionPaEnCours)
            {
                // Recherche de l'option i-Facture dans les options.	
                if (Option?.Active != true)
                {
                    // A pending membership makes i-Facture mandatory. Combined with the check
                    // above, i-Dépôt must then be active too.
                    throw new BRIDATOException($"L'accès {Option?.Nom ?? "i-Facture"} est requis si une adhésion à la plateforme agréée est en cours.");
                }
            }
        }

        public override void GenererMessages()
        {
            if (Option == null)
            {
                return;
            }

            // Si une adhésion est en cours, un messages est déclenché pour indiquer l'obligation d'inscrire i-Facture.
            if (AdhesionPaEnCours)
            {
                // The name defaults to "i-Facture" when the option has none.
                var accesParametres = new List<string>
                {
                    Option.Nom ?? "i-Facture"
                };

                Option.Messages.Add(BRIDATOEnumGestionAccesMessage.iFactureInscriptionPaActive, accesParametres);
            }
        }

        /// <inheritdoc cref="IACDGestionAccesRegleOption" />
        /// <summary>
        /// Méthode permettant de vérifier si l'accès "i-Facture" est modifiable selon l'adhésion à la plateforme agréée.
        /// </summary>
        public override void CalculerSiModifiable()
        {
            // Si le registre est null	
            if (Option == null)
            {
                return;
            }

            // Logique pour savoir si le menu et donc le badge peut être modifié.
            if (AdhesionPaEnCours)
            {
                // Si il existe une demande d'adhésion en cours, l'option i-Facture devient obligatoire.
                if (Option?.Active ?? false)
                {
                    // Vignette non modifiable par le client si l'accès a été imposé
                    Option.Modifiable = false;
                }
            }
        }
    }
}
