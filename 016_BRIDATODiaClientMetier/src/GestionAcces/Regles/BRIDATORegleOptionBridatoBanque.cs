using System.Collections.Generic;
using System.Linq;
using BRIDATO.DiaClient.Gestion.Connexion.Enum;
using BRIDATO.DiaClient.Metier.GestionAcces.Interfaces;
using BRIDATO.DiaClient.Metier.GestionAcces.Modeles;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Metier.GestionAcces.Regles
{
    /// <inheritdoc />
    /// <summary>
    /// BRIDATO Banque : Dépendant à l'accès comptable
    /// </summary>
    public sealed class BRIDATORegleOptionBridatoBanque : BRIDATORegleOptionBase, IACDGestionAccesRegleOption
    {
        public BRIDATORegleOptionBridatoBanque(BRIDATOGestionAccesOption option, ICollection<BRIDATOGestionAccesOption> options) : base(option, options)
        {
        }

        /// <inheritdoc cref="IACDGestionAccesRegleOption.VerifierDependances" />
        /// <summary>
        /// Vérifie si l'option BRIDATO Banque peut être activée ou désactivée en fonction de l'accès comptable.
        /// </summary>
        public override void VerifierDependances()
        {
            // Si l'option n'est pas spécifiée (null), la fonction s'arrête là
            if (Option == null)
            {
                // With no option to check there is nothing to block, so no exception is raised.
                return;
            }

            // Recherche de l'accès comptable dans les options	
            var accesImmobilisation = Options?.FirstOrDefault(s => s.AccesComptabilite);

            // Vérification de la dépendance : si l'accès comptable est absent ou désactivé	
            if (accesImmobilisation == null || !accesImmobilisation.Active)
            {
                // Si l'option BRIDATO Banque est activée
                if (Option.Active)
                {
                    // The bank option may only be active while an option flagged AccesComptabilite
                    // is present and active. The first flagged option found is the one tested.
                    // Fallback names are used when that option or the bank option has no name.
                    throw new BRIDATOException($"L'accès {accesImmobilisation?.Nom ?? "i-Comptabilité"} doit être activé pour l'option {Option.Nom ?? "Immobilisations"}");
                }
            }
        }


        /// <inheritdoc cref="IACDGestionAccesRegleOption" />
        public override void GenererMessages()
        {
        }

        /// <inheritdoc cref="IACDGestionAccesRegleOption" />
        /// <summary>
        /// Vérifie si l'accès "BRIDATO Banque" peut être modifié ou non selon l'accès comptable.
        /// Si l'accès comptable n'est pas activé ou si l'option n'est pas spécifiée, l'accès "BRIDATO Banque" n'est pas modifiable. 	
        /// </summary>
        public override void CalculerSiModifiable()
        {
            // Vérification de l'existence de l'option à traiter	
            if (Option == null)
            {
                // A null option leaves Modifiable untouched.
                return;
            }

            // Recherche de l'accès comptable dans les options	
            var accesImmobilisation = Options?.FirstOrDefault(s => s.AccesComptabilite);

            // Vérification de la dépendance : si l'accès comptable est absent ou désactivé	
            if (accesImmobilisation == null || !accesImmobilisation.Active)
            {
                // This only ever sets false, never true. When accounting is active, the value
                // already on the option is kept.
                Option.Modifiable = false;
            }
        }
    }
}
