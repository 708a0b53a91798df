/*
 * Flat record whose column-named properties are the six values that BonAPayerBonAEncaisser copies
 * into its own properties; it holds no logic.
 */
using System;

namespace BRIDATO.DiaClient.Metier.SuiviFactures.Modeles.Donnees
{
    public class DonneesBAP_BAE
    {
        public long BAP_BAE_CODE { get; set; }

        public long ECH_CODE { get; set; }

        public DateTime BAP_BAE_DATE_VALIDATION { get; set; }

        public string BAP_BAE_VALIDATEUR { get; set; }

        public bool BAP_BAE_AUTOMATIQUE { get; set; }

        public long LE_CODE { get; set; }

        public DonneesBAP_BAE()
        {
        }
    }
}
