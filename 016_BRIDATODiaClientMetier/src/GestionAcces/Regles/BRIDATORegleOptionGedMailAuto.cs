using System.Collections.Generic;
using BRIDATO.DiaClient.Gestion.Connexion.Enum;
using BRIDATO.DiaClient.Metier.GestionAcces.Interfaces;
using BRIDATO.DiaClient.Metier.GestionAcces.Modeles;

namespace BRIDATO.DiaClient.Metier.GestionAcces.Regles
{
    /// <inheritdoc />
    /// <summary>
    /// GED Mail automatique : Dépandant à i-Comptabilité
    /// </summary>
    public sealed class BRIDATORegleOptionGedMailAuto : BRIDATORegleOptionBase, IACDGestionAccesRegleOption
    {
        public BRIDATORegleOptionGedMailAuto(BRIDATOGestionAccesOption option, ICollection<BRIDATOGestionAccesOption> options) : base(option, options)
        {
        }

        /// <inheritdoc cref="IACDGestionAccesRegleOption.VerifierDependances" />
        /// <summary>
        /// Vérifie si l'option GED Mail automatique peut être activée ou désactivée en fonction i-Comptabilité.
        /// </summary>
        public override void VerifierDependances()
        {
            // L'option n'est plus obligatoisque si i-Comptabilité n'est plus activé.
        }

        public override void GenererMessages()
        {
        }

        /// <inheritdoc cref="IACDGestionAccesRegleOption" />
        /// <summary>
        /// Méthode permettant de vérifier si l'accès "GED Mail automatique" est modifiable selon l'accès comptable.
        /// </summary>
        public override void CalculerSiModifiable()
        {
            // Vérification de l'existence de l'option à traiter
            if (Option == null)
            {
                return;
            }

            // Recherche du registre de l'accès comptable
            var optComptabilite = RecupererAccesDepuisOption(BRIDATOEnumOptionWeb.AccesComptable);

            // Si le registre est null ou que l'accès est désactivé	
            if (optComptabilite == null || !optComptabilite.Active)
            {
                // This only locks the tile. When accounting is active, the existing Modifiable
                // value is kept.
                Option.Modifiable = false;
            }

        }
    }
}
