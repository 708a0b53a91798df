/*
 * Flat record of a platform status, using the same SP_ column names that Facture reads from
 * DonneesFacture; it holds no logic.
 */
using System;

namespace BRIDATO.DiaClient.Metier.SuiviFactures.Modeles
{
    public class StatutPA
    {
        public string SP_DOC_PIC { get; set; }

        public int SP_DAA_ID { get; set; }

        public int SP_STATUT { get; set; }

        public DateTime SP_DATE { get; set; }

        public string SP_MOTIF_REJET { get; set; }

        public string SP_COMMENTAIRE { get; set; }

        public int ECR_CODE { get; set; }

        public StatutPA()
        {

        }
    }
}
