/*
 * Reads and writes WUSER_DROIT rows, each tying a user id (WUSER_ID) to a type (WUSERDRT_I_TYPE, a
 * CodeSecuriteTable value) and a code. Most readers call SQLSelectEnregistrements, which fills the
 * inherited enregistrements array, and then return or scan that array. So each query on an
 * instance replaces whatever the previous one loaded. The static genereConditionSQLSecurite turns
 * a user's allowed codes into an SQL IN condition for the security attributes. gestionSecurite
 * brings a user's stored codes of one type in line with a given list. BRIDATOEnrWuser_droit maps
 * one row and records each field change.
 */
using BRIDATO.iPaie.Gestion.Securite;
using BRIDATO.SQL;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using BRIDATO.Util;


namespace BRIDATO.iPaie.Gestion
{
    class BRIDATOTableWuser_droit : BRIDATOTable<BRIDATOEnrWuser_droit>
    {

        public BRIDATOTableWuser_droit(BRIDATOBddCnx bddcnx)
            : base(bddcnx, false)
        {   
        }

        /// <summary>
        /// A call passing only the connection resolves to the public constructor, because C#
        /// prefers the overload that omits no optional parameter.
        /// </summary>
        internal BRIDATOTableWuser_droit(BRIDATOBddCnx bddcnx, bool barchive = false)
            : base(bddcnx, barchive)
        {
        }

