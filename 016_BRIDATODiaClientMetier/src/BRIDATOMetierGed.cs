using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Gestion.GED.Enum;
using BRIDATO.DiaClient.Gestion.GED.Filtre;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Metier
{
    /// <summary>
    /// GED : plans de classement (arborescence, critères), documents d'un dossier (lecture, ajout,
    /// sauvegarde, déplacement, suppression), critères et liens de publication.
    /// Les plans de classement sont lus par une seule table, qui garde en cache les plans
    /// partagés et le dossier en cours (adresseEnCours).
    /// </summary>
    public class BRIDATOMetierGed : BRIDATOMetierDia
    {
        private readonly BRIDATOTableArboged tableArboged;

        public BRIDATOMetierGed(BRIDATOBddDiaClientCnx cnx) : base(cnx)
        {
            tableArboged = new BRIDATOTableArboged(cnx);
        }

        /// <summary>
        /// Dossier dont les plans de classement sont lus ; il évite de relire le dossier à chaque
        /// arborescence.
        /// </summary>
        public BRIDATOEnrAdresse adresseEnCours
        {
            get { return tableArboged.adresseEnCours; }
            set { tableArboged.adresseEnCours = value; }
        }

        #region Filtres

        public string getConditionSQlFromFiltrePDC(BRIDATOGedFiltrePlanDeClassement filtre)
        {
            return filtre.getConditionSQL(cnx);
        }

        public string getLibelleFiltrePlanDeClassement(BRIDATOGedFiltreCriterePlanDeClassement filtre)
        {
            return filtre.calculLibelle();
        }

        /// <summary>
        /// Résumé du filtre de documents : recherche avancée, plans de classement choisis, documents
        /// spécifiques et texte recherché, séparés par des virgules.
        /// </summary>
        public string getLibelleFiltreDocument(BRIDATOGedFiltre filtre)
        {
            string sLibelle = "";
            if (filtre.filtreAvance != null)
                sLibelle += filtre.filtreAvance.calculLibelle();
            if (filtre.filtrePDC != null && filtre.filtrePDC.calculLibelle() != "")
                sLibelle += " " + filtre.filtrePDC.calculLibelle() + ",";
            if (filtre.filtreSpecifique != null && filtre.filtreSpecifique.calculLibelle() != "")
                sLibelle += " " + filtre.filtreSpecifique.calculLibelle() + ",";
            if (!string.IsNullOrEmpty(filtre.sRechercheTexte))
                sLibelle += " Texte=" + filtre.sRechercheTexte + ",";
            return sLibelle.Trim().TrimEnd(',');
        }

        #endregion

        #region Plans de classement

        /// <summary>
        /// Arborescence du dossier : avec ses documents quand param.bAvecDocuments, et sans les
        /// plans de classement vides sauf param.bAffichePlanDeClassementVide.
        /// </summary>
        public BRIDATOGedRacine recuperePlanDeClassementDossier(long adrid, BRIDATOGedParamPlanDeClassement param)
        {
            if (param.bAvecDocuments)
                return param.bAffichePlanDeClassementVide ? tableArboged.recupPlanDeClassementDossierAvecDocument(adrid, param) : tableArboged.recupPlanDeClassementDossierNonVideAvecDocument(adrid, param);
            return param.bAffichePlanDeClassementVide ? tableArboged.recupPlanDeClassementDossier(adrid, param) : tableArboged.recupPlanDeClassementDossierNonVide(adrid, param);
        }

        public BRIDATOGedPlanDeClassementCritere recuperePlanDeClassementDossierCriteres(long adrid, BRIDATOGedParamPlanDeClassementCritere param)
        {
            return tableArboged.recupPlanDeClassementDossierCriteres(adrid, param);
        }

        /// <summary>
        /// Arborescence et documents du dossier en cours vus par le salarié connecté (la sécurité
        /// des documents diffusables restreint ses documents) ; seuls les plans de classement
        /// ayant des documents sont gardés.
        /// </summary>
        public BRIDATOGedRacine RecupererMaGedSalarie(BRIDATOGedParamPlanDeClassement param)
        {
            return tableArboged.recupPlanDeClassementDossierNonVideAvecDocument(cnxDia.adresseEnCours.idId, param);
        }

        public BRIDATOEnrArboged recuperePlanDeClassementComplet(string sCodeGenre)
        {
            return tableArboged.recupPlanDeClassementComplet(sCodeGenre);
        }

        public BRIDATOEnrArboged recuperePlanDeClassementComplet(string[] codesGenre)
        {
            return tableArboged.recupPlanDeClassementComplet(codesGenre);
        }

        public BRIDATOEnrArboged recuperePlanDeClassementSansNbDoc(string sCodeGenre)
        {
            return tableArboged.recupPlanDeClassementCompletSansNbDoc(string.IsNullOrEmpty(sCodeGenre) ? new string[0] : new[] { sCodeGenre });
        }

        public BRIDATOEnrArboged recuperePlanDeClassementCompletavecPropresauDossiers()
        {
            return tableArboged.recupPlanDeClassementCompletavecPropresauDossiers();
        }

        /// <summary>
        /// Plan de classement visible par l'utilisateur (null sinon) ; l'id 0 donne la racine.
        /// </summary>
        public BRIDATOEnrArboged recuperePlanDeClassement(long arbogedid)
        {
            return tableArboged.recupEnr(arbogedid);
        }

        /// <summary>
        /// Plan de classement visible de ce libellé sous le parent donné (0 : racine), null s'il
        /// n'y en a pas.
        /// </summary>
        public BRIDATOEnrArboged RecupererPlanDeClassement(long idParent, string libelle)
        {
            return tableArboged.recupFilsDe(idParent).FirstOrDefault(T => T.sLibelle == libelle);
        }

        /// <summary>
        /// Enregistre le plan de classement ; un libellé déjà pris sous le même parent est refusé.
        /// </summary>
        public BRIDATOEnrArboged SauvegarderArboged(BRIDATOEnrArboged arboged)
        {
            return tableArboged.SauvegardeEnregistrement(arboged);
        }

        /// <summary>
        /// Chemin complet du plan de classement depuis la racine, par exemple "Racine\Factures\Clients".
        /// </summary>
        public string getLibelleFromArbogedid(long arbogedid)
        {
            BRIDATOEnrArboged arboged = tableArboged.recupEnr(arbogedid);
            if (arboged == null)
                throw new BRIDATOException("Plan de classement " + arbogedid.ToString() + " introuvable ou inaccessible.");
            if (arboged.idId == 0)
                return arboged.sLibelle;
            string sLibelle = arboged.sLibelle;
            while (arboged.idParent != 0)
            {
                arboged = tableArboged.recupEnr(arboged.idParent);
                if (arboged == null)
                    break;
                sLibelle = arboged.sLibelle + "\\" + sLibelle;
            }
            return "Racine\\" + sLibelle;
        }

        /// <summary>
        /// Id du premier plan de classement de ce libellé dans l'arborescence du dossier, 0 s'il
        /// n'y en a pas.
        /// </summary>
        public long getArbogedIdFromLibelle(string slibelle, long iadrid)
        {
            BRIDATOEnrAdresse dossier = new BRIDATOMetierDossier(cnxDia).getDossier(iadrid);
            if (dossier == null)
                return 0;
            BRIDATOEnrArboged trouve = trouveParLibelle(tableArboged.recupPlanDeClassementCompletDossier(dossier), slibelle);
            return trouve == null ? 0 : trouve.idId;
        }

        private static BRIDATOEnrArboged trouveParLibelle(BRIDATOEnrArboged arboged, string slibelle)
        {
            if (arboged.idId != 0 && arboged.sLibelle == slibelle)
                return arboged;
            if (arboged.fils != null)
            {
                foreach (BRIDATOEnrArboged fils in arboged.fils)
                {
                    BRIDATOEnrArboged trouve = trouveParLibelle(fils, slibelle);
                    if (trouve != null)
                        return trouve;
                }
            }
            return null;
        }

        /// <summary>
        /// Rattache aux documents leur plan de classement : celui donné quand il les contient
        /// (lui-même ou un de ses fils invisibles), sinon celui relu par son id.
        /// </summary>
        public void affecteArbogedAuxDocuments(BRIDATOEnrDoc_arbo_adr[] documents, BRIDATOEnrArboged arboged)
        {
            foreach (BRIDATOEnrDoc_arbo_adr document in documents)
            {
                if (document.idArboged == arboged.idId)
                    document.oArboged = arboged;
                else
                    document.oArboged = arboged.filsInvisible?.FirstOrDefault(T => T.idId == document.idArboged) ?? tableArboged.recupEnr(document.idArboged);
            }
        }

        #endregion

        #region Lecture des documents

        public BRIDATOEnrDoc_arbo_adr RecupererDocument(long daaid, BRIDATOGedFiltre filtre = null)
        {
            return new BRIDATOTableDoc_arbo_adr(cnx).recupDocument(daaid, filtre);
        }

        public BRIDATOEnrDoc_arbo_adr[] RecupererDocuments(long[] daaids, BRIDATOGedFiltre filtre)
        {
            return new BRIDATOTableDoc_arbo_adr(cnx).recupDocuments(daaids, filtre);
        }

        public BRIDATOEnrDoc_arbo_adr[] recupereDocuments(long[] daaids, BRIDATOGedFiltre filtre)
        {
            return RecupererDocuments(daaids, filtre);
        }

        /// <summary>
        /// Documents du dossier tels que son arborescence les montre (sécurité, modes iPaie et
        /// iCompta, archives selon param), avec leur plan de classement.
        /// </summary>
        public BRIDATOEnrDoc_arbo_adr[] recupereListeDocument(long adrid, BRIDATOGedFiltre filtre, BRIDATOGedParamPlanDeClassement param)
        {
            param.filtreGed = filtre;
            return BRIDATOTableArboged.recupeDocumentsFromPlanDeClassement(tableArboged.recupPlanDeClassementDossierNonVideAvecDocument(adrid, param));
        }

        /// <summary>
        /// Documents du dossier classés dans ce plan de classement ou dans ses fils invisibles ; le
        /// filtre de l'appelant n'est pas modifié.
        /// </summary>
        public BRIDATOEnrDoc_arbo_adr[] recupereListeDocument(long adrid, BRIDATOEnrArboged arboged, BRIDATOGedFiltre filtre, bool bArchive)
        {
            BRIDATOGedFiltre filtrePdc = copieFiltre(filtre ?? new BRIDATOGedFiltre());
            filtrePdc.filtrePDC = new BRIDATOGedFiltrePlanDeClassement();
            filtrePdc.filtrePDC.ajouteArbogedId(arboged.idId, false);
            if (arboged.filsInvisible != null)
                filtrePdc.filtrePDC.ajouteArbogedId(arboged.filsInvisible.Select(T => T.idId).ToArray(), false);
            BRIDATOTableDoc_arbo_adr tableDoc = bArchive ? new BRIDATOTableDoc_arbo_adr_Archive(cnx) : new BRIDATOTableDoc_arbo_adr(cnx);
            return tableDoc.recupListeDocuments(adrid, filtrePdc);
        }

        /// <summary>
        /// Documents du plan de classement d'une branche critère : ceux qui ont ce critère avec
        /// cette valeur, ou ceux sans critère pour la branche "&lt;AUCUN&gt;".
        /// </summary>
        public BRIDATOEnrDoc_arbo_adr[] recupereListeDocument(long adrid, BRIDATOGedPlanDeClassementCritere pdc, BRIDATOGedFiltre filtre, bool bArchive)
        {
            BRIDATOGedFiltre filtreCriteres = copieFiltre(filtre ?? new BRIDATOGedFiltre());
            filtreCriteres.Criteres = true;
            BRIDATOEnrDoc_arbo_adr[] documents = recupereListeDocument(adrid, pdc.arboged, filtreCriteres, bArchive);
            if (pdc.sCodeCritere == "<AUCUN>")
                return documents.Where(T => T.criteres == null || T.criteres.Length == 0).ToArray();
            return documents.Where(T => T.criteres != null && T.criteres.Any(C => C.sCodeCritere == pdc.sCodeCritere && C.sValeur == pdc.sValeurCritere)).ToArray();
        }

        /// <summary>
        /// Documents du dossier classés sur des plans de classement perdus ou incorrects pour son
        /// genre.
        /// </summary>
        public BRIDATOEnrDoc_arbo_adr[] recupereListeDocumentPerdus(long adrid, BRIDATOGedParamPlanDeClassement param)
        {
            return tableArboged.recupPlanDeClassementDossierAvecDocument(adrid, param).documentsPerdus ?? new BRIDATOEnrDoc_arbo_adr[0];
        }

        private static BRIDATOGedFiltre copieFiltre(BRIDATOGedFiltre filtre)
        {
            return new BRIDATOGedFiltre
            {
                Criteres = filtre.Criteres,
                Arborescence = filtre.Arborescence,
                nbDoc = filtre.nbDoc,
                orderBy = filtre.orderBy,
                sRechercheTexte = filtre.sRechercheTexte,
                filtreAvance = filtre.filtreAvance,
                filtrePlanDeClassement = filtre.filtrePlanDeClassement,
                filtrePDC = filtre.filtrePDC,
                filtreSpecifique = filtre.filtreSpecifique
            };
        }

        /// <summary>
        /// Extrait le fichier du document (vide s'il n'est pas autorisé). Avec reservation, le
        /// document est réservé au collaborateur connecté s'il n'est pas réservé par un autre ;
        /// avec accesIged, l'accès est journalisé comme une consultation iGed du dossier.
        /// </summary>
        public FileInfo recupereDocument(BRIDATOEnrDoc_arbo_adr daa, bool reservation, bool accesIged, bool decrypte)
        {
            FileInfo fichier = new BRIDATOTableDoc_arbo_adr(cnx).getDocument(daa, decrypte);
            if (daa == null || daa.oDocument == null || !fichier.Exists)
                return fichier;

            if (reservation && cnxDia.collabEnCours != null
                && (string.IsNullOrEmpty(daa.oDocument.sColCodeCnx) || daa.oDocument.sColCodeCnx == cnxDia.collabEnCours.sCode))
            {
                daa.oDocument.sColCodeCnx = cnxDia.collabEnCours.sCode;
                daa.oDocument.dDateCnx = DateTime.Now.DateTimeVersDateChaine();
                daa.oDocument.hHeureCnx = DateTime.Now.ToString("HHmm");
                new BRIDATOTableDocument(cnx).SauvegardeEnregistrement(daa.oDocument);
            }
            if (accesIged)
            {
                BRIDATOEnrAdresse dossier = cnxDia.adresseEnCours != null && cnxDia.adresseEnCours.idId == daa.idAdr ? cnxDia.adresseEnCours : new BRIDATOMetierDossier(cnxDia).getDossier(daa.idAdr);
                new BRIDATOTableDoc_log(cnx).AjouterLogAccesIgedClient(daa.oDocument, dossier, cnxDia.webuserEnCours);
            }
            return fichier;
        }

        public FileInfo recupereDocument(long daaid, bool reservation, bool accesIged, bool decrypte)
        {
            return recupereDocument(RecupererDocument(daaid, new BRIDATOGedFiltre()), reservation, accesIged, decrypte);
        }

        #endregion

        #region Ecriture des documents

        /// <summary>
        /// Ajoute le fichier au dossier et au plan de classement du document, selon les droits de
        /// l'utilisateur sur ce plan.
        /// </summary>
        public BRIDATOEnrDoc_arbo_adr ajouteDocument(BRIDATOEnrDoc_arbo_adr daa, FileInfo fichier)
        {
            return new BRIDATOTableDoc_arbo_adr(cnx).ajouteDocument(daa, fichier.FullName);
        }

        /// <summary>
        /// Ajoute le contenu du flux comme fichier du document (nom et type de oDocument). Avec
        /// ecraseSiPresent, un document de même nom dans le même dossier et le même plan de
        /// classement reçoit ce contenu au lieu d'un nouveau document.
        /// </summary>
        public BRIDATOEnrDoc_arbo_adr ajouteDocument(BRIDATOEnrDoc_arbo_adr daa, Stream contenu, BRIDATOEnumModeAjout mode)
        {
            string sNom = daa.oDocument != null && !string.IsNullOrEmpty(daa.oDocument.sNom) ? daa.oDocument.sNom : "document";
            string sType = daa.oDocument != null && !string.IsNullOrEmpty(daa.oDocument.sType) ? "." + daa.oDocument.sType.ToLower() : "";
            DirectoryInfo repertoire = BRIDATOFile.getRepertoireTemporaire().CreateSubdirectory(Guid.NewGuid().ToString("N"));
            FileInfo fichier = new FileInfo(Path.Combine(repertoire.FullName, BRIDATOFile.valideNomFichier(sNom) + sType));
            try
            {
                using (FileStream fs = fichier.Create())
                {
                    contenu.CopyTo(fs);
                }
                fichier.Refresh();

                if (mode == BRIDATOEnumModeAjout.ecraseSiPresent)
                {
                    BRIDATOEnrArboged arboged = new BRIDATOEnrArboged { idId = daa.idArboged };
                    BRIDATOEnrDoc_arbo_adr present = recupereListeDocument(daa.idAdr, arboged, new BRIDATOGedFiltre(), false)
                        .FirstOrDefault(T => T.oDocument != null && T.oDocument.sNom == sNom);
                    if (present != null)
                    {
                        SauvegarderDocument(present.idId, fichier, false);
                        return present;
                    }
                }
                return ajouteDocument(daa, fichier);
            }
            finally
            {
                repertoire.Delete(true);
            }
        }

        /// <summary>
        /// Ajout par les traitements (services paie, télédéclaration) : le document est ajouté même
        /// si le plan de classement est en lecture seule pour l'utilisateur.
        /// </summary>
        public BRIDATOEnrDoc_arbo_adr ajouteDocumentSystem(BRIDATOEnrDoc_arbo_adr daa, FileInfo fichier)
        {
            return new BRIDATOTableDoc_arbo_adr(cnx).ajouteDocument(daa, fichier.FullName, true);
        }

        /// <summary>
        /// Classe le compte rendu de validation de la période de paie dans le plan de classement
        /// paie (ARBOGED_B_PAYE) du dossier, même en lecture seule pour l'utilisateur.
        /// </summary>
        public BRIDATOEnrDoc_arbo_adr ajouteDocumentValidationPaie(BRIDATOEnrDoc_arbo_adr daa, string sFichier)
        {
            long[] plansPaie = tableArboged.recupPlanDeClassementPaie();
            if (plansPaie.Length == 0)
                throw new BRIDATOException("Aucun plan de classement paie n'est défini pour classer le compte rendu de validation.");
            daa.idArboged = plansPaie.Min();
            return new BRIDATOTableDoc_arbo_adr(cnx).ajouteDocument(daa, sFichier, true);
        }

        /// <summary>
        /// Remplace le fichier du document ; avec bLiberation, sa réservation est levée (refusé s'il
        /// est réservé par un autre collaborateur).
        /// </summary>
        public void SauvegarderDocument(long daaid, FileInfo fichier, bool bLiberation)
        {
            new BRIDATOTableDoc_arbo_adr(cnx).sauvegardeDocument(daaid, fichier.FullName, bLiberation);
            // La modification est journalisée (et datée sur le document) au nom du collaborateur
            // connecté ; les traitements sans collaborateur ne la journalisent pas.
            if (cnxDia.collabEnCours != null)
            {
                BRIDATOEnrDoc_arbo_adr daa = RecupererDocument(daaid, new BRIDATOGedFiltre());
                new BRIDATOTableDoc_log(cnx).Ajouter(daa.oDocument, BRIDATOEnumTypeLog._EVE_MODIF, cnxDia.collabEnCours);
                new BRIDATOTableDocument(cnx).SauvegardeEnregistrement(daa.oDocument);
            }
        }

        public bool supprimeDocument(long daaid)
        {
            return new BRIDATOTableDoc_arbo_adr(cnx).supprimeDocument(daaid);
        }

        /// <summary>
        /// Déplace les documents dans le plan de classement donné : sur place quand ils sont déjà
        /// dans ce dossier, sinon avec copie de leur fichier dans le dossier de destination.
        /// </summary>
        public BRIDATOEnrDoc_arbo_adr[] deplacerDocumentsSystem(long[] daaids, long adrid, long arbogedid)
        {
            BRIDATOTableDoc_arbo_adr tableDoc = new BRIDATOTableDoc_arbo_adr(cnx);
            BRIDATOEnrDoc_arbo_adr[] documents = tableDoc.recupDocuments(daaids, new BRIDATOGedFiltre { Criteres = true });
            BRIDATOEnrDoc_arbo_adr[] autresDossiers = documents.Where(T => T.idAdr != adrid).ToArray();
            if (autresDossiers.Length > 0)
            {
                BRIDATOEnrAdresse dossier = new BRIDATOMetierDossier(cnxDia).getDossier(adrid);
                if (dossier == null)
                    throw new BRIDATOException("Dossier " + adrid.ToString() + " introuvable ou inaccessible pour l'utilisateur courant.");
                tableDoc.DeplacerDocumentsVersDossierDansBranche(autresDossiers, dossier, tableArboged.recupEnr(arbogedid));
            }
            BRIDATOEnrDoc_arbo_adr[] memeDossier = documents.Where(T => T.idAdr == adrid && T.idArboged != arbogedid).ToArray();
            foreach (BRIDATOEnrDoc_arbo_adr document in memeDossier)
                document.idArboged = arbogedid;
            if (memeDossier.Length > 0)
                new BRIDATOTableDoc_arbo_adr(cnx).SauvegardeEnregistrements(memeDossier);
            return documents;
        }

        /// <summary>
        /// Donne au critère code la valeur donnée sur chaque document (mise à jour s'il l'a déjà,
        /// ajout sinon). Le critère est créé, libellé par son code, s'il n'existe pas encore.
        /// </summary>
        public void affecteCritereSystem(long[] daaids, string code, string valeur)
        {
            BRIDATOTableCritged tableCritged = new BRIDATOTableCritged(cnx);
            BRIDATOEnrCritged critged = tableCritged.SelectUnEnregistrement(code);
            if (critged == null)
                critged = tableCritged.SauvegardeEnregistrement(new BRIDATOEnrCritged { sCode = code, sLibelle = code });

            BRIDATOTableDoc_crit tableCrit = new BRIDATOTableDoc_crit(cnx);
            foreach (BRIDATOEnrDoc_arbo_adr daa in RecupererDocuments(daaids, new BRIDATOGedFiltre { Criteres = true }))
            {
                BRIDATOEnrDoc_crit critere = daa.criteres?.FirstOrDefault(T => T.sCodeCritere == code);
                if (critere == null)
                    critere = new BRIDATOEnrDoc_crit { oCritged = critged };
                // Les critères lus avec le document ne portent qu'un document réduit à son id :
                // l'enregistrement lu de la base le remplace pour la sauvegarde.
                critere.oDoc_arbo_adr = daa;
                critere.sValeur = valeur;
                tableCrit.SauvegardeEnregistrement(critere);
            }
        }

        #endregion

        #region Liens de publication

        public BRIDATOEnrDoc_web[] ajouteLiensPublication(BRIDATOEnrDoc_arbo_adr[] documents, BRIDATOEnumTypePublication type, DateTime? limite)
        {
            return new BRIDATOTableDoc_web(cnx).AjouterLiensPublication(documents, type, limite);
        }

        public BRIDATOEnrDoc_web[] recupereLiensPublication(BRIDATOEnrDoc_arbo_adr[] documents)
        {
            return new BRIDATOTableDoc_web(cnx).RecupererLiensPublication(documents);
        }

        public bool supprimeLiensPublication(BRIDATOEnrDoc_arbo_adr[] documents)
        {
            return new BRIDATOTableDoc_web(cnx).SupprimerLiensPublication(documents);
        }

        #endregion
    }
}
