using System;
using System.IO;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Archives (backups) des fichiers déposés dans le panier iDepot : l'enregistrement DOC_BACKUP
    /// et le fichier compressé et crypté dans DOCBACK_BLOB.
    /// </summary>
    internal class BRIDATOTableDoc_backup : BRIDATOTable<BRIDATOEnrDoc_backup>
    {
        public BRIDATOTableDoc_backup(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableDoc_backup(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrDoc_backup);
        }

        internal BRIDATOEnrDoc_backup recupDocument(long iDocbackId)
        {
            return SelectUnEnregistrement(iDocbackId);
        }

        /// <summary>Enregistre l'archive puis dépose le fichier dans son blob.</summary>
        internal BRIDATOEnrDoc_backup ajouteArchive(BRIDATOEnrDoc_backup docback, FileInfo fichier)
        {
            SauvegardeEnregistrement(docback);
            setFilecrypziptoblob(docback.idId, "DOCBACK_BLOB", fichier);
            return docback;
        }

        /// <summary>Extrait le fichier archivé dans un fichier temporaire portant son nom ; null si l'archive n'existe pas.</summary>
        internal FileInfo recupArchive(long iDocbackId)
        {
            BRIDATOEnrDoc_backup docback = recupDocument(iDocbackId);
            if (docback == null)
                return null;
            FileInfo fichier = BRIDATO.Util.BRIDATOFile.getNomFichierGed(docback.sNom, cnx.getIdentifiantBase(), cnx.getIdentifiantSessionWeb());
            return getBlobToFileDecrypDezip(docback.idId, "DOCBACK_BLOB", fichier) ? fichier : null;
        }

        /// <summary>
        /// Supprime les archives échues : DOCBACK_TIMESTP vaut par défaut 2038-01-18 03:14:07
        /// (jamais échue).
        /// </summary>
        internal void epure()
        {
            DeleteEnregistrements("DOCBACK_TIMESTP < NOW()");
        }
    }
}
