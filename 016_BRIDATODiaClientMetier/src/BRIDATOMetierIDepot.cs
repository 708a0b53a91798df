using System.Collections.Generic;
using System.IO;
using System.Linq;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.TalvoDor;
using BRIDATO.TalvoDor.Enum;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Metier
{
    /// <summary>
    /// Paniers iDépôt : documents déposés par les clients en attente de traitement.
    /// </summary>
    public class BRIDATOMetierIDepot : BRIDATOMetierDia
    {
        public BRIDATOMetierIDepot(BRIDATOBddDiaClientCnx cnx) : base(cnx) { }

        public BRIDATOEnrPaniere_doc recupDocument(long pDocId)
        {
            return new BRIDATOTablePaniere_doc(cnx).recupDocument(pDocId);
        }

        public BRIDATOEnrPaniere_doc[] recupDocuments(BRIDATOFiltrePaniere_doc filtre)
        {
            return new BRIDATOTablePaniere_doc(cnx).recupDocuments(filtre);
        }

        /// <summary>
        /// Dépose le fichier dans le panier du dossier du document ; sFileBackup, s'il est donné,
        /// est le fichier d'origine gardé en archive.
        /// </summary>
        public BRIDATOEnrPaniere_doc ajouteDocument(BRIDATOEnrPaniere_doc pdoc, string sFile, string sFileBackup)
        {
            return new BRIDATOTablePaniere_doc(cnx).ajouteDocument(pdoc, sFile, sFileBackup);
        }

        /// <summary>
        /// Remplace le fichier déposé du document par sFile.
        /// </summary>
        public void modifieDocument(long pDocId, string sFile)
        {
            FileInfo fichier = new FileInfo(sFile);
            if (!fichier.Exists)
                throw new BRIDATOException("Le fichier " + sFile + " n'existe pas ou est inaccessible.");
            BRIDATOTablePaniere_doc table = new BRIDATOTablePaniere_doc(cnx);
            BRIDATOEnrPaniere_doc pdoc = table.recupDocument(pDocId);
            new BRIDATOTablePaniere_blob(cnx).setBlob(pdoc, sFile);
            pdoc.iTaille = (int)fichier.Length;
            table.SauvegardeDocument(pdoc);
        }

        /// <summary>
        /// Extrait le fichier déposé dans le répertoire temporaire de la base et de la session.
        /// </summary>
        public FileInfo recupereFichierIDepot(long pDocId)
        {
            return new BRIDATOTablePaniere_blob(cnx).RecupererDocumentPaniere(pDocId);
        }

        public BRIDATOEnrType_idepot recupTypeiDepot(long idType)
        {
            return new BRIDATOTableType_idepot(cnx).RecupererTypeiDepot(idType);
        }

        /// <summary>
        /// Nombre de documents du panier du dossier, sans tenir compte de la sécurité.
        /// </summary>
        public int recupNbDocdansDossier(long adrid)
        {
            return new BRIDATOTablePaniere_doc(cnx).countDoc(adrid);
        }

        /// <summary>
        /// Nombre de documents du filtre par type de dépôt (les documents sans type ne comptent pas).
        /// </summary>
        public Dictionary<BRIDATOEnrType_idepot, int> recupNbDocdandDossierParType(BRIDATOFiltrePaniere_doc filtre)
        {
            return new BRIDATOTablePaniere_doc(cnx).recupNbDocuments(filtre);
        }

        /// <summary>
        /// Fichier d'origine archivé d'un dépôt (DOC_BACKUP), null s'il n'existe pas.
        /// </summary>
        public FileInfo recupArchiveFromBackupId(long backupid)
        {
            return new BRIDATOTableDoc_backup(cnx).recupArchive(backupid);
        }

        /// <summary>
        /// Normalise le PDF déposé (PDF/A, optimisation de qualité moyenne) dans un fichier
        /// temporaire qui est rendu. Un PDF signé ou protégé n'est pas traité : l'erreur est notée
        /// sur le document du panier et le résultat est null.
        /// </summary>
        public FileInfo appliqueNormalisationPdf(FileInfo fichier, long paniereid)
        {
            BRIDATOEnrPaniere_doc.EnumErreur erreur = BRIDATOEnrPaniere_doc.EnumErreur.None;
            // Un PDF protégé ne s'ouvre pas sans son mot de passe : il est reconnu avant la signature.
            if (PribeVia.isSecure(fichier))
                erreur = BRIDATOEnrPaniere_doc.EnumErreur.Securise;
            else if (PribeVia.alreadySigned(fichier))
                erreur = BRIDATOEnrPaniere_doc.EnumErreur.Signe;
            if (erreur != BRIDATOEnrPaniere_doc.EnumErreur.None)
            {
                BRIDATOTablePaniere_doc table = new BRIDATOTablePaniere_doc(cnx);
                BRIDATOEnrPaniere_doc pdoc = table.recupDocument(paniereid);
                pdoc.addOptionErreur(erreur);
                table.SauvegardeDocument(pdoc);
                return null;
            }

            PribeVia talvoDor = new PribeVia();
            FileInfo resultat = BRIDATOFile.getFichierTemporaire(".pdf");
            return talvoDor.traiteDocument(talvoDor.getParamOptimize(BRIDATOEnumProfileOptimize.MOYENNE_QUALITE), fichier, resultat) ? resultat : null;
        }

        /// <summary>
        /// Classe le fichier déposé dans la GED du dossier du dépôt, sous le plan de classement de
        /// daa, puis le retire du panier.
        /// </summary>
        public BRIDATOEnrDoc_arbo_adr TransfererDocumentEnGed(long pDocId, BRIDATOEnrDoc_arbo_adr daa)
        {
            BRIDATOTablePaniere_doc table = new BRIDATOTablePaniere_doc(cnx);
            BRIDATOEnrPaniere_doc pdoc = table.recupDocument(pDocId);
            FileInfo fichier = recupereFichierIDepot(pDocId);
            if (daa.idAdr == 0)
                daa.idAdr = pdoc.idAdr;
            BRIDATOEnrDoc_arbo_adr ajoute = new BRIDATOMetierGed(cnxDia).ajouteDocument(daa, fichier);
            table.supprimeDocument(pDocId);
            fichier.Delete();
            return ajoute;
        }

        /// <summary>
        /// Adresses de dépôt par email du dossier, par type de dépôt : le paramètre PANIERE /
        /// EMAIL_&lt;id du type&gt; où #ADR_CODE# est remplacé par le code du dossier. Les types
        /// sans adresse paramétrée sont omis.
        /// </summary>
        public Dictionary<long, string> RecupererEmails(long adrid)
        {
            BRIDATOEnrAdresse dossier = new BRIDATOMetierDossier(cnxDia).getDossier(adrid);
            Dictionary<long, string> emails = new Dictionary<long, string>();
            if (dossier == null)
                return emails;
            foreach (BRIDATOEnrType_idepot type in new BRIDATOTableType_idepot(cnx).RecupererTypesiDepot(new BRIDATOFiltreType_idepot()))
            {
                string sEmail = cnxDia.parametres.getParam("PANIERE", "EMAIL_" + type.idId.ToString());
                if (!string.IsNullOrEmpty(sEmail))
                    emails.Add(type.idId, sEmail.Replace("#ADR_CODE#", dossier.sCode));
            }
            return emails;
        }
    }
}
