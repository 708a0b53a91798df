/*
 * Maps one DIVIDENDE row onto a record object whose properties mirror its columns: share count,
 * amount, decision and payment dates, tax amounts and a comment. Each setter stores the value and
 * calls AjouteHistoriqueModification with the backing field name only when the value differs from
 * the current one. getTypeBRIDATOTable pairs the record with BRIDATOTableDividende. That table
 * converts the record to and from Dividende entities and removes its linked ligne_dividende rows
 * on delete.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
        
    [BRIDATOAttributTableBdd("DIVIDENDE", false,false)]
    public class BRIDATOEnrDividende : BRIDATOEnr
    {
        public BRIDATOEnrDividende()
        {
        }
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableDividende);
        }
        public override string ToString()
        {
            // The text form is the DIV_CODE key alone.
            return this.private_iId.ToString();
        }

        [BRIDATOAttributRubriqueBdd("DIV_CODE", true , BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 0)]
        private int private_iId; public int iId
        {
            get { return private_iId; }
            // A fresh record keeps its key at 0, which BRIDATOTableDividende.EntiteToEnr treats as
            // a new row; setting the key to the value it already has records nothing.
            set { if (value != private_iId) { private_iId = value; AjouteHistoriqueModification(nameof(private_iId)); } }
        }

        [BRIDATOAttributRubriqueBdd("DIV_NBPART", false, "0", true, false, 1, 0)]
        private double private_rNbpart; public double rNbpart
        {
            get { return private_rNbpart; }
            // The share count is a double, so fractional counts are stored as given.
            set { if (value != private_rNbpart) { private_rNbpart = value; AjouteHistoriqueModification(nameof(private_rNbpart)); } }
        }

        [BRIDATOAttributRubriqueBdd("DIV_MONTANT", false, "0", true, false, 1, 0)]
        private double private_rMontant; public double rMontant
        {
            get { return private_rMontant; }
            // Assigning an equal amount, e.g. 100.0 over 100.0, adds no history entry.
            set { if (value != private_rMontant) { private_rMontant = value; AjouteHistoriqueModification(nameof(private_rMontant)); } }
        }

        [BRIDATOAttributRubriqueBdd("DIV_DECISION", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 8)]
        private DateTime private_dDecision; public DateTime dDecision
        {
            get { return private_dDecision; }
            // DateTime fields start at DateTime.MinValue until assigned. The comparison is exact,
            // so a difference of a single tick counts as a modification.
            set { if (value != private_dDecision) { private_dDecision = value; AjouteHistoriqueModification(nameof(private_dDecision)); } }
        }

        [BRIDATOAttributRubriqueBdd("DIV_PAIEMENT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 8)]
        private DateTime private_dPaiement; public DateTime dPaiement
        {
            get { return private_dPaiement; }
            set { if (value != private_dPaiement) { private_dPaiement = value; AjouteHistoriqueModification(nameof(private_dPaiement)); } }
        }

        /// <summary>
        /// In the attribute, this column's default is the string "15.5", while the other numeric
        /// columns here use "0". The field itself still starts at 0 in a new record.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DIV_PRVT_SOCIAUX", false, "15.5", true, false, 1, 0)]
        private double private_rPrvtSociaux; public double rPrvtSociaux
        {
            get { return private_rPrvtSociaux; }
            set { if (value != private_rPrvtSociaux) { private_rPrvtSociaux = value; AjouteHistoriqueModification(nameof(private_rPrvtSociaux)); } }
        }

        [BRIDATOAttributRubriqueBdd("DIV_COMMENTAIRE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 0)]
        private string private_sCommentaire=""; public string sCommentaire
        {
            get { return private_sCommentaire; }
            // Null is turned into the empty string before comparing, so this property never
            // returns null after a set.
            set { if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_sCommentaire) { if (!String.IsNullOrEmpty(value) && value.Length > int.MaxValue) value = value.Substring(0, int.MaxValue-1); private_sCommentaire = value; AjouteHistoriqueModification(nameof(private_sCommentaire)); }
            }
        }

        [BRIDATOAttributRubriqueBdd("DIV_2561", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 8)]
        private DateTime private_dDiv2561; public DateTime dDiv2561
        {
            get { return private_dDiv2561; }
            set { if (value != private_dDiv2561) { private_dDiv2561 = value; AjouteHistoriqueModification(nameof(private_dDiv2561)); } }
        }

        [BRIDATOAttributRubriqueBdd("DIV_PAIEMENT_ICC", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 8)]
        private DateTime private_dPaiementIcc; public DateTime dPaiementIcc
        {
            get { return private_dPaiementIcc; }
            set { if (value != private_dPaiementIcc) { private_dPaiementIcc = value; AjouteHistoriqueModification(nameof(private_dPaiementIcc)); } }
        }

        /// <summary>
        /// The four IS amounts are stored exactly as entered. Nothing in this record derives one
        /// from another, e.g. rIsDu is not computed from rAssietteIs.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DIV_ASSIETTE_IS", false, "0", true, false, 1, 0)]
        private double private_rAssietteIs; public double rAssietteIs
        {
            get { return private_rAssietteIs; }
            set { if (value != private_rAssietteIs) { private_rAssietteIs = value; AjouteHistoriqueModification(nameof(private_rAssietteIs)); } }
        }

        [BRIDATOAttributRubriqueBdd("DIV_NONCOMPRIS_IS", false, "0", true, false, 1, 0)]
        private double private_rNoncomprisIs; public double rNoncomprisIs
        {
            get { return private_rNoncomprisIs; }
            set { if (value != private_rNoncomprisIs) { private_rNoncomprisIs = value; AjouteHistoriqueModification(nameof(private_rNoncomprisIs)); } }
        }

        [BRIDATOAttributRubriqueBdd("DIV_IS_DU", false, "0", true, false, 1, 0)]
        private double private_rIsDu; public double rIsDu
        {
            get { return private_rIsDu; }
            set { if (value != private_rIsDu) { private_rIsDu = value; AjouteHistoriqueModification(nameof(private_rIsDu)); } }
        }

        [BRIDATOAttributRubriqueBdd("DIV_COMPRIS_IS", false, "0", true, false, 1, 0)]
        private double private_rComprisIs; public double rComprisIs
        {
            get { return private_rComprisIs; }
            set { if (value != private_rComprisIs) { private_rComprisIs = value; AjouteHistoriqueModification(nameof(private_rComprisIs)); } }
        }

	}

}
