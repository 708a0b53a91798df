/*
 * Decides whether the current collaborator is limited on a named function or on an operation on a
 * table. On the first check after the collaborator changes, initialiseSecurite gathers that
 * person's profiles through BRIDATOTableProfilfct_collab and loads the PROFILFCT_DROIT rows of
 * those profiles into limitationsCollabEnCours. On a nomad connection it also rewrites nomad
 * rights, and the check methods then only query that cached list. isSecurise looks at rights whose
 * own type is below 5, and isSecuriseTable at rights of type 5 with a matching operation type. A
 * true result means a matching row exists in the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using BRIDATO.Util;
using BRIDATO.DiaClient.Gestion.Securite;

namespace BRIDATO.DiaClient.Gestion
{
    internal class BRIDATOTableProfilfct_droit : BRIDATOTable<BRIDATOEnrProfilfct_droit>
    {
        #region membres

        /// <summary>
        /// Code of the collaborator whose limitations are cached; initialiseSecurite compares the
        /// connection's current collaborator with it to decide whether to reload.
        /// </summary>
        private string collabEncours;
        /// <summary>
        /// Cached rows for collabEncours, rebuilt only by initialiseSecurite; they are the only
        /// data the isSecurise checks read.
        /// </summary>
        private List<BRIDATOEnrProfilfct_droit> limitationsCollabEnCours;

        #endregion
        #region Constructeurs et Destructeurs

        public BRIDATOTableProfilfct_droit(BRIDATOBddCnx bddcnx)
            : base(bddcnx, false)
        {
        }

        internal BRIDATOTableProfilfct_droit(BRIDATOBddCnx bddcnx, bool barchive = false)
            : base(bddcnx, barchive)
        {
        }

        #endregion

        #region Méthodes

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrProfilfct_droit);
        }

        public BRIDATOEnrDroit_fonctionnel[] droit_fonctionnels
        {
            get { return getArrayTableLie("droit_fonctionnels").Cast<BRIDATOEnrDroit_fonctionnel>().ToArray(); }
        }

        /// <summary>
        /// Fonction qui comapre la liste des goupes fonctionnels d'un collaborateur aux profils auquel il appartient
        /// </summary>
        internal BRIDATOEnrProfilfct_droit[] getLimitationsCollaborateur(string collabEncours)
        {
            // The parameter hides the collabEncours field, so the code passed in is used, not the
            // cached one.
            BRIDATOTableProfilfct_collab table = new BRIDATOTableProfilfct_collab(cnx);
            BRIDATOEnrProfilfct_arbo[] rows = table.recupereProfilsCollab(collabEncours);
            // With no profile, no query runs and an empty array is returned.
            if (rows.Length > 0)
            {
                // Builds an IN filter from the profile codes: for codes X and Y it reads
                // PROFILFCT_CODE in (Quote(X),Quote(Y),''), where the final '' closes the list
                // after the last comma.
                string linkTable = "PROFILFCT_CODE in (";
                foreach (BRIDATOEnrProfilfct_arbo row in rows)
                {
                    linkTable += outilSQL.Quote(row.sCode) + ",";
                }
                linkTable += "'')";
                // The selected rows land in this instance's enregistrements; initialiseSecurite
                // calls this on a new instance, so its own table's records stay unchanged.
                this.SQLSelectEnregistrements(linkTable, "", "");
                return this.enregistrements;
            }
            return new BRIDATOEnrProfilfct_droit[0];
        }

        /// <summary>
        /// Vérifie si le collaborateur possède les droits nécessaires pour cette fonction
        /// </summary>
        /// <param name="myFctSec">Enum de sécurité</param>
        /// <returns></returns>
        internal bool isSecurise(BRIDATOEnumSecuriteFct myFctSec)
        {
            initialiseSecurite();
            // The enum's ToString gives the member name, which is compared with the right's code.
            string Securite = myFctSec.ToString();
            // Only rights whose iType is below 5 count here, so table rights of type 5 never
            // satisfy this check.
            return !string.IsNullOrEmpty((from T in this.limitationsCollabEnCours where T.oDroit_fonctionnel.iType < 5 && T.oDroit_fonctionnel.sCode == Securite select T.oDroit_fonctionnel.sCode).FirstOrDefault());
        }

        internal bool isSecurise(string myFctSec)
        {
            // Same test as the enum overload, but with the code given as text and compared as it
            // is.
            initialiseSecurite();
            return !string.IsNullOrEmpty((from T in this.limitationsCollabEnCours where T.oDroit_fonctionnel.iType < 5 && T.oDroit_fonctionnel.sCode == myFctSec select T.oDroit_fonctionnel.sCode).FirstOrDefault());
        }


        /// <summary> 
        /// Vérifie si le collaborateur possède les droits nécessaires pour cette fonction
        /// </summary>
        /// <param name="myFctSec"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        internal bool isSecuriseTable(BRIDATOEnumSecuriteTable myFctSec, BRIDATOEnumSecuriteTableType type)
        {
            initialiseSecurite();
            string Securite = myFctSec.ToString();
            // The enum is compared through its integer value with each row's own iType.
            int iType = (int)type;
            // All three must hold: a right of type 5, the row's operation type equal to the
            // requested one, and the right's code equal to the enum name.
            return !string.IsNullOrEmpty((from T in this.limitationsCollabEnCours where T.oDroit_fonctionnel.iType == 5 && T.iType == iType && T.oDroit_fonctionnel.sCode == Securite select T.oDroit_fonctionnel.sCode).FirstOrDefault());
        }

        private void initialiseSecurite()
        {
            // The connection must implement IACDConnexionDia, otherwise the cast throws.
            IACDConnexionDia connexionDia = (IACDConnexionDia)cnx;
            // Nothing is reloaded for a non-collaborator connection or for the collaborator
            // already cached, so repeated checks reuse the list.
            if (connexionDia.estUnCollaborateur && connexionDia.collabEnCours.sCode != this.collabEncours)
            {
                this.collabEncours = connexionDia.collabEnCours.sCode;
                limitationsCollabEnCours = null;
                // Fills the list only while it is still null. A change of employee clears the
                // previous list, so it is reloaded for the new employee.
                if (limitationsCollabEnCours == null)
                {
                    // A separate table instance runs the query, which keeps this instance's own
                    // records.
                    BRIDATOTableProfilfct_droit oTableLimitation = new BRIDATOTableProfilfct_droit(cnx);
                    BRIDATOEnrProfilfct_droit[] limitations = oTableLimitation.getLimitationsCollaborateur(this.collabEncours);
                    limitationsCollabEnCours = new List<BRIDATOEnrProfilfct_droit>();
                    foreach (BRIDATOEnrProfilfct_droit limitation in limitations)
                    {
                        // Only nomad rights on a nomad connection are rewritten; every other row
                        // is kept as loaded.
                        if (limitation.oDroit_fonctionnel.bNomade && connexionDia.estUnNomade)
                        {
                            // A type 5 or type 6 right is expanded into three in-memory rows with
                            // operation types Ajout, Suppression and Modification; for a type 5
                            // right, isSecuriseTable then matches each of these operations.
                            if (limitation.oDroit_fonctionnel.iType == 5 || limitation.oDroit_fonctionnel.iType == 6)
                            {
                                // These rows are new objects that share the loaded right; they
                                // have no id and no profile code.
                                BRIDATOEnrProfilfct_droit oEnrLimitation = new BRIDATOEnrProfilfct_droit();
                                oEnrLimitation.oDroit_fonctionnel = limitation.oDroit_fonctionnel;
                                oEnrLimitation.iType = (int)BRIDATOEnumSecuriteTableType.Ajout;
                                limitationsCollabEnCours.Add(oEnrLimitation);
                                oEnrLimitation = new BRIDATOEnrProfilfct_droit();
                                oEnrLimitation.oDroit_fonctionnel = limitation.oDroit_fonctionnel;
                                oEnrLimitation.iType = (int)BRIDATOEnumSecuriteTableType.Suppression;
                                limitationsCollabEnCours.Add(oEnrLimitation);
                                oEnrLimitation = new BRIDATOEnrProfilfct_droit();
                                oEnrLimitation.oDroit_fonctionnel = limitation.oDroit_fonctionnel;
                                oEnrLimitation.iType = (int)BRIDATOEnumSecuriteTableType.Modification;
                                limitationsCollabEnCours.Add(oEnrLimitation);
                            }
                            else
                            {
                                // Any other nomad right keeps its loaded row, with the operation
                                // type set to 0; isSecurise does not read that field.
                                limitation.iType = 0;
                                limitationsCollabEnCours.Add(limitation);
                            }
                        }
                        else
                        {
                            limitationsCollabEnCours.Add(limitation);
                        }
                    }
                }
            }
        }

        #endregion
    }
}
