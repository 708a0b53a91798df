/*
 * Holds an explicit GED selection of ARBOGED ids, DAA ids and genre codes, and turns it into extra
 * SQL conditions and a label. The add and remove methods replace each array with a new copy
 * instead of changing it in place. A null array means nothing is selected on that axis.
 * getConditionSQL returns text that starts with ' AND', so it goes after an existing WHERE clause.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRIDATO.DiaClient.Gestion.GED.Filtre
{
    /// <summary>
    /// Sélection spécifique du filtre GED.
    /// </summary>
    [Serializable]
    public class BRIDATOGedFiltreSpecifique : ICloneable
    {
        public long[] arbogedIds;
        public long[] daaIds;
        public string[] CodeGenre;

        /// <summary>
        /// Ajoute un arbogedId au filtre.
        /// </summary>
        public void ajouteArbogedId(long arbogedId)
        {
            if (arbogedIds == null)
            {
                arbogedIds = new long[0];
            }
            // Duplicates are not checked, so adding the same id twice lists it twice in the IN
            // clause.
            List<long> l = new List<long>(arbogedIds);
            l.Add(arbogedId);
            arbogedIds = l.ToArray();
        }

        /// <summary>
        /// Supprime un arbogedId du filtre.
        /// </summary>
        public void supprimeArbogedId(long arbogedId)
        {
            if (arbogedIds == null)
            {
                arbogedIds = new long[0];
            }
            List<long> l = new List<long>(arbogedIds);
            // List.Remove drops only the first occurrence and ignores an id that is not present.
            l.Remove(arbogedId);
            arbogedIds = l.ToArray();
        }

        /// <summary>
        /// Ajoute un daaId au filtre.
        /// </summary>
        public void ajouteDaaId(long daaId)
        {
            if (daaIds == null)
            {
                daaIds = new long[0];
            }
            List<long> l = new List<long>(daaIds);
            l.Add(daaId);
            daaIds = l.ToArray();
        }

        internal string getConditionSQL(BRIDATO.SQL.BRIDATOBddCnx cnx)
        {
            BRIDATO.Util.BRIDATOChaineSQL cs = new BRIDATO.Util.BRIDATOChaineSQL(cnx);

            string sConditionSQL = "";

            if (arbogedIds != null && arbogedIds.Count() > 0)
            {
                string sListId = "";
                foreach (long id in arbogedIds)
                {
                    sListId += id.ToString() + ",";
                }
                // The trailing comma is removed: ids {4, 7} give '4,7,', then ' AND
                // DOC_ARBO_ADR.ARBOGED_ID in (4,7)'.
                sConditionSQL = " AND DOC_ARBO_ADR.ARBOGED_ID in (" + sListId.Substring(0, sListId.Length - 1) + ")";
            }

            if (daaIds != null && daaIds.Count() > 0)
            {
                sConditionSQL += " AND DOC_ARBO_ADR.DAA_ID in (";
                foreach (long id in daaIds)
                {
                    sConditionSQL += id.ToString() + ",";
                }
                // Trims the last comma of the id list just appended, then closes the parenthesis.
                sConditionSQL = sConditionSQL.Substring(0, sConditionSQL.Length - 1) + ")";
            }

            if (CodeGenre != null && CodeGenre.Length > 0)
            {
                // A row matches when any of the genre columns holds one of the codes, and
                // construitConditionIn builds each IN test.
                sConditionSQL += " AND ("
                    + cs.construitConditionIn(CodeGenre, "ARBOGED.GENRE_CODE") + " OR "
                    + cs.construitConditionIn(CodeGenre, "ARBOGED.GENRE_CODE2") + " OR "
                    + cs.construitConditionIn(CodeGenre, "ARBOGED.GENRE_CODE3") + " OR "
                    + cs.construitConditionIn(CodeGenre, "ARBOGED.GENRE_CODE4") + " OR  "
                    + cs.construitConditionIn(CodeGenre, "ARBOGED.GENRE_CODE4") + ")";
            }

            return sConditionSQL;
        }

        internal string calculLibelle()
        {
            string strLibelle = "";
            if (arbogedIds != null && arbogedIds.Count() > 0)
            {
                strLibelle = "Plans de classement spécifiques";
            }
            // Checked second, so when both arrays are set, the documents label wins.
            if (daaIds != null && daaIds.Count() > 0)
            {
                strLibelle = "Documents spécifiques";
            }

            return strLibelle;
        }

        public object Clone()
        {
            // Shallow copy: the clone shares the arrays. Because the add and remove methods assign
            // new arrays, later changes made through them on one object do not show in the other.
            return this.MemberwiseClone();
        }
    }
}
