/*
 * Reads the current dossier's bank-statement lines, attaches each line's splits (ventilations)
 * with their category and account, saves edited splits back after checking that they balance, and
 * marks a statement transferred. Data comes from the D_COMPTA context, where each statement row
 * keeps a first split in its own Cpt/Note and any further splits are rows sharing its LiCode. It
 * then passes through category and account lookups into the returned objects. Saving a line also
 * recomputes the progress of the review task. The connections, contexts, system account and
 * parameter records are created on first use from the client connection given to the constructor,
 * then cached in fields.
 */
using Bridato.UtilsDivers;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.ICompte.Gestion.Commun.C_Compta;
using BRIDATO.ICompte.Gestion.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Entites.BRIDATOBanque;
using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;
using BRIDATO.ICompte.Gestion.Entites.Dossier;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.Log;
using BRIDATO.SQL;
using BRIDATO.Util;
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace BRIDATO.DiaClient.Metier.iCompte
{
    [ClassInterface(ClassInterfaceType.None)]
    public partial class ACDiCompteMetier : IACDiCompteMetier, IACDiCompteMetierBase, IACDIcompteMetierAPI
    {
        /// <summary>
        /// These fields stay null until the matching property below first builds them.
        /// </summary>
        private ContexteD_ComptaICompte _contexteD_Compta;
        private ContexteC_ComtpaICompte _contexteC_Compta;
        private BRIDATOBddMySQLCnx _cnxC_Compta;
        private BRIDATOBddMySQLCnx _cnxD_Compta;
        /// <summary>
        /// Set once by the constructor, which throws if it is null, so every property can
        /// dereference it.
        /// </summary>
        private BRIDATOBddDiaClientCnx cnxDia;
        /// <summary>
        /// Filled on first read of CompteSystem and then kept for the object's lifetime.
        /// </summary>
        private BRIDATOBddDiaClientCnx.BRIDATOCompteSystem compteSystem;
        private ParametreDossier enregDossier;
        private CabinetParametre enregCabinet;

        /// <summary>
        /// One-letter payment-mode codes with their labels; 'R' stands for no payment mode.
        /// </summary>
        private readonly ModeReglement[] modeReglements = new[]
      {
            new ModeReglement{id = 'R', lib="Aucun"},
            new ModeReglement {id = 'B', lib = "Carte bancaire"},
            new ModeReglement {id = 'C',lib = "Chèque"},
            new ModeReglement {id = 'E',lib = "Espèce"},
            new ModeReglement {id = 'L',lib = "LCR magnétique"},
            new ModeReglement {id = 'O',lib = "Ordre de Virement (IBAN)"},
            new ModeReglement {id = 'P', lib ="Prélèvement"},
            new ModeReglement {id = 'T', lib = "Lettre-traite"},
            new ModeReglement {id = 'V', lib = "Virement"},
            new ModeReglement {id = 'N', lib = "Acompte"},
            new ModeReglement {id = 'X', lib = "Bordereau"}
        };

        /// <summary>
        /// True only when the session variable "LOG" equals "1", as read in the constructor.
        /// </summary>
        private bool log = false;
        /// <summary>
        /// When true, CnxD_Compta and ContexteD_Compta are rebuilt on every access; the C_COMPTA
        /// connection and context are not affected.
        /// </summary>
        public bool forcerConnection = false;
        private const string CODE_TVA_NON_AFFECTE = "NON_AFFECTE";
        private const string ECR_REF_IDEPOT = "IDEPOT";

        private const int I_TYPE_FONCTION_COMPTA = 1;
        private const int I_TYPE_FONCTION_ICOMPTE = 2;
        private const int I_TYPE_FONCTION_FACTURE = 3;

        #region BRIDATO Banque

        /// <summary>
        /// Loads the categories and accounts on each call; RecupDonneeBridatoBanque loads them
        /// once and passes them to the overload for every statement.
        /// </summary>
        public LigneReleveBRIDATOBanque[] RecupLigneReleveBRIDATOBanque(int bridatoCode)
        {
            var tableCategorie = RecupCategoriesDossierEnCours();
            var tableComptes = RecupComptes();
            return RecupLigneReleveBRIDATOBanque(bridatoCode, tableCategorie, tableComptes);
        }

        /// <summary>
        /// Builds one line object per statement row with this code. The row's own Cpt/Note becomes
        /// the first split, and each extra split row sharing its LiCode is appended after it. The
        /// category and account tables are passed in so that callers handling several statements
        /// load them only once.
        /// </summary>
        public LigneReleveBRIDATOBanque[] RecupLigneReleveBRIDATOBanque(int bridatoCode,
                                            Categorie[] tableCategorie,
                                            Compte[] tableComptes)
        {
            BRIDATOLog.Log(BRIDATOEnumLogMetier.CI, $"RecupLigneReleveBRIDATOBanque --> bridatoCode = {bridatoCode}");

            // The extra splits of all the statement's rows are fetched in a single query by LiCode
            // list and then filtered in memory per row below.
            BridatoBanqueInfo[] bridatoBanqueInfos = RecupBridatoBanqueInfos().Where(a => a.Code == bridatoCode).ToArray();
            var bridatoBanquLigIds = (bridatoBanqueInfos.Select(e => e.LiCode)).ToList();
            BridatoBanqueVentile[] bridatoBanqueVentiles = ContexteD_Compta.TableBridatoBanqueVentile.SelectEntitesParLiCode(bridatoBanquLigIds);

            var ligneReleves = new System.Collections.Generic.List<LigneReleveBRIDATOBanque>();
            foreach (var info in bridatoBanqueInfos)
            {
                var releve = new LigneReleveBRIDATOBanque();
                var ventilations = new System.Collections.Generic.List<LigneVentilationBridatoBanque>();

                JsonCategorie jsonCategorie = null;
                Poste poste = null;
                Categorie categorie = null;
                Compte compte = null;

                //releve
                releve = info.ToLigneReleveBRIDATOBanque();

                //ventilation 1
                if (!string.IsNullOrEmpty(info.Cpt))
                {
                    categorie = ChercherCategParCompte(tableCategorie, info.Cpt);
                    if (categorie != null)
                        jsonCategorie = categorie.ToJsonCategorie();
                    compte = tableComptes.FirstOrDefault(c => c.Id == info.Cpt);
                    if (compte != null)
                        poste = compte.ToPoste();
                }

                // && binds tighter than ||, so a split is kept when both category and account were
                // found, or when the note is non-blank. For example, an account that is found but
                // has no matching category and no note yields no first split.
                if (jsonCategorie != null && poste != null || !string.IsNullOrWhiteSpace(info.Note))
                {
                    ventilations.Add(new LigneVentilationBridatoBanque
                    {
                        Categ = jsonCategorie,
                        Poste = poste,
                        Note = info.Note,
                        Cre = info.Cre,
                        Deb = info.Deb
                    });
                }

                //ventilation 2 - n
                var ventiles = bridatoBanqueVentiles.Where(v => v.LiCode == info.LiCode).ToArray();
                if (ventiles.Length != 0)
                {
                    foreach (var ventile in ventiles)
                    {
                        // Reset for each extra split, so a category or account from the previous
                        // split cannot carry over when this one has no Cpt or no match.
                        jsonCategorie = null;
                        poste = null;
                        categorie = null;
                        compte = null;

                        if (!string.IsNullOrEmpty(ventile.Cpt))
                        {
                            categorie = ChercherCategParCompte(tableCategorie, ventile.Cpt);
                            if (categorie != null)
                                jsonCategorie = categorie.ToJsonCategorie();
                            compte = tableComptes.FirstOrDefault(c => c.Id == ventile.Cpt);
                            if (compte != null)
                                poste = compte.ToPoste();
                        }

                        if (jsonCategorie != null && poste != null || !string.IsNullOrWhiteSpace(ventile.Note))
                        {
                            ventilations.Add(ventile.ToLigneVentilationBridatoBanque(jsonCategorie, poste));
                        }
                    }
                }

                releve.LignesVentilation = ventilations.ToArray();
                ligneReleves.Add(releve);
            }

            return ligneReleves.ToArray();
        }

        public TacheBridatoBanque[] RecupTacheBridatoBanque()
        {
            BRIDATOLog.Log(BRIDATOEnumLogMetier.CI, $"RecupTacheBridatoBanque");

            // Only review tasks tied to a statement (BridatoCode above zero) and not yet finished
            // are offered for review.
            Tache[] taches = RecupTaches().Where(t => t.BridatoCode > 0 && !t.Termine).ToArray();
            var bridatoBanqueTaches = new System.Collections.Generic.List<TacheBridatoBanque>();

            foreach (var t in taches)
                bridatoBanqueTaches.Add(t.ToTacheBridatoBanque());

            return bridatoBanqueTaches.ToArray();
        }

        /// <summary>
        /// Returns null when no statement task is open, even if RIBs exist. Otherwise it loads
        /// categories and accounts once and builds one statement per open task.
        /// </summary>
        public DonneesBridatoBanque RecupDonneeBridatoBanque()
        {
            BRIDATOLog.Log(BRIDATOEnumLogMetier.CI, $"RecupDonneeBridatoBanque");

            var taches = RecupTacheBridatoBanque();
            var ribs = RecupRibReleveBridatoBanque();

            if (taches.Any())
            {
                var releves = new System.Collections.Generic.List<ReleveBridatoBanque>();

                var tableCategorie = RecupCategoriesDossierEnCours();
                var tableComptes = RecupComptes();

                foreach (var t in taches)
                {
                    var ls = RecupLigneReleveBRIDATOBanque(t.BridatoCode, tableCategorie, tableComptes);
                    var releve = new ReleveBridatoBanque(t.BridatoCode, ls);
                    releves.Add(releve);
                }
                return new DonneesBridatoBanque { Releves = releves.ToArray(), Taches = taches, Ribs = ribs };
            }
            return null;
        }

        public RibBridatoBanque[] RecupRibReleveBridatoBanque()
        {
            BRIDATOLog.Log(BRIDATOEnumLogMetier.CI, $"RecupRibReleveBridatoBanque");

            // Keeps only statements with a positive code, the same filter the task list applies.
            BridatoBanqueReleve[] bridatoBanqueReleves = RecupBridatoBanqueReleves().Where(t => t.BridatoCode > 0).ToArray();
            var ribs = new System.Collections.Generic.List<RibBridatoBanque>();

            foreach (var r in bridatoBanqueReleves)
                ribs.Add(r.ToRibBridatoBanque());

            return ribs.ToArray();
        }

        /// <summary>
        /// Returns false for a null line or an unknown row id, and throws when the splits do not
        /// balance. The row's Cpt/Note is cleared and every old extra split deleted before the new
        /// splits are stored, so a row never keeps leftovers from an earlier save.
        /// </summary>
        public bool EnregistrerLigneReleveBRIDATOBanque(LigneReleveBRIDATOBanque ligneReleve)
        {
            if (ligneReleve == null)
                return false;

            BRIDATOLog.Log(BRIDATOEnumLogMetier.CI, $"EnregistrerLigneReleveBRIDATOBanque --> BRIDATO_BQE_INFO_CODE = {ligneReleve.Id}");

            BridatoBanqueInfo bridatoBanqueInfo = RecupBridatoBanqueInfo(ligneReleve.Id);

            if (bridatoBanqueInfo == null)
                return false;

            var tableComptes = RecupComptes();

            // Both sides use debit minus credit, rounded to money precision. Example: a row with
            // Deb 120.00 and Cre 0 gives 120, and splits of 80 and 40 debit also give 120, so the
            // check passes. With no splits the total is 0, so only a zero-amount row passes.
            double montant = (bridatoBanqueInfo.Deb - bridatoBanqueInfo.Cre).ArrondiMonnetaire();

            double totalVentil = 0.0;
            foreach (var ventil in ligneReleve.LignesVentilation)
            {
                totalVentil += (ventil.Deb - ventil.Cre);
            }
            totalVentil = totalVentil.ArrondiMonnetaire();

            if (montant != totalVentil)
            {
                throw new BRIDATOException("Les montants de la ventilation ne correspondent pas !");
            }

            bridatoBanqueInfo.Cpt = string.Empty;
            bridatoBanqueInfo.Note = string.Empty;
            bridatoBanqueInfo.LiGed = UtilsBridatoBanque.BridatoBanqueDocumentToLiGed(new BridatoBanqueDocument(ligneReleve.IdDocument, ligneReleve.OrgDocument));
            // The delete runs whatever the new split count is, so going from three splits to one
            // leaves no stale extra rows.
            ContexteD_Compta.TableBridatoBanqueVentile.DeleteEnregistrements($"BRIDATO_LI_CODE = {bridatoBanqueInfo.LiCode}");

            var nb = ligneReleve.LignesVentilation.Length;
            // With zero splits the row stays blank. With one split its account and note are stored
            // on the row itself and no extra row is written. With two or more, every split, the
            // first included, becomes an extra row and the row's Cpt stays empty.
            switch (nb)
            {
                case 0:
                    break;
                case 1:
                    // A split without a Poste leaves Cpt empty, so the line counts as not done
                    // unless extra rows exist.
                    bridatoBanqueInfo.Cpt = ligneReleve.LignesVentilation[0].Poste?.Id ?? string.Empty;
                    bridatoBanqueInfo.Note = ligneReleve.LignesVentilation[0].Note;
                    break;
                default:
                    {

                        var ventiles = new System.Collections.Generic.List<BridatoBanqueVentile>();
                        foreach (var vl in ligneReleve.LignesVentilation)
                        {
                            ventiles.Add(vl.ToBridatoBanqueVentile(bridatoBanqueInfo));
                        }
                        ContexteD_Compta.TableBridatoBanqueVentile.SauvegardeEnregistrements(ventiles);
                    }
                    break;
            }

            SauverBridatoBanqueInfo(bridatoBanqueInfo);

            // The task is matched on the line's statement Code, not on the row id, and progress
            // counts every row of that statement again from storage.
            var tache = RecupTaches().FirstOrDefault(t => t.BridatoCode == ligneReleve.Code);
            if (tache != null)
            {
                int nbMisAJour = 0;
                var ls = RecupBridatoBanqueInfos().Where(a => a.Code == ligneReleve.Code).ToArray();
                var liCodes = ls.Select(e => e.LiCode).ToList();
                BridatoBanqueVentile[] bridatoBanqueVentiles = ContexteD_Compta.TableBridatoBanqueVentile.SelectEntitesParLiCode(liCodes);

                foreach (var li in ls)
                {
                    // A row counts as done when it has an account on itself or at least one extra
                    // split row.
                    if (!string.IsNullOrWhiteSpace(li.Cpt))
                    {
                        nbMisAJour += 1;
                    }
                    else
                    {
                        int nb1 = bridatoBanqueVentiles.Count(v => v.LiCode == li.LiCode);
                        if (nb1 > 0)
                        {
                            nbMisAJour += 1;
                        }
                    }
                }

                // nbMisAJour * 100 / ls.Length is integer division before the value becomes a
                // double. For example, 2 done of 3 gives 200 / 3 = 66, so Avancement is 66.
                double pourcent = nbMisAJour * 100 / ls.Length;
                tache.Avancement = Convert.ToInt32(Math.Floor(pourcent));
                SauverTache(tache);
            }
            return true;
        }

        public bool TransfererLigneReleveBRIDATOBanque(int bridatoCode)
        {
            BRIDATOLog.Log(BRIDATOEnumLogMetier.CI, $"TransfererLigneReleveBRIDATOBanque --> bridatoCode = {bridatoCode}");

            // Marks the task finished, so RecupTacheBridatoBanque no longer lists it, then queues
            // a "CIRB" sync record whose Requete carries the statement code. Returns false when no
            // task has that code.
            var tache = RecupTaches().FirstOrDefault(t => t.BridatoCode == bridatoCode);
            if (tache != null)
            {
                tache.Termine = true;
                SauverTache(tache);
                CreerSynchroEnregTransfertReleve(tache.BridatoCode, tache.Note);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Id starts at 0 and Base names D_COMPTA as the database the transfer concerns.
        /// </summary>
        private void CreerSynchroEnregTransfertReleve(int bridatoCode, string note)
        {
            var e = new SynchroEnreg
            {
                Id = 0,
                Base = "D_COMPTA",
                FoncCode = "CIRB",
                Requete = bridatoCode.ToString(),
                Commentaire = note
            };

            SauverSynchroEnreg(e);
        }

        /// <summary>
        /// Loaded from the client connection once and never refreshed, even when forcerConnection
        /// is set.
        /// </summary>
        private BRIDATOBddDiaClientCnx.BRIDATOCompteSystem CompteSystem
        {
            get
            {
                if (compteSystem == null)
                {
                    compteSystem = cnxDia.RecupCompteSystem();
                }

                return compteSystem;
            }
        }

        #endregion

        /// <summary>
        /// Reconnects when no connection is cached or forcerConnection is true, and logs the
        /// dossier code on every access. It throws, asking for the dossier to be published, when
        /// the dossier's database connection cannot be obtained.
        /// </summary>
        private BRIDATOBddMySQLCnx CnxD_Compta
        {
            get
            {
                if (_cnxD_Compta == null || forcerConnection)
                    _cnxD_Compta = (BRIDATOBddMySQLCnx)cnxDia.getConnexionComptabilite(DossierEnCours);
                BRIDATOLog.Log(BRIDATOEnumLogMetier.CI, "ICOMPTE Demande=" + DossierEnCours?.sCode + "  Connexion=" + _cnxD_Compta?.database + $"adresse en cours { cnxDia.adresseEnCours }");
                if (_cnxD_Compta == null)
                    throw new BRIDATOException("Connexion à la base de données impossible pour le dossier " + DossierEnCours?.sCode + ". Merci de publier le dossier sur iSuite depuis le logiciel Comptabilité Expert.");

                return _cnxD_Compta;
            }
        }

        /// <summary>
        /// With forcerConnection true, each access creates a new context over a fresh connection,
        /// so nothing cached in the previous context is reused.
        /// </summary>
        public ContexteD_ComptaICompte ContexteD_Compta
        {
            get
            {
                if (_contexteD_Compta == null || forcerConnection)
                {
                    _contexteD_Compta = new ContexteD_ComptaICompte(CnxD_Compta);
                }

                return _contexteD_Compta;
            }
        }

        /// <summary>
        /// Uses the first dossier parameter row, throws when the table has none, and keeps that row
        /// for later reads.
        /// </summary>
        public ParametreDossier EnregDossier
        {
            get
            {
                if (enregDossier == null)
                {
                    enregDossier = RecupParametreDossiers().FirstOrDefault();
                    if (enregDossier == null)
                        throw new BRIDATOException("Aucun enregistrement dans la table paramètre du dossier !");
                }

                return enregDossier;
            }
        }

        /// <summary>
        /// Same pattern as EnregDossier, but for the cabinet parameter table.
        /// </summary>
        public CabinetParametre EnregCabinet
        {
            get
            {
                if (enregCabinet == null)
                {
                    enregCabinet = RecupCabinetParametres().FirstOrDefault();

                    if (enregCabinet == null)
                        throw new BRIDATOException("Aucun enregistrement dans la table paramètre du cabinet !");
                }

                return enregCabinet;
            }
        }

        /// <summary>
        /// Read live from the client connection on every access, so a rebuilt D_COMPTA connection
        /// follows whichever dossier that connection currently holds.
        /// </summary>
        private BRIDATOEnrAdresse DossierEnCours
        {
            get
            {
                return cnxDia.adresseEnCours;
            }
        }

        /// <summary>
        /// Created once and then kept; unlike D_COMPTA, it ignores forcerConnection.
        /// </summary>
        private BRIDATOBddMySQLCnx CnxC_Compta
        {
            get
            {
                if (_cnxC_Compta == null)
                    _cnxC_Compta = (BRIDATOBddMySQLCnx)cnxDia.getConnexionIComptaCommun();

                if (_cnxC_Compta == null)
                    throw new BRIDATOException("La connexion à la base C_COMPTA n'est pas initialisé !");

                return _cnxC_Compta;
            }
        }

        public ContexteC_ComtpaICompte ContexteC_Compta
        {
            get
            {
                if (_contexteC_Compta == null)
                {
                    _contexteC_Compta = new ContexteC_ComtpaICompte(CnxC_Compta);
                }

                return _contexteC_Compta;
            }
        }

        /// <summary>
        /// Clears the caches of contexts already built but keeps the context objects and their
        /// connections; contexts not yet created are skipped.
        /// </summary>
        public void RazContextes()
        {
            if (_contexteD_Compta != null)
            {
                _contexteD_Compta.RazCache();
            }

            if (_contexteC_Compta != null)
            {
                _contexteC_Compta.RazCache();
            }
        }

        /// <summary>
        /// The log runs before the null check, hence the ?. on cnxDia. _cnxD_Compta is always null
        /// at this point, so the logged database part is empty.
        /// </summary>
        public ACDiCompteMetier(BRIDATOBddDiaClientCnx cnxDia)
        {
            BRIDATOLog.Log(BRIDATOEnumLogMetier.CI, "ACDiCompteMetier Connexion=" + _cnxD_Compta?.database + $"adresse en cours { cnxDia?.adresseEnCours }");
            if (cnxDia == null)
            {
                throw new BRIDATOException("La connexion à la base de Dia Client n'est pas initialisé !");
            }

            this.cnxDia = cnxDia;
            // Logging is enabled only when the session variable "LOG" is exactly "1"; a missing or
            // empty value leaves it off.
            var log = this.cnxDia.getVariableSession("LOG");
            this.log = !string.IsNullOrEmpty(log) && log == "1";
        }

        /// <summary>
        /// The finalizer only clears context caches through RazContextes.
        /// </summary>
        ~ACDiCompteMetier()
        {
            RazContextes();
        }
    }
}
