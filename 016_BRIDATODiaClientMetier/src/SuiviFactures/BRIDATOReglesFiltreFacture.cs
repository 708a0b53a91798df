using System;
using System.Linq;
using BRIDATO.DiaClient.Metier.PlateformeAgreee.Enums.Facture;
using BRIDATO.DiaClient.Metier.SuiviFactures.Enums;
using BRIDATO.DiaClient.Metier.SuiviFactures.Modeles;

namespace BRIDATO.DiaClient.Metier.SuiviFactures
{
    /// <summary>
    /// Règles du filtre de la grille « Factures clients » (liste plate et arborescente).
    /// La grille des factures reçues a son propre filtre (<c>BRIDATOFiltreFournisseurs</c>),
    /// dérivé des mêmes principes mais fondé sur les statuts RP du PA.
    ///
    /// Fait technique fondateur : sur une facture client (vente), le statut
    /// <c>PriseEnCharge</c> est l'état <c>NOUVELFACTURE</c> du CDV — le statut initial
    /// donc la plupart du parc — alors que sur une facture fournisseur (achat) il n'a
    /// aucun sens (le PA ne renvoie que du refus pour les reçues). Ces règles
    /// interrogent <c>TypeFacture</c>, d'où leur factorisation par le modèle.
    /// </summary>
    internal static class BRIDATOReglesFiltreFacture
    {
        /// <summary>
        /// Statuts PA qui possèdent leur propre case à cocher pour la filière donnée.
        /// Seuls ceux-ci sont exclus de la catégorie « PA non transmises » : vente et
        /// achat divergent sur <c>Rejetee</c>, case sans objet pour une facture reçue.
        /// </summary>
        /// <param name="typeFacture">Filière courante du filtre.</param>
        /// <returns>Statuts couverts par une case dédiée.</returns>
        internal static BRIDATOEnumStatutFacture[] StatutsAvecCaseDediee(BRIDATOEnumTypeFacture typeFacture)
        {
            // Any type other than sales uses the purchase list, which has no Rejetee box.
            if (typeFacture != BRIDATOEnumTypeFacture.Vente)
            {
                return new BRIDATOEnumStatutFacture[]
                {
                    BRIDATOEnumStatutFacture.EnLitige,
                    BRIDATOEnumStatutFacture.Refusee
                };
            }
            return new BRIDATOEnumStatutFacture[]
            {
                BRIDATOEnumStatutFacture.EnLitige,
                BRIDATOEnumStatutFacture.Refusee,
                BRIDATOEnumStatutFacture.Rejetee
            };
        }

        /// <summary>
        /// <c>true</c> quand la facture a été prise en compte par la plateforme agréée.
        /// </summary>
        /// <param name="facture">Facture à tester.</param>
        /// <returns><c>true</c> si la PA connaît la facture.</returns>
        internal static bool EstFacturePA(Facture facture)
        {
            return !string.IsNullOrEmpty(facture.UuidFacturePic);
        }

        /// <summary>
        /// Valide une facture contre le statut de validation PA du filtre. On retient
        /// le statut en cache du PA, jamais « le plus avancé » du cycle de vie — une RP
        /// post-vente peut avoir remis la facture à blanc avec modification des montants
        /// (PDF sur echangeFacture/119) sans que la facture y revienne.
        /// Les factures jamais transmises échappent au filtre de statut de transmission.
        /// </summary>
        /// <param name="facture">Facture à tester.</param>
        /// <param name="filtre">Critères courants de la grille.</param>
        /// <returns><c>true</c> si la facture doit être affichée.</returns>
        internal static bool PasseFiltreValidation(Facture facture, FiltreFacture filtre)
        {
            // With no validation criterion checked, every invoice passes.
            if (!filtre.FacturesNonPA && filtre.ValidationsPA.Count == 0)
            {
                return true;
            }

            // Invoices unknown to the platform pass only when the non-platform box is checked,
            // whatever statuses are chosen.
            if (!EstFacturePA(facture))
            {
                return filtre.FacturesNonPA;
            }

            if (filtre.ValidationsPA.Contains(facture.Statut))
            {
                return true;
            }

            // The PriseEnCharge box also takes in any status without its own box, so a platform
            // invoice is not hidden just because its status has no checkbox.
            return filtre.ValidationsPA.Contains(BRIDATOEnumStatutFacture.PriseEnCharge)
                && !StatutsAvecCaseDediee(filtre.TypeFacture).Contains(facture.Statut);
        }

        /// <summary>
        /// Valide une facture contre les cases de paiement du filtre. Les quatre cas
        /// du tableau d'usage de <see cref="FiltreFacture.StatutsFacture"/> sont
        /// traités explicitement ; les combinaisons de cases portent sur les factures.
        /// </summary>
        /// <param name="facture">Facture à tester.</param>
        /// <param name="filtre">Critères courants de la grille.</param>
        /// <returns><c>true</c> si la facture doit être affichée.</returns>
        internal static bool PasseFiltrePaiement(Facture facture, FiltreFacture filtre)
        {
            // With no payment box and no approval threshold filter, every invoice passes.
            if (filtre.StatutsFacture.Count == 0 && !filtre.BapBae)
            {
                return true;
            }

            var echeances = facture.Echeances ?? new System.Collections.Generic.List<FactureEcheance>();
            bool encaissee = facture.Statut == BRIDATOEnumStatutFacture.Encaissee;
            // A settlement date on any due date counts as payment sent unless the invoice is
            // already cashed.
            bool paiementTransmis = !encaissee && (facture.Statut == BRIDATOEnumStatutFacture.PaiementTransmis
                || echeances.Any(e => e.DateReglement.HasValue));
            // An invoice with no due dates counts as not fully received.
            bool nonEntiereRecue = !encaissee && facture.Statut != BRIDATOEnumStatutFacture.PaiementTransmis
                && (echeances.Count == 0 || echeances.Any(e => !e.DateReglement.HasValue));
            // For purchases the threshold matters only on unsettled due dates; for other types it
            // matters until the invoice is cashed.
            bool seuilSollicitation = echeances.Any(e => e.SeuilBapBaeAtteint
                && (filtre.TypeFacture != BRIDATOEnumTypeFacture.Achat
                    ? !encaissee
                    : !e.DateReglement.HasValue));

            bool nonTransmises = filtre.StatutsFacture.Contains(BRIDATOEnumStatutFacture.NonTransmis);
            // When both boxes are set, not-sent invoices must also reach the threshold; the
            // threshold box alone lists every invoice that reached it.
            if ((nonTransmises && nonEntiereRecue && (!filtre.BapBae || seuilSollicitation)) || (!nonTransmises && filtre.BapBae && seuilSollicitation))
            {
                return true;
            }
            if (filtre.StatutsFacture.Contains(BRIDATOEnumStatutFacture.PaiementTransmis) && paiementTransmis)
            {
                return true;
            }
            return filtre.StatutsFacture.Contains(BRIDATOEnumStatutFacture.Encaissee) && encaissee;
        }
    }
}
