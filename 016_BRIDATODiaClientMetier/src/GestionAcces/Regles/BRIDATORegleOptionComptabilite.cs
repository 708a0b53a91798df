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
    /// i-Comptabilité : Incompatible avec MEG
    /// </summary>
    public sealed class BRIDATORegleOptionComptabilite : BRIDATORegleOptionBase, IACDGestionAccesRegleOption
    {
        public BRIDATORegleOptionComptabilite(BRIDATOGestionAccesOption option, ICollection<BRIDATOGestionAccesOption> options) : base(option, options)
        {
        }

        /// <inheritdoc cref="IACDGestionAccesRegleOption.VerifierDependances" />
        /// <summary>
        /// Vérifie si l'option i-Comptabilité peut être activée ou désactivée en fonction de l'état de l'accès MEG.
        /// </summary>
        public override void VerifierDependances()
        {
            // Vérifie si l'option spécifiée est nulle. Si c'est le cas, rien d'autre à faire.
            if (Option == null)
            {
                // Without an option there is nothing to validate.
                return;
            }

            // Recherche de l'accès MEG dans les options.
            var accesMeg = RecupererAccesDepuisOption(BRIDATOEnumOptionWeb.ExerciceMegInternePcsMegExterne);

            // Vérifie la dépendance : si l'accès MEG est défini sur "Via Portail MEG" (c'est-à-dire activé) et l'option est activée.
            if (accesMeg is {Active: true} && Option.Active)
            {
                // Lève une exception si l'option i-Comptabilité ne peut pas être activée car l'accès MEG est défini sur "Via Portail MEG".
                throw new BRIDATOException(
                    $"L'accès {Option.Nom ?? "i-Comptabilité"} n'est pas autorisé si l'accès MEG est défini sur \"Via Portail MEG\"");
            }
        }

        /// <inheritdoc cref="IACDGestionAccesRegleOption" />
        public override void GenererMessages()
        {
            // A null option adds no message.
            if (Option == null)
            {
                return;
            }

            // Récupération de l'accès immobilisation dans les options.	
            var accesImmobilisation = RecupererAccesDepuisOption(BRIDATOEnumOptionWeb.Immobilisation);

            // Récupération de l'accès BRIDATO Banque dans les options.	
            var accesBridatoBanque = RecupererAccesDepuisOption(BRIDATOEnumOptionWeb.BridatoBanque);

            // Vérifie la dépendance : si l'option i-Comptabilité n'est pas active
            if (!Option.Active)
            {
                // Création de la liste des accès comptables liés à l'option i-Comptabilité	
                var accesParametres = new List<string>
                {
                    accesImmobilisation != null ? accesImmobilisation.Nom : "Immobilisations",
                    accesBridatoBanque != null ? accesBridatoBanque.Nom : "BRIDATO Banque"
                };

                // Ajout d'un message de blocage	
                Option.Messages.Add(BRIDATOEnumGestionAccesMessage.ComptabiliteRequiseImmobilisationsEtBridatoBanque, accesParametres);
            }
            // Vérifie la dépendance : si l'option sélectionnée est i-Comptabilité + Immobilisation	
            else if (Option.Option == BRIDATOEnumOptionWeb.AccesComptableImmobilisationsVentilePlanComptable)
            {
                // Création de la liste des accès comptables liés à l'option i-Comptabilité + Immobilisations	
                var accesParametres = new List<string>
                {
                    accesImmobilisation != null ? accesImmobilisation.Nom : "Immobilisations"
                };

                // Ajout d'un message	
                Option.Messages.Add(BRIDATOEnumGestionAccesMessage.ComptabiliteImmobilisationsInclus, accesParametres);
            }

        }

        /// <inheritdoc cref="IACDGestionAccesRegleOption" />
        /// <summary>
        /// Méthode désactivée. L’accès i-comptabilité est toujours modifiable
        /// </summary>
        public override void CalculerSiModifiable()
        {

        }
    }
}
