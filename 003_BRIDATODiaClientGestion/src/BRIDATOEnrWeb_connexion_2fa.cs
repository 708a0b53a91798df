using System;
using System.Linq;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Code TOTP de second facteur validé par une identité (collaborateur, dossier ou utilisateur
    /// web) depuis une adresse IP (WEB_CONNEXION_2FA).
    /// </summary>
    [BRIDATOAttributTableBdd("WEB_CONNEXION_2FA", false)]
    public class BRIDATOEnrWeb_connexion_2fa : BRIDATOEnr
    {
        [BRIDATOAttributRubriqueBdd("WC2FA_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 800, 0)]
        private long private_idId = 0;
        [BRIDATOAttributRubriqueBdd("WC2FA_TOTP", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 800, 10)]
        private string private_sTotp = "";
        [BRIDATOAttributRubriqueBdd("WC2FA_TIMESTP", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 800, 0)]
        private DateTime private_timestpTimestp;
        [BRIDATOAttributRubriqueBdd("WC2FA_IP", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 800, 100)]
        private string private_sIp = "";
        [BRIDATOAttributRubriqueBdd("WC2FA_ADR_ID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 800, 0)]
        private long private_idAdr = 0;
        [BRIDATOAttributRubriqueBdd("WC2FA_WUSER_ID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 800, 0)]
        private long private_idWuser = 0;
        [BRIDATOAttributRubriqueBdd("WC2FA_COL_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 800, 10)]
        private string private_sCol = "";

        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableWeb_connexion_2fa);
        }

        public override string ToString()
        {
            return private_idId.ToString();
        }

        public long idId { get { return private_idId; } set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification("private_idId"); } } }
        /// <summary>
        /// sTotp, sIp and sCol turn null into "" before comparing, so these fields never hold null.
        /// Assigning null over an empty value records no change.
        /// </summary>
        public string sTotp { get { return private_sTotp; } set { if (value == null) value = ""; if (value != private_sTotp) { private_sTotp = value; AjouteHistoriqueModification("private_sTotp"); } } }
        /// <summary>
        /// DateTime equality ignores Kind. A timestamp differing only in Kind is not recorded.
        /// </summary>
        public DateTime timestpTimestp { get { return private_timestpTimestp; } set { if (value != private_timestpTimestp) { private_timestpTimestp = value; AjouteHistoriqueModification("private_timestpTimestp"); } } }
        public string sIp { get { return private_sIp; } set { if (value == null) value = ""; if (value != private_sIp) { private_sIp = value; AjouteHistoriqueModification("private_sIp"); } } }
        public long idAdr { get { return private_idAdr; } set { if (value != private_idAdr) { private_idAdr = value; AjouteHistoriqueModification("private_idAdr"); } } }
        public long idWuser { get { return private_idWuser; } set { if (value != private_idWuser) { private_idWuser = value; AjouteHistoriqueModification("private_idWuser"); } } }
        public string sCol { get { return private_sCol; } set { if (value == null) value = ""; if (value != private_sCol) { private_sCol = value; AjouteHistoriqueModification("private_sCol"); } } }
    }

    /// <summary>
    /// Filtre des validations de second facteur : une identité (code collaborateur, utilisateur
    /// web ou dossier) et, si donnés, ces codes TOTP.
    /// </summary>
    public class BRIDATOFiltreWeb_connexion_2fa
    {
        public string CodeCollaborateur;
        public long IdUtilisateur;
        public long IdAdresse;
        public string[] Totps;

        public string getConditionSQL(BRIDATOBddCnx cnx)
        {
            BRIDATOChaineSQL chaineSQL = new BRIDATOChaineSQL(cnx);
            // "1" is a true condition, so each criterion can be appended with " AND ". With no
            // criterion set, the filter matches every row.
            string condition = "1";
            // A null or empty code adds nothing. A given code goes through Quote, while numeric
            // ids are appended as plain digits.
            if (!string.IsNullOrEmpty(CodeCollaborateur))
                condition += " AND WC2FA_COL_CODE=" + chaineSQL.Quote(CodeCollaborateur);
            // Only ids above 0 filter. 0 or a negative id leaves the column unconstrained.
            // Example: IdUtilisateur 12 appends " AND WC2FA_WUSER_ID=12".
            if (IdUtilisateur > 0)
                condition += " AND WC2FA_WUSER_ID=" + IdUtilisateur.ToString();
            if (IdAdresse > 0)
                condition += " AND WC2FA_ADR_ID=" + IdAdresse.ToString();
            // A null or empty Totps array adds no IN clause, so it does not restrict the result to
            // zero rows.
            if (Totps != null && Totps.Length > 0)
                condition += " AND " + chaineSQL.construitConditionIn(Totps, "WC2FA_TOTP");
            return condition;
        }
    }

    internal class BRIDATOTableWeb_connexion_2fa : BRIDATOTable<BRIDATOEnrWeb_connexion_2fa>
    {
        public BRIDATOTableWeb_connexion_2fa(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrWeb_connexion_2fa);
        }

        internal BRIDATOEnrWeb_connexion_2fa[] RecupererConnexion2fa(BRIDATOFiltreWeb_connexion_2fa filtre)
        {
            // The select fills the table's records, and the next line returns them, so the select
            // must run first.
            SQLSelectEnregistrements(filtre.getConditionSQL(cnx));
            return enregistrements;
        }
    }
}
