/*
 * Plain data holder for a VAT return record, keyed by CT_CODE with a year and month. It stores
 * boolean status flags and many double cumulative HT and TVA amounts in parallel families: _ENC
 * fields on the CA side and _DEC fields on the F side, each with a _SAISIE variant. The separate
 * strings CT_SAISIE_ENC and CT_SAISIE_DEC sit beside them, and LigneCerfaTvaCompta carries the
 * same CT_CODE name.
 */
using System;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta
{
    public class CerfaTVA
    {
        public Int32 CT_CODE { get; set; }
        public Int32 CT_ANNEE { get; set; }
        public Int32 CT_MOIS { get; set; }
        public bool CT_EDITE { get; set; }
        public bool CT_TRANSMIS { get; set; }
        public bool CT_COMPTA { get; set; }
        /// <summary>
        /// These amounts are double, unlike the decimal amounts in the ledger models, so converting
        /// between the two can introduce binary rounding.
        /// </summary>
        public double CT_CUM_CA_HT { get; set; }
        public double CT_CUM_CA_TVA { get; set; }
        public double CT_DEJA_DECL_HT { get; set; }
        public double CT_DEJA_DECL_TVA { get; set; }
        public double CT_CUM_CA_HT_ENC { get; set; }
        public double CT_CUM_CA_TVA_ENC { get; set; }
        public double CT_CUM_CA_HT_ENC_SAISIE { get; set; }
        public double CT_CUM_CA_TVA_ENC_SAISIE { get; set; }
        public string CT_SAISIE_ENC { get; set; }
        public string CT_REMB { get; set; }
        public Int32 CT_DAA_ID { get; set; }
        public bool CT_ACOMPTE { get; set; }
        public bool CT_GROUPE { get; set; }
        public string CT_DOS_REG { get; set; }
        public double CT_CUM_F_HT { get; set; }
        public double CT_CUM_F_TVA { get; set; }
        public double CT_DEJA_DECL_HT_DEC { get; set; }
        public double CT_DEJA_DECL_TVA_DEC { get; set; }
        public double CT_CUM_F_HT_DEC { get; set; }
        public double CT_CUM_F_TVA_DEC { get; set; }
        public double CT_CUM_F_HT_DEC_SAISIE { get; set; }
        public double CT_CUM_F_TVA_DEC_SAISIE { get; set; }
        public string CT_SAISIE_DEC { get; set; }
        public bool CT_CP { get; set; }
        public bool CT_SCRAPING_TVA { get; set; }
        public Int32 CT_ASSUJETTI { get; set; }
        public double CT_CUM_F_TVA_IC_DEC_SAISIE { get; set; }
        public double CT_CUM_CA_TVA_IC_ENC_SAISIE { get; set; }
    }
}
