using System.Collections.Generic;
using BRIDATO.DiaClient.Gestion.Connexion.Enum;
using BRIDATO.DiaClient.Metier.GestionAcces.Interfaces;
using BRIDATO.DiaClient.Metier.GestionAcces.Modeles;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Metier.GestionAcces.Regles
{
    /// <inheritdoc />
    /// <summary>
    /// i-Collecte : Dépandant à i-Dépot
    /// </summary>
    public sealed class BRIDATORegleOptioniCollecte : BRIDATORegleOptionBase, IACDGestionAccesRegleOption
    {
        public BRIDATORegleOptioniCollecte(BRIDATOGestionAccesOption option, ICollection<BRIDATOGestionAccesOption> options) : base(option, options)
        {
        }

        /// <inheritdoc cref="IACDGestionAccesRegleOption.VerifierDependances" />
        public override void VerifierDependances()
        {
            // Inactive or missing options never throw. Only activation is constrained.
            if (Option == null || !Option.Active)
            {
                return;
            }

            // Recherche de l'accès MEG.
            var accesMeg = RecupererAccesDepuisOption(BRIDATOEnumOptionWeb.ExerciceMegInternePcsMegExterne);

            // Vérifie la dépendance : si l'accès MEG est défini sur "Via Portail" (c'est-à-dire activé) et l'option est activée.
            if (accesMeg is {Active: true} && Option.Active)
            {
                // The MEG conflict is checked first, so it takes precedence over the missing
                // i-Dépôt message.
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
                    // Option.Active is always true here because of the early return.
                    throw new BRIDATOException($"L'accès {accesIDepot?.Nom ?? "i-Dépôt"} est requis pour l'accès {Option.Nom ?? "i-Collecte"}");
                }
            }
        }

        public override void GenererMessages()
        {
        }

        /// <inheritdoc cref="IACDGestionAccesRegleOption" />
        public override void CalculerSiModifiable()
        {
        }
    }
}
