using System.Collections.Generic;
using BRIDATO.DiaClient.Gestion.Connexion.Enum;
using BRIDATO.DiaClient.Metier.GestionAcces.Enums;
using BRIDATO.DiaClient.Metier.GestionAcces.Interfaces;
using BRIDATO.DiaClient.Metier.GestionAcces.Modeles;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Metier.GestionAcces.Regles
{
    /// <inheritdoc />
    /// <summary>
    /// i-Acquisition : Dépandant à i-Dépot
    /// L'accès doit toujours être associé à un dossier comptabilité. L'accès et le badge sont non modifiable
    /// si le dossier comptabilité n'est pas renseigné.
    /// </summary>
    public sealed class BRIDATORegleOptioniAcquisition : BRIDATORegleOptionBase, IACDGestionAccesRegleOption
    {
        /// <summary>
        /// Contient le nom du dossier comptabilité pour lequel les accès et badges sont appliqués.
        /// </summary>
        public string DossierComptabilite { get; set; }

        /// <summary>
        /// The accounting folder name drives both the message and whether the tile is modifiable. A
        /// null or empty string counts as "not set".
        /// </summary>
        public BRIDATORegleOptioniAcquisition(BRIDATOGestionAccesOption option, ICollection<BRIDATOGestionAccesOption> options, string dossierComptabilite) : base(option, options)
        {
            DossierComptabilite = dossierComptabilite;
        }

        /// <inheritdoc cref="IACDGestionAccesRegleOption.VerifierDependances" />
        public override void VerifierDependances()
        {
            // An inactive or missing option never throws, even when i-Dépôt is off. Only enabling
            // i-Acquisition is constrained.
            if (Option == null || !Option.Active)
            {
                return;
            }

            // Recherche de l'accès MEG.
            var accesMeg = RecupererAccesDepuisOption(BRIDATOEnumOptionWeb.ExerciceMegInternePcsMegExterne);

            // Vérifie la dépendance : si l'accès MEG est défini sur "Via Portail" (c'est-à-dire activé) et l'option est activée.
            if (accesMeg is {Active: true} && Option.Active)
            {
                // The MEG conflict is tested before the i-Dépôt requirement, so when both apply
                // the client sees the MEG message.
                throw new BRIDATOException(
                    $"L'accès {Option.Nom} n'est pas autorisée si {accesMeg.Nom} est défini sur \"Via Portail MEG\"");
            }

            // Recherche de l'accès dépot dans les options.
            var accesIDepot = RecupererAccesDepuisOption(BRIDATOEnumOptionWeb.Depot);

            // Vérification de la dépendance : si l'accès dépot est absent ou désactivé
            if (accesIDepot == null || !accesIDepot.Active)
            {
                // Si l'accès est activé
                if (Option.Active)
                {
                    // Reaching this point implies Option.Active is true, because of the early
                    // return.
                    throw new BRIDATOException($"L'accès {accesIDepot?.Nom ?? "i-Dépôt"} est requis pour l'accès {Option.Nom ?? "i-Acquisition"}");
                }
            }
        }

        public override void GenererMessages()
        {
            // The message is shown only while no accounting folder is set. It is added whether the
            // option is active or not.
            if (Option == null || !string.IsNullOrEmpty(DossierComptabilite))
            {
                return;
            }

            var accesParametres = new List<string>
                                  {
                                      Option.Nom
                                  };

            // The option name is the single message parameter and is not defaulted, so it may be
            // null.
            Option.Messages.Add(BRIDATOEnumGestionAccesMessage.iAcquisitionDossierComptabiliteObligatoire, accesParametres);
        }

        /// <inheritdoc cref="IACDGestionAccesRegleOption" />
        /// <summary>
        /// Vérifie si l'accès "i-Acquisition" est modifiable selon le dossier comptabilité.
        /// L'accès n'est modifiable que si un dossier comptabilité est renseigné.
        /// </summary>
        public override void CalculerSiModifiable()
        {
            // Vérification de l'existence de l'option à traiter.
            if (Option == null)
            {
                return;
            }

            // Vérification pour savoir si la modification du ménu est possible.
            Option.Modifiable = !string.IsNullOrEmpty(DossierComptabilite);
        }
    }
}
