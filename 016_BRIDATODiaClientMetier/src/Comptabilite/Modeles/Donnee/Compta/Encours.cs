/*
 * Plain data holder for one open ledger line: account and journal codes, journal nature, month,
 * year and day, piece and label, pivot debit and credit, and its lettering code with a partial
 * flag.
 */
using System;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta
{
    public class Encours
    {
        public String CPT_CODE { get; set; }
        public String JNL_CODE { get; set; }
        public int JNL_NATURE { get; set; }
        public int ECR_MOIS { get; set; }
        public int ECR_ANNEE { get; set; }
        public int LE_CODE { get; set; }
        public int LE_JOUR { get; set; }
        public String LE_PIECE { get; set; }
        public String LE_LIB { get; set; }
        public decimal LE_DEB_PIV { get; set; }
        public decimal LE_CRE_PIV { get; set; }
        public String LE_LET { get; set; }
        public bool LE_LET_PARTIEL { get; set; }
    }
}
