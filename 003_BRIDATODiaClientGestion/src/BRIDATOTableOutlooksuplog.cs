/*
 * Writes deletion log rows for collaborators whose parameters enable Outlook synchronisation. With
 * no collaborator code, addLog writes one row per such collaborator. With a code, it writes a
 * single row only if that code is among them, compared without case. Codes are stored upper-cased,
 * and rows are saved in one call only when at least one was built.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Table des logs de suppression pour synchro outlook
    /// </summary>
    class BRIDATOTableOutlooksuplog : BRIDATOTable<BRIDATOEnrOutlooksuplog>
    {
        public void addLog(BRIDATOEnumOutlookSupLog typeLog, Int64 idObject, String slibelle, String colcode="")
        {
            var logs = new List<BRIDATOEnrOutlooksuplog>();

            // The synchronised collaborators are read again on every call.
            var collabsOutlook = new BRIDATOTableParametre(cnx).getCollabsWithSynchroOulook();

            if (String.IsNullOrEmpty(colcode))
            {
                foreach (var collabOutlook in collabsOutlook)
                {
                    BRIDATOEnrOutlooksuplog enr = new BRIDATOEnrOutlooksuplog() { idObjet = idObject, idType = (int)typeLog, sDescription = slibelle, sCol=collabOutlook.ToUpper() };
                    logs.Add(enr); ;
                }
            }
            else
            {
                // Example: colcode "abc" matches a synchronised "ABC", and the row is stored with
                // sCol "ABC". A code that is not listed writes nothing.
                if (collabsOutlook.Where(T => T.ToUpper() == colcode.ToUpper()).ToArray().Length>0)
                {
                    BRIDATOEnrOutlooksuplog enr = new BRIDATOEnrOutlooksuplog() { idObjet = idObject, idType = (int)typeLog, sDescription = slibelle, sCol = colcode.ToUpper() };
                    logs.Add(enr);
                }
            }

            // The save is skipped when no collaborator qualifies.
            if(logs.Count>0)
              SauvegardeEnregistrements(logs.ToArray());
        }

        #region fonctions génériques
        public BRIDATOTableOutlooksuplog(BRIDATOBddCnx bddcnx) : base(bddcnx) { }
        internal BRIDATOTableOutlooksuplog(BRIDATOBddCnx bddcnx, Boolean barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrOutlooksuplog);
        }
        #endregion fonctions génériques
    }
}
