using System;
using BRIDATO.SQL;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    /// <summary>
    /// Enregistrement de la table LIGNE_TYPE
    /// </summary>
    [BRIDATOAttributTableBdd("LIGNE_TYPE", false, false)]
    public class BRIDATOEnrLigne_type:BRIDATOEnr
    {
        /// <summary>
        /// enregistrement de La variable iId pour le champ  LT_CODE. Integer(6) - Obligatoire
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LT_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.NEAntiSlashZero, true, false, 1, 0)]
        private int private_iId;
        /// <summary>
        /// enregistrement de La variable sLib pour le champ  LT_LIB. VARCHAR(30) - Obligatoire
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LT_LIB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NEAntiSlashZero, true, false, 1, 30)]
        private String private_sLib="";
        /// <summary>
        /// enregistrement de La variable iOrdre pour le champ  LT_ORDRE. Integer(6) - Obligatoire
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LT_ORDRE", false, "0", true, false, 1, 0)]
        private int private_iOrdre;
        /// <summary>
        /// enregistrement de La variable sCpt pour le champ  LT_CPT. VARCHAR(13) - Obligatoire
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LT_CPT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NEAntiSlashZero, true, false, 1, 13)]
        private String private_sCpt="";
        /// <summary>
        /// enregistrement de La variable sCol pour le champ  LT_COL. VARCHAR(1) - Obligatoire
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LT_COL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NEAntiSlashZero, true, false, 1, 1)]
        private String private_sCol="";
        /// <summary>
        /// enregistrement de La variable sFormule pour le champ  LT_FORMULE. TEXT(0) - Obligatoire
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LT_FORMULE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NEAntiSlashZero, true, false, 1, 0)]
        private String private_sFormule="";
        /// <summary>
        /// enregistrement de La variable sEtCode pour le champ  ET_CODE. VARCHAR(6) - Optionnel
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ET_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NEAntiSlashZero, true, false, 1, 6)]
        private String private_sEtCode="";
        /// <summary>
        /// enregistrement de La variable sTvaCode pour le champ  LT_TVA_CODE. CHAR(16) - Optionnel
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LT_TVA_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NEAntiSlashZero, true, false, 1, 16)]
        private String private_sTvaCode="";
        /// <summary>
        /// enregistrement de La variable rTvaMontant pour le champ  LT_TVA_MONTANT. Double(18) - Obligatoire
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LT_TVA_MONTANT", false, "0", true, false, 1, 0)]
        private double private_rTvaMontant;
        /// <summary>
        /// enregistrement de La variable rQte pour le champ  LT_QTE. Double(18) - Optionnel
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LT_QTE", false, "0", true, false, 1, 0)]
        private double private_rQte;
        /// <summary>
        /// enregistrement de La variable sUnite pour le champ  LT_UNITE. CHAR(1) - Optionnel
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LT_UNITE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NEAntiSlashZero, true, false, 1, 1)]
        private String private_sUnite="";
        /// <summary>
        /// enregistrement de La variable sMontant pour le champ  LT_MONTANT. VARCHAR(255) - Optionnel
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LT_MONTANT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NEAntiSlashZero, true, false, 1, 255)]
        private String private_sMontant="";

        /// <summary>
        /// Constructeur de l'enregistrement pour la table
        /// </summary>
        public BRIDATOEnrLigne_type()
        {
            
        }

        /// <summary>
        /// Retourne le type de la table associée à cet enregistrement
        /// </summary>
        /// <returns>Type</returns>
        public override Type getTypeBRIDATOTable()
        {
            // The record links to its table class by type, so renaming or moving
            // BRIDATOTableLigne_type must be reflected here.
            return typeof(BRIDATOTableLigne_type);
        }

        /// <summary>
        /// Retourne une chaine de caractère représentant l'enregistrement pour des affichages rapides
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
        // Only the LT_CODE value is shown, so two lines with the same code look identical in quick
        // displays.
        return private_iId.ToString();
        }

        /// <summary>
        /// Propriété de la variable BRIDATOEnrLigne_type.iId correspondant au champ LT_CODE:  Integer(6) - Obligatoire . 
        /// </summary>
        public int iId {
            get { return private_iId; }
            set
            {
                // A modification is recorded only when the value really changes, so assigning the
                // current value leaves the change history untouched.
                if (value!=private_iId) {private_iId=value; AjouteHistoriqueModification("private_iId");} 
            }
        }
        /// <summary>
        /// Propriété de la variable BRIDATOEnrLigne_type.sLib correspondant au champ LT_LIB:  VARCHAR(30) - Obligatoire . 
        /// </summary>
        public String sLib {
            get { return private_sLib; }
            set
            {
                // Null is turned into an empty string before the comparison, so a null assignment
                // over an empty field records no change and the field never holds null.
                if (value==null) {value="";}
                // Text longer than 30 characters is cut to the first 30 to fit LT_LIB, so "Libellé
                // de la ligne type numéro quarante-deux" is stored as its first 30 characters and
                // the rest is lost.
                if (value!=private_sLib) {if (!string.IsNullOrEmpty(value) && value.Length>30) {value=value.Substring(0, 30);} ;private_sLib=value; AjouteHistoriqueModification("private_sLib");} 
            }
        }
        /// <summary>
        /// Propriété de la variable BRIDATOEnrLigne_type.iOrdre correspondant au champ LT_ORDRE:  Integer(6) - Obligatoire . 
        /// </summary>
        public int iOrdre {
            get { return private_iOrdre; }
            set
            {
                if (value!=private_iOrdre) {private_iOrdre=value; AjouteHistoriqueModification("private_iOrdre");} 
            }
        }
        /// <summary>
        /// Propriété de la variable BRIDATOEnrLigne_type.sCpt correspondant au champ LT_CPT:  VARCHAR(13) - Obligatoire . 
        /// </summary>
        public String sCpt {
            get { return private_sCpt; }
            set
            {
                if (value==null) {value="";}
                // LT_CPT holds at most 13 characters, and any longer account number is silently
                // truncated rather than rejected.
                if (value!=private_sCpt) {if (!string.IsNullOrEmpty(value) && value.Length>13) {value=value.Substring(0, 13);} ;private_sCpt=value; AjouteHistoriqueModification("private_sCpt");} 
            }
        }
        /// <summary>
        /// Propriété de la variable BRIDATOEnrLigne_type.sCol correspondant au champ LT_COL:  VARCHAR(1) - Obligatoire . 
        /// </summary>
        public String sCol {
            get { return private_sCol; }
            set
            {
                if (value==null) {value="";}
                // LT_COL keeps only the first character, so "DC" is stored as "D".
                if (value!=private_sCol) {if (!string.IsNullOrEmpty(value) && value.Length>1) {value=value.Substring(0, 1);} ;private_sCol=value; AjouteHistoriqueModification("private_sCol");} 
            }
        }
        /// <summary>
        /// Propriété de la variable BRIDATOEnrLigne_type.sFormule correspondant au champ LT_FORMULE:  TEXT(0) - Obligatoire . 
        /// </summary>
        public String sFormule {
            get { return private_sFormule; }
            set
            {
                if (value==null) {value="";}
                // A .NET string can never be longer than int.MaxValue, so this length test never
                // succeeds and a formula is stored at full length.
                if (value!=private_sFormule) {if (!string.IsNullOrEmpty(value) && value.Length>int.MaxValue) {value=value.Substring(0, 2147483646);} ;private_sFormule=value; AjouteHistoriqueModification("private_sFormule");} 
            }
        }
        /// <summary>
        /// Propriété de la variable BRIDATOEnrLigne_type.sEtCode correspondant au champ ET_CODE:  VARCHAR(6) - Optionnel . 
        /// </summary>
        public String sEtCode {
            get { return private_sEtCode; }
            set
            {
                if (value==null) {value="";}
                // ET_CODE keeps at most 6 characters, and the comparison uses the value before
                // truncation, so assigning a longer string whose first 6 characters equal the
                // stored code still records a modification.
                if (value!=private_sEtCode) {if (!string.IsNullOrEmpty(value) && value.Length>6) {value=value.Substring(0, 6);} ;private_sEtCode=value; AjouteHistoriqueModification("private_sEtCode");} 
            }
        }
        /// <summary>
        /// Propriété de la variable BRIDATOEnrLigne_type.sTvaCode correspondant au champ LT_TVA_CODE:  CHAR(16) - Optionnel . 
        /// </summary>
        public String sTvaCode {
            get { return private_sTvaCode; }
            set
            {
                if (value==null) {value="";}
                // LT_TVA_CODE keeps at most 16 characters, and shorter values are not padded here.
                if (value!=private_sTvaCode) {if (!string.IsNullOrEmpty(value) && value.Length>16) {value=value.Substring(0, 16);} ;private_sTvaCode=value; AjouteHistoriqueModification("private_sTvaCode");} 
            }
        }
        /// <summary>
        /// Propriété de la variable BRIDATOEnrLigne_type.rTvaMontant correspondant au champ LT_TVA_MONTANT:  Double(18) - Obligatoire . 
        /// </summary>
        public double rTvaMontant {
            get { return private_rTvaMontant; }
            set
            {
                // Doubles are compared exactly, so any difference, even a rounding one, counts as
                // a modification.
                if (value!=private_rTvaMontant) {private_rTvaMontant=value; AjouteHistoriqueModification("private_rTvaMontant");} 
            }
        }
        /// <summary>
        /// Propriété de la variable BRIDATOEnrLigne_type.rQte correspondant au champ LT_QTE:  Double(18) - Optionnel . 
        /// </summary>
        public double rQte {
            get { return private_rQte; }
            set
            {
                if (value!=private_rQte) {private_rQte=value; AjouteHistoriqueModification("private_rQte");} 
            }
        }
        /// <summary>
        /// Propriété de la variable BRIDATOEnrLigne_type.sUnite correspondant au champ LT_UNITE:  CHAR(1) - Optionnel . 
        /// </summary>
        public String sUnite {
            get { return private_sUnite; }
            set
            {
                if (value==null) {value="";}
                // LT_UNITE keeps only the first character of the value.
                if (value!=private_sUnite) {if (!string.IsNullOrEmpty(value) && value.Length>1) {value=value.Substring(0, 1);} ;private_sUnite=value; AjouteHistoriqueModification("private_sUnite");} 
            }
        }
        /// <summary>
        /// Propriété de la variable BRIDATOEnrLigne_type.sMontant correspondant au champ LT_MONTANT:  VARCHAR(255) - Optionnel . 
        /// </summary>
        public String sMontant {
            get { return private_sMontant; }
            set
            {
                if (value==null) {value="";}
                // The amount is stored as text up to 255 characters and is not parsed or checked
                // as a number here.
                if (value!=private_sMontant) {if (!string.IsNullOrEmpty(value) && value.Length>255) {value=value.Substring(0, 255);} ;private_sMontant=value; AjouteHistoriqueModification("private_sMontant");} 
            }
        }
    }
}
