/*
 * Wraps BRIDATOMetierGed to add, move, delete and fetch documents inside a tree of payroll filing
 * folders. ChargerLesPlansDeClassement calls the virtual SurChargerLesPlansDeClassement, which
 * subclasses extend level by level. Each override calls its base first, so parent folder ids exist
 * before child folders are looked up. If loading fails, the virtual LibererLesPlansDeClassement
 * chain clears every folder field so the next call retries from the root. The pcCharges flag is
 * shared state that makes later loads no-ops until that reset.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BRIDATO.DiaClient.Gestion;

namespace BRIDATO.DiaClient.Metier.BridatoPaie.GED
{
    /// <summary>
    /// Base for payroll document access. Folders load lazily, once per instance, starting from the
    /// root "BRIDATO Paie".
    /// </summary>
    public abstract class BRIDATOMetierGedPaie
    {
        protected readonly BRIDATOBddDiaClientCnx cnxDia;
        protected readonly BRIDATOMetierGed metierGed;
        /// <summary>
        /// Stays null until a load succeeds, and is cleared again by LibererLesPlansDeClassement.
        /// </summary>
        protected BRIDATOEnrArboged pcBRIDATOPaie;

        /// <summary>
        /// Becomes true only after the whole SurCharger chain finishes without throwing.
        /// </summary>
        private bool pcCharges = false;

        public BRIDATOMetierGedPaie(BRIDATOBddDiaClientCnx cnxD) 
        {
            cnxDia = cnxD;
            metierGed = new BRIDATOMetierGed(cnxDia);
        }

        /// <summary>
        /// Looks a folder up by parent id and label. If it is missing, creates it as a
        /// non-diffusable payroll system folder and returns the record from SauvegarderArboged. An
        /// existing folder is returned only if it is a payroll system folder under the expected
        /// parent.
        /// </summary>
        protected BRIDATOEnrArboged TrouverOuCreerPlanClassement(long idParent, string libelle)
        {
            var plan = metierGed.RecupererPlanDeClassement(idParent, libelle);
            if (plan == null)
            {
                var pc = new BRIDATOEnrArboged
                {
                    idParent = idParent,
                    sLibelle = libelle,
                    bDiffusable = false,
                    iSysteme = (int)eTypeArboGed.Paie
                };
                return metierGed.SauvegarderArboged(pc);
            }
            // A folder with the same label that is not a payroll system folder is rejected instead
            // of reused.
            if (plan.iSysteme != (int)eTypeArboGed.Paie)
            {
                throw new BRIDATOGedPaieException("le plan de classement " + libelle + " n'est pas un plan de classement systeme paie.");
            }
            if (plan.idParent != idParent)
            {
                throw new BRIDATOGedPaieException("le plan de classement " + libelle + " n'est pas rattaché au bon parent");
            }
            return plan;
        }

        public void ChargerLesPlansDeClassement()
        {
            if (pcCharges)
            { 
                return;
            }

            // On any failure the fields and the flag are reset before rethrowing, so no
            // half-loaded tree stays marked as loaded. The bare throw keeps the original exception
            // and its stack.
            try
            {
                SurChargerLesPlansDeClassement();
                pcCharges = true;
            }
            catch
            {
                LibererLesPlansDeClassement();
                throw;
            }
        }

        /// <summary>
        /// Overrides must call this base first, because they read pcBRIDATOPaie to locate their
        /// child folders.
        /// </summary>
        protected virtual void SurChargerLesPlansDeClassement()
        {
            pcBRIDATOPaie = TrouverOuCreerPlanClassement(0, "BRIDATO Paie");
        }

        /// <summary>
        /// Overrides clear their own fields and then call this base, which also resets pcCharges.
        /// </summary>
        protected virtual void LibererLesPlansDeClassement()
        {
            pcCharges = false;
            pcBRIDATOPaie = null;
        }

        /// <summary>
        /// Adds each file to the given folder for address adrId. It then sets each criterion on the
        /// new document, one call per key; a null dictionary adds none. It does not load folders
        /// itself, so planClassement must already be loaded. The input is enumerated twice, once by
        /// Count() and once by foreach.
        /// </summary>
        protected IEnumerable<BRIDATOEnrDoc_arbo_adr> AjouterDocuments(IEnumerable<(FileInfo Fichier, Dictionary<string, string> Criteres)> fichiers, long adrId, BRIDATOEnrArboged planClassement) 
        {
            var result = new List<BRIDATOEnrDoc_arbo_adr>(fichiers.Count());
            foreach (var (Fichier, Criteres) in fichiers)
            {
                var doc = new BRIDATOEnrDoc_arbo_adr { idAdr = adrId, idArboged = planClassement.idId };

                var ajouteDocument = metierGed.ajouteDocumentSystem(doc, Fichier);
                result.Add(ajouteDocument);

                if (Criteres != null)
                {
                    foreach (KeyValuePair<string, string> kvp in Criteres)
                    {
                        metierGed.affecteCritereSystem(new[] { ajouteDocument.idId }, kvp.Key, kvp.Value);
                    }
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// Sends one file through AjouterDocuments and returns the single document it adds.
        /// </summary>
        protected BRIDATOEnrDoc_arbo_adr AjouterDocument(FileInfo fichier, Dictionary<string, string> criteres, long adrId, BRIDATOEnrArboged planClassement) =>
            AjouterDocuments(new[] { (fichier,  criteres)}, adrId, planClassement).FirstOrDefault();

        /// <summary>
        /// Keeps deleting after a failure and returns false if any deletion failed. An empty
        /// sequence returns true.
        /// </summary>
        protected bool SupprimerDocuments(IEnumerable<BRIDATOEnrDoc_arbo_adr> docs)
        {
            bool toutSupprime = true;
            foreach (var doc in docs)
            {
                if (!SupprimerDocument(doc)) toutSupprime = false;
            }
            return toutSupprime;
        }

        protected bool SupprimerDocument(BRIDATOEnrDoc_arbo_adr doc)
        {
            return metierGed.supprimeDocument(doc.idId);
        }        

        /// <summary>
        /// Without a filter, the default one sets Criteres to true, so the returned documents carry
        /// their criteria.
        /// </summary>
        protected BRIDATOEnrDoc_arbo_adr[] RecupererDocuments(BRIDATOEnrArboged planClassement, long adrId, BRIDATOGedFiltre filtre = null)
        {
            ChargerLesPlansDeClassement();

            if (filtre == null)
            {
                filtre = new BRIDATOGedFiltre { Criteres = true };
            }

            return metierGed.recupereListeDocument(adrId, planClassement, filtre, false);
        }

        public FileInfo RecupererFichierDocument(BRIDATOEnrDoc_arbo_adr daa, bool reservation = true, bool accesIged = false, bool decrypte = true)
            => metierGed.recupereDocument(daa, reservation, accesIged, decrypte);

        public FileInfo RecupererFichierDocument(long daaId, bool reservation = true, bool accesIged = false, bool decrypte = true)
            => metierGed.recupereDocument(daaId, reservation, accesIged, decrypte);

        /// <summary>
        /// Groups by idAdr because deplacerDocumentsSystem takes one address per call. For example,
        /// documents with idAdr 5, 5 and 7 lead to two calls. Duplicate ids within a group are sent
        /// once.
        /// </summary>
        protected BRIDATOEnrDoc_arbo_adr[] DeplacerDocuments(IEnumerable<BRIDATOEnrDoc_arbo_adr> docsDsn, BRIDATOEnrArboged planClassement)
        {
            var result = new List<BRIDATOEnrDoc_arbo_adr>(docsDsn.Count());
            foreach (var grp in docsDsn.GroupBy(d => d.idAdr))
            {
                result.AddRange(metierGed.deplacerDocumentsSystem(grp.Select(d => d.idId).Distinct().ToArray(), grp.Key, planClassement.idId));
            }
            return result.ToArray();
        }

        /// <summary>
        /// Loads the folders before setting the criterion on the document.
        /// </summary>
        public void MettreAJourCritereProdDocument(BRIDATOEnrDoc_arbo_adr docGed, string nom, string valeur)
        {
            ChargerLesPlansDeClassement();
            metierGed.affecteCritereSystem(new[] { docGed.idId }, nom, valeur);
        }

        /// <summary>
        /// Makes one call per criterion, and each call goes through the load check; an empty
        /// dictionary changes nothing.
        /// </summary>
        public void MettreAJourCriteresProdDocument(BRIDATOEnrDoc_arbo_adr docGed, Dictionary<string, string> criteres)
        {
            foreach (var kvp in criteres)
            {
                MettreAJourCritereProdDocument(docGed, kvp.Key, kvp.Value);
            }
        }

        /// <summary>
        /// Builds an advanced filter that also requests criteria.
        /// </summary>
        protected BRIDATOGedFiltre ObtenirFiltreParCriteres(params BRIDATOGedFiltreCritere.BRIDATOGedConditionCritere[] criteres) => new BRIDATOGedFiltre { Criteres = true, filtreAvance = new BRIDATOGedFiltreAvance { filtreCritere = new BRIDATOGedFiltreCritere { criteres = criteres.ToArray() } } };

        public BRIDATOGedFiltre ObtenirFiltreParCritere(string nomCritId, string valCritId) => ObtenirFiltreParCritere(nomCritId, new[] { valCritId });

        /// <summary>
        /// Builds one condition, the criterion nomCritId with any of the given values, and wraps it
        /// in a filter.
        /// </summary>
        public BRIDATOGedFiltre ObtenirFiltreParCritere(string nomCritId, IEnumerable<string> valCritId)
        {
            var crit = new BRIDATOGedFiltreCritere.BRIDATOGedConditionCritere(nomCritId, valCritId.ToArray());
            return ObtenirFiltreParCriteres(new[] { crit });
        }
    }
}
