using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Correspondants (CORRESP).
    /// </summary>
    internal class BRIDATOTableCorresp : BRIDATOTable<BRIDATOEnrCorresp>
    {
        public BRIDATOTableCorresp(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableCorresp(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrCorresp);
        }

        internal BRIDATOEnrCorresp RecupererCorrespondant(long idCorrespondant)
        {
            return SelectUnEnregistrement(idCorrespondant);
        }

        internal BRIDATOEnrCorresp SauvegarderCorrespondant(BRIDATOEnrCorresp enr)
        {
            return SauvegardeEnregistrement(enr);
        }

        /// <summary>Correspondants répondant au filtre (ses conditions portent sur CORRESP et ADR_COR).</summary>
        internal BRIDATOEnrCorresp[] RecupererCorrespondants(BRIDATOFiltreCorresp filtre)
        {
            SQLSelectEnregistrements("CORRESP.COR_ID IN (SELECT CORRESP.COR_ID FROM CORRESP LEFT JOIN ADR_COR ON ADR_COR.COR_ID=CORRESP.COR_ID WHERE " + filtre.ToSqlQuery(cnx) + ")");
            return enregistrements;
        }

        /// <summary>Ecrit la photo du correspondant (COR_BLOB_PHOTO) dans le fichier ; faux s'il n'en a pas.</summary>
        internal bool RecupererPhoto(BRIDATOEnrCorresp correspondant, FileInfo fichierSortie)
        {
            return getBlobToFile(correspondant.idId, "COR_BLOB_PHOTO", fichierSortie);
        }

        /// <summary>Ecrit les photos des correspondants (id, fichier) ; rend ceux qui en ont une.</summary>
        internal Dictionary<long, FileInfo> RecupererPhotos(Dictionary<long, FileInfo> photos)
        {
            return photos.Where(T => getBlobToFile(T.Key, "COR_BLOB_PHOTO", T.Value)).ToDictionary(T => T.Key, T => T.Value);
        }
    }
}
