/*
 * Reads and writes the log entries of the document held by a tree-address record: every method
 * passes docArboAdr.oDocument to the log table. Rows read back are wrapped in
 * BRIDATOObjetGedDocumentLogs objects, and a new entry is stamped with the connection's current
 * collaborator.
 */
using System.Collections.Generic;
using System.Linq;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier.Objet;

namespace BRIDATO.DiaClient.Metier
{
    public class BRIDATOMetierGedLog : BRIDATOMetierDia
    {
        private readonly BRIDATOTableDoc_log tableDocLog;

        #region Constructeurs

        public BRIDATOMetierGedLog(BRIDATOBddDiaClientCnx cnx)
            : base(cnx)
        {
            tableDocLog = new BRIDATOTableDoc_log(cnx);
        }

        #endregion
        
        public List<BRIDATOObjetGedDocumentLogs> Recuperer(BRIDATOEnrDoc_arbo_adr docArboAdr)
        {
            var docLog = tableDocLog.Recuperer(docArboAdr.oDocument);
            // One wrapper per row, in the order the table returns them; an empty result gives an
            // empty list.
            return docLog.Select(T => new BRIDATOObjetGedDocumentLogs(T)).ToList();
        }

        public BRIDATOObjetGedDocumentLogs RecupererDernierLog(BRIDATOEnrDoc_arbo_adr docArboAdr, Gestion.GED.Enum.BRIDATOEnumTypeLog typeLog)
        {
            var docLog = tableDocLog.RecupererDernierLog(docArboAdr.oDocument, typeLog);

            // No entry of the requested type gives null, not an empty wrapper.
            if (docLog == null)
            {
                return null;
            }

            return new BRIDATOObjetGedDocumentLogs(docLog);
        }

        public void Ajouter(BRIDATOEnrDoc_arbo_adr docArboAdr, Gestion.GED.Enum.BRIDATOEnumTypeLog typeLog)
        {
            tableDocLog.Ajouter(docArboAdr.oDocument, typeLog, cnxDia.collabEnCours);
        }
    }
}
