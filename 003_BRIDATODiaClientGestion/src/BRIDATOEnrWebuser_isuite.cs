using System;
using System.Collections.Generic;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Utilisateur web iSuite (WEBUSER_ISUITE), lié aux dossiers par WEBUSER_ADRESSE.
    /// Options, rôles et limitations sont ceux du dossier en cours ; ils ne sont pas en base.
    /// </summary>
    [BRIDATOAttributTableBdd("WEBUSER_ISUITE", false)]
    public class BRIDATOEnrWebuser_isuite : BRIDATOEnr
    {
        /// <summary>Niveau d'accès de l'utilisateur à un module sur le dossier en cours.</summary>
        public enum Limitation
        {
            Aucun = 0,
            Autorise = 1,
            Partiel = 2,
            Interdit = 3,
            NotAvailable = 4
        }

        #region Champs de la base
        [BRIDATOAttributRubriqueBdd("WUSER_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 500, 0)]
        private long private_idId = 0;
        [BRIDATOAttributRubriqueBdd("WUSER_EMAIL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 500, 255)]
        private string private_sEmail = "";
        [BRIDATOAttributRubriqueBdd("WUSER_NOM", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 500, 100)]
        private string private_sNom = "";
        [BRIDATOAttributRubriqueBdd("WUSER_PRENOM", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 500, 100)]
        private string private_sPrenom = "";
        [BRIDATOAttributRubriqueBdd("WUSER_NOMPRENOM", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 500, 200)]
        private string private_sNomprenom = "";
        /// <summary>Hash du mot de passe (BRIDATOCryptographie.ComparerHash).</summary>
        [BRIDATOAttributRubriqueBdd("WUSER_HASH", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 500, 255)]
        private string private_sHash = "";
        /// <summary>Mot de passe crypté (BRIDATOCryptographie.BRIDATODecrypte).</summary>
        [BRIDATOAttributRubriqueBdd("WUSER_PASSWORD", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 500, 255)]
        private string private_sPasswordCrypte = "";
        /// <summary>Dossier de l'utilisateur.</summary>
        [BRIDATOAttributRubriqueBdd("ADR_ID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 500, 0)]
        private long private_idAdr = 0;
        #endregion

        public BRIDATOEnrWebuser_isuite() : base()
        {
        }

        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableWebuser_isuite);
        }

        public override string ToString()
        {
            return private_idId.ToString();
        }

        #region Propriétés de la base
        public long idId
        {
            get { return private_idId; }
            // The modification is recorded only when the id changes, so assigning the same value
            // leaves the change history untouched.
            set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification("private_idId"); } }
        }

        public string sEmail
        {
            get { return private_sEmail; }
            // Null becomes an empty string and text over 255 characters is cut to the column
            // length. The comparison runs before the cut, so a longer value whose first 255
            // characters equal the current one still records a change.
            set { if (value == null) value = ""; if (value != private_sEmail) { if (value.Length > 255) value = value.Substring(0, 255); private_sEmail = value; AjouteHistoriqueModification("private_sEmail"); } }
        }

        public string sNom
        {
            get { return private_sNom; }
            // Same rule as sEmail, with a cut at 100 characters.
            set { if (value == null) value = ""; if (value != private_sNom) { if (value.Length > 100) value = value.Substring(0, 100); private_sNom = value; AjouteHistoriqueModification("private_sNom"); } }
        }

        public string sPrenom
        {
            get { return private_sPrenom; }
            // Same rule as sEmail, with a cut at 100 characters.
            set { if (value == null) value = ""; if (value != private_sPrenom) { if (value.Length > 100) value = value.Substring(0, 100); private_sPrenom = value; AjouteHistoriqueModification("private_sPrenom"); } }
        }

        public string sNomprenom
        {
            get { return private_sNomprenom; }
            // Same rule as sEmail, with a cut at 200 characters.
            set { if (value == null) value = ""; if (value != private_sNomprenom) { if (value.Length > 200) value = value.Substring(0, 200); private_sNomprenom = value; AjouteHistoriqueModification("private_sNomprenom"); } }
        }

        public string sHash
        {
            get { return private_sHash; }
            // Null becomes an empty string, but no length cut is applied, unlike the name fields.
            set { if (value == null) value = ""; if (value != private_sHash) { private_sHash = value; AjouteHistoriqueModification("private_sHash"); } }
        }

        public string sPasswordCrypte
        {
            get { return private_sPasswordCrypte; }
            // Null becomes an empty string and no length cut is applied.
            set { if (value == null) value = ""; if (value != private_sPasswordCrypte) { private_sPasswordCrypte = value; AjouteHistoriqueModification("private_sPasswordCrypte"); } }
        }

        public long idAdr
        {
            get { return private_idAdr; }
            set { if (value != private_idAdr) { private_idAdr = value; AjouteHistoriqueModification("private_idAdr"); } }
        }
        #endregion

        #region Dossier en cours
        /// <summary>Options web (numéro, nom) de l'utilisateur sur le dossier en cours.</summary>
        public Dictionary<int, string> Options = new Dictionary<int, string>();

        /// <summary>Rôles (masque de BRIDATOEnrWebuser_adresse.EnumWuserType) sur le dossier en cours.</summary>
        public int Roles;

        /// <summary>
        /// Module access flags for the current dossier. The setters record no modification, so
        /// these values are never saved with the record.
        /// </summary>
        public bool bIcompta;
        public bool bIdepot;
        public bool bIged;
        public bool bIpaie;

        public Limitation LimitationICompta;
        public Limitation LimitationIDepot;
        public Limitation LimitationIGed;
        public Limitation LimitationIPaie;
        public Limitation LimitationPaie;

        public bool HasRole(BRIDATOEnrWebuser_adresse.EnumWuserType role)
        {
            // Roles holds a bit mask stored as an int, so it is cast back to the flag type before
            // testing.
            return BRIDATOBitMask.IsSet((BRIDATOEnrWebuser_adresse.EnumWuserType)Roles, role);
        }

        public void AddRole(BRIDATOEnrWebuser_adresse.EnumWuserType role)
        {
            // BRIDATOBitMask.Set takes the enum type by ref, so the int is copied to a local and
            // updated. Without the write back on the next line the role would be lost.
            BRIDATOEnrWebuser_adresse.EnumWuserType roles = (BRIDATOEnrWebuser_adresse.EnumWuserType)Roles;
            BRIDATOBitMask.Set(ref roles, role);
            Roles = (int)roles;
        }

        /// <summary>"Prénom Nom", à défaut le nom complet saisi, à défaut l'email.</summary>
        public string GetLibelle()
        {
            // Trim drops the separating space when one part is empty. Prénom "Anne" with an empty
            // nom gives "Anne", and both empty give "".
            string libelle = (sPrenom + " " + sNom).Trim();
            if (libelle == "")
                libelle = sNomprenom;
            // Returns an empty string when the names and the email are all empty.
            return libelle == "" ? sEmail : libelle;
        }
        #endregion
    }
}
