/*
 * Builds one invoice instalment from an accounting row. When the row has a due date, amount and
 * bank labels come from the instalment columns. When it has none, the code falls back to the entry
 * line: its date, its signed debit/credit amount and its bank label. Both paths then map the
 * validation records, set the reconciliation flag, fill in a missing payment date from external
 * settlement dates, and check the validation threshold. Facture.DeterminerEtat reads DateReglement
 * and Rapprochement.
 */
using BRIDATO.DiaClient.Metier.SuiviFactures.Enums;
using BRIDATO.DiaClient.Metier.SuiviFactures.Modeles.Donnees;
using BRIDATO.Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRIDATO.DiaClient.Metier.SuiviFactures.Modeles
{
    public class FactureEcheance
    {
        public DateTime DateEcheance { get; set; }

        public long CodeLigne { get; set; }

        public long CodeEcheance { get; set; }

        public BRIDATOEnumTypeReglement TypeReglement { get; set; }

        public string LibelleReglement { get; set; }

        public double MontantTTC { get; set; }

        public bool Rapprochement { get; set; }

        public string BanqueDossier { get; set; }

        public string BanqueTiers { get; set; }

        public DateTime? DateReglement { get; set; }

        public DateTime? DateReglementExterneEcheance { get; set; }

        public DateTime? DateReglementExterneEcriture { get; set; }

        public List<BonAPayerBonAEncaisser> ListeBapBae { get; set; }

        /// <summary>
        /// Number of validations needed; SeuilBapBaeAtteint is computed from it.
        /// </summary>
        public int SeuilValidateursBapBae { get; set; }

        public bool SeuilBapBaeAtteint { get; set; }

        public FactureEcheance()
        {
        }

        /// <summary>
        /// donneesFacture must be non-null. A null donneesBAP_BAE gives an empty validation list.
        /// </summary>
        public FactureEcheance(DonneesFacture donneesFacture, List<DonneesBAP_BAE> donneesBAP_BAE, int seuilValidateursBapBae)
        {
            // Set first so the threshold check at the end always has a list to count.
            ListeBapBae = new List<BonAPayerBonAEncaisser>();

            // DateTime.MinValue in ECH_DATE means the row has no instalment, so the else branch
            // uses entry-line data.
            if (donneesFacture.ECH_DATE != DateTime.MinValue)
            {
                DateEcheance = donneesFacture.ECH_DATE;
                CodeEcheance = donneesFacture.ECH_CODE;
                CodeLigne = donneesFacture.LE_CODE;

                MontantTTC = donneesFacture.ECH_MONTANT;

                BanqueDossier = !string.IsNullOrEmpty(donneesFacture.ECH_BQE_DOSSIER_LIBELLE) ? donneesFacture.ECH_BQE_DOSSIER_LIBELLE : donneesFacture.LE_BQE_DOSSIER_LIBELLE;
                // Prefers the instalment's third-party bank, then the entry line's, then BQE_LIB.
                BanqueTiers = !string.IsNullOrEmpty(donneesFacture.ECH_BQE_TIERS_LIBELLE) ? donneesFacture.ECH_BQE_TIERS_LIBELLE : (!string.IsNullOrEmpty(donneesFacture.LE_BQE_TIERS_LIBELLE) ? donneesFacture.LE_BQE_TIERS_LIBELLE : donneesFacture.BQE_LIB);
                if (string.IsNullOrEmpty(BanqueTiers))
                {
                    BanqueTiers = donneesFacture.BQE_LIB;
                }

                if (!string.IsNullOrEmpty(donneesFacture.ECH_REGL))
                {
                    int typeReglement = char.Parse(donneesFacture.ECH_REGL);
                    if (Enum.IsDefined(typeof(BRIDATOEnumTypeReglement), typeReglement))
                    {
                        TypeReglement = (BRIDATOEnumTypeReglement)typeReglement;
                    }
                }

                // A payment date is built only when all three parts are positive; a zero part
                // leaves DateReglement null for now.
                if (donneesFacture.ECR_ANNEE_PAIEMENT > 0 && donneesFacture.ECR_MOIS_PAIEMENT > 0 && donneesFacture.LE_JOUR_PAIEMENT > 0)
                {
                    DateReglement = new DateTime(donneesFacture.ECR_ANNEE_PAIEMENT, donneesFacture.ECR_MOIS_PAIEMENT, donneesFacture.LE_JOUR_PAIEMENT);
                }
            }
            else
            {
                // Without an instalment the due date is the entry date, and ECH_CODE and
                // ECH_MONTANT are not read.
                DateEcheance = new DateTime(donneesFacture.ECR_ANNEE, donneesFacture.ECR_MOIS, donneesFacture.LE_JOUR);
                CodeLigne = donneesFacture.LE_CODE;

                if (!string.IsNullOrEmpty(donneesFacture.LE_REGL))
                {
                    int typeReglement = char.Parse(donneesFacture.LE_REGL);
                    if (Enum.IsDefined(typeof(BRIDATOEnumTypeReglement), typeReglement))
                    {
                        TypeReglement = (BRIDATOEnumTypeReglement)typeReglement;
                    }
                }

                if (donneesFacture.ECR_ANNEE_PAIEMENT > 0 && donneesFacture.ECR_MOIS_PAIEMENT > 0 && donneesFacture.LE_JOUR_PAIEMENT > 0)
                {
                    DateReglement = new DateTime(donneesFacture.ECR_ANNEE_PAIEMENT, donneesFacture.ECR_MOIS_PAIEMENT, donneesFacture.LE_JOUR_PAIEMENT);
                }

                // Same sign rule as Facture.MontantTTC. For example, nature 2 with credit 0 and
                // debit 120 gives 120.
                if (donneesFacture.JNL_NATURE == 2)
                {
                    MontantTTC = donneesFacture.LE_CRE_ORG == 0 ? donneesFacture.LE_DEB_ORG : -donneesFacture.LE_CRE_ORG;
                }
                else
                {
                    MontantTTC = donneesFacture.LE_DEB_ORG == 0 ? donneesFacture.LE_CRE_ORG : -donneesFacture.LE_DEB_ORG;
                }

                // The dossier bank comes only from the entry line here, with no fallback.
                BanqueDossier = donneesFacture.LE_BQE_DOSSIER_LIBELLE;
                BanqueTiers = !string.IsNullOrEmpty(donneesFacture.ECH_BQE_TIERS_LIBELLE) ? donneesFacture.ECH_BQE_TIERS_LIBELLE : (!string.IsNullOrEmpty(donneesFacture.LE_BQE_TIERS_LIBELLE) ? donneesFacture.LE_BQE_TIERS_LIBELLE : donneesFacture.BQE_LIB);
            }

            if (donneesBAP_BAE != null)
            {
                ListeBapBae = donneesBAP_BAE.Select((bapBae) => new BonAPayerBonAEncaisser(bapBae)).ToList();
            }

            // Reconciled when the row is fully lettered (not partially) or ECH_VAL_ECR is nonzero.
            Rapprochement = (!string.IsNullOrEmpty(donneesFacture.LE_LET) && !donneesFacture.LE_LET_PARTIEL) ||
                            donneesFacture.ECH_VAL_ECR != 0;

            // Values at or before the cut-off date, including DateTime.MinValue, become null, so
            // only real external dates are kept.
            DateReglementExterneEcheance = donneesFacture.ECH_DATE_REGL_EXTERNE > new DateTime(1899, 12, 30) ? donneesFacture.ECH_DATE_REGL_EXTERNE : null;
            DateReglementExterneEcriture = donneesFacture.LE_DATE_REGL_EXTERNE > new DateTime(1899, 12, 30) ? donneesFacture.LE_DATE_REGL_EXTERNE : null;

            // External dates fill DateReglement only when no internal payment date was built; the
            // instalment-level date is preferred over the entry-level one.
            if (DateReglement == null && (DateReglementExterneEcheance != null || DateReglementExterneEcriture != null))
            {
                DateReglement = DateReglementExterneEcheance != null ? DateReglementExterneEcheance : DateReglementExterneEcriture;
            }

            SeuilValidateursBapBae = seuilValidateursBapBae;
            // Reached when any validation is automatic or the count is at least the threshold. For
            // example, with threshold 2, one manual validation gives false and two give true;
            // threshold 0 is reached even with an empty list.
            SeuilBapBaeAtteint = ListeBapBae.Any((b) => b.BapBaeAutomatique) ||
                                 !(ListeBapBae.Count < seuilValidateursBapBae);
        }
    }
}
