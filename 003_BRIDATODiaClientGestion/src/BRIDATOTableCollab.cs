/*
 * Loads collaborator records. Lookups build a WHERE clause, run a select (the secured variant,
 * except where getCollab is told otherwise) and return what the select leaves in enregistrements,
 * so results belong to the latest query on this instance. The code "root" is mapped to "ADMIN"
 * before querying. Linked titles, functions and companies come from getArrayTableLie, cast to
 * their record types.
 */
using BRIDATO;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Gestion.Attribut;
using BRIDATO.DiaClient.Gestion.Planning;
using BRIDATO.DiaClient.Gestion.Securite;
using BRIDATO.SQL;
using BRIDATO.Util;
using System;
using System.Linq;

namespace BRIDATO.DiaClient.Gestion
{
    [BRIDATOAttributSecuriteDiaClient(BRIDATOSecuriteDiaClient.Collaborateur, "COL_CODE")]
    internal class BRIDATOTableCollab : BRIDATOTable<BRIDATOEnrCollab>, IACDAutorisationsIIxviNex
    {

        public BRIDATOTableCollab(BRIDATOBddCnx bddcnx) : base(bddcnx,false) { }

        internal BRIDATOTableCollab(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx,barchive)  { }

        protected override System.Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrCollab);
        }

        public BRIDATOEnrTitre[] titres
        {
            // Each linked entry is cast, so an element of another type throws
            // InvalidCastException.
            get { return (from object T in getArrayTableLie("titres") select (BRIDATOEnrTitre)T).ToArray(); }
        }
        public BRIDATOEnrFonction[] fonctions
        {
            get { return (from object T in getArrayTableLie("fonctions") select (BRIDATOEnrFonction)T).ToArray(); }
        }
        public BRIDATOEnrSociete[] societes
        {
            get { return (from object T in getArrayTableLie("societes") select (BRIDATOEnrSociete)T).ToArray(); }
        }

        /// <summary>
        /// Retourne vrai si le code Collaborateur existe et n'est pas sortie
        /// </summary>
        /// <param name="psCodeCollab"></param>
        /// <returns></returns>
        public bool isCollabValide(string psCodeCollab,out BRIDATOEnrCollab collab)
        {
            BRIDATOEnrCollab cEnrCollab = null;
            this.SQLSelectEnregistrementsAvecSecurite("COL_CODE=" + outilSQL.Quote(psCodeCollab),"","");
            // A found collaborator who is sorti is rejected, except one whose code is ADMIN in any
            // letter case, who stays valid after leaving. A rejected collaborator comes back as
            // null with a false result.
            if (premierEnregistrementExist(out cEnrCollab)
                    && cEnrCollab.isSorti()
                    && cEnrCollab.sCode.ToUpper() != "ADMIN")
            {
                cEnrCollab = null;
            }
            collab = cEnrCollab;
            return (collab!=null);
        }

        /// <summary>
        /// retourne vrai si l'utilisateur à le droit d'utiliser l'module I-GED Expert
        /// </summary>
        /// <returns></returns>
        public bool isModuleIGedAutorise()
        {
            // The module is authorised when ISUITE_BTN_IGEDEXPERT is not secured for this
            // connection. cnx must be an IACDConnexionDia, or the cast throws.
            return !((IACDConnexionDia)cnx).Securite.isSecurise(BRIDATOEnumSecuriteFct.ISUITE_BTN_IGEDEXPERT);
        }

        /// <summary>
        /// retourne vrai si l'utilisateur à le droit d'utiliser l'I-GED du module Employé
        /// </summary>
        /// <returns></returns>
        public bool isModuleIGedEmployeAutorise()
        {
            return true;
        }
        /// <summary>
        /// retourne vrai si l'utilisateur à le droit d'utiliser l'I-GED du module de paie Web
        /// </summary>
        /// <returns></returns>
        public bool isModuleIGedPaieAutorise()
        {
            return true;
        }

        /// <summary>
        /// Recherche le collaborateur Dia itelCal
        /// </summary>
        /// <param name="skey">Key contenu dans itelCal qui est en fait le code collaborateur</param>
        /// <returns></returns>
        public BRIDATOEnrCollab getCollabiCal(string skey)
        {
            // The lookup matches COL_ICAL_PKEY, not COL_CODE. Only the first matching row is
            // returned, and null when nothing matches.
            this.SQLSelectEnregistrementsAvecSecurite("COL_ICAL_PKEY=" + outilSQL.Quote(skey), "", "");
            if (this.enregistrements.Count() <= 0)
                return null;
            return this.enregistrements[0];
        }

        public BRIDATOEnrCollab getCollab(string scolCode, bool bavecSecurite = true)
        {
            if (string.IsNullOrEmpty(scolCode))
                return null;
            // "root" in any letter case is accepted as an alias of ADMIN.
            if (scolCode.ToLower() == "root")
                scolCode = "ADMIN";

            this.SQLSelectUnEnregistrement(scolCode,bavecSecurite);
            if (this.enregistrements.Count() <= 0)
                return null;

            return this.enregistrements[0];
        }

        public BRIDATOEnrCollab[] getCollabs()
        {
            this.SQLSelectEnregistrementsAvecSecurite("", "COL_NOM");
            return this.enregistrements;
        }

        public BRIDATOEnrCollab[] getCollabs(string[] sCodes)
        {
            // A null or empty code list returns null rather than an empty array.
            if (sCodes == null || sCodes.Length == 0)
                return null;
            // Each "root" alias is replaced by ADMIN so the IN condition also finds the
            // administrator.
            sCodes = (from T in sCodes
                      select (T.ToLower() == "root" ? "ADMIN" : T)).ToArray(); ;
            this.SQLSelectEnregistrementsAvecSecurite(outilSQL.construitConditionIn(sCodes, "COLLAB.COL_CODE"), "COL_NOM");
            return this.enregistrements;
        }

        public BRIDATOEnrCollab[] getCollabs(BRIDATOListePlanningCollab.ListeDynamique liste)
        {
            // Starting from "1" lets each optional filter be appended with " AND " whatever the
            // others are. With only a service S set, the clause is 1 AND COLLAB.SERV_CODE=
            // followed by S as quoted by outilSQL.Quote.
            string sWhere = "1";
            if (!string.IsNullOrEmpty(liste.sCodeFonction))
                sWhere += " AND COLLAB.FONC_CODE=" + outilSQL.Quote(liste.sCodeFonction);
            if (!string.IsNullOrEmpty(liste.sCodeService))
                sWhere += " AND COLLAB.SERV_CODE=" + outilSQL.Quote(liste.sCodeService);
            if (!string.IsNullOrEmpty(liste.sCodeSociété))
                sWhere += " AND COLLAB.SOC_CODE=" + outilSQL.Quote(liste.sCodeSociété);

            // Only the present and left subtypes add a date test; any other presence type keeps
            // all collaborators.
            switch (liste.iTypePrésence)
            {
                case BRIDATOEnumListePlanning.presence._PRESENCE_SOUS_TYPE_PRESENTS:
                    // Present means an empty exit date or one after today's formatted date. Left
                    // is the complement: a non-empty exit date on or before today.
                    sWhere += " AND ( COL_DATE_SORTIE = '' OR COL_DATE_SORTIE > " + outilSQL.Quote(BRIDATODate.DateTimeVersDateChaine(DateTime.Now, BRIDATODate.Format.PourSQL)) + ")";
                    break;
                case BRIDATOEnumListePlanning.presence._PRESENCE_SOUS_TYPE_SORTIS:
                    sWhere += " AND ( COL_DATE_SORTIE <> '' AND COL_DATE_SORTIE <= " + outilSQL.Quote(BRIDATODate.DateTimeVersDateChaine(DateTime.Now, BRIDATODate.Format.PourSQL)) + ")";
                    break;
            }

            this.SQLSelectEnregistrementsAvecSecurite(sWhere);
            return this.enregistrements;
        }
    }
}
