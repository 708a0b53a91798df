/*
 * Maps one row of the COMMENTAIRE_RAPP table to a record with three columns: a revision date, a
 * ten-character code exposed as sId, and a comment text. Each setter normalises its input, stores
 * it only when it differs, and then names the changed backing field to
 * AjouteHistoriqueModification. getTypeBRIDATOTable links the record to
 * BRIDATOTableCommentaire_rapp, which converts these records to and from CommentaireRapp entities.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    //
    // Classe     : BRIDATOEnrCommentaire_rapp
    // Objet      : Classe de l'enregistrement de la table Commentaire_rapp
    //

    [BRIDATOAttributTableBdd("COMMENTAIRE_RAPP", false, false)] 
    public class BRIDATOEnrCommentaire_rapp : BRIDATOEnr
    {

        [BRIDATOAttributRubriqueBdd("CR_DATE_REV", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.BRIDATO_0, true, false, 1, 8)]
        private DateTime private_dDateRev;

        /// <summary>
        /// The CR_CODE_FCT column backs sId. Its declared 10 is the length the sId setter truncates
        /// to, and BRIDATOTableCommentaire_rapp uses sId as the key for lookups and deletes.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CR_CODE_FCT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.BRIDATO_0, true, false, 1, 10)]
        private string private_sId = "";

        [BRIDATOAttributRubriqueBdd("CR_COMMENTAIRE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.BRIDATO_0, true, false, 1, 0)]
        private string private_sCommentaire = "";
        public BRIDATOEnrCommentaire_rapp() : base()
        {
        }

        // Retourne la description de la table associée à cet enregistrement
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableCommentaire_rapp);
        }

        public string sId
        {
            get
            {
                return private_sId;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                // The comparison comes before truncation, so a longer value whose first ten
                // characters equal the stored code still records a modification.
                if (value != private_sId)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 10)
                    {
                        value = value.Substring(0, 10);
                    }
                    private_sId = value;
                    AjouteHistoriqueModification("private_sId");
                }
            }
        }
        public DateTime dDateRev
        {
            get
            {
                return private_dDateRev;
            }
            set
            {
                if (value != private_dDateRev)
                {
                    private_dDateRev = value;
                    AjouteHistoriqueModification("private_dDateRev");
                }
            }
        }
        public string sCommentaire
        {
            get
            {
                return private_sCommentaire;
            }
            set
            {
                // A null comment is stored as "", so null and empty are the same value here.
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sCommentaire)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > int.MaxValue)
                    {
                        value = value.Substring(0, int.MaxValue - 1);
                    }
                    private_sCommentaire = value;
                    AjouteHistoriqueModification("private_sCommentaire");
                }
            }
        }
    }
}
