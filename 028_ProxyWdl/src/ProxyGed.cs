/*
 * Keeps a client-side model of a dossier's document classification plan and mirrors it into a
 * BRIDATOArbreWindev tree of branches, each tagged with one of the _TYPE_ constants. A getListe…
 * or getPlanDeClassement… call loads a plan through the metier objects, clears the tree, rebuilds
 * it and stores the loaded root in racine. Later edits (AjouteDocument, SupprimeDocument,
 * SupprimeLien, RenommeDocument) then patch racine's node arrays and counters, and the matching
 * branches, in place instead of reloading. Most of these methods pick their path by testing
 * whether racine is a BRIDATOGedRacine or a criteria plan. getfromIndex and SelectBranche set the
 * selection state (brancheencours, arbogedencours, monObjIndexEnCours), and the get…Index
 * accessors read it, so getfromIndex must run before them.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Gestion.GED.Filtre;
using BRIDATO.DiaClient.Metier;
using BRIDATO.PaieExpert.Metier;
using ProxyWdl.ArbreWindev;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace ProxyWdl
{
    public class ProxyGed : ProxyBase
    {

        /// <summary>
        /// Tag values stored as a branch's iType. getfromIndex returns one of them so the caller
        /// knows what the selected branch holds, and it returns 0 for anything else.
        /// </summary>
        public const Int32 _TYPE_DOCARBO = 1;
        public const Int32 _TYPE_ARBOGED = 2;
        public const Int32 _TYPE_PDCCRITERE = 3;
        public const Int32 _TYPE_EMAIL = 4;
        public const Int32 _TYPE_DOCLOST = 5;
        public const Int32 _TYPE_IDEPOT = 6;
        public const Int32 _TYPE_IGED = 7;


        /// <summary>
        /// Created only by the connecting constructor and replaced by the getListeDossierGenre…
        /// methods. The parameterless constructor leaves it null, so any method that queries the
        /// server needs the connecting constructor.
        /// </summary>
        private BRIDATOMetierGed metierGed;
        private BRIDATOMetierDossier metierDossier;
        /// <summary>
        /// Root of the last loaded plan. It is a BRIDATOGedRacine or derived iGed root for folder
        /// trees, a BRIDATOGedPlanDeClassementCritere for the criteria tree, or a plain
        /// BRIDATOEnrArboged for the genre views. Editing methods return early while it is null.
        /// Otherwise they choose the folder path with an "is BRIDATOGedRacine" test and cast
        /// anything else to the criteria type.
        /// </summary>
        public object racine = null;
        /// <summary>
        /// When false, calculLibelleObjet drops the "(n)" document count from folder and criteria
        /// labels; email and iDepot labels keep their count either way.
        /// </summary>
        public bool baffichenbdoc = true;
        /// <summary>
        /// Dossier whose plan is loaded; its idId goes into every plan and document query.
        /// metierGed holds its own reference, which is refreshed only in the constructor and by
        /// SetAdrid.
        /// </summary>
        public BRIDATOEnrAdresse adresseencours;
        /// <summary>
        /// Folder tied to the branch last read by getfromIndex; for a document leaf it is the
        /// parent folder. getNbdocPDCencours counts from it.
        /// </summary>
        public BRIDATOEnrArboged arbogedencours;
        public BRIDATOArboiGed arboigedencours;
        public BRIDATOArbreWindev.BRIDATOBrancheArbre brancheencours;
        /// <summary>
        /// Query settings and filters for the folder views. After construction paramCrit.paramGed
        /// is this same object, so the criteria view shares its flags and filters.
        /// </summary>
        public BRIDATOGedParamPlanDeClassement paramPDC;
        public BRIDATOGedParamPlanDeClassementCritere paramCrit;
        /// <summary>
        /// Record fetched by the last AjouteDocument, or null when that call fetched nothing.
        /// </summary>
        public BRIDATOEnrDoc_arbo_adr doccree = null;
        /// <summary>
        /// Pseudo-folder holding the root's lost documents. Each getListeDossier rebuilds or clears
        /// it, and SupprimeDocument updates its count.
        /// </summary>
        BRIDATOEnrArbogedLost oarbodoclost;

        public BRIDATOArbreWindev arbreWindev;
        /// <summary>
        /// Data of the branch last read by getfromIndex; the get…Index accessors cast it to the
        /// type they return.
        /// </summary>
        object monObjIndexEnCours;
        /// <summary>
        /// Empty subclass used only as a marker. getfromIndex tests for it before the
        /// BRIDATOEnrArboged test, which every instance would also pass, so the lost-documents
        /// folder is reported as _TYPE_DOCLOST.
        /// </summary>
        public class BRIDATOEnrArbogedLost : BRIDATOEnrArboged
        {
        }
        /// <summary>
        /// Builds only the tree, with no connection and no metier objects, so only methods that
        /// work on arbreWindev alone can be used on this instance.
        /// </summary>
        public ProxyGed()
        {
            arbreWindev = new BRIDATOArbreWindev();
        }
        /// <summary>
        /// Opens the connection, then builds the metier objects, empty filter settings and an empty
        /// current address. If Connect fails, it throws with errDernierMessageErreur and no
        /// instance is returned.
        /// </summary>
        public ProxyGed(string psUser, string psPass, string psServeur, string psBase)
        {
            if (Connect(psUser, psPass, psServeur, psBase, false))
            {
                metierGed = new BRIDATOMetierGed(cnx);
                metierDossier = new BRIDATOMetierDossier(cnx);
                paramPDC = new BRIDATOGedParamPlanDeClassement();
                paramCrit = new BRIDATOGedParamPlanDeClassementCritere();
                paramPDC.filtreGed = new BRIDATOGedFiltre();
                // The criteria filter is linked to the plan filter before the advanced and
                // specific filters are created. As a result, the next two assignments set those
                // filters on the filter paramPDC also uses.
                paramCrit.paramGed.filtreGed = paramPDC.filtreGed;
                paramCrit.paramGed.filtreGed.filtreAvance = new BRIDATOGedFiltreAvance();
                paramCrit.paramGed.filtreGed.filtreSpecifique = new BRIDATOGedFiltreSpecifique();
                arbreWindev = new BRIDATOArbreWindev();
                // From here paramCrit.paramGed is paramPDC itself, so paramPDC's flags
                // (bAvecDocuments, bArchive) and filters also govern the criteria view.
                paramCrit.paramGed = paramPDC;
                adresseencours = new BRIDATOEnrAdresse();
                // metierGed keeps this same address object. If adresseencours is later replaced,
                // SetAdrid must pass the new one on.
                metierGed.adresseEnCours = adresseencours;
                adresseencours.oGenre = new BRIDATOEnrGenre();
                adresseencours.oSociete = new BRIDATOEnrSociete();
                baffichenbdoc = true;
            }
            else
            {
                throw new Exception(errDernierMessageErreur);
            }
        }

        /// <summary>
        /// Turns a filter into a string with BinaryFormatter. The string is meant only for
        /// DeSerialize, which must decode it with the same code page to get the original bytes
        /// back.
        /// </summary>
        public static string Serialize(BRIDATOGedFiltre filtreGed)
        {
            System.IO.MemoryStream s = new System.IO.MemoryStream();
            (new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter()).Serialize(s, filtreGed);
            s.Position = 0;
            // Windows-1252, one byte per character, as Encoding.Default on the Windows hosts: under
            // Mono the default is UTF-8, which loses the filter's bytes on the way back.
            return new StreamReader(s, System.Text.Encoding.GetEncoding(1252)).ReadToEnd().ToString();
        }
        /// <summary>
        /// Inverse of Serialize: it re-encodes the string with code page 1252 and deserializes the
        /// bytes. A string that did not come from Serialize makes the formatter or the cast throw.
        /// </summary>
        public static BRIDATOGedFiltre DeSerialize(string myStr)
        {
            MemoryStream stream = new MemoryStream(System.Text.Encoding.GetEncoding(1252).GetBytes(myStr));
            var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            return (BRIDATOGedFiltre)formatter.Deserialize(stream);

        }


        /// <summary>
        /// Passes the current adresseencours to metierGed. Call it after replacing adresseencours
        /// and before loading a plan, or the queries keep using the previous dossier.
        /// </summary>
        public void SetAdrid()
        {
            metierGed.adresseEnCours = adresseencours;

        }
        /// <summary>
        /// Disconnects when a connection exists; cnx itself is left set.
        /// </summary>
        public void Quit()
        {
            if (cnx != null)
                cnx.Deconnect();
        }
        /// <summary>
        /// Asks metierGed for the SQL condition matching a plan filter; paramPDC is not read or
        /// changed.
        /// </summary>
        public string getConditionSQLFiltreArbo(BRIDATOGedFiltrePlanDeClassement filtre)
        {
            return metierGed.getConditionSQlFromFiltrePDC(filtre);

        }
        /// <summary>
        /// Returns "" when no plan filter is set, and otherwise the metier's readable label for it.
        /// </summary>
        public string getLibelleFiltreArbo()
        {
            if (paramPDC.filtreGed.filtrePlanDeClassement == null)
            return "";
            return metierGed.getLibelleFiltrePlanDeClassement(paramPDC.filtreGed.filtrePlanDeClassement);

        }
        public string getLibelleFiltreDocument()
        {
            // Returns "" when no document filter exists, and otherwise the metier's label for the
            // whole filter.
            if (paramPDC.filtreGed == null)
                return "";
            return metierGed.getLibelleFiltreDocument(paramPDC.filtreGed);

        }
        /// <summary>
        /// Resets the advanced criteria list to an empty array. Call it before the first
        /// AjouteDocCrit, because the List constructor there throws on a null array.
        /// </summary>
        public void DeleteTableauDocCrit()
        {
            paramPDC.filtreGed.filtreAvance.filtreCritere.criteres = new BRIDATOGedFiltreCritere.BRIDATOGedConditionCritere[0];
        }
        /// <summary>
        /// Appends by copying the array into a list and back, so each call allocates a new array.
        /// For example, DeleteTableauDocCrit followed by three calls leaves three criteria in call
        /// order; duplicates are kept.
        /// </summary>
        public void AjouteDocCrit(BRIDATOGedFiltreCritere.BRIDATOGedConditionCritere ocrit)
        {
            List<BRIDATOGedFiltreCritere.BRIDATOGedConditionCritere> lste = new List<BRIDATOGedFiltreCritere.BRIDATOGedConditionCritere>(paramPDC.filtreGed.filtreAvance.filtreCritere.criteres);
            lste.Add(ocrit);
            paramPDC.filtreGed.filtreAvance.filtreCritere.criteres = lste.ToArray();
        }

        /// <summary>
        /// Resets the plan-filter criteria to an empty array. filtrePlanDeClassement must already
        /// exist, and this must run before AjouteArboCrit.
        /// </summary>
        public void DeleteTableauArboCrit()
        {
            paramPDC.filtreGed.filtrePlanDeClassement.criteres = new BRIDATOGedFiltreCriterePlanDeClassement.Critere[0];
        }
        /// <summary>
        /// Same copy-and-append scheme as AjouteDocCrit, applied to the plan filter's criteria.
        /// </summary>
        public void AjouteArboCrit(BRIDATOGedFiltreCriterePlanDeClassement.Critere ocrit)
        {
            List<BRIDATOGedFiltreCriterePlanDeClassement.Critere> lste = new List<BRIDATOGedFiltreCriterePlanDeClassement.Critere>(paramPDC.filtreGed.filtrePlanDeClassement.criteres);
            lste.Add(ocrit);
            paramPDC.filtreGed.filtrePlanDeClassement.criteres = lste.ToArray();
        }


        #region Arborescence plate

        /// <summary>
        /// Builds a flat view of a chosen set of documents. The dossier plan is loaded only for its
        /// root object, whose folders are dropped, so only the root "Documents" branch and its
        /// document leaves remain.
        /// </summary>
        public BRIDATOGedRacine getListeVueEcriture(Int64[] tabint)
        {

            paramPDC.filtreGed.Criteres = true;
            BRIDATOGedRacine oracine = metierGed.recuperePlanDeClassementDossier(adresseencours.idId, paramPDC);

            //vider les documents PDC
            oracine.fils = null;
            oracine.filsInvisible = null;
            arbreWindev.razArbre();
            arbreWindev.ajouteBranche("", "Documents", oracine, _TYPE_ARBOGED, false);
            // Fetches the documents whose ids are in tabint, limited by the current document
            // filter. When this returns null, no leaf is added and the root keeps its loaded
            // count.
            oracine.documents = metierGed.recupereDocuments(tabint, paramPDC.filtreGed);
            if (oracine.documents != null)
            {
                // For example, 12 documents returned give iNbDoc 12 and twelve leaves.
                oracine.iNbDoc = oracine.documents.Length;
                // Leaves go under branch id "1", which transformeArborescenceEnPlat expects to be
                // the root branch added just above.
                transformeArborescenceEnPlat("1", oracine);
            }

            racine = oracine;
            return oracine;
        }
        /// <summary>
        /// Permet de renvoyer une arborescence plate et non hierachisée 
        /// </summary>
        /// <returns></returns>
        public BRIDATOGedRacine getListeDossieraPlat()
        {
            // Lists every document of the dossier plan, at any depth, as a direct leaf of the root
            // branch; folders get no branch of their own.
            BRIDATOGedRacine oracine;
            try
            {
                paramPDC.filtreGed.Criteres = true;
                oracine = metierGed.recuperePlanDeClassementDossier(adresseencours.idId, paramPDC);
                arbreWindev.razArbre();
                arbreWindev.ajouteBranche("", calculLibelleObjet(oracine), oracine, _TYPE_ARBOGED, false);

                transformeArborescenceEnPlat("1", oracine);
                racine = oracine;
            }
            catch
            {
                // On any failure an empty root is returned and racine keeps the previous plan. In
                // archive mode the empty root is shown as a single "Archive inaccessible" node.
                // Otherwise a message box is shown and the tree keeps whatever was added before
                // the failure.
                oracine = new BRIDATOGedRacine();
                if (paramPDC.bArchive)
                {
                    oracine.sLibelle = "Archive inaccessible";
                    arbreWindev.razArbre();
                    transformeArborescenceEnArbre("", oracine);
                }
                else
                {
                    MessageBox.Show("Erreur lors de la récuperation de la Ged");
                }
            }
            return oracine;
        }

        /// <summary>
        /// Walks depth-first and lists a node's own documents before those of its subfolders. For
        /// example, root document A, a folder holding B and its subfolder holding C give leaves A,
        /// B, C, all under "1" and tagged _TYPE_DOCARBO.
        /// </summary>
        private void transformeArborescenceEnPlat(string Idparent, BRIDATOEnrArboged arboged)
        {
            if (arboged.documents != null)
            {
                foreach (BRIDATOEnrDoc_arbo_adr doc in arboged.documents)
                {
                    arbreWindev.ajouteBranche("1", calculLibelleObjet(doc), doc, _TYPE_DOCARBO, true);
                }
            }
            if (arboged.fils != null)
            {
                foreach (BRIDATOEnrArboged fils in arboged.fils)
                {
                    transformeArborescenceEnPlat("1", fils);
                }
            }
        }

        #endregion

        /// <summary>
        /// Runs only when documents are shown, since otherwise no document branches exist. It
        /// orders the _TYPE_DOCARBO branches by the text of each document's oDocument.idId.
        /// </summary>
        public void Trie()
        {
            if (!paramPDC.bAvecDocuments)
                return;
            arbreWindev.triBrancheDeType(_TYPE_DOCARBO, T => ((BRIDATOEnrDoc_arbo_adr)T.data).oDocument.idId.ToString());
        }

        /// <summary>
        /// Loads the full plan of a genre rather than of a dossier. It shows all of it, or only the
        /// subtree rooted at piarbogedid when that is not 0. racine is not updated, so the editing
        /// methods keep working on the plan loaded earlier.
        /// </summary>
        public BRIDATOEnrArboged getListeDossierComplet(Int64 piarbogedid, string psgenre)
        {
            BRIDATOEnrArboged oarbo = null;
            BRIDATOEnrArboged ocomplet = metierGed.recuperePlanDeClassementComplet(psgenre);
            arbreWindev.razArbre();
            if (piarbogedid != 0)
                oarbo = GetArbofils(ocomplet, piarbogedid);
            else
                oarbo = ocomplet;
            transformeArborescenceEnArbre("", oarbo);
            return oarbo;
        }

        /// <summary>
        /// Replaces metierGed with a new instance on the same connection, then shows the full plan
        /// including dossier-specific folders and stores it in racine.
        /// </summary>
        public void getListeDossierCompletavecPdcPropresAuxDossiers()
        {
            metierGed = new BRIDATOMetierGed(cnx);
            BRIDATOEnrArboged oarbo = metierGed.recuperePlanDeClassementCompletavecPropresauDossiers();
            arbreWindev.razArbre();
            transformeArborescenceEnArbre("", oarbo);
            racine = oarbo;
        }

        /// <summary>
        /// Searches depth-first by exact idId, checking a node before its children, and returns the
        /// first match or null. Unlike trouveArboged, it does not go through isArboGedIdInclue.
        /// </summary>
        private BRIDATOEnrArboged GetArbofils(BRIDATOEnrArboged Rootarboged, Int64 piarbogedid)
        {
            if (Rootarboged.idId == piarbogedid)
                return Rootarboged;
            if (Rootarboged.fils == null)
                return null;
            foreach (BRIDATOEnrArboged fils in Rootarboged.fils)
            {
                BRIDATOEnrArboged trouve = GetArbofils(fils, piarbogedid);
                if (trouve != null)
                    return trouve;
            }
            return null;
        }

        /// <summary>
        /// Main dossier view. It builds the folder tree, then adds as children of root branch "1":
        /// a lost-documents folder when the root reports any, one branch per email folder, and one
        /// branch for the iDepot folder. racine is set only when all of this succeeds.
        /// </summary>
        public BRIDATOGedRacine getListeDossier()
        {
            BRIDATOGedRacine oracine;
            try
            {
                paramPDC.filtreGed.Criteres = true;
                oracine = metierGed.recuperePlanDeClassementDossier(adresseencours.idId, paramPDC);
                arbreWindev.razArbre();
                transformeArborescenceEnArbre("", oracine);
                // Cleared first so that a dossier without lost documents does not keep the
                // pseudo-folder of the previous dossier.
                oarbodoclost = null;
                if (oracine.iNbDocumentsPerdus > 0)
                {
                    oarbodoclost = new BRIDATOEnrArbogedLost();
                    oarbodoclost.documents = oracine.documentsPerdus;
                    oarbodoclost.iNbDoc = oracine.iNbDocumentsPerdus;
                    // The label ends with the lowercased genre code, so adresseencours.oGenre and
                    // its sCode must be set before the call.
                    oarbodoclost.sLibelle = "Doc. classés sur rubriques non référencées pour le genre " + adresseencours.oGenre.sCode.ToLower();
                    arbreWindev.ajouteBranche("1", calculLibelleObjet(oarbodoclost), oarbodoclost, _TYPE_DOCLOST, false);
                }
                if (oracine.dossiersEmails != null && oracine.dossiersEmails.Count() > 0)
                {
                    foreach (BRIDATOGedRacineEmail oemail in oracine.dossiersEmails)
                    {
                        arbreWindev.ajouteBranche("1", calculLibelleObjet(oemail), oemail, _TYPE_EMAIL, false);
                    }
                }
                if (oracine.dossieridepot != null)
                {
                    arbreWindev.ajouteBranche("1", calculLibelleObjet(oracine.dossieridepot), oracine.dossieridepot, _TYPE_IDEPOT, false);
                }
                racine = oracine;
            }
            catch
            {
                // Same fallback as getListeDossieraPlat: an empty root, shown as an "Archive
                // inaccessible" node in archive mode, or a message box otherwise.
                oracine = new BRIDATOGedRacine();
                if (paramPDC.bArchive)
                {
                    oracine.sLibelle = "Archive inaccessible";
                    arbreWindev.razArbre();
                    transformeArborescenceEnArbre("", oracine);
                }
                else
                {
                    MessageBox.Show("Erreur lors de la récuperation de la Ged");
                }
            }
            return oracine;
        }

        /// <summary>
        /// Adds a branch for the node under Idparent and recurses into its subfolders. It then adds
        /// the node's documents as leaves when paramPDC.bAvecDocuments is set, so under each node
        /// subfolders come before documents. A null node adds nothing.
        /// </summary>
        private void transformeArborescenceEnArbre(string Idparent, BRIDATOEnrArboged arboged)
        {
            if (arboged == null)
                return;
            string idBranche = "";
            // The type comparison is exact, so only ACDiGedRacine and BRIDATOArboiGed nodes
            // themselves are tagged _TYPE_IGED; types derived from them get _TYPE_ARBOGED.
            if (arboged.GetType() == typeof(ACDiGedRacine))
            {
                idBranche = arbreWindev.ajouteBranche(Idparent, calculLibelleObjet(arboged), arboged, _TYPE_IGED, false);
            }
            else if (arboged.GetType() == typeof(BRIDATOArboiGed))
            {
                idBranche = arbreWindev.ajouteBranche(Idparent, calculLibelleObjet(arboged), arboged, _TYPE_IGED, false);
            }
            else
            {
                idBranche = arbreWindev.ajouteBranche(Idparent, calculLibelleObjet(arboged), arboged, _TYPE_ARBOGED, false);
            }
            if (arboged.fils != null)
            {
                foreach (BRIDATOEnrArboged fils in arboged.fils)
                {
                    transformeArborescenceEnArbre(idBranche, fils);
                }
            }
            if (paramPDC.bAvecDocuments && arboged.documents != null)
            {
                // At the top level (empty Idparent) documents are added from last to first: for
                // example, [A, B, C] gives leaves C, B, A. Deeper nodes keep array order.
                if (Idparent == "")
                {
                    for (int idx = arboged.documents.Length - 1; idx >= 0; idx--)
                    {
                        BRIDATOEnrDoc_arbo_adr doc = arboged.documents[idx];
                        arbreWindev.ajouteBranche(idBranche, calculLibelleObjet(doc), doc, _TYPE_DOCARBO, true);
                    }
                    return;
                }
                foreach (BRIDATOEnrDoc_arbo_adr doc in arboged.documents)
                {
                    arbreWindev.ajouteBranche(idBranche, calculLibelleObjet(doc), doc, _TYPE_DOCARBO, true);
                }
            }
        }

        /// <summary>
        /// Criteria view: loads the current dossier's plan split by criterion values and mirrors it
        /// with transformeArborescenceEnArbreCritere. On failure it returns an empty criteria node
        /// with code and value "", handled like the getListeDossier fallback.
        /// </summary>
        public BRIDATOGedPlanDeClassementCritere getListeDossierCrit()
        {
            BRIDATOGedPlanDeClassementCritere opdc;
            try
            {
                paramCrit.paramGed.filtreGed.Criteres = true;
                opdc = metierGed.recuperePlanDeClassementDossierCriteres(adresseencours.idId, paramCrit);
                arbreWindev.razArbre();
                transformeArborescenceEnArbreCritere("", opdc);
                racine = opdc;
            }
            catch
            {
                opdc = new BRIDATOGedPlanDeClassementCritere(new BRIDATOEnrArboged(), "", "");
                if (paramPDC.bArchive)
                {
                    opdc.arboged.sLibelle = "Archive inaccessible";
                    arbreWindev.razArbre();
                    transformeArborescenceEnArbreCritere("", opdc);
                }
                else
                {
                    MessageBox.Show("Erreur lors de la récuperation de la Ged");
                }
            }
            return opdc;
        }

        /// <summary>
        /// Replaces metierGed, shows the full plan of one genre and stores it in racine as a plain
        /// folder node.
        /// </summary>
        public void getListeDossierGenre(string psGenre)
        {
            metierGed = new BRIDATOMetierGed(cnx);
            BRIDATOEnrArboged oarbo = metierGed.recuperePlanDeClassementComplet(psGenre);
            arbreWindev.razArbre();
            transformeArborescenceEnArbre("", oarbo);
            racine = oarbo;
        }

        /// <summary>
        /// Same flow as getListeDossierGenre, but loads through recuperePlanDeClassementSansNbDoc.
        /// </summary>
        public void getListeDossierGenreSansDoc(string psGenre)
        {
            metierGed = new BRIDATOMetierGed(cnx);
            BRIDATOEnrArboged oarbo = metierGed.recuperePlanDeClassementSansNbDoc(psGenre);
            arbreWindev.razArbre();
            transformeArborescenceEnArbre("", oarbo);
            racine = oarbo;
        }

        /// <summary>
        /// Overload that takes several genre codes and loads a single combined plan for them.
        /// </summary>
        public void getListeDossierGenre(string[] sGenre)
        {
            metierGed = new BRIDATOMetierGed(cnx);
            BRIDATOEnrArboged oarbo = metierGed.recuperePlanDeClassementComplet(sGenre);
            arbreWindev.razArbre();
            transformeArborescenceEnArbre("", oarbo);
            racine = oarbo;
        }

        /// <summary>
        /// When documents are shown, collects the documents already held in racine's folders.
        /// racine must then be a folder tree; otherwise the cast throws and null is returned. When
        /// documents are not shown, it asks the server for the dossier's list under the current
        /// filter. Any exception yields null.
        /// </summary>
        public BRIDATOEnrDoc_arbo_adr[] getListeDocuments()
        {
            try
            {
                if (paramPDC.bAvecDocuments)
                {
                    List<BRIDATOEnrDoc_arbo_adr> lste = new List<BRIDATOEnrDoc_arbo_adr>(getdocPDC((BRIDATOEnrArboged)racine));
                    return lste.ToArray();
                }
                return metierGed.recupereListeDocument(adresseencours.idId, paramPDC.filtreGed, paramPDC);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Flattens a folder subtree into one array, listing a node's documents before its
        /// children's. Null arrays count as empty, and entries are not deduplicated.
        /// </summary>
        public BRIDATOEnrDoc_arbo_adr[] getdocPDC(BRIDATOEnrArboged planDeClassement)
        {
            List<BRIDATOEnrDoc_arbo_adr> lste = new List<BRIDATOEnrDoc_arbo_adr>(planDeClassement.documents ?? new BRIDATOEnrDoc_arbo_adr[0]);
            if (planDeClassement.fils != null)
            {
                foreach (BRIDATOEnrArboged fils in planDeClassement.fils)
                {
                    lste.AddRange(getdocPDC(fils).ToList());
                }
            }
            return lste.ToArray();
        }

        public Int64 getNbdoc()
        {
            return getNbdocPDC((BRIDATOEnrArboged)racine);
        }

        public Int64 getNbdocPDCencours()
        {
            return getNbdocPDC(arbogedencours);
        }

        /// <summary>
        /// Sums iNbDoc over the node and all its descendants. For example, root 2, children 3 and
        /// 0, the second with a child of 4, gives 2+3+0+4 = 9.
        /// </summary>
        public Int64 getNbdocPDC(BRIDATOEnrArboged planDeClassement)
        {
            Int64 nb = planDeClassement.iNbDoc;
            if (planDeClassement.fils != null)
            {
                foreach (BRIDATOEnrArboged fils in planDeClassement.fils)
                {
                    nb += getNbdocPDC(fils);
                }
            }
            return nb;
        }

        /// <summary>
        /// Never returns null or an empty array. A document without criteria gets a one-entry array
        /// whose sValeur is "AZURNON"; otherwise the document's own array is returned as is.
        /// </summary>
        public BRIDATOEnrDoc_crit[] getcriteres(BRIDATOEnrDoc_arbo_adr odaaid)
        {
            BRIDATOEnrDoc_crit[] tab;
            if (odaaid.criteres == null || odaaid.criteres.Count() == 0)
            {
                tab = new BRIDATOEnrDoc_crit[1];
                tab[0] = new BRIDATOEnrDoc_crit();
                tab[0].sValeur = "AZURNON";
            }
            else
            {
                tab = odaaid.criteres;
            }
            return tab;
        }

        /// <summary>
        /// Criteria counterpart of transformeArborescenceEnArbre. Every node is tagged
        /// _TYPE_PDCCRITERE, children come before documents, and documents keep array order at
        /// every level, including the top. Whether document leaves are added depends on
        /// paramCrit.paramGed.bAvecDocuments.
        /// </summary>
        private void transformeArborescenceEnArbreCritere(string Idparent, BRIDATOGedPlanDeClassementCritere pdc)
        {
            string idBranche = arbreWindev.ajouteBranche(Idparent, calculLibelleObjet(pdc), pdc, _TYPE_PDCCRITERE, false);
            if (pdc.fils != null)
            {
                foreach (BRIDATOGedPlanDeClassementCritere fils in pdc.fils)
                {
                    transformeArborescenceEnArbreCritere(idBranche, fils);
                }
            }
            if (paramCrit.paramGed.bAvecDocuments && pdc.documents != null)
            {
                foreach (BRIDATOEnrDoc_arbo_adr doc in pdc.documents)
                {
                    arbreWindev.ajouteBranche(idBranche, calculLibelleObjet(doc), doc, _TYPE_DOCARBO, true);
                }
            }
        }

        /// <summary>
        /// Re-reads the node from the server and copies only its sLibelle onto the object passed
        /// in, so the branch keeps its bound object and only gets a new label. When sid is not
        /// empty, it is the branch id to select afterwards. Does nothing while no plan is loaded.
        /// </summary>
        public void RenommeArboged(BRIDATOEnrArboged planDeClassement, string sid)
        {
            if (racine == null)
                return;
            trouveArboged(planDeClassement.idId, (BRIDATOEnrArboged)racine);
            BRIDATOEnrArboged onouveau = metierGed.recuperePlanDeClassement(planDeClassement.idId);
            planDeClassement.sLibelle = onouveau.sLibelle;
            arbreWindev.ChangeobjetBranche(planDeClassement, planDeClassement, calculLibelleObjet(planDeClassement));
            if (sid != "")
            {
                BRIDATOArbreWindev.BRIDATOBrancheArbre branche = GetBrancheParent(sid);
                SelectBranche(branche);
            }
        }

        private void ChangeArboged(BRIDATOEnrArboged oldarboged, BRIDATOEnrArboged newarboged)
        {
            if (oldarboged.idId == newarboged.idId)
            {
                oldarboged = newarboged;
                return;
            }
            if (oldarboged.fils != null)
            {
                foreach (BRIDATOEnrArboged fils in oldarboged.fils)
                {
                    ChangeArboged(fils, newarboged);
                }
            }
        }

        /// <summary>
        /// Fetches a fresh copy of link piDaaId and swaps it into every cached entry with the same
        /// oDocument.idId, rebinding and relabelling each matching branch. It then reselects
        /// idBrancheParent when one is given.
        /// </summary>
        public void RenommeDocument(Int64 piDaaId, string idBrancheParent = "")
        {
            if (racine == null)
                return;
            paramPDC.filtreGed.Criteres = true;
            BRIDATOEnrDoc_arbo_adr odoc = metierGed.RecupererDocument(piDaaId, paramPDC.filtreGed);
            if (racine is BRIDATOGedRacine)
                RenommeDocumentDansPlanDeClassement((BRIDATOEnrArboged)racine, odoc);
            else
                RenommeDocumentDansPlanDeClassementCritere((BRIDATOGedPlanDeClassementCritere)racine, odoc);
            if (idBrancheParent != "")
            {
                BRIDATOArbreWindev.BRIDATOBrancheArbre branche = GetBrancheParent(idBrancheParent);
                SelectBranche(branche);
            }
        }

        /// <summary>
        /// Matching is on the document id, not the link id, so every folder holding a link to the
        /// same document receives the one fetched record.
        /// </summary>
        private void RenommeDocumentDansPlanDeClassement(BRIDATOEnrArboged pdc, BRIDATOEnrDoc_arbo_adr odaaid)
        {
            if (pdc.documents != null)
            {
                for (int idx = 0; idx < pdc.documents.Count(); idx++)
                {
                    if (pdc.documents[idx].oDocument.idId == odaaid.oDocument.idId)
                    {
                        arbreWindev.ChangeobjetBranche(pdc.documents[idx], odaaid, calculLibelleObjet(odaaid));
                        pdc.documents[idx] = odaaid;
                    }
                }
            }
            if (pdc.fils != null)
            {
                foreach (BRIDATOEnrArboged fils in pdc.fils)
                {
                    RenommeDocumentDansPlanDeClassement(fils, odaaid);
                }
            }
        }

        /// <summary>
        /// Same replacement walk, over criteria nodes.
        /// </summary>
        private void RenommeDocumentDansPlanDeClassementCritere(BRIDATOGedPlanDeClassementCritere pdc, BRIDATOEnrDoc_arbo_adr odaaid)
        {
            if (pdc.documents != null)
            {
                for (int idx = 0; idx < pdc.documents.Count(); idx++)
                {
                    if (pdc.documents[idx].oDocument.idId == odaaid.oDocument.idId)
                    {
                        arbreWindev.ChangeobjetBranche(pdc.documents[idx], odaaid, calculLibelleObjet(odaaid));
                        pdc.documents[idx] = odaaid;
                    }
                }
            }
            if (pdc.fils != null)
            {
                foreach (BRIDATOGedPlanDeClassementCritere fils in pdc.fils)
                {
                    RenommeDocumentDansPlanDeClassementCritere(fils, odaaid);
                }
            }
        }

        /// <summary>
        /// Removes one link from the cached tree without asking the server. The link is looked up
        /// in racine by its link id; when it is not found, the walkers below do nothing.
        /// </summary>
        public void SupprimeLien(Int64 pidaaid, string idBrancheParent = "")
        {
            if (racine == null)
                return;
            if (racine is BRIDATOGedRacine)
            {
                BRIDATOEnrDoc_arbo_adr odoc = trouveDocument(pidaaid, (BRIDATOEnrArboged)racine);
                supprimeLienDansPlanDeClassement((BRIDATOEnrArboged)racine, odoc);
            }
            else
            {
                BRIDATOEnrDoc_arbo_adr odoc = trouveDocument(pidaaid, (BRIDATOGedPlanDeClassementCritere)racine, "", "");
                supprimeLienDansPlanDeClassementCritere((BRIDATOGedPlanDeClassementCritere)racine, odoc);
            }
            if (idBrancheParent != "")
            {
                BRIDATOArbreWindev.BRIDATOBrancheArbre branche = GetBrancheParent(idBrancheParent);
                SelectBranche(branche);
            }
        }

        /// <summary>
        /// For each node whose isArboGedIdInclue accepts the link's idArboged, it drops the entry
        /// and its leaf branch, then decrements iNbDoc. The decrement happens whether or not an
        /// entry was held, so the count still drops when the documents were never loaded. For
        /// example, "Paie (3)" becomes "Paie (2)", and at 0 supprimeBranche is tried. It then
        /// recurses into all children.
        /// </summary>
        private void supprimeLienDansPlanDeClassement(BRIDATOEnrArboged planDeClassement, BRIDATOEnrDoc_arbo_adr odaaid)
        {
            if (odaaid == null)
                return;
            if (planDeClassement.isArboGedIdInclue(odaaid.idArboged))
            {
                List<BRIDATOEnrDoc_arbo_adr> lste = new List<BRIDATOEnrDoc_arbo_adr>(planDeClassement.documents ?? new BRIDATOEnrDoc_arbo_adr[0]);
                // List.Remove drops only the first entry that Equals odaaid, and the branch is
                // removed only when that succeeded.
                if (lste.Remove(odaaid))
                {
                    planDeClassement.documents = lste.ToArray();
                    arbreWindev.SupprimeBranche(odaaid);
                }
                planDeClassement.iNbDoc--;
                if (planDeClassement.iNbDoc == 0)
                    supprimeBranche(planDeClassement);
                else
                    arbreWindev.ModifieLibelleBranche(planDeClassement, calculLibelleObjet(planDeClassement));
            }
            if (planDeClassement.fils != null)
            {
                foreach (BRIDATOEnrArboged fils in planDeClassement.fils)
                {
                    supprimeLienDansPlanDeClassement(fils, odaaid);
                }
            }
        }

        /// <summary>
        /// Criteria version: the node test goes through the node's folder, and every criteria node
        /// of that folder is updated, whatever its criterion value.
        /// </summary>
        private void supprimeLienDansPlanDeClassementCritere(BRIDATOGedPlanDeClassementCritere planDeClassement, BRIDATOEnrDoc_arbo_adr odaaid)
        {
            if (odaaid == null)
                return;
            if (planDeClassement.arboged.isArboGedIdInclue(odaaid.idArboged))
            {
                List<BRIDATOEnrDoc_arbo_adr> lste = new List<BRIDATOEnrDoc_arbo_adr>(planDeClassement.documents ?? new BRIDATOEnrDoc_arbo_adr[0]);
                if (lste.Remove(odaaid))
                {
                    planDeClassement.documents = lste.ToArray();
                    arbreWindev.SupprimeBranche(odaaid);
                }
                planDeClassement.iNbDoc--;
                if (planDeClassement.iNbDoc == 0)
                    supprimeBranche(planDeClassement);
                else
                    arbreWindev.ModifieLibelleBranche(planDeClassement, calculLibelleObjet(planDeClassement));
            }
            if (planDeClassement.fils != null)
            {
                foreach (BRIDATOGedPlanDeClassementCritere fils in planDeClassement.fils)
                {
                    supprimeLienDansPlanDeClassementCritere(fils, odaaid);
                }
            }
        }

        /// <summary>
        /// Lowers the mail count of every email folder whose boiteEmail equals piboite and relabels
        /// it. The branch stays even at 0. Only folder-tree roots are handled.
        /// </summary>
        public void SupprimeEmail(BRIDATOGedRacineEmail.BRIDATOGedRacineEmailBoite piboite)
        {
            if (racine == null)
                return;
            if (racine is BRIDATOGedRacine)
            {
                BRIDATOGedRacine oracine = (BRIDATOGedRacine)racine;
                if (oracine.dossiersEmails != null && oracine.dossiersEmails.Count() > 0)
                {
                    foreach (BRIDATOGedRacineEmail oemail in oracine.dossiersEmails)
                    {
                        if (oemail.boiteEmail == piboite)
                        {
                            oemail.iNbMails--;
                            arbreWindev.ModifieLibelleBranche(oemail, calculLibelleObjet(oemail));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Decrements the iDepot folder count by one and relabels it. At 0 the branch is removed:
        /// for example, "(1)" becomes no branch at all.
        /// </summary>
        public void SupprimeDocumentpaniere(Int64 pdocid)
        {
            if (racine == null)
                return;
            if (racine is BRIDATOGedRacine)
            {
                BRIDATOGedRacine oracine = (BRIDATOGedRacine)racine;
                if (oracine.dossieridepot == null)
                    return;
                oracine.dossieridepot.iNbDoc--;
                if (oracine.dossieridepot.iNbDoc == 0)
                {
                    supprimeBranche(oracine.dossieridepot);
                    return;
                }
                arbreWindev.ModifieLibelleBranche(oracine.dossieridepot, calculLibelleObjet(oracine.dossieridepot));
            }
        }

        /// <summary>
        /// Replaces the iDepot count with the server's count for the current dossier, then relabels
        /// the branch, or removes it when the count is 0.
        /// </summary>
        public void refreshNbDocIdepot()
        {
            if (racine == null)
                return;
            if (racine is BRIDATOGedRacine)
            {
                BRIDATOGedRacine oracine = (BRIDATOGedRacine)racine;
                if (oracine.dossieridepot == null)
                    return;
                BRIDATOMetierIDepot metierIDepot = new BRIDATOMetierIDepot(cnx);
                oracine.dossieridepot.iNbDoc = metierIDepot.recupNbDocdansDossier(adresseencours.idId);
                if (oracine.dossieridepot.iNbDoc == 0)
                {
                    supprimeBranche(oracine.dossieridepot);
                    return;
                }
                arbreWindev.ModifieLibelleBranche(oracine.dossieridepot, calculLibelleObjet(oracine.dossieridepot));
            }
        }

        /// <summary>
        /// Removes a deleted document link from the cached tree. On a folder root, the link is
        /// looked for in the plan, then among the root's lost documents, then fetched from the
        /// server; its folder is filled in through GetArboged. A lost document only updates the
        /// lost pseudo-folder; any other goes through supprimeDocumentsDansPlanDeClassement.
        /// </summary>
        public void SupprimeDocument(Int64 pidaaid)
        {
            if (racine == null)
                return;
            if (racine is BRIDATOGedRacine)
            {
                BRIDATOGedRacine oracine = (BRIDATOGedRacine)racine;
                BRIDATOEnrDoc_arbo_adr odoc = trouveDocument(pidaaid, (BRIDATOEnrArboged)racine);
                if (odoc == null && oracine.documentsPerdus != null)
                {
                    foreach (BRIDATOEnrDoc_arbo_adr docperdu in oracine.documentsPerdus)
                    {
                        if (docperdu.idId == pidaaid)
                        {
                            odoc = docperdu;
                            break;
                        }
                    }
                }
                if (odoc == null)
                {
                    paramPDC.filtreGed.Criteres = true;
                    odoc = metierGed.RecupererDocument(pidaaid, paramPDC.filtreGed);
                    // A link the server no longer returns leaves the tree unchanged.
                    if (odoc == null)
                        return;
                    odoc.oArboged = GetArboged(odoc.idArboged, "", "");
                }
                if (odoc.oArboged == null)
                    odoc.oArboged = GetArboged(odoc.idArboged, "", "");

                bool bperdu = false;
                if (oracine.documentsPerdus != null)
                {
                    List<BRIDATOEnrDoc_arbo_adr> lste = new List<BRIDATOEnrDoc_arbo_adr>(oracine.documentsPerdus);
                    // Compares document ids and lets lste.Remove decide whether odoc itself was
                    // present. After a removal, documentsPerdus is replaced, and the loop bound is
                    // re-read from the new array.
                    for (int idx = 0; idx < oracine.documentsPerdus.Count(); idx++)
                    {
                        if (oracine.documentsPerdus[idx].oDocument.idId == odoc.oDocument.idId && lste.Remove(odoc))
                        {
                            bperdu = true;
                            oracine.documentsPerdus = lste.ToArray();
                            arbreWindev.SupprimeBranche(odoc);
                        }
                    }
                }
                if (bperdu)
                {
                    // Keeps the pseudo-folder's count equal to the root's. At 0 its branch is
                    // removed; otherwise it is relabelled, so 2 lost documents become "… (1)".
                    oracine.iNbDocumentsPerdus--;
                    oarbodoclost.iNbDoc = oracine.iNbDocumentsPerdus;
                    if (oracine.iNbDocumentsPerdus == 0)
                    {
                        supprimeBranche(oarbodoclost);
                        return;
                    }
                    arbreWindev.ModifieLibelleBranche(oarbodoclost, calculLibelleObjet(oarbodoclost));
                    return;
                }
                supprimeDocumentsDansPlanDeClassement((BRIDATOEnrArboged)racine, odoc);
                return;
            }

            // On a criteria root the link is searched with empty code and value, so every node is
            // checked. When it is not cached, it is fetched from the server; a null result is
            // ignored by the walker.
            BRIDATOEnrDoc_arbo_adr odoccrit = trouveDocument(pidaaid, (BRIDATOGedPlanDeClassementCritere)racine, "", "");
            if (odoccrit == null)
            {
                paramPDC.filtreGed.Criteres = true;
                odoccrit = metierGed.RecupererDocument(pidaaid, paramPDC.filtreGed);
            }
            supprimeDocumentsDansPlanDeClassementCritere((BRIDATOGedPlanDeClassementCritere)racine, odoccrit);
        }

        /// <summary>
        /// Like supprimeLienDansPlanDeClassement, except that an emptied folder is removed only
        /// when its idId is positive and it has no subfolders. The root, or a node with subfolders,
        /// is relabelled instead: for example, "Paie (1)" with a subfolder becomes "Paie".
        /// </summary>
        private void supprimeDocumentsDansPlanDeClassement(BRIDATOEnrArboged planDeClassement, BRIDATOEnrDoc_arbo_adr odaaid)
        {
            if (odaaid == null)
                return;
            if (planDeClassement.isArboGedIdInclue(odaaid.idArboged))
            {
                if (planDeClassement.documents != null)
                {
                    List<BRIDATOEnrDoc_arbo_adr> lste = new List<BRIDATOEnrDoc_arbo_adr>(planDeClassement.documents);
                    for (int idx = 0; idx < planDeClassement.documents.Count(); idx++)
                    {
                        if (planDeClassement.documents[idx].oDocument.idId == odaaid.oDocument.idId && lste.Remove(odaaid))
                        {
                            planDeClassement.documents = lste.ToArray();
                            arbreWindev.SupprimeBranche(odaaid);
                        }
                    }
                }
                planDeClassement.iNbDoc--;
                if (planDeClassement.iNbDoc == 0 && planDeClassement.idId > 0
                    && (planDeClassement.fils == null || planDeClassement.fils.Length == 0))
                    supprimeBranche(planDeClassement);
                else
                    arbreWindev.ModifieLibelleBranche(planDeClassement, calculLibelleObjet(planDeClassement));
            }
            if (planDeClassement.fils != null)
            {
                foreach (BRIDATOEnrArboged fils in planDeClassement.fils)
                {
                    supprimeDocumentsDansPlanDeClassement(fils, odaaid);
                }
            }
        }

        /// <summary>
        /// Criteria version: a node is touched only when its folder accepts the link's idArboged
        /// and one of the document's criteria has the node's code and value.
        /// </summary>
        private void supprimeDocumentsDansPlanDeClassementCritere(BRIDATOGedPlanDeClassementCritere planDeClassement, BRIDATOEnrDoc_arbo_adr odaaid)
        {
            if (odaaid == null)
                return;
            // Gives a document without criteria one placeholder entry with value "" and, set
            // below, code "<AUCUN>", so that it matches nodes with that code and an empty value.
            // The document object itself is changed and keeps this entry.
            if (odaaid.criteres == null || odaaid.criteres.Count() == 0)
            {
                odaaid.criteres = new BRIDATOEnrDoc_crit[1];
                odaaid.criteres[0] = new BRIDATOEnrDoc_crit();
                odaaid.criteres[0].sValeur = "";
            }
            // Only the first criterion gets a placeholder code, while the filter below reads
            // oCritged.sCode from every entry.
            if (odaaid.criteres[0].oCritged == null)
            {
                odaaid.criteres[0].oCritged = new BRIDATOEnrCritged();
                odaaid.criteres[0].oCritged.sCode = "<AUCUN>";
            }
            BRIDATOEnrDoc_crit[] critcorrespondants = odaaid.criteres.Where(T => T.oCritged.sCode == planDeClassement.sCodeCritere && T.sValeur == planDeClassement.sValeurCritere).ToArray();
            if (planDeClassement.arboged.isArboGedIdInclue(odaaid.idArboged) && critcorrespondants.Count() > 0)
            {
                if (planDeClassement.documents != null)
                {
                    List<BRIDATOEnrDoc_arbo_adr> lste = new List<BRIDATOEnrDoc_arbo_adr>(planDeClassement.documents);
                    for (int idx = 0; idx < planDeClassement.documents.Count(); idx++)
                    {
                        if (planDeClassement.documents[idx].oDocument.idId == odaaid.oDocument.idId && lste.Remove(odaaid))
                        {
                            planDeClassement.documents = lste.ToArray();
                            arbreWindev.SupprimeBranche(odaaid);
                        }
                    }
                }
                planDeClassement.iNbDoc--;
                if (planDeClassement.iNbDoc == 0 && planDeClassement.arboged.idId > 0
                    && (planDeClassement.fils == null || planDeClassement.fils.Length == 0))
                    supprimeBranche(planDeClassement);
                else
                    arbreWindev.ModifieLibelleBranche(planDeClassement, calculLibelleObjet(planDeClassement));
            }
            if (planDeClassement.fils != null)
            {
                foreach (BRIDATOGedPlanDeClassementCritere fils in planDeClassement.fils)
                {
                    supprimeDocumentsDansPlanDeClassementCritere(fils, odaaid);
                }
            }
        }

        /// <summary>
        /// Removes the first branch bound to the object, but only when that branch has no child
        /// branches, then continues with its ancestors through supprimeBrancheparent. A node shown
        /// in several branches loses only the first one.
        /// </summary>
        private void supprimeBranche(object planDeClassement)
        {
            BRIDATOArbreWindev.BRIDATOBrancheArbre[] branches = arbreWindev.trouveBranches(planDeClassement);
            if (branches.Count() > 0)
            {
                BRIDATOArbreWindev.BRIDATOBrancheArbre branche = branches[0];
                if (!arbreWindev.possedeFils(branche))
                {
                    arbreWindev.SupprimeBranche(branche);
                    supprimeBrancheparent(branche);
                }
            }
        }

        /// <summary>
        /// Stops at a branch without idParent. Otherwise it looks up the parent branch; when
        /// possedeFils reports no children for this branch, it removes the branches bound to this
        /// branch's data and recurses on the parent.
        /// </summary>
        private void supprimeBrancheparent(BRIDATOArbreWindev.BRIDATOBrancheArbre branche)
        {
            if (branche.idParent == null)
                return;
            BRIDATOArbreWindev.BRIDATOBrancheArbre brancheparent = arbreWindev.trouveBranche(branche.idParent);
            if (!arbreWindev.possedeFils(branche))
            {
                arbreWindev.SupprimeBranche(branche.data);
                supprimeBrancheparent(brancheparent);
            }
        }

        /// <summary>
        /// Adds a newly linked document to the cached tree and returns false only when no plan is
        /// loaded. If the filtered fetch throws, the link is fetched without a filter: when found,
        /// true is returned without touching the tree and doccree stays null; when not, the
        /// exception is rethrown. A link hidden by the filter (null) also returns true with nothing
        /// added.
        /// </summary>
        public bool AjouteDocument(Int64 pidaaid, string idBrancheParent = "")
        {
            if (racine == null)
                return false;
            bool bajoute = false;
            if (doccree != null)
                doccree = null;
            BRIDATOEnrDoc_arbo_adr odoc;
            try
            {
                paramPDC.filtreGed.Criteres = true;
                odoc = metierGed.RecupererDocument(pidaaid, paramPDC.filtreGed);
            }
            catch (Exception ex)
            {
                odoc = metierGed.RecupererDocument(pidaaid, null);
                if (odoc == null)
                    throw ex;
                return true;
            }
            doccree = odoc;
            if (odoc == null)
                return true;
            // Resolves the link's folder, from the cached tree or else the server, before placing
            // it.
            odoc.oArboged = GetArboged(odoc.idArboged, "", "");
            if (racine is BRIDATOGedRacine)
            {
                bajoute = ajouteDocumentsDansPlanDeClassement((BRIDATOEnrArboged)racine, odoc);
            }
            else
            {
                // The criteria walker returns how many criteria nodes took the document, and
                // success means one node per criterion. For example, 2 criteria placed in 2 nodes
                // give true, but in only 1 node give false. A document without criteria has been
                // given one placeholder by the walker, so it needs exactly one node.
                int nbajout = ajouteDocumentsDansPlanDeClassementCritere((BRIDATOGedPlanDeClassementCritere)racine, odoc);
                int nbcriteres = 0;
                if (odoc.criteres != null)
                    nbcriteres = odoc.criteres.Count();
                bajoute = nbcriteres == nbajout;
            }
            if (idBrancheParent != "")
            {
                // Selects the first branch of the new document under idBrancheParent.
                BRIDATOArbreWindev.BRIDATOBrancheArbre branche = arbreWindev.trouvePremiereBranche(idBrancheParent, odoc);
                SelectBranche(branche);
            }
            return bajoute;
        }

        /// <summary>
        /// For each accepting node, it raises iNbDoc, appends the document, and either creates the
        /// node's branch chain (if it has no branch) or relabels it. When documents are shown, it
        /// also adds a leaf under every branch bound to the node. Returns true when any node in the
        /// subtree accepted the document.
        /// </summary>
        private bool ajouteDocumentsDansPlanDeClassement(BRIDATOEnrArboged planDeClassement, BRIDATOEnrDoc_arbo_adr odaaid)
        {
            bool bajoute = false;
            if (planDeClassement.isArboGedIdInclue(odaaid.idArboged))
            {
                bajoute = true;
                planDeClassement.iNbDoc++;
                if (planDeClassement.documents == null)
                    planDeClassement.documents = new BRIDATOEnrDoc_arbo_adr[0];
                List<BRIDATOEnrDoc_arbo_adr> lste = new List<BRIDATOEnrDoc_arbo_adr>(planDeClassement.documents);
                lste.Add(odaaid);
                planDeClassement.documents = lste.ToArray();
                BRIDATOArbreWindev.BRIDATOBrancheArbre[] branches = arbreWindev.trouveBranches(planDeClassement);
                if (branches == null || branches.Count() == 0)
                    CreerBranchesParent(planDeClassement);
                else
                    arbreWindev.ModifieLibelleBranche(planDeClassement, calculLibelleObjet(planDeClassement));
                if (paramPDC.bAvecDocuments)
                {
                    branches = arbreWindev.trouveBranches(planDeClassement);
                    foreach (BRIDATOArbreWindev.BRIDATOBrancheArbre branche in branches)
                    {
                        arbreWindev.ajouteBranche(branche.id, calculLibelleObjet(odaaid), odaaid, _TYPE_DOCARBO, true);
                    }
                }
            }
            if (planDeClassement.fils != null)
            {
                foreach (BRIDATOEnrArboged fils in planDeClassement.fils)
                {
                    // The recursive call is placed before the || so that every child is visited
                    // even after an earlier node has accepted the document.
                    bajoute = ajouteDocumentsDansPlanDeClassement(fils, odaaid) || bajoute;
                }
            }
            return bajoute;
        }

        /// <summary>
        /// Ensures a folder has at least one branch: first it ensures its parent has one, then it
        /// adds the folder under every branch of that parent. The parent is taken from the node
        /// itself, then from the cached tree, then from the server. Recursion stops at a node that
        /// already has a branch, or at a null parent.
        /// </summary>
        public void CreerBranchesParent(BRIDATOEnrArboged planDeClassement)
        {
            if (planDeClassement == null)
                return;
            BRIDATOArbreWindev.BRIDATOBrancheArbre[] branches = arbreWindev.trouveBranches(planDeClassement);
            if (branches == null || branches.Count() == 0)
            {
                BRIDATOEnrArboged parent = planDeClassement.parent;
                if (parent == null)
                    parent = trouveArboged(planDeClassement.idParent, (BRIDATOEnrArboged)racine);
                if (parent == null)
                    parent = metierGed.recuperePlanDeClassement(planDeClassement.idParent);
                CreerBranchesParent(parent);
                branches = arbreWindev.trouveBranches(parent);
                foreach (BRIDATOArbreWindev.BRIDATOBrancheArbre branche in branches)
                {
                    arbreWindev.ajouteBranche(branche.id, calculLibelleObjet(planDeClassement), planDeClassement, _TYPE_ARBOGED, false);
                }
            }
        }

        /// <summary>
        /// Criteria version, which climbs only through each node's parent field.
        /// </summary>
        private void CreerBranchesParent(BRIDATOGedPlanDeClassementCritere planDeClassement)
        {
            BRIDATOArbreWindev.BRIDATOBrancheArbre[] branches = arbreWindev.trouveBranches(planDeClassement);
            if (branches == null || branches.Count() == 0)
            {
                BRIDATOGedPlanDeClassementCritere parent = planDeClassement.parent;
                CreerBranchesParent(parent);
                branches = arbreWindev.trouveBranches(parent);
                foreach (BRIDATOArbreWindev.BRIDATOBrancheArbre branche in branches)
                {
                    arbreWindev.ajouteBranche(branche.id, calculLibelleObjet(planDeClassement), planDeClassement, _TYPE_PDCCRITERE, false);
                }
            }
        }

        /// <summary>
        /// Returns how many nodes in the subtree accepted the document. Each one gets a count
        /// increase, an entry, a branch and, when documents are shown, leaves, as in the folder
        /// version. Missing criteria are normalized to the "&lt;AUCUN&gt;" placeholder as in
        /// supprimeDocumentsDansPlanDeClassementCritere.
        /// </summary>
        private int ajouteDocumentsDansPlanDeClassementCritere(BRIDATOGedPlanDeClassementCritere planDeClassement, BRIDATOEnrDoc_arbo_adr odaaid)
        {
            int nbajout = 0;
            if (odaaid.criteres == null || odaaid.criteres.Count() == 0)
            {
                odaaid.criteres = new BRIDATOEnrDoc_crit[1];
                odaaid.criteres[0] = new BRIDATOEnrDoc_crit();
                odaaid.criteres[0].sValeur = "";
            }
            if (odaaid.criteres[0].oCritged == null)
            {
                odaaid.criteres[0].oCritged = new BRIDATOEnrCritged();
                odaaid.criteres[0].oCritged.sCode = "<AUCUN>";
            }
            BRIDATOEnrDoc_crit[] critcorrespondants = odaaid.criteres.Where(T => T.oCritged.sCode == planDeClassement.sCodeCritere && T.sValeur == planDeClassement.sValeurCritere).ToArray();
            if (planDeClassement.arboged.isArboGedIdInclue(odaaid.idArboged) && critcorrespondants.Count() > 0)
            {
                nbajout++;
                planDeClassement.iNbDoc++;
                if (planDeClassement.documents == null)
                    planDeClassement.documents = new BRIDATOEnrDoc_arbo_adr[0];
                List<BRIDATOEnrDoc_arbo_adr> lste = new List<BRIDATOEnrDoc_arbo_adr>(planDeClassement.documents);
                lste.Add(odaaid);
                planDeClassement.documents = lste.ToArray();
                BRIDATOArbreWindev.BRIDATOBrancheArbre[] branches = arbreWindev.trouveBranches(planDeClassement);
                if (branches == null || branches.Count() == 0)
                    CreerBranchesParent(planDeClassement);
                else
                    arbreWindev.ModifieLibelleBranche(planDeClassement, calculLibelleObjet(planDeClassement));
                if (paramPDC.bAvecDocuments)
                {
                    branches = arbreWindev.trouveBranches(planDeClassement);
                    foreach (BRIDATOArbreWindev.BRIDATOBrancheArbre branche in branches)
                    {
                        arbreWindev.ajouteBranche(branche.id, calculLibelleObjet(odaaid), odaaid, _TYPE_DOCARBO, true);
                    }
                }
            }
            if (planDeClassement.fils != null)
            {
                foreach (BRIDATOGedPlanDeClassementCritere fils in planDeClassement.fils)
                {
                    nbajout += ajouteDocumentsDansPlanDeClassementCritere(fils, odaaid);
                }
            }
            return nbajout;
        }

        /// <summary>
        /// Email labels always show the count, even 0: for example, sLibelle "Inbox" with 5 mails
        /// gives "Inbox (5)".
        /// </summary>
        private string calculLibelleObjet(BRIDATOGedRacineEmail pboite)
        {
            return pboite.sLibelle + " (" + pboite.iNbMails.ToString() + ")";
        }

        /// <summary>
        /// The iDepot label likewise always shows its iNbDoc in parentheses.
        /// </summary>
        private string calculLibelleObjet(BRIDATOGedRacineIDepot pidepot)
        {
            return pidepot.sLibelle + " (" + pidepot.iNbDoc.ToString() + ")";
        }

        /// <summary>
        /// For example, "Paie" with iNbDoc 3 gives "Paie (3)", and with 0, or with baffichenbdoc
        /// false, just "Paie". Overloads are chosen by compile-time type, so a
        /// BRIDATOEnrArbogedLost uses this one.
        /// </summary>
        private string calculLibelleObjet(BRIDATOEnrArboged planDeClassement)
        {
            if (planDeClassement.iNbDoc > 0 && baffichenbdoc)
                return planDeClassement.sLibelle + " (" + planDeClassement.iNbDoc.ToString() + ")";
            return planDeClassement.sLibelle;
        }

        /// <summary>
        /// A criteria label is the folder's name followed by the criteria node's own count, not the
        /// folder's count.
        /// </summary>
        private string calculLibelleObjet(BRIDATOGedPlanDeClassementCritere planDeClassement)
        {
            if (planDeClassement.iNbDoc > 0 && baffichenbdoc)
                return planDeClassement.arboged.sLibelle + " (" + planDeClassement.iNbDoc.ToString() + ")";
            return planDeClassement.arboged.sLibelle;
        }

        /// <summary>
        /// Document leaves show only oDocument.sNom.
        /// </summary>
        private string calculLibelleObjet(BRIDATOEnrDoc_arbo_adr document)
        {
            return document.oDocument.sNom;
        }

        /// <summary>
        /// Returns the parent branch id of sid, or "" when sid is not in the tree.
        /// </summary>
        public string GetIDParent(string sid)
        {
            BRIDATOArbreWindev.BRIDATOBrancheArbre branche = arbreWindev.trouveBranche(sid);
            if (branche == null)
                return "";
            return branche.idParent;
        }

        /// <summary>
        /// Returns the branch whose id is sid itself, not that branch's parent.
        /// </summary>
        public BRIDATOArbreWindev.BRIDATOBrancheArbre GetBrancheParent(string sid)
        {
            return arbreWindev.trouveBranche(sid);
        }

        /// <summary>
        /// Looks in the cached tree first, where criteria trees match only nodes with that code and
        /// value, and asks the server when nothing is found.
        /// </summary>
        public BRIDATOEnrArboged GetArboged(Int64 piarbogedid, string codecrit, string valcrit)
        {
            BRIDATOEnrArboged oarbo;
            if (racine is BRIDATOGedRacine)
                oarbo = trouveArboged(piarbogedid, (BRIDATOEnrArboged)racine);
            else
                oarbo = trouveArboged(piarbogedid, (BRIDATOGedPlanDeClassementCritere)racine, codecrit, valcrit);
            if (oarbo == null)
                oarbo = metierGed.recuperePlanDeClassement(piarbogedid);
            return oarbo;
        }

        /// <summary>
        /// Searches the cached tree only and returns null when the link is not loaded; on criteria
        /// roots every node is searched.
        /// </summary>
        public BRIDATOEnrDoc_arbo_adr GetDocArbo(Int64 pidaaid)
        {
            if (racine is BRIDATOGedRacine)
                return trouveDocument(pidaaid, (BRIDATOEnrArboged)racine);
            return trouveDocument(pidaaid, (BRIDATOGedPlanDeClassementCritere)racine, "", "");
        }

        /// <summary>
        /// Maps a document leaf to its folder's branch id. Any other branch id is returned as is,
        /// and an unknown id gives "".
        /// </summary>
        public string GetParentfromfeuille(string sid)
        {
            BRIDATOArbreWindev.BRIDATOBrancheArbre branche = arbreWindev.trouveBranche(sid);
            if (branche == null)
                return "";
            if (branche.iType == _TYPE_DOCARBO)
                return branche.idParent;
            return sid;
        }

        /// <summary>
        /// An unknown id passes a null branch on to the overload below.
        /// </summary>
        public void SelectBranche(string id)
        {
            BRIDATOArbreWindev.BRIDATOBrancheArbre branche = arbreWindev.trouveBranche(id);
            SelectBranche(branche);
        }

        /// <summary>
        /// Selects the branch in the tree and remembers it in brancheencours.
        /// </summary>
        public void SelectBranche(BRIDATOArbreWindev.BRIDATOBrancheArbre branche)
        {
            arbreWindev.Selectbranche(branche);
            brancheencours = branche;
        }

        /// <summary>
        /// Selects a folder's branch by calling GetBranche with no document.
        /// </summary>
        public void SelectionneArboged(Int64 piarbogedid, string idBrancheParent = "", string codecrit = "", string valcrit = "")
        {
            BRIDATOArbreWindev.BRIDATOBrancheArbre branche = GetBranche(piarbogedid, 0, idBrancheParent, codecrit, valcrit);
            SelectBranche(branche);
        }

        public void SelectionneDocument(Int64 piarbogedid, Int64 pidaaid, string idBrancheParent = "", string codecrit = "", string valcrit = "")
        {
            BRIDATOArbreWindev.BRIDATOBrancheArbre branche = GetBranche(piarbogedid, pidaaid, idBrancheParent, codecrit, valcrit);
            SelectBranche(branche);
        }

        /// <summary>
        /// Finds the branch to select for a folder, or for a document in it. idBrancheParent is a
        /// hint: it is reduced to its folder branch and ignored when that folder is not
        /// piarbogedid. For a document (pidaaid not 0), the link is looked up in racine and its
        /// first branch taken, under the hint when the hint was kept. When that fails, the hint
        /// branch or the folder's first branch is used.
        /// </summary>
        public BRIDATOArbreWindev.BRIDATOBrancheArbre GetBranche(Int64 piarbogedid, Int64 pidaaid, string idBrancheParent = "", string codecrit = "", string valcrit = "")
        {
            BRIDATOArbreWindev.BRIDATOBrancheArbre branche = null;
            if (racine is BRIDATOGedRacine)
            {
                if (idBrancheParent != "")
                {
                    // When the hint is kept, branche already holds the folder branch, so with
                    // pidaaid 0 that branch is returned as is.
                    branche = arbreWindev.trouveBranche(GetParentfromfeuille(idBrancheParent));
                    if (((BRIDATOEnrArboged)branche.data).idId != piarbogedid)
                        idBrancheParent = "";
                }
                if (pidaaid != 0)
                {
                    BRIDATOEnrDoc_arbo_adr odoc = trouveDocument(pidaaid, (BRIDATOEnrArboged)racine);
                    if (idBrancheParent != "")
                        branche = arbreWindev.trouvePremiereBranche(idBrancheParent, odoc);
                    else
                        branche = arbreWindev.trouvePremiereBranche(odoc);
                }
                if (branche == null)
                {
                    BRIDATOEnrArboged oarbo = trouveArboged(piarbogedid, (BRIDATOEnrArboged)racine);
                    if (idBrancheParent != "")
                        branche = arbreWindev.trouveBranche(idBrancheParent);
                    else
                        branche = arbreWindev.trouvePremiereBranche(oarbo);
                }
            }
            else
            {
                if (idBrancheParent != "")
                {
                    branche = arbreWindev.trouveBranche(GetParentfromfeuille(idBrancheParent));
                    // Criteria trees test the node's folder id here; codecrit and valcrit narrow
                    // the document and node lookups below.
                    if (((BRIDATOGedPlanDeClassementCritere)branche.data).arboged.idId != piarbogedid)
                        idBrancheParent = "";
                }
                if (pidaaid != 0)
                {
                    BRIDATOEnrDoc_arbo_adr odoc = trouveDocument(pidaaid, (BRIDATOGedPlanDeClassementCritere)racine, codecrit, valcrit);
                    if (idBrancheParent != "")
                        branche = arbreWindev.trouvePremiereBranche(idBrancheParent, odoc);
                    else
                        branche = arbreWindev.trouvePremiereBranche(odoc);
                }
                if (branche == null)
                {
                    if (idBrancheParent != "")
                    {
                        branche = arbreWindev.trouveBranche(idBrancheParent);
                    }
                    else
                    {
                        // Without a hint, the criteria node must match the folder id, code and
                        // value exactly.
                        BRIDATOGedPlanDeClassementCritere opdc = trouvePDCCrit(piarbogedid, (BRIDATOGedPlanDeClassementCritere)racine, codecrit, valcrit);
                        branche = arbreWindev.trouvePremiereBranche(opdc);
                    }
                }
            }
            return branche;
        }

        /// <summary>
        /// Returns the path text of the branch found by GetBranche with no criterion, or "" when
        /// none is found.
        /// </summary>
        public string GetCheminArbre(Int64 piarbogedid, Int64 pidaaid, string idBrancheParent = "")
        {
            BRIDATOArbreWindev.BRIDATOBrancheArbre branche = GetBranche(piarbogedid, pidaaid, idBrancheParent, "", "");
            if (branche != null)
                return branche.sCheminBranche;
            return "";
        }

        /// <summary>
        /// Returns the first node, parent before children, whose isArboGedIdInclue accepts the id,
        /// or null.
        /// </summary>
        public BRIDATOEnrArboged trouveArboged(Int64 piarbogedid, BRIDATOEnrArboged arboged)
        {
            if (arboged.isArboGedIdInclue(piarbogedid))
                return arboged;
            if (arboged.fils != null)
            {
                foreach (BRIDATOEnrArboged fils in arboged.fils)
                {
                    BRIDATOEnrArboged trouve = trouveArboged(piarbogedid, fils);
                    if (trouve != null)
                        return trouve;
                }
            }
            return null;
        }

        /// <summary>
        /// Looks for the leaf of a link among the children of idparent first, then in the whole
        /// tree. When the child lookup returns null, the whole tree is scanned just once. Returns
        /// the branch id, or "".
        /// </summary>
        public string recupIDfromdaaid(Int64 piDaaID, string idparent)
        {
            BRIDATOArbreWindev.BRIDATOBrancheArbre[] branches = arbreWindev.trouveBranchesFils(idparent);
            bool btoutes = false;
            if (branches == null)
            {
                btoutes = true;
                branches = arbreWindev.branches;
            }
            foreach (BRIDATOArbreWindev.BRIDATOBrancheArbre branche in branches)
            {
                if (branche.data is BRIDATOEnrDoc_arbo_adr && ((BRIDATOEnrDoc_arbo_adr)branche.data).idId == piDaaID)
                    return branche.id;
            }
            if (!btoutes)
            {
                branches = arbreWindev.branches;
                foreach (BRIDATOArbreWindev.BRIDATOBrancheArbre branche in branches)
                {
                    if (branche.data is BRIDATOEnrDoc_arbo_adr && ((BRIDATOEnrDoc_arbo_adr)branche.data).idId == piDaaID)
                        return branche.id;
                }
            }
            return "";
        }

        /// <summary>
        /// Finds a link by its link id, checking a node's documents before its subfolders; returns
        /// null when it is absent.
        /// </summary>
        public BRIDATOEnrDoc_arbo_adr trouveDocument(Int64 piDaaId, BRIDATOEnrArboged arboged)
        {
            if (arboged.documents != null)
            {
                foreach (BRIDATOEnrDoc_arbo_adr doc in arboged.documents)
                {
                    if (doc.idId == piDaaId)
                        return doc;
                }
            }
            if (arboged.fils != null)
            {
                foreach (BRIDATOEnrArboged fils in arboged.fils)
                {
                    BRIDATOEnrDoc_arbo_adr trouve = trouveDocument(piDaaId, fils);
                    if (trouve != null)
                        return trouve;
                }
            }
            return null;
        }

        /// <summary>
        /// A node matches only when code, value and folder all match. The node is checked before
        /// its children, which are searched in order.
        /// </summary>
        public BRIDATOEnrArboged trouveArboged(Int64 piarbogedid, BRIDATOGedPlanDeClassementCritere pdccrit, string codecrit, string valcrit)
        {
            if (pdccrit.sCodeCritere == codecrit && pdccrit.sValeurCritere == valcrit && pdccrit.arboged.isArboGedIdInclue(piarbogedid))
                return pdccrit.arboged;
            if (pdccrit.fils != null)
            {
                foreach (BRIDATOGedPlanDeClassementCritere fils in pdccrit.fils)
                {
                    BRIDATOEnrArboged trouve = trouveArboged(piarbogedid, fils, codecrit, valcrit);
                    if (trouve != null)
                        return trouve;
                }
            }
            return null;
        }

        /// <summary>
        /// Same search as the overload above, but returns the criteria node rather than its folder.
        /// </summary>
        public BRIDATOGedPlanDeClassementCritere trouvePDCCrit(Int64 piarbogedid, BRIDATOGedPlanDeClassementCritere pdccrit, string codecrit, string valcrit)
        {
            if (pdccrit.sCodeCritere == codecrit && pdccrit.sValeurCritere == valcrit && pdccrit.arboged.isArboGedIdInclue(piarbogedid))
                return pdccrit;
            if (pdccrit.fils != null)
            {
                foreach (BRIDATOGedPlanDeClassementCritere fils in pdccrit.fils)
                {
                    BRIDATOGedPlanDeClassementCritere trouve = trouvePDCCrit(piarbogedid, fils, codecrit, valcrit);
                    if (trouve != null)
                        return trouve;
                }
            }
            return null;
        }

        /// <summary>
        /// With both codecrit and valcrit empty, every node's documents are searched; otherwise
        /// only nodes with exactly that code and value. Children are always visited.
        /// </summary>
        public BRIDATOEnrDoc_arbo_adr trouveDocument(Int64 piDaaId, BRIDATOGedPlanDeClassementCritere pdccrit, string codecrit = "", string valcrit = "")
        {
            if (codecrit == "" && valcrit == "" && pdccrit.documents != null)
            {
                foreach (BRIDATOEnrDoc_arbo_adr doc in pdccrit.documents)
                {
                    if (doc.idId == piDaaId)
                        return doc;
                }
            }
            else if (pdccrit.sCodeCritere == codecrit && pdccrit.sValeurCritere == valcrit && pdccrit.documents != null)
            {
                foreach (BRIDATOEnrDoc_arbo_adr doc in pdccrit.documents)
                {
                    if (doc.idId == piDaaId)
                        return doc;
                }
            }
            if (pdccrit.fils != null)
            {
                foreach (BRIDATOGedPlanDeClassementCritere fils in pdccrit.fils)
                {
                    BRIDATOEnrDoc_arbo_adr trouve = trouveDocument(piDaaId, fils, codecrit, valcrit);
                    if (trouve != null)
                        return trouve;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the documents of a branch. It uses the cached array when documents are shown and
        /// the array is not empty; otherwise it fetches from the server and caches the result on
        /// the branch's object. Returns null for document leaves, email, iDepot and iGed branches,
        /// criteria nodes with an empty code, empty results and any failure.
        /// </summary>
        public BRIDATOEnrDoc_arbo_adr[] getListeDocumentsBranche(string idBranche)
        {
            Trace("Methode getListeDocumentsBranche de la branche : " + idBranche);
            BRIDATOEnrArboged oarbo = null;
            BRIDATOEnrDoc_arbo_adr[] tabdocs = null;
            try
            {
                BRIDATOArbreWindev.BRIDATOBrancheArbre branche = arbreWindev.trouveBranche(idBranche);
                if (branche == null)
                    return null;
                switch (branche.iType)
                {
                    case _TYPE_ARBOGED:
                        oarbo = (BRIDATOEnrArboged)branche.data;
                        if (paramPDC.bAvecDocuments && oarbo.documents != null)
                        {
                            tabdocs = oarbo.documents;
                            // A cached but empty array returns null without a server call.
                            if (tabdocs.Length == 0)
                                return null;
                            return tabdocs;
                        }
                        break;
                    case _TYPE_DOCARBO:
                        return tabdocs;
                    case _TYPE_PDCCRITERE:
                        oarbo = ((BRIDATOGedPlanDeClassementCritere)branche.data).arboged;
                        if (((BRIDATOGedPlanDeClassementCritere)branche.data).sCodeCritere == "")
                            return null;
                        if (paramPDC.bAvecDocuments && ((BRIDATOGedPlanDeClassementCritere)branche.data).documents != null)
                        {
                            tabdocs = ((BRIDATOGedPlanDeClassementCritere)branche.data).documents;
                            if (tabdocs.Length == 0)
                                return null;
                            return tabdocs;
                        }
                        break;
                    case _TYPE_DOCLOST:
                        oarbo = (BRIDATOEnrArboged)branche.data;
                        if (paramPDC.bAvecDocuments && oarbo.documents != null)
                        {
                            tabdocs = oarbo.documents;
                            if (tabdocs.Length == 0)
                                return null;
                            return oarbo.documents;
                        }
                        break;
                    default:
                        return tabdocs;
                }
                // Reached only for folder, criteria and lost branches, since every other type has
                // already returned; the default case below therefore handles criteria nodes.
                paramPDC.filtreGed.Criteres = true;
                switch (branche.iType)
                {
                    case _TYPE_ARBOGED:
                        tabdocs = metierGed.recupereListeDocument(adresseencours.idId, oarbo, paramPDC.filtreGed, paramPDC.bArchive);
                        ((BRIDATOEnrArboged)branche.data).documents = tabdocs;
                        break;
                    case _TYPE_DOCLOST:
                        // The lost list is also written back to racine's documentsPerdus, so
                        // SupprimeDocument works on the same array.
                        tabdocs = metierGed.recupereListeDocumentPerdus(adresseencours.idId, paramPDC);
                        ((BRIDATOEnrArboged)branche.data).documents = tabdocs;
                        ((BRIDATOGedRacine)racine).documentsPerdus = tabdocs;
                        break;
                    default:
                        tabdocs = metierGed.recupereListeDocument(adresseencours.idId, (BRIDATOGedPlanDeClassementCritere)branche.data, paramPDC.filtreGed, paramPDC.bArchive);
                        ((BRIDATOGedPlanDeClassementCritere)branche.data).documents = tabdocs;
                        break;
                }
            }
            catch (Exception)
            {
            }
            // Links the fetched documents to their folder; documents returned from the cache skip
            // this step.
            if (tabdocs != null && oarbo != null)
                metierGed.affecteArbogedAuxDocuments(tabdocs, oarbo);
            if (tabdocs == null || tabdocs.Length == 0)
                return null;
            return tabdocs;
        }

        /// <summary>
        /// Reads the branch with id psindex, records it and its data as the current selection, and
        /// reports its kind, updating arbogedencours or arboigedencours to match. The order of the
        /// tests matters: the lost marker and the iGed tag are checked before the general folder
        /// test, which they would also pass.
        /// </summary>
        public int getfromIndex(string psindex)
        {
            BRIDATOArbreWindev.BRIDATOBrancheArbre branche = arbreWindev.trouveBranche(psindex);
            brancheencours = branche;
            monObjIndexEnCours = branche.data;
            if (monObjIndexEnCours is BRIDATOEnrArbogedLost)
            {
                arbogedencours = (BRIDATOEnrArboged)monObjIndexEnCours;
                return _TYPE_DOCLOST;
            }
            if (monObjIndexEnCours is BRIDATOEnrDoc_arbo_adr)
            {
                // A document leaf's folder is the object of its parent branch, which is either a
                // folder or a criteria node.
                object oparent = arbreWindev.GetObjetParent(psindex);
                if (oparent is BRIDATOEnrArboged)
                    arbogedencours = (BRIDATOEnrArboged)oparent;
                else
                    arbogedencours = ((BRIDATOGedPlanDeClassementCritere)oparent).arboged;
                return _TYPE_DOCARBO;
            }
            if (monObjIndexEnCours is BRIDATOEnrArboged && branche.iType == _TYPE_IGED)
            {
                // Branch "1" is the iGed root, whose arboiged is taken; other iGed branches hold a
                // BRIDATOArboiGed directly.
                if (psindex == "1")
                    arboigedencours = ((ACDiGedRacine)monObjIndexEnCours).arboiged;
                else
                    arboigedencours = (BRIDATOArboiGed)monObjIndexEnCours;
                return _TYPE_IGED;
            }
            if (monObjIndexEnCours is BRIDATOEnrArboged)
            {
                arbogedencours = (BRIDATOEnrArboged)monObjIndexEnCours;
                return _TYPE_ARBOGED;
            }
            if (monObjIndexEnCours is BRIDATOGedPlanDeClassementCritere)
            {
                arbogedencours = ((BRIDATOGedPlanDeClassementCritere)monObjIndexEnCours).arboged;
                return _TYPE_PDCCRITERE;
            }
            if (monObjIndexEnCours is BRIDATOGedRacineEmail)
            {
                arbogedencours = null;
                return _TYPE_EMAIL;
            }
            if (monObjIndexEnCours is BRIDATOGedRacineIDepot)
            {
                arbogedencours = null;
                return _TYPE_IDEPOT;
            }
            // Unknown data clears both current folders and returns 0.
            arbogedencours = null;
            arboigedencours = null;
            return 0;
        }

        /// <summary>
        /// Valid after getfromIndex has returned _TYPE_DOCARBO. Any other non-null object makes the
        /// cast throw.
        /// </summary>
        public BRIDATOEnrDoc_arbo_adr getDocumentIndex()
        {
            return (BRIDATOEnrDoc_arbo_adr)monObjIndexEnCours;
        }

        /// <summary>
        /// Valid after _TYPE_ARBOGED, _TYPE_DOCLOST or _TYPE_IGED, whose objects are all
        /// BRIDATOEnrArboged.
        /// </summary>
        public BRIDATOEnrArboged getArbogedIndex()
        {
            return (BRIDATOEnrArboged)monObjIndexEnCours;
        }

        /// <summary>
        /// Valid after getfromIndex has returned _TYPE_PDCCRITERE.
        /// </summary>
        public BRIDATOGedPlanDeClassementCritere getArbogedCritereIndex()
        {
            return (BRIDATOGedPlanDeClassementCritere)monObjIndexEnCours;
        }

        public Int64 getArbogedIdFromLibelle(string slibelle, Int64 iadrid)
        {
            return metierGed.getArbogedIdFromLibelle(slibelle, iadrid);
        }

        /// <summary>
        /// Loads a dossier's iGed plan through a new BRIDATOMetierGedVue, mirrors it and stores it
        /// in racine.
        /// </summary>
        public BRIDATOGedRacine getPlanDeClassementDossieriGed(Int64 iadrid)
        {
            ACDiGedRacine oracine = new BRIDATOMetierGedVue(cnx).recuperePlanDeClassementDossieriGed(iadrid, paramPDC);
            arbreWindev.razArbre();
            transformeArborescenceEnArbre("", oracine);
            racine = oracine;
            return oracine;
        }

        /// <summary>
        /// A view with no plan (null) leaves the tree as it was, but still sets racine to null,
        /// after which the editing methods return early.
        /// </summary>
        public BRIDATOGedRacine getPlanDeClassementVueiGed(Int64 idvue)
        {
            ACDiGedRacine oracine = new BRIDATOMetierGedVue(cnx).recuperePlanDeClassementiGed(idvue);
            if (oracine != null)
            {
                arbreWindev.razArbre();
                transformeArborescenceEnArbre("", oracine);
            }
            racine = oracine;
            return oracine;
        }

        /// <summary>
        /// Like the view and iGed methods below, it uses a new BRIDATOMetierGedVue on the shared
        /// connection and returns its result as is. None of them refreshes the loaded tree, so a
        /// getPlanDeClassement… call is needed to see the change.
        /// </summary>
        public Int64 creerVue(string nomvue)
        {
            return new BRIDATOMetierGedVue(cnx).creeVue(nomvue);
        }

        /// <summary>
        /// Returns 0 without a server call when the name or the genre code is empty.
        /// </summary>
        public Int64 creerVueAutomatique(string nomvue, string genrecode)
        {
            if (!string.IsNullOrEmpty(nomvue) && !string.IsNullOrEmpty(genrecode))
                return new BRIDATOMetierGedVue(cnx).creeVueAutomatique(nomvue, genrecode);
            return 0;
        }

        public bool affecteGenresVue(Int64 idvue, string[] genrescodes)
        {
            return new BRIDATOMetierGedVue(cnx).affecteGenresVue(idvue, genrescodes);
        }

        /// <summary>
        /// A non-zero idarboigedparent is used as the id of the parent's branch; that branch is
        /// selected and its object's idId is passed on as the parent. For example, branch "7" bound
        /// to node 42 creates the new node under 42. The value 0 is passed through unchanged.
        /// </summary>
        public Int64 creePlanDeClassementiGed(string nom, Int64 idvue, Int64 idarboigedparent = 0)
        {
            if (idarboigedparent != 0)
            {
                BRIDATOArbreWindev.BRIDATOBrancheArbre branche = GetBrancheParent(idarboigedparent.ToString());
                BRIDATOEnrArboged oparent = (BRIDATOEnrArboged)branche.data;
                SelectBranche(branche);
                return new BRIDATOMetierGedVue(cnx).creePlanDeClassementiGed(nom, idvue, oparent.idId);
            }
            return new BRIDATOMetierGedVue(cnx).creePlanDeClassementiGed(nom, idvue, idarboigedparent);
        }

        public bool supprimePlanDeClassementiGed(Int64 arboigedid)
        {
            return new BRIDATOMetierGedVue(cnx).supprimePlanDeClassementiGed(arboigedid);
        }

        public bool supprimeVue(Int64 idvue)
        {
            return new BRIDATOMetierGedVue(cnx).supprimeVue(idvue);
        }

        public bool renommePlanDeClassementiGed(Int64 arboigedid, string nom)
        {
            return new BRIDATOMetierGedVue(cnx).renommePlanDeClassementiGed(arboigedid, nom);
        }

        /// <summary>
        /// avecfils is passed as is to the metier, along with both node ids and the view.
        /// </summary>
        public bool affectePlanDeClassementiGed(Int64 idvue, Int64 arboigedid, Int64 arbogedid, bool avecfils)
        {
            return new BRIDATOMetierGedVue(cnx).affectePlanDeClassementiGed(idvue, arboigedid, arbogedid, avecfils);
        }

        public bool supprimerAffectationPlanDeClassementiGed(Int64 arboigedid, Int64 arbogedid)
        {
            return new BRIDATOMetierGedVue(cnx).supprimerAffectationPlanDeClassementiGed(arboigedid, arbogedid);
        }
    }
}
