/*
 * Records the user's options for each accounting import format and runs that import through an
 * iCompte COM component. It also parses a fixed-width "IN" file into batches for preview, manages
 * which application functions a web user may use, and works out an end date for imports. Each
 * Importer method follows the same order: replace the saved option rows for its import code in
 * TableParamImport, open a MetierICompteCOM with the D_Compta connection and system account, and
 * return the string that the COM call produces. The rights methods share the rows that
 * TableWuserDroit last loaded, so the order of calls matters. A user with no rights rows is
 * treated as having every function of the application.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BRIDATO.ICompte.Gestion.Dossier.D_Compta;
using static BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.ListeImport;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Entites.Enums;
using BRIDATO.ICompte.Gestion.Entites.IDepot.Import;
using BRIDATO.DiaClient.Metier.iCompte.MetierCom;
using BRIDATO.Log;
using BRIDATO.SQL;
using BRIDATO.Util;
using ICSharpCode.SharpZipLib.Zip;
using ACDiCompteMetierCom;


namespace BRIDATO.DiaClient.Metier.iCompte
{
    public partial class ACDiCompteMetier : IACDiCompteMetier, IACDiCompteMetierBase, IACDIcompteMetierAPI
    {
        /// <summary>
        /// Imports a DIA file in client mode: ImporterDiaFact runs the same ImportDia call with
        /// false as its last argument instead of true, and saves its options under a separate
        /// import code.
        /// </summary>
        public string ImporterDiaClient(string NomFichier, string Libelle, bool EcritureTiers)
        {
            try
            {
                // Option names become the Cle column of the saved ParamImport rows; values go
                // through ToString, so EcritureTiers is stored as "True" or "False".
                Dictionary<string, object> ListeCleValeur = new Dictionary<string, object>();
                ListeCleValeur.Add("Libelle", Libelle);
                ListeCleValeur.Add("EcritureTiers", EcritureTiers);

                // Deleting every row for this import code before saving keeps one current set of
                // options per format. The rows are written before the COM import runs, so they
                // stay saved even if the import fails.
                ContexteD_Compta.TableParamImport.DeleteEnregistrements("LIM_CODE_IHM = " + (int)EnumListeImport.DiaClient);
                ContexteD_Compta.TableParamImport.SauvegardeEnregistrements(ParamToParamImport(EnumListeImport.DiaClient, ListeCleValeur));

                // The COM wrapper is disposed when the using block ends, after the delegate's
                // string result has been taken.
                using (MetierICompteCOM metier = new MetierICompteCOM(CnxD_Compta.host, CnxD_Compta.port, CnxD_Compta.database, this.CompteSystem.user, this.CompteSystem.password, this.DossierEnCours, true, log))
                {
                    return metier.ExecuterFonctioniCompteCOM(delegate (coACDiCompteMetierCom ic)
                    {
                        // The returned string comes straight from the COM component and is passed
                        // back to the caller unchanged.
                        return ic.ImportDia(NomFichier, Libelle, EcritureTiers, true);
                    });
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public string ImporterDiaFact(string NomFichier, string Libelle, bool EcritureTiers)
        {
            try
            {
                Dictionary<string, object> ListeCleValeur = new Dictionary<string, object>();
                ListeCleValeur.Add("Libelle", Libelle);
                ListeCleValeur.Add("EcritureTiers", EcritureTiers);

                ContexteD_Compta.TableParamImport.DeleteEnregistrements("LIM_CODE_IHM = " + (int)EnumListeImport.DiaFact);
                ContexteD_Compta.TableParamImport.SauvegardeEnregistrements(ParamToParamImport(EnumListeImport.DiaFact, ListeCleValeur));

                using (MetierICompteCOM metier = new MetierICompteCOM(CnxD_Compta.host, CnxD_Compta.port, CnxD_Compta.database, this.CompteSystem.user, this.CompteSystem.password, this.DossierEnCours, true, log))
                {
                    return metier.ExecuterFonctioniCompteCOM(delegate (coACDiCompteMetierCom ic)
                    {
                        // false here is the only difference from ImporterDiaClient's COM call.
                        return ic.ImportDia(NomFichier, Libelle, EcritureTiers, false);
                    });
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Saves a single FormatIN option with an empty value under the FormatComptabilitéExpert
        /// code, then runs the COM IN import on the file.
        /// </summary>
        public string ImporterIN(string NomFichier)
        {
            Dictionary<string, object> ListeCleValeur = new Dictionary<string, object>();
            ListeCleValeur.Add("FormatIN", "");

            ContexteD_Compta.TableParamImport.DeleteEnregistrements("LIM_CODE_IHM = " + (int)EnumListeImport.FormatComptabilitéExpert);
            ContexteD_Compta.TableParamImport.SauvegardeEnregistrements(ParamToParamImport(EnumListeImport.FormatComptabilitéExpert, ListeCleValeur));

            using (MetierICompteCOM metier = new MetierICompteCOM(CnxD_Compta.host, CnxD_Compta.port, CnxD_Compta.database, this.CompteSystem.user, this.CompteSystem.password, this.DossierEnCours, true, log))
            {
                return metier.ExecuterFonctioniCompteCOM(delegate (coACDiCompteMetierCom ic)
                {
                    return ic.ImportIN(NomFichier);
                });
            }
        }

        /// <summary>
        /// Saves its option under the FormatEBP code, but the COM call it makes is ImportIN, the
        /// same call ImporterIN makes.
        /// </summary>
        public string ImporterEBP(string NomFichier)
        {
            Dictionary<string, object> ListeCleValeur = new Dictionary<string, object>();
            ListeCleValeur.Add("FormatIN", "");

            ContexteD_Compta.TableParamImport.DeleteEnregistrements("LIM_CODE_IHM = " + (int)EnumListeImport.FormatEBP);
            ContexteD_Compta.TableParamImport.SauvegardeEnregistrements(ParamToParamImport(EnumListeImport.FormatEBP, ListeCleValeur));

            using (MetierICompteCOM metier = new MetierICompteCOM(CnxD_Compta.host, CnxD_Compta.port, CnxD_Compta.database, this.CompteSystem.user, this.CompteSystem.password, this.DossierEnCours, true, log))
            {
                return metier.ExecuterFonctioniCompteCOM(delegate (coACDiCompteMetierCom ic)
                {
                    return ic.ImportIN(NomFichier);
                });
            }
        }

        /// <summary>
        /// Checks the account length and journal code first; only when they pass are the options
        /// saved and the COM API import run.
        /// </summary>
        public string ImporterAPI(string NomFichier, string CodeJnl, string LongCpt, bool SupZero, bool RuptPiece, bool RemontCompte)
        {
            try
            {
                IDepot.ControlParam ctrl = new IDepot.ControlParam(this);
                // VerifierParametreImportAPI fills ctrl.MessageErreur when it rejects the values,
                // and that text is what the caller gets back.
                if(ctrl.VerifierParametreImportAPI(LongCpt, CodeJnl))
                {
                    Dictionary<string, object> ListeCleValeur = new Dictionary<string, object>();
                    ListeCleValeur.Add("CodeJnl", CodeJnl);
                    ListeCleValeur.Add("LongCpt", LongCpt);
                    ListeCleValeur.Add("SuppZero", SupZero);
                    ListeCleValeur.Add("RupturePiece", RuptPiece);
                    ListeCleValeur.Add("RemonterCompte", RemontCompte);

                    ContexteD_Compta.TableParamImport.DeleteEnregistrements("LIM_CODE_IHM = " + (int)EnumListeImport.FormatAPI);
                    ContexteD_Compta.TableParamImport.SauvegardeEnregistrements(ParamToParamImport(EnumListeImport.FormatAPI, ListeCleValeur));

                    using (MetierICompteCOM metier = new MetierICompteCOM(CnxD_Compta.host, CnxD_Compta.port, CnxD_Compta.database, this.CompteSystem.user, this.CompteSystem.password, this.DossierEnCours, true, log))
                    {
                        return metier.ExecuterFonctioniCompteCOM(delegate (coACDiCompteMetierCom ic)
                        {
                            return ic.ImportAPI(NomFichier, CodeJnl, LongCpt, SupZero, RuptPiece, RemontCompte);
                        });
                    }
                }
                // Reached only when the check failed: nothing is saved and no COM call is made, so
                // callers get either an import result or this error text as a plain string.
                return ctrl.MessageErreur;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// The AjoutCF and CodeRegroupement flags are saved as options and passed unchanged to the
        /// COM Sage 100 import.
        /// </summary>
        public string ImporterSage100(String NomFichier, bool AjoutCF, bool CodeRegroupement)
        {
            try
            {
                Dictionary<string, object> ListeCleValeur = new Dictionary<string, object>();
                ListeCleValeur.Add("AjoutCF", AjoutCF);
                ListeCleValeur.Add("CodeRegroupement", CodeRegroupement);

                ContexteD_Compta.TableParamImport.DeleteEnregistrements("LIM_CODE_IHM = " + (int)EnumListeImport.FormatSage);
                ContexteD_Compta.TableParamImport.SauvegardeEnregistrements(ParamToParamImport(EnumListeImport.FormatSage, ListeCleValeur));

                using (MetierICompteCOM metier = new MetierICompteCOM(CnxD_Compta.host, CnxD_Compta.port, CnxD_Compta.database, this.CompteSystem.user, this.CompteSystem.password, this.DossierEnCours, true, log))
                {
                    return metier.ExecuterFonctioniCompteCOM(delegate (coACDiCompteMetierCom ic)
                    {
                        return ic.ImportSage100(NomFichier, AjoutCF, CodeRegroupement);
                    });
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// The generic interface import takes its column layout as strings; each is saved under its
        /// own key and passed in the same order to ImportInterfGen.
        /// </summary>
        public string ImporterInterfGen(string NomFichier, string Journal, string FormatDate, string Annee, string Mois, string Jour,
                                        string Piece, string Compte, string Libelle, string Debit, string Credit, string Intitule,
                                        string CodeDCPos, string AnneeEch, string MoisEch, string JourEch, string CodeDebit,
                                        string Tiers, string NbcaractIgn, string NbLigneIgn, bool TrierJnlDate, bool RuptPiece)
        {
            try
            {
                Dictionary<string, object> ListeCleValeur = new Dictionary<string, object>();
                ListeCleValeur.Add("Journal", Journal);
                ListeCleValeur.Add("FormatDate", FormatDate);
                ListeCleValeur.Add("Annee", Annee);
                ListeCleValeur.Add("Mois", Mois);
                ListeCleValeur.Add("Jour", Jour);
                ListeCleValeur.Add("Piece", Piece);
                ListeCleValeur.Add("Compte", Compte);
                ListeCleValeur.Add("Libelle", Libelle);
                ListeCleValeur.Add("Debit", Debit);
                ListeCleValeur.Add("Credit", Credit);
                ListeCleValeur.Add("Intitule", Intitule);
                ListeCleValeur.Add("CodeDCPos", CodeDCPos);
                ListeCleValeur.Add("AnneeEch", AnneeEch);
                ListeCleValeur.Add("MoisEch", MoisEch);
                ListeCleValeur.Add("JourEch", JourEch);
                ListeCleValeur.Add("CodeDebit", CodeDebit);
                ListeCleValeur.Add("Tiers", Tiers);
                ListeCleValeur.Add("NbcaractIgn", NbcaractIgn);
                ListeCleValeur.Add("NbLigneIgn", NbLigneIgn);
                ListeCleValeur.Add("TrierJnlDate", TrierJnlDate);
                ListeCleValeur.Add("RuptPiece", RuptPiece);
                
                // Twenty-one options are replaced as one set, so a later run never mixes old and
                // new layout values.
                ContexteD_Compta.TableParamImport.DeleteEnregistrements("LIM_CODE_IHM = " + (int)EnumListeImport.InterfaceGenerique);
                ContexteD_Compta.TableParamImport.SauvegardeEnregistrements(ParamToParamImport(EnumListeImport.InterfaceGenerique, ListeCleValeur));

                using (MetierICompteCOM metier = new MetierICompteCOM(CnxD_Compta.host, CnxD_Compta.port, CnxD_Compta.database, this.CompteSystem.user, this.CompteSystem.password, this.DossierEnCours, true, log))
                {
                    return metier.ExecuterFonctioniCompteCOM(delegate (coACDiCompteMetierCom ic)
                    {
                        return ic.ImportInterfGen(NomFichier, Journal, FormatDate, Annee, Mois, Jour,
                                                  Piece, Compte, Libelle, Debit, Credit, Intitule,
                                                  CodeDCPos, AnneeEch, MoisEch, JourEch, CodeDebit,
                                                  Tiers, NbcaractIgn, NbLigneIgn, TrierJnlDate, RuptPiece);
                    });
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads a fixed-width IN file line by line. Lines starting with '2' become entries and a
        /// line starting with '3' closes the current batch. Lines with any other first character
        /// are skipped.
        /// </summary>
        public VisuIN[] VisualiserIN(String CheminFichierIN)
        {
            using (StreamReader sr = new StreamReader(CheminFichierIN))
            {
                String line = "";
                String champ = "";
                int leLot = 0;
                int idVisu = 0;
                int DCPos = 0;
                double montant = 0;
                DateTime fin;

                List<VisuIN> listeVisu = new List<VisuIN>();
                // One VisuIN object collects the current batch; a new one replaces it after each
                // '3' line.
                VisuIN VisualisationIN = new VisuIN();
                List<EcritureIN> listeEcriture = new List<EcritureIN>();

                while (!sr.EndOfStream)
                {
                    // Id is set on every pass, so each batch keeps the idVisu value that was
                    // current when its '3' line was read: 0 for the first batch, 1 for the next,
                    // and so on.
                    VisualisationIN.Id = idVisu;

                    line = sr.ReadLine();
                    // A '2' line is read at fixed offsets up to index 71, so it needs at least 72
                    // characters or Substring throws.
                    if(line[0] == '2')
                    {
                        EcritureIN ecritureIN = new EcritureIN();

                        // Columns 3 to 8 hold the date as yyMMdd.
                        champ = line.Substring(3, 6);
                        // When the date does not parse, DateEcr keeps its default value and the
                        // entry is still added.
                        if(DateTime.TryParseExact(champ, "yyMMdd", null, System.Globalization.DateTimeStyles.None, out fin))
                        {
                            ecritureIN.DateEcr = fin;
                        }

                        champ = line.Substring(9, 5);
                        ecritureIN.Piece = champ;

                        champ = line.Substring(14, 32);
                        ecritureIN.Libelle = champ;

                        champ = line.Substring(46, 13);
                        ecritureIN.Compte = champ.Trim();

                        champ = line.Substring(59, 1);
                        // Column 59 is a one-digit debit/credit code; a non-digit makes int.Parse
                        // throw.
                        DCPos = int.Parse(champ);
                        champ = line.Substring(60, 12);
                        // Columns 60 to 71 are parsed as an int with no decimal scaling, so a
                        // value above Int32.MaxValue throws OverflowException.
                        montant = int.Parse(champ);
                        // Codes 0 and 1 put the amount in debit or credit; 2 and 3 put its
                        // negation there. For example, code 2 with an amount of 1500 gives Debit
                        // -1500 and Credit 0. Any other code stops the whole parse.
                        switch (DCPos)
                        {
                            case 0:
                                ecritureIN.Debit = montant;
                                ecritureIN.Credit = 0;
                                break;
                            case 1:
                                ecritureIN.Debit = 0;
                                ecritureIN.Credit = montant;
                                break;
                            case 2:
                                ecritureIN.Debit = -montant;
                                ecritureIN.Credit = 0;
                                break;
                            case 3:
                                ecritureIN.Debit = 0;
                                ecritureIN.Credit = -montant;
                                break;
                            default:
                                throw new BRIDATOException("Erreur Code Débit/Crédit");
                        }
                        // Backslashes and single quotes in the account code are doubled before it
                        // goes into the SQL condition, so a code such as O'1 is looked up as
                        // 'O''1'.
                        ContexteD_Compta.TableCompte.SelectEnrsParCondition(string.Format("CPT_CODE = '{0}'", ecritureIN.Compte.Replace("\\", "\\\\").Replace("'", "''")), "", "");
                        // Post and category are filled when at least one account row matches.
                        if (ContexteD_Compta.TableCompte.Entites.Length > 0)
                        {
                            ecritureIN.Poste = RecupPoste(ecritureIN.Compte);
                            ecritureIN.Categorie = RecupCategorieParCompte(ecritureIN.Compte);
                        }
                        // LeLot numbers the entries of a batch from 0; the counter goes back to 0
                        // at each '3' line.
                        ecritureIN.LeLot = leLot;
                        leLot++;
                        listeEcriture.Add(ecritureIN);
                    }
                    else if(line[0] == '3')
                    {
                        leLot = 0;
                        // Only batches closed by a '3' line are returned. Entries after the last
                        // '3' are dropped. Each VisuIN carries the entries read since the previous
                        // '3' line.
                        VisualisationIN.EcrIN = listeEcriture.ToArray();
                        listeEcriture.Clear();
                        listeVisu.Add(VisualisationIN);
                        VisualisationIN = new VisuIN();
                        idVisu++;
                    }
                }
                return listeVisu.ToArray();
            }
        }

        /// <summary>
        /// Turns the option dictionary into one ParamImport row per key for the given import code,
        /// each stamped with the current time. A null value makes ToString throw, so every option
        /// passed in must be non-null.
        /// </summary>
        private List<ParamImport> ParamToParamImport(EnumListeImport LimCode, Dictionary<string, object> ListeCleValeur)
        {
            List<ParamImport> listeParam = new List<ParamImport>();
            foreach (KeyValuePair<string, object> kvp in ListeCleValeur)
            {
                ParamImport param = new ParamImport();
                param.Cle = kvp.Key;
                param.Valeur = kvp.Value.ToString();
                param.LimCodeIhm = (int)LimCode;
                param.DateImport = DateTime.Now;
                listeParam.Add(param);
            }
            return listeParam;

        }
        #region méthodes publiques


        #region Mise à jour de Base
        /// <summary>
        /// Met à jour la base D_Compta de l'IDepot
        /// </summary>
        /// <returns></returns>
        public bool MajBaseD_Compta()
        {
            // Asks the COM component to update the D_Compta database. Unlike the import methods,
            // it passes false to the MetierICompteCOM constructor.
            BRIDATOLog.Log(BRIDATOEnumLogMetier.MajBase, "MajBaseD_Compta");
            using (MetierICompteCOM metier = new MetierICompteCOM(CnxD_Compta.host, CnxD_Compta.port, CnxD_Compta.database, this.CompteSystem.user,
                                                                  this.CompteSystem.password, this.DossierEnCours, false, log))
            {
                try
                {
                    string serveur = CnxD_Compta.host;
                    // The port is appended only when it is set and differs from 3306. For example,
                    // host srv with port 3307 gives "srv:3307", while port 3306 or 0 gives "srv".
                    if (CnxD_Compta.port > 0 && CnxD_Compta.port != 3306)
                    {
                        serveur = serveur + ":" + CnxD_Compta.port;
                    }

                    // The delegate's true result is discarded; the method returns true whenever
                    // the COM call did not throw.
                    metier.ExecuterFonctioniCompteCOM(delegate (coACDiCompteMetierCom ic)
                        {
                            ic.MajBaseD_Compta(serveur, CnxD_Compta.database, this.CompteSystem.user,
                                                            this.CompteSystem.password);
                            return true;
                        });
                    return true;
                }
                catch (Exception ex)
                {
                    // Any failure is rethrown as a BRIDATOException carrying only the original
                    // message.
                    throw new BRIDATOException(ex.Message);
                }
            }

        }

        #endregion
       
        #region Fonction
        /// <summary>
        /// Maps an application to the type number stored in WUSERDRT_I_TYPE. IComptes and ICompta
        /// give 1, ComptabiliteEntrepriseWeb gives 2 and IFacture gives 3; any other application
        /// also falls back to 1, so it shares rights rows with IComptes.
        /// </summary>
        private int TypeFonction(ListeApplication.Nom App)
        {
            switch (App)
            {
                case ListeApplication.Nom.IComptes:
                case ListeApplication.Nom.ICompta:
                    return 1;//DiaClient Icomptes
                case ListeApplication.Nom.ComptabiliteEntrepriseWeb:
                    return 2;//Successions
                case ListeApplication.Nom.IFacture:
                    return 3;//Facturation
                default:
                    return 1;//DiaClient Icomptes
            }
        }

        /// <summary>
        /// Loads an application's functions by the first letter of FONC_CODE and returns the rows
        /// TableFonction now holds.
        /// </summary>
        public Fonction[] RecupererFonctionApplication(ListeApplication.Nom App)
        {
            try
            {
                // The {0} placeholder takes the LIKE clause chosen below: codes starting with O,
                // codes starting with F, or codes starting with neither letter.
                string sWhere = "FONC_CODE " +
                    "{0} ";
                if (App == ListeApplication.Nom.ComptabiliteEntrepriseWeb)
                {
                    sWhere = string.Format(sWhere, " like 'O%'");
                }
                else if (App == ListeApplication.Nom.IFacture)
                {
                    sWhere = string.Format(sWhere, " like 'F%'");                   
                }
                else
                {
                    sWhere = string.Format(sWhere, " not like 'O%' AND FONC_CODE not like 'F%'");
                }
                ContexteD_Compta.TableFonction.SelectEnregistrements(sWhere);
                
                return ContexteD_Compta.TableFonction.Entites;
            }
            catch (Exception ex)
            {
                throw new BRIDATOException("FonctionApplication : " + ex.Message);
            }

        }

        /// <summary>
        /// Récupère les fonctions de l'application à laquelle a droit l'utilisateur donné. 
        /// Les fonctions retournées sont l'intersection des fonctions de l'application et des fonctions attribuées à l'utilisateur. 
        /// </summary>
        /// <param name="App"></param>
        /// <returns></returns>
        public Fonction[] RecupererFonctionApplicationUtilisateur(ListeApplication.Nom App, long WuserId, Fonction[] fonctions = null)
        {
            try
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.Verbose, "FonctionApplicationUtilisateur()");

                // Loading this user's rights into TableWuserDroit is the state that ListeCodeFct
                // reads just after, and that EnregistrerFonctionApplicationUtilisateur reads again
                // after calling this method.
                ContexteD_Compta.TableWuserDroit.SelectWuserDroitParTypeId(TypeFonction(App), WuserId);

                // A caller that has already loaded the application's functions can pass them in to
                // skip the second query.
                if(fonctions == null)
                    fonctions = RecupererFonctionApplication(App);

                List<string> codesDroitsUtilisateur = ContexteD_Compta.TableWuserDroit.ListeCodeFct();
                // With no rights rows, the user gets every function of the application.
                if (codesDroitsUtilisateur != null && codesDroitsUtilisateur.Count > 0)
                {
                    var FonctionApplicationUtilisateur = fonctions.Where(f => codesDroitsUtilisateur.Contains(f.Id)).ToArray();

                    // If none of the user's codes match a function of this application, the full
                    // list is returned as well. For example, with functions A, B and C: rights B
                    // and X give [B], while rights X alone give A, B and C.
                    if (FonctionApplicationUtilisateur.Length > 0)
                    {
                        fonctions = FonctionApplicationUtilisateur;
                    }
                }
                return fonctions;
            }
            catch (Exception ex)
            {
                throw new BRIDATOException("FonctionApplicationUtilisateur : " + ex.Message);
            }
        }

        /// <summary>
        /// Enregistre les fonctions de l'application pour l'utilisateur donné. 
        /// Si l'utilisateur possède déjà les fonctions, on ne supprime pas les privilèges de l'utilisateur.
        /// </summary>
        /// <param name="App"></param>
        /// <param name="CodeFonction"></param>
        /// <param name="ajoutPourSuppression">Permet de savoir si on appel cette méthode pour enlever les droits (false) ou les mettre (true)</param>
        /// <returns></returns>
        public bool EnregistrerFonctionApplicationUtilisateur(ListeApplication.Nom App, long WuserId, List<string> CodeFonction, bool ajoutPourSuppression = false)
        {
            try
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.Verbose, "EnregistrerFonctionApplicationUtilisateur()");

                // Loads the full function list once so it can be used for the check below.
                Fonction[] fonctions = RecupererFonctionApplication(App);

                // When the user would end up with every function, the method does not add rows; it
                // deletes the user's existing ones, because having no rows already means having
                // all functions. ajoutPourSuppression set to true skips this check so that
                // SupprimerFonctionApplicationUtilisateur can write the full set first.
                if (!ajoutPourSuppression && VerifierUtilisateurPossedeTousLesDroits(App, WuserId, fonctions, CodeFonction.Count))
                {
                    // Relies on the rights that VerifierUtilisateurPossedeTousLesDroits just
                    // loaded for this user into TableWuserDroit.
                    List<string> listeCodeFonction = ContexteD_Compta.TableWuserDroit.ListeCodeFct();
                    if (listeCodeFonction.Count > 0)
                        SupprimerFonctionApplicationUtilisateur(App, WuserId, listeCodeFonction);

                    return true;
                }

                List<WuserDroit> listeWdrt = new List<WuserDroit>();

                // Each code becomes one rights row for this user, with the type number of the
                // application.
                foreach (string unCode in CodeFonction)
                {
                    WuserDroit wdrt = new WuserDroit()
                        {
                            Code = unCode,
                            WuserId = WuserId,
                            IType = TypeFonction(App)
                        };

                    listeWdrt.Add(wdrt);
                }

                var wdrtCree = this.ContexteD_Compta.TableWuserDroit.SauvegardeEnregistrements(listeWdrt);
                // A save that creates no rows is reported as an error; an empty CodeFonction list
                // also ends here and throws.
                if (wdrtCree.Length == 0)
                {
                    throw new BRIDATOException("Erreur lors de l'ajout des sécurités");
                }

                return true;
            }
            catch (Exception ex)
            {
                throw new BRIDATOException("EnregistrerFonctionApplicationUtilisateur : " + ex.Message);
            }

        }

        /// <summary>
        /// Supprime les fonctions d'une application pour un utilisateur donné. 
        /// </summary>
        /// <param name="App"></param>
        /// <param name="CodeFonction"></param>
        /// <returns></returns>
        public bool SupprimerFonctionApplicationUtilisateur(ListeApplication.Nom App, long WuserId, List<string> CodeFonction)
        {
            try
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.Verbose, "SupprimerFonctionApplicationUtilisateur()");

                // A null or empty list returns false without touching the database.
                if (CodeFonction == null)
                    return false;

                if (CodeFonction.Count > 0)
                {
                    // Loads the user's current rows for this application to see whether the user
                    // has any explicit rights yet.
                    ContexteD_Compta.TableWuserDroit.SelectWuserDroitParTypeId(TypeFonction(App), WuserId);

                    // A user with no rows implicitly has every function. So rows for all functions
                    // are written first, and the delete below then leaves the rest explicitly
                    // granted instead of leaving nothing.
                    if (ContexteD_Compta.TableWuserDroit.Entites.Length == 0)
                    {
                        var listeFonction = this.RecupererFonctionApplication(App).Select(f => f.Id).ToList();

                        // Passing true skips the all-rights check in
                        // EnregistrerFonctionApplicationUtilisateur, which would otherwise call
                        // back into this method.
                        if (listeFonction.Count > 0)
                            this.EnregistrerFonctionApplicationUtilisateur(App, WuserId, listeFonction, true);
                    }

                    var sb = new System.Text.StringBuilder();
                    foreach (string unCode in CodeFonction)
                    {
                        // Each code is put in double quotes with backslashes and quotes doubled.
                        // For example, codes O1 and O2 give "O1","O2" once the trailing comma is
                        // trimmed.
                        sb.Append(string.Format("\"{0}\",", (unCode ?? "").Replace("\\", "\\\\").Replace("\"", "\"\"")));
                    }
                    var sFonction = sb.ToString().TrimEnd(',');

                    // The delete is narrowed to this user and this application's type, both numbers.
                    string sWhere = string.Format("wuserdrt_code in ({0}) AND WUSERDRT_I_TYPE = {1} AND WUSER_ID = {2}", sFonction, TypeFonction(App), WuserId);

                    // If this delete removes every remaining row, the user has no rows again and
                    // RecupererFonctionApplicationUtilisateur goes back to returning every
                    // function.
                    if (!this.ContexteD_Compta.TableWuserDroit.DeleteEnregistrements(sWhere))
                    {
                        throw new BRIDATOException("Erreur lors de la suppression des sécurités");
                    }
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw new BRIDATOException("SupprimerFonctionApplicationUtilisateur : " + ex.Message);
            }
        }

        /// <summary>
        /// Récupère les fonctions de l'application iCompte à laquelle a droit l'utilisateur. 
        /// </summary>
        /// <returns></returns>
        public Fonction[] RecupererFonctionICompteUtilisateurEnCours()
        {
            try
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.Verbose, "FonctionICompteUtilisateurEnCours()");
                // A collaborator gets null, which AutoriserFonctionIComptes treats as access to
                // everything.
                if (cnxDia.estUnCollaborateur)
                {
                    return null;
                }
                else if (cnxDia.estUnClient)
                {
                    // A client with a current web user gets that user's filtered
                    // ComptabiliteEntrepriseWeb functions; without one, it gets all of them.
                    if (cnxDia.webuserEnCours != null)
                    {
                        return RecupererFonctionApplicationUtilisateur(ListeApplication.Nom.ComptabiliteEntrepriseWeb, cnxDia.webuserEnCours.idId);
                    }
                    else
                    {
                        return RecupererFonctionApplication(ListeApplication.Nom.ComptabiliteEntrepriseWeb);
                    }
                }
                else
                {
                    // The catch below wraps this again, so the caller's message carries both
                    // prefixes.
                    throw new BRIDATOException("FonctionApplicationUtilisateur : Mode d'utilisation non géré");
                }
            }
            catch (Exception ex)
            {
                throw new BRIDATOException("FonctionICompteUtilisateurEnCours : " + ex.Message);
            }
        }

        /// <summary>
        /// Returns true when the current mode applies no function list, otherwise true only if the
        /// code is among the functions returned for the current user.
        /// </summary>
        private bool AutoriserFonctionIComptes(string code)
        {
            bool est_autorise = true;
            var fonctions = this.RecupererFonctionICompteUtilisateurEnCours();

            if (fonctions != null)
            {
                est_autorise = fonctions.Any(f => f.Id == code);
            }

            return est_autorise;
        }

        /// <summary>
        /// Returns true when the user's current functions plus the new ones cover the whole
        /// application, or when that sum is zero.
        /// </summary>
        public bool VerifierUtilisateurPossedeTousLesDroits(ListeApplication.Nom app, long wuserId, Fonction[] tableFonction, int nombreNouveauxDroit)
        {
            try
            {
                // The user's count comes from the fallback rule, so a user with no rows counts
                // every function. In that case this is always true, and
                // EnregistrerFonctionApplicationUtilisateur saves nothing.
                int nbrCheck = this.RecupererFonctionApplicationUtilisateur(app, wuserId, tableFonction).Count() + nombreNouveauxDroit;

                // For example, with 5 functions, 2 already granted and 3 being added, 5 <= 5 gives
                // true. With only 1 being added, 3 gives false and the new rows are inserted.
                return tableFonction.Length <= nbrCheck || nbrCheck == 0;
            }
            catch (Exception exc)
            {

                throw new BRIDATOException("VerifierUtilisateurPossedeTousLesDroits : " + exc.Message);
            }
        }
        #endregion

        #region Date
        // Contient la date de fin à laquelle importer les écritures pour des nouvelles pièces.
        private DateTime GestionDateFin(ChoixDateFin Choix)
        {
            // An unmatched choice returns this default DateTime.MinValue.
            DateTime dtFin = new DateTime();

            // A publication mode above 0 overrides every choice and uses the folder's iCompte
            // value date.
            if (EnregDossier.ModePublicationIcompte > 0)
            {
                dtFin = this.EnregDossier.DateValeurIcompte;
            }
            else if (Choix == ChoixDateFin.DateDuJour)
            {
                dtFin = DateTime.Now;
            }
            else if (Choix == ChoixDateFin.DateFinExerciceN)
            {
                dtFin = this.EnregDossier.FinEx0;
            }
            else if (Choix == ChoixDateFin.DateFinExerciceNP1)
            {
                // The end of the following year is derived as the current year-end plus one year
                // with AddYears.
                dtFin = this.EnregDossier.FinEx0.AddYears(1);
            }
            else if (Choix == ChoixDateFin.DateFinExerciceNM1)
            {
                dtFin = this.EnregDossier.FinEx1;
            }
            return dtFin;
        }
        #endregion


        #endregion
    }
}