        protected override System.Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrWuser_droit);
        }

        //Si utilisateur avec restriction
        public bool isUserAvecLimitation(long idUser)
        {
            // True as soon as the user has any row of any type.
            return SQLCompte("WUSER_ID=" + idUser.ToString()) > 0;
        }

        public long[] RecupererUtilisateursAvecLimitation()
        {
            // Scans whatever the last query on this instance loaded; it runs no query of its own.
            return enregistrements.Where(T => T.idWuser > 0).Select(T => T.idWuser).Distinct().ToArray();
        }

        public BRIDATOEnrWuser_droit[] getFonctionsInterdit(long userISuiteID)
        {
            // Type 1 is the CodeSecuriteTable.Fonctions value.
            base.SQLSelectEnregistrements("WUSERDRT_I_TYPE=1 AND WUSER_ID=" + userISuiteID.ToString(), "", "");
            return this.enregistrements;
        }
        public bool isFonctionAutorise(long userISuiteID, BRIDATOEnumSecuriteFct myFct)
        {
            var fcts = getFonctionsInterdit(userISuiteID);
            // A user with no type 1 rows is allowed every function. Otherwise a function is
            // allowed only when its enum name, for example "FCT_GED_FULL", is one of the stored
            // codes.
            if (fcts.Length == 0)
                return true;

            return fcts.Where(T=>T.sCode==myFct.ToString()).ToArray().Length>0;

            
        }
        /// <summary>
        /// Loads rows of the given type for all users. It returns true when any of their codes is
        /// also a code returned by recupMotifAbs(false), whatever type was passed.
        /// </summary>
        public bool isSecuriteAffecte(CodeSecuriteTable codeSecuriteTable)
        {
            string sSQL = "WUSERDRT_I_TYPE=" + ((int)codeSecuriteTable).ToString();
            base.SQLSelectEnregistrements(sSQL, "", "");
            if (this.enregistrements == null)
                return false;
            var motifAbsCode = new BRIDATOTableMotif_abs(cnx).recupMotifAbs(false).Select(T => T.sCode).ToArray();
            return enregistrements.Any(T => motifAbsCode.Contains(T.sCode));
        }

        public string[] getCodesAutorises(long userISuiteID, CodeSecuriteTable codeSecuriteTable)
        {
            // For non-negative types only the user's own rows count. Negative types such as
            // Motif_Absence (-1) also take rows stored with WUSER_ID 0.
            if ((int)codeSecuriteTable >= 0)
                base.SQLSelectEnregistrements("WUSERDRT_I_TYPE=" + ((int)codeSecuriteTable).ToString() + " AND WUSER_ID=" + userISuiteID.ToString(), "", "");
            else
                base.SQLSelectEnregistrements("WUSERDRT_I_TYPE=" + ((int)codeSecuriteTable).ToString() + " AND ( WUSER_ID=" + userISuiteID.ToString() + " OR WUSER_ID=0)", "", "");
            if (premierEnregistrementExist())
                return enregistrements.Select(T => T.sCode).Distinct().ToArray();

            return new string[] { };
        }


        /// <summary>
        /// Builds an IN condition on the column that matches the type. For example, Service codes
        /// {"A","B"} become an IN over {"A","B",""} on SERVICE_CODE, so rows with an empty code
        /// also pass. Motif_Absence gets no extra "". With no codes, a positive type returns "",
        /// which adds no condition, while a negative type returns "0", a condition no row
        /// satisfies. Fonctions falls to the default case and returns "" even when codes exist.
        /// </summary>
        public static string genereConditionSQLSecurite(BRIDATOBddCnx cnx, long userISuiteID, CodeSecuriteTable codeSecuriteTable)
        {
            List<string> Codes = new List<string>();            
            BRIDATOTableWuser_droit tableWuserDroit = new BRIDATOTableWuser_droit(cnx);

            Codes = new List<string>(tableWuserDroit.getCodesAutorises(userISuiteID, codeSecuriteTable));
            BRIDATOChaineSQL outilSQL = new BRIDATOChaineSQL(cnx);

            string sCond = "";
            if (Codes.Count > 0)
            {
                switch (codeSecuriteTable)
                {
                    case CodeSecuriteTable.Service:
                        Codes.Add("");
                        sCond = outilSQL.construitConditionIn(Codes.ToArray(), "SERVICE_CODE");
                        break;
                    case CodeSecuriteTable.Categorie:
                        Codes.Add("");
                        sCond = outilSQL.construitConditionIn(Codes.ToArray(), "CATEG_CODE");
                        break;
                    case CodeSecuriteTable.Etablissement:
                        Codes.Add("");
                        sCond = outilSQL.construitConditionIn(Codes.ToArray(), "ETAB_CODE");
                        break;
                    case CodeSecuriteTable.Motif_Absence:
                        sCond = outilSQL.construitConditionIn(Codes.ToArray(), "MOTIFABS_CODE");
                        break;
                    default:
                        break;
                }
            }
            else if ((int)codeSecuriteTable < 0)
                sCond += "0";
            return sCond;
        }

        public BRIDATOEnrWuser_droit[] getWuser_droits(long userISuiteID)
        {
            base.SQLSelectEnregistrements("WUSER_DROIT.WUSER_ID=" + userISuiteID.ToString(), "", "");
            return this.enregistrements;
        }
        public BRIDATOEnrWuser_droit[] getWuser_droits(long userISuiteID, CodeSecuriteTable codeSecuriteTable)
        {
            base.SQLSelectEnregistrements("WUSERDRT_I_TYPE=" + ((int)codeSecuriteTable).ToString() + " AND WUSER_ID=" + userISuiteID.ToString(), "", "");
            return this.enregistrements;
        }

        public BRIDATOEnrWuser_droit[] getWuser_droits(long userISuiteID, CodeSecuriteTable codeSecuriteTable, string sCode)
        {
            base.SQLSelectEnregistrements("WUSERDRT_I_TYPE=" + ((int)codeSecuriteTable).ToString() + " AND WUSERDRT_CODE=" + outilSQL.Quote(sCode) + " AND WUSER_ID=" + userISuiteID.ToString(), "", "");
            return this.enregistrements;
        }


        public bool SupprimerWuser_droits(long webUserId)
        {
            return this.DeleteEnregistrements("WUSER_DROIT.WUSER_ID=" + webUserId.ToString());
        }

        /// <summary>
        /// Computes the difference between stored and wanted codes. With stored {A,B} and wanted
        /// {B,C}, it deletes A and adds C. An empty wanted list is stored as the single code
        /// "NOPERMISSIONS", which replaces all old codes. If that marker is already stored, the
        /// method returns at once. A non-empty list later removes the marker, because the marker is
        /// not in the list.
        /// </summary>
        public void gestionSecurite(string[] autorises, CodeSecuriteTable codeSecuriteTable, long wuser_id)
        {
            List<string> oldAutorises = getWuser_droits(wuser_id, codeSecuriteTable).Select(T => T.sCode).ToList();
            List<string> toAdd = new List<string>();
            List<string> toDel = new List<string>();

            if (autorises.Count() == 0)
            {
                if (oldAutorises.Contains("NOPERMISSIONS"))
                    return;
                toAdd.Add("NOPERMISSIONS");
            }

            foreach (string s in oldAutorises)
            {
                if (!autorises.Contains(s))
                    toDel.Add(s);
            }

            foreach (string s in autorises)
            {
                if (!oldAutorises.Contains(s))
                    toAdd.Add(s);
            }

            if (toDel.Count > 0)
            {
                // Removes duplicate codes so the IN list names each code once.
                toDel = toDel.Distinct().ToList();
                // Reloads the full rows for these codes, restricted to this user and type, so only
                // they are passed to the delete.
                SQLSelectEnregistrements(outilSQL.construitConditionIn(toDel.ToArray(), "WUSERDRT_CODE") + " AND WUSER_ID = " + wuser_id.ToString() + " AND WUSERDRT_I_TYPE = " + (int)codeSecuriteTable);
                if (enregistrements.Length > 0)
                    DeleteEnregistrements(enregistrements);
            }
            if (toAdd.Count > 0)
            {
                List<BRIDATOEnrWuser_droit> nouveaux = new List<BRIDATOEnrWuser_droit>();
                foreach (string s in toAdd)
                {
                    // New rows carry the user, the type and the code. Their id is left at its
                    // default.
                    BRIDATOEnrWuser_droit nouveau = new BRIDATOEnrWuser_droit();
                    nouveau.idWuser = wuser_id;
                    nouveau.iType = (int)codeSecuriteTable;
                    nouveau.sCode = s;
                    nouveaux.Add(nouveau);
                }
                SauvegardeEnregistrements(nouveaux.ToArray());
            }

        }

    }

    /// <summary>
    /// Maps one WUSER_DROIT row. Each setter calls AjouteHistoriqueModification with the field name
    /// only when the value actually changes.
    /// </summary>
    [BRIDATOAttributTableBdd("WUSER_DROIT")]

    public class BRIDATOEnrWuser_droit : BRIDATOEnr
    {
        [BRIDATOAttributRubriqueBdd("WUSERDRT_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.PAS_DE_VALEUR_SQL)]
        private long private_idId;

        [BRIDATOAttributRubriqueBdd("WUSER_ID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PAS_DE_VALEUR_SQL)]
        private long private_idWuser;

        [BRIDATOAttributRubriqueBdd("WUSERDRT_I_TYPE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PAS_DE_VALEUR_SQL)]
        private int private_iType;

        [BRIDATOAttributRubriqueBdd("WUSERDRT_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PAS_DE_VALEUR_SQL)]
        private string private_sCode = "";

        public override System.Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableWuser_droit);
        }

        public long idId
        {
            get { return private_idId; }
            set
            {
                if (value != private_idId)
                {
                    private_idId = value;
                    base.AjouteHistoriqueModification("private_idId");
                }
            }
        }
        /// <summary>
        /// gestionnaire
        /// </summary>
        public long idWuser
        {
            get { return private_idWuser; }
            set
            {
                if (value != private_idWuser)
                {
                    private_idWuser = value;
                    base.AjouteHistoriqueModification("private_idWuser");
                }
            }
        }
        public string sCode
        {
            get { return private_sCode; }
            set
            {
                // Null and "" are both stored as "", so switching between them records no change.
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sCode)
                {
                    private_sCode = value;
                    base.AjouteHistoriqueModification("private_sCode");
                }
            }
        }
        public int iType
        {
            get { return private_iType; }
            set
            {
                if (value != private_iType)
                {
                    private_iType = value;
                    base.AjouteHistoriqueModification("private_iType");
                }
            }
        }


        public override string ToString()
        {
            // Shows the row id only.
            return private_idId.ToString();
        }
    }

}
