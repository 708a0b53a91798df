/*
 * Reads list records from LISTE and attaches each list's criteria to it. recupListe and
 * recupListes run a select on this table, then call AffecteChamps for each result. AffecteChamps
 * queries BRIDATOTableListe_crit on the same connection and stores the rows in the list's champs
 * field.
 */
using System;
using BRIDATO.SQL;
using BRIDATO.DiaClient.Gestion.Securite;
using BRIDATO.DiaClient.Gestion.Attribut;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion
{
    [BRIDATOAttributSecuriteDiaClient(BRIDATOSecuriteDiaClient.Collaborateur, "COL_CODE")]
    internal class BRIDATOTableListe : BRIDATOTable<BRIDATOEnrListe>
    {

        #region Requêtes
        /// <summary>
        /// récupère une liste 
        /// </summary>
        /// <param name="lstId"></param>
        /// <returns></returns>
        public BRIDATOEnrListe recupListe(Int64 lstId)
        {
            // The Int64 id is concatenated without quoting.
            SQLSelectEnregistrements("LST_ID = " + lstId, "", "");
            if (premierEnregistrementExist())
            {
                // Criteria are loaded only when a record was found, so champs stays null when
                // nothing matches.
                AffecteChamps(this.enregistrements[0]);

                return this.enregistrements[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// récupère les listes 
        /// </summary>
        /// <param name="sColCode"></param>
        /// <param name="composant"></param>
        /// <returns></returns>
        public BRIDATOEnrListe[] recupListes(string sColCode, BRIDATOEnumListesComposant composant)
        {

            // Returns the collaborator's private lists plus every public list, all restricted to
            // the given component.
            SQLSelectEnregistrements("((" + LISTE.COL_CODE.NAME + " = " + outilSQL.Quote(sColCode) + " AND LST_I_TYPE = " + (int)BRIDATOEnumListesType._LST_PRIVEE + ") OR ( LST_I_TYPE = " + (int)BRIDATOEnumListesType._LST_PUBLIQUE + "))" +
                " AND LST_I_COMPOSANT = " + (int)composant, "", "");

            // Runs one criteria query per list returned.
            foreach (BRIDATOEnrListe liste in this.enregistrements)
            {
                AffecteChamps(liste);
            }
            return this.enregistrements;
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// affecte les champs au bon liste
        /// </summary>
        /// <param name="liste"></param>
        private void AffecteChamps(BRIDATOEnrListe liste)
        {
            // A separate table instance keeps this table's enregistrements, which recupListes
            // iterates and returns, from being replaced by the criteria select.
            BRIDATOTableListe_crit cb = new BRIDATOTableListe_crit(this.cnx);

            liste.champs = cb.recupListesCrit(liste.idId);
        }

        #endregion

        #region Constructeur
        public BRIDATOTableListe(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        {
        }
        internal BRIDATOTableListe(BRIDATOBddCnx bddcnx, bool barchive=false) : base(bddcnx, barchive)
        {
        }


        protected override System.Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrListe);
        }
        #endregion

    }
}
