using System.Collections.Generic;
using System.Linq;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Gestion.Connexion.Enum;
using BRIDATO.DiaClient.Metier.GestionAcces.Interfaces;
using BRIDATO.DiaClient.Metier.GestionAcces.Modeles;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Metier.GestionAcces.Regles
{
    /// <inheritdoc />
    /// <summary>
    /// i-Immobilisations : Dépendant à l'accès comptable
    /// </summary>
    public sealed class BRIDATORegleOptionImmobilisations : BRIDATORegleOptionBase, IACDGestionAccesRegleOption
    {
        public BRIDATORegleOptionImmobilisations(BRIDATOGestionAccesOption option, ICollection<BRIDATOGestionAccesOption> options) : base(option, options)
        {
        }

        /// <inheritdoc cref="IACDGestionAccesRegleOption.VerifierDependances" />
        /// <summary>
        /// Vérifie si l'option i-Immobilisations peut être activée ou désactivée en fonction de l'accès comptable.
        /// </summary>
        public override void VerifierDependances()
        {
            // Si le registre est null
            if (Option == null)
            {
                return;
            }

            // Recherche de l'accès comptable dans les options.	
            var accesComptable = Options?.FirstOrDefault(s => s.AccesComptabilite);

            // Vérification de la dépendance : si l'accès comptable est absent ou désactivé	
            if (accesComptable == null || !accesComptable.Active)
            {
                // Si on active immobilisations
                if (Option.Active)
                {
                    // Bloquage
                    throw new BRIDATOException($"L'accès {accesComptable?.Nom ?? "i-Comptabilité"} doit être activé {Option.Nom ?? "Immobilisations"}");
                }
            }
        }

        public override void GenererMessages()
        {
        }

        /// <inheritdoc cref="IACDGestionAccesRegleOption" />
        /// <summary>
        /// Rend non-modifiable l'option i-Immobilisations si l'accès comptable n'est pas actif ou inclus immoblisation
        /// </summary>
        public override void CalculerSiModifiable()
        {
            // Vérification de l'existence de l'option à traiter	
            if (Option == null)
            {
                return;
            }

            // Recherche de l'accès comptable dans les options.	
            var accesComptable = Options?.FirstOrDefault(s => s.AccesComptabilite);

            // Vérification de la dépendance : si l'accès comptable est absent ou désactivé ou inclus immobilisation	
            if (accesComptable == null || !accesComptable.Active || accesComptable.Option == BRIDATOEnumOptionWeb.AccesComptableImmobilisationsVentilePlanComptable)
            {
                // This never sets true, so in other cases the prior value is kept.
                Option.Modifiable = false;
            }

        }
    }
}
