using System;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.Util;
using BRIDATO.Log;
using BRIDATO.ICompte.Gestion.Entites;
using BRIDATO.ICompte.Gestion.Entites.Enums;

namespace BRIDATO.DiaClient.Metier.iCompte
{
    /// <summary>
    /// Classe métier de l'appel aux fonctions de iCompte
    /// </summary>
    public partial class ACDiCompteMetier : IACDiCompteMetier, IACDiCompteMetierBase, IACDIcompteMetierAPI
    {
        #region Methodes privees
        /// <summary>
        /// Picks the start date for the CSV exports: the second fiscal-year start when the file has
        /// one set, otherwise DebEx0. An unset DebEx1 is detected by comparing with
        /// default(DateTime), which is 01/01/0001. The Editer* methods do not use this and always
        /// start at DebEx0.
        /// </summary>
        private DateTime GestionDateDebut()
        {
            DateTime DateDebut;

            // Gestion date du début

            if (EnregDossier.DebEx1 != default(DateTime))
                DateDebut = EnregDossier.DebEx1;
            else
                DateDebut = EnregDossier.DebEx0;

            return DateDebut;
        }
        #endregion Methodes privees

        #region Balance agée
        /// <summary>
        /// Editer une balance agée
        /// </summary>
        /// <param name="RepertoireCDE"></param>
        /// <param name="Destination"></param>
        /// <param name="DateDebut"></param>
        /// <param name="DateFin"></param>
        /// <param name="GestionEcheance"></param>
        /// <param name="EcrLetNP1"></param>
        /// <param name="SoldeProgressif"></param>
        /// <param name="TousReglement"></param>
        /// <param name="Ventilation"></param>
        /// <param name="TypeVentilation"></param>
        /// <param name="ChoixEdition"></param>
        /// <param name="TypeEdition"></param>
        /// <param name="GestionSoldeMini"></param>
        /// <param name="SoldeMini"></param>
        /// <param name="Delai1"></param>
        /// <param name="Delai2"></param>
        /// <param name="Delai3"></param>
        /// <param name="Delai4"></param>
        /// <param name="CptClientDeb"></param>
        /// <param name="CptClientFin"></param>
        /// <param name="CptFournisseurDeb"></param>
        /// <param name="CptFournisseurFin"></param>
        /// <param name="RegDeb"></param>
        /// <param name="RegFin"></param>
        /// <returns>Le chemin du fichier PDF de la balance agée</returns>
        private string EditerBalanceAgee(string RepertoireCDE,
                                           string Destination,
                                           DateTime DateDebut,
                                           DateTime DateFin,
                                           bool GestionEcheance,
                                           bool EcrLetNP1,
                                           bool SoldeProgressif,
                                           bool TousReglement,
                                           bool Ventilation,
                                           EditionBalanceAgee.TypeVentilation TypeVentilation,
                                           EditionBalanceAgee.ChoixEdition ChoixEdition,
                                           EditionBalanceAgee.TypeEdition TypeEdition,
                                           bool GestionSoldeMini,
                                           double SoldeMini,
                                           int Delai1,
                                           int Delai2,
                                           int Delai3,
                                           int Delai4,
                                           string CptClientDeb,
                                           string CptClientFin,
                                           string CptFournisseurDeb,
                                           string CptFournisseurFin,
                                           string RegDeb,
                                           string RegFin)
        {
            try
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.APP_BRIDATO_IPAIELIB, "EditerBalanceAgee()");

                // The connection is opened and disposed for each call, so no COM session is kept
                // between editions. The flag passed as true here is false in EditerBalance, so
                // keep it unchanged when copying this block.
                using (MetierCom.MetierICompteCOM com = new MetierCom.MetierICompteCOM(CnxD_Compta.host, CnxD_Compta.port, CnxD_Compta.database, CompteSystem.user, CompteSystem.password, DossierEnCours, true, log))
                {
                    // The return sits inside the using, so the COM object is disposed only after
                    // the engine has produced the path string.
                    return com.ExecuterFonctioniCompteCOM<string>(coic =>
                        coic.EditerBalanceAgee(RepertoireCDE, Destination, DateDebut, DateFin, GestionEcheance, EcrLetNP1, SoldeProgressif, TousReglement, Ventilation, (int) TypeVentilation, (int) ChoixEdition, (int) TypeEdition, GestionSoldeMini, (decimal) SoldeMini, Delai1, Delai2, Delai3, Delai4, CptClientDeb, CptClientFin, CptFournisseurDeb, CptFournisseurFin, RegDeb, RegFin));
                }

            }
            catch (Exception ex)
            {
                // Only the message is carried into the new exception, not the inner exception or
                // its stack. A public wrapper that also catches adds its own prefix around this
                // text.
                throw new BRIDATOException(ex.Message);
            }
        }

        /// <summary>
        /// Editer une balance agée détaillée
        /// </summary>
        /// <param name="RepertoireCDE"></param>
        /// <param name="Destination"></param>
        /// <param name="delai1"></param>
        /// <param name="delai2"></param>
        /// <param name="delai3"></param>
        /// <param name="delai4"></param>
        /// <returns>Le chemin du fichier PDF de la balance agée</returns>
        public string EditerBalanceAgeeClientDetaillee(string RepertoireCDE, string Destination,
                                                              int delai1, int delai2, int delai3, int delai4)
        {
            try
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.APP_BRIDATO_IPAIELIB, "EditerBalanceAgeeClientDetaillee()");

                // Starts at DebEx0 and ends at the date given by ChoixDateFin.DateDuJour. All the
                // options are off, the minimum balance is 0, and only the client range "C" to
                // "CZZZZZZZZZZZZ" is filled, so it takes every client code starting with C whose
                // later characters sort at or below Z. The supplier and payment bounds are passed
                // as empty strings.
                return EditerBalanceAgee(RepertoireCDE, Destination, EnregDossier.DebEx0,   GestionDateFin(ChoixDateFin.DateDuJour)  , false , false , false , false , false ,
                                                EditionBalanceAgee.TypeVentilation.Progressive , EditionBalanceAgee.ChoixEdition.Compte , EditionBalanceAgee.TypeEdition.Detaillee,
                                                 false, 0, delai1, delai2, delai3, delai4, "C", "CZZZZZZZZZZZZ", "", "", "", "");
            }
            catch (Exception ex)
            {
                throw new BRIDATOException(String.Format("Edition balance âgée Détaillée : {0}", ex.Message));
            }
        }

        /// <summary>
        /// Editer une balance agée fournisseur détaillée
        /// </summary>
        /// <param name="RepertoireCDE"></param>
        /// <param name="Destination"></param>
        /// <param name="delai1"></param>
        /// <param name="delai2"></param>
        /// <param name="delai3"></param>
        /// <param name="delai4"></param>
        /// <returns>Le chemin du fichier PDF de la balance agée</returns>
        public string EditerBalanceAgeeFournisseurDetaillee(string RepertoireCDE, string Destination,
                                                                  int delai1, int delai2, int delai3, int delai4)
        {
            try
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.APP_BRIDATO_IPAIELIB, "EditerBalanceAgeeFournisseurDetaillee()");
                // Same as the client detailed edition, except that the client bounds are empty and
                // the supplier range runs from "F" to "FZZZZZZZZZZZZ".
                return EditerBalanceAgee(RepertoireCDE, Destination, EnregDossier.DebEx0, GestionDateFin(ChoixDateFin.DateDuJour), false, false, false, false, false,
                                              EditionBalanceAgee.TypeVentilation.Progressive, EditionBalanceAgee.ChoixEdition.Compte, EditionBalanceAgee.TypeEdition.Detaillee,
                                               false, 0, delai1, delai2, delai3, delai4, "", "", "F", "FZZZZZZZZZZZZ", "", "");
            }
            catch (Exception ex)
            {
                throw new BRIDATOException(String.Format("Edition balance âgée détaillée : {0}", ex.Message));
            }
        }

        /// <summary>
        /// Editer une balance agée client centralisée
        /// </summary>
        /// <param name="RepertoireCDE"></param>
        /// <param name="Destination"></param>
        /// <param name="delai1"></param>
        /// <param name="delai2"></param>
        /// <param name="delai3"></param>
        /// <param name="delai4"></param>
        /// <returns>Le chemin du fichier PDF de la balance agée</returns>
        public string EditerBalanceAgeeClientCentralisee(string RepertoireCDE, string Destination,
                                                               int delai1, int delai2, int delai3, int delai4)
        {
            try
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.APP_BRIDATO_IPAIELIB, "EditerBalancaAgeeClientCentralisee()");
                // Same arguments as the client detailed edition, except that TypeEdition is
                // Centralisee.
                return EditerBalanceAgee(RepertoireCDE, Destination, EnregDossier.DebEx0, GestionDateFin(ChoixDateFin.DateDuJour), false, false, false, false, false,
                                               EditionBalanceAgee.TypeVentilation.Progressive, EditionBalanceAgee.ChoixEdition.Compte, EditionBalanceAgee.TypeEdition.Centralisee,
                                               false, 0, delai1, delai2, delai3, delai4, "C", "CZZZZZZZZZZZZ", "", "", "", "");
            }

            catch (Exception ex)
            {
                throw new BRIDATOException(String.Format("Edition balance âgée centralisée: {0}", ex.Message));
            }
        }

        /// <summary>
        /// Editer une balance agée fournisseur centralisée
        /// </summary>
        /// <param name="RepertoireCDE"></param>
        /// <param name="Destination"></param>
        /// <param name="delai1"></param>
        /// <param name="delai2"></param>
        /// <param name="delai3"></param>
        /// <param name="delai4"></param>
        /// <returns>Le chemin du fichier PDF de la balance agée</returns>
        public string EditerBalanceAgeeFournisseurCentralisee(string RepertoireCDE, string Destination,
                                                                    int delai1, int delai2, int delai3, int delai4)
        {
            try
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.APP_BRIDATO_IPAIELIB, "EditerBalanceAgeeFournisseurCentralisée()");
                // Supplier range "F" to "FZZZZZZZZZZZZ" with TypeEdition Centralisee. The client
                // bounds are left empty.
                return EditerBalanceAgee(RepertoireCDE, Destination, EnregDossier.DebEx0, GestionDateFin(ChoixDateFin.DateDuJour), false, false, false, false, false,
                                                EditionBalanceAgee.TypeVentilation.Progressive, EditionBalanceAgee.ChoixEdition.Compte, EditionBalanceAgee.TypeEdition.Centralisee,
                                                false, 0, delai1, delai2, delai3, delai4, "", "", "F", "FZZZZZZZZZZZZ", "", "");
            }
            catch (Exception ex)
            {
                throw new BRIDATOException(String.Format("Edition balance âgée centralisée : {0}", ex.Message));
            }
        }
        #endregion Balance agée

        #region Balance
        /// <summary>
        /// Editer une balance
        /// </summary>
        /// <param name="RepertoireCDE"></param>
        /// <param name="Destination"></param>
        /// <param name="DateDebut"></param>
        /// <param name="DateFin"></param>
        /// <param name="ChoixCompteSolde"></param>
        /// <param name="cptClientDeb"></param>
        /// <param name="cptClientFin"></param>
        /// <param name="cptFournisseurDeb"></param>
        /// <param name="cptFournisseurFin"></param>
        /// <param name="cptGenerauxDeb"></param>
        /// <param name="cptGenerauxFin"></param>
        /// <param name="ListeClient"></param>
        /// <param name="ListFournisseur"></param>
        /// <param name="ListeGeneraux"></param>
        /// <returns>Le chemin du CSV de la balance</returns>
        public string EditerBalance(string RepertoireCDE, string Destination,
                                        DateTime DateDebut, DateTime DateFin,
                                        EditionBalance.ChoixCompteSolde ChoixCompteSolde,
                                        string cptClientDeb, string cptClientFin, string cptFournisseurDeb, string cptFournisseurFin, string cptGenerauxDeb, string cptGenerauxFin,
                                        string ListeClient, string ListFournisseur, string ListeGeneraux)
        {
            try
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.APP_BRIDATO_IPAIELIB, "EditerBalance()");

                // The sixth-from-last constructor flag is false here, unlike the aged balance, CSV
                // export and schedule calls. The filtered edition copies this value.
                using (MetierCom.MetierICompteCOM com = new MetierCom.MetierICompteCOM(CnxD_Compta.host, CnxD_Compta.port, CnxD_Compta.database, CompteSystem.user, CompteSystem.password, DossierEnCours, false, log))
                {
                    // ChoixCompteSolde is passed to the engine as its underlying int value, so the
                    // enum members must keep the numbers the engine expects.
                    return com.ExecuterFonctioniCompteCOM<string>(coic =>
                        coic.EditerBalance(RepertoireCDE, Destination,
                                              DateDebut, DateFin,
                                              (int)ChoixCompteSolde,
                                               cptClientDeb, cptClientFin, cptFournisseurDeb, cptFournisseurFin, cptGenerauxDeb, cptGenerauxFin,
                                               ListeClient, ListFournisseur, ListeGeneraux));
                }

            }
            catch (Exception ex)
            {
                throw new BRIDATOException(ex.Message);
            }
        }

        /// <summary>
        /// Editer une balance
        /// </summary>
        /// <param name="RepertoireCDE"></param>
        /// <param name="Destination"></param>
        /// <param name="DateDebut"></param>
        /// <param name="DateFin"></param>
        /// <param name="ChoixCompteSolde"></param>
        /// <param name="cptClientDeb"></param>
        /// <param name="cptClientFin"></param>
        /// <param name="cptFournisseurDeb"></param>
        /// <param name="cptFournisseurFin"></param>
        /// <param name="cptGenerauxDeb"></param>
        /// <param name="cptGenerauxFin"></param>
        /// <returns>Le chemin du CSV de la balance</returns>
        public string EditerBalance(string RepertoireCDE, string Destination,
                                        DateTime DateDebut, DateTime DateFin,
                                        EditionBalance.ChoixCompteSolde ChoixCompteSolde,
                                        string cptClientDeb, string cptClientFin, string cptFournisseurDeb, string cptFournisseurFin, string cptGenerauxDeb, string cptGenerauxFin)
        {
            try
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.APP_BRIDATO_IPAIELIB, "EditerBalance()");
                // Passes empty strings for the three account lists, so only the ranges select
                // accounts.
                return EditerBalance(RepertoireCDE, Destination, DateDebut, DateFin, ChoixCompteSolde, cptClientDeb, cptClientFin, cptFournisseurDeb, cptFournisseurFin, cptGenerauxDeb, cptGenerauxFin, "", "", "");
            }
            catch (Exception ex)
            {
                throw new BRIDATOException(ex.Message);
            }
        }

        /// <summary>
        /// Editer une balance de tous les comptes
        /// </summary>
        /// <param name="RepertoireCDE"></param>
        /// <param name="Destination"></param>
        /// <returns>Le chemin du CSV de la balance</returns>
        public string EditerBalanceTousLesComptes(string RepertoireCDE, string Destination)
        {
            try
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.APP_BRIDATO_IPAIELIB, "EditerBalanceTousLesComptes");
                // Covers all three families: clients from C to CZZZZZZZZZZZZ, suppliers from F to
                // FZZZZZZZZZZZZ, and general accounts from "1" to "8999999999999". The period runs
                // from DebEx0 to the end date for ChoixDateFin.DateFinExerciceNP1.
                return EditerBalance(RepertoireCDE, Destination, EnregDossier.DebEx0, GestionDateFin(ChoixDateFin.DateFinExerciceNP1), EditionBalance.ChoixCompteSolde.Aucun, "C", "CZZZZZZZZZZZZ", "F", "FZZZZZZZZZZZZ", "1", "8999999999999");
            }
            catch (Exception ex)
            {
                throw new BRIDATOException(ex.Message);
            }
        }

        /// <summary>
        /// Balance des comptes clients
        /// </summary>
        /// <param name="RepertoireCDE"></param>
        /// <param name="destination"></param>
        /// <param name="DateDeb"></param>
        /// <param name="DateFin"></param>
        /// <returns>Le chemin du CSV de la balance</returns>
        public string EditerBalanceCompteClient(string RepertoireCDE, string Destination,
                                                      DateTime DateDebut, DateTime DateFin)
        {
            try
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.APP_BRIDATO_IPAIELIB, "EditerBalanceCompteClient()");
                // Only the client range is set. The supplier and general bounds are empty, and the
                // four-bound overload adds empty lists.
                return EditerBalance(RepertoireCDE, Destination, DateDebut, DateFin, EditionBalance.ChoixCompteSolde.Aucun, "C", "CZZZZZZZZZZZZ", "", "", "", "");
            }
            catch (Exception ex)
            {
                throw new BRIDATOException(ex.Message);
            }
        }

        /// <summary>
        /// Balance des comptes clients
        /// </summary>
        /// <param name="RepertoireCDE"></param>
        /// <param name="destination"></param>
        /// <param name="DateDeb"></param>
        /// <param name="DateFin"></param>
        /// <param name="CptClientDeb"></param>
        /// <param name="CptClientFin"></param>
        /// <returns>Le chemin du CSV de la balance</returns>
        public string EditerBalanceCompteClient(string RepertoireCDE, string Destination,
                                                      DateTime DateDebut, DateTime DateFin,
                                                      string CptClientDeb, string CptClientFin)
        {
            try
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.APP_BRIDATO_IPAIELIB, "EditerBalanceCompteClient()");
                // The caller's bounds are passed through unchanged. Null is not replaced with ""
                // here, unlike in NormaliserEditionFiltreParams.
                return EditerBalance(RepertoireCDE, Destination, DateDebut, DateFin, EditionBalance.ChoixCompteSolde.Aucun, CptClientDeb, CptClientFin, "", "", "", "");
            }
            catch (Exception ex)
            {
                throw new BRIDATOException(ex.Message);
            }
        }

        /// <summary>
        /// Editer une balance de comptes clients par une liste
        /// </summary>
        /// <param name="RepertoireCDE"></param>
        /// <param name="Destination"></param>
        /// <param name="DateDebut"></param>
        /// <param name="DateFin"></param>
        /// <param name="ListeClient">Une liste de compte comptabilité client séparée par des espaces => 411000 411020</param>
        /// <returns>Le chemin du CSV de la balance</returns>
        public string EditerBalanceCompteClient(string RepertoireCDE, string Destination,
                                                      DateTime DateDebut, DateTime DateFin,
                                                      string ListeClient)
        {
            try
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.APP_BRIDATO_IPAIELIB, "EditerBalanceCompteClient()");
                // All six range bounds are empty, so the space-separated ListeClient (for example
                // "411000 411020") is the only selection given to the engine.
                return EditerBalance(RepertoireCDE, Destination, DateDebut, DateFin, EditionBalance.ChoixCompteSolde.Aucun, "", "", "", "", "", "", ListeClient, "", "");
            }
            catch (Exception ex)
            {
                throw new BRIDATOException(ex.Message);
            }
        }

        /// <summary>
        /// Balance des comptes clients
        /// </summary>
        /// <param name="RepertoireCDE"></param>
        /// <param name="destination"></param>
        /// <returns>Le chemin du CSV de la balance</returns>
        public string EditerBalanceCompteClient(string RepertoireCDE, string Destination)
        {
            // Default period: from DebEx0 to the end date for DateFinExerciceNP1. This overload
            // has no try/catch of its own, so errors arrive already wrapped by the dated overload.
            return EditerBalanceCompteClient(RepertoireCDE, Destination, EnregDossier.DebEx0, GestionDateFin(ChoixDateFin.DateFinExerciceNP1));
        }

        /// <summary>
        /// Balance des comptes fournisseurs
        /// </summary>
        /// <param name="RepertoireCDE"></param>
        /// <param name="destination"></param>
        /// <param name="DateDeb"></param>
        /// <param name="DateFin"></param>
        /// <returns>Le chemin du CSV de la balance</returns>
        public string EditerBalanceCompteFournisseur(string RepertoireCDE, string Destination,
                                                            DateTime DateDebut, DateTime DateFin)
        {
            try
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.APP_BRIDATO_IPAIELIB, "EditerBalanceCompteFournisseur()");
                // Only the supplier range F to FZZZZZZZZZZZZ is set.
                return EditerBalance(RepertoireCDE, Destination, DateDebut, DateFin, EditionBalance.ChoixCompteSolde.Aucun, "", "", "F", "FZZZZZZZZZZZZ", "", "");
            }
            catch (Exception ex)
            {
                throw new BRIDATOException(ex.Message);
            }
        }

        /// <summary>
        /// Balance des comptes fournisseurs
        /// </summary>
        /// <param name="RepertoireCDE"></param>
        /// <param name="Destination"></param>
        /// <returns>Le chemin du CSV de la balance</returns>
        public string EditerBalanceCompteFournisseur(string RepertoireCDE, string Destination)
        {
            // Same default period as the client variant: from DebEx0 to DateFinExerciceNP1.
            return EditerBalanceCompteFournisseur(RepertoireCDE, Destination, EnregDossier.DebEx0, GestionDateFin(ChoixDateFin.DateFinExerciceNP1));
        }

        /// <summary>
        /// Balance des comptes fournisseurs
        /// </summary>
        /// <param name="RepertoireCDE"></param>
        /// <param name="Destination"></param>
        /// <param name="DateDebut"></param>
        /// <param name="DateFin"></param>
        /// <param name="CptFournisseurDeb"></param>
        /// <param name="CptFournisseurFin"></param>
       /// <returns>Le chemin du CSV de la balance</returns>
        public string EditerBalanceCompteFournisseur(string RepertoireCDE, string Destination,
                                                      DateTime DateDebut, DateTime DateFin,
                                                      string CptFournisseurDeb, string CptFournisseurFin)
        {
            try
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.APP_BRIDATO_IPAIELIB, "EditerBalanceCompteFournisseur()");
                // The caller's supplier bounds are passed as they are. The client and general
                // bounds are empty.
                return EditerBalance(RepertoireCDE, Destination, DateDebut, DateFin, EditionBalance.ChoixCompteSolde.Aucun, "", "", CptFournisseurDeb, CptFournisseurFin, "", "");
            }
            catch (Exception ex)
            {
                throw new BRIDATOException(ex.Message);
            }
        }

        /// <summary>
        /// Editer une balance de comptes fournisseur par une liste
        /// </summary>
        /// <param name="RepertoireCDE"></param>
        /// <param name="Destination"></param>
        /// <param name="DateDebut"></param>
        /// <param name="DateFin"></param>
        /// <param name="ListeFournisseur">Une liste de compte comptabilité fournisseur séparée par des espaces => 401000 401020</param>
        /// <returns>Le chemin du CSV de la balance</returns>
        public string EditerBalanceCompteFournisseur(string RepertoireCDE, string Destination,
                                                      DateTime DateDebut, DateTime DateFin,
                                                      string ListeFournisseur)
        {
            try
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.APP_BRIDATO_IPAIELIB, "EditerBalanceCompteFournisseur()");
                // ListeFournisseur goes in the second list slot. All ranges and the other two
                // lists are empty.
                return EditerBalance(RepertoireCDE, Destination, DateDebut, DateFin, EditionBalance.ChoixCompteSolde.Aucun, "", "", "", "", "", "", "", ListeFournisseur, "");
            }
            catch (Exception ex)
            {
                throw new BRIDATOException(ex.Message);
            }
        }

        /// <summary>
        /// Balance des comptes généraux
        /// </summary>
        /// <param name="RepertoireCDE"></param>
        /// <param name="destination"></param>
        /// <param name="DateDeb"></param>
        /// <param name="DateFin"></param>
        /// <returns>Le chemin du CSV de la balance</returns>
        public string EditerBalanceCompteGeneraux(string RepertoireCDE, string Destination,
                                                        DateTime DateDebut, DateTime DateFin)
        {
            try
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.APP_BRIDATO_IPAIELIB, "EditerBalanceCompteGeneraux()");
                // The general accounts run from "1" to "8999999999999". This compares as strings,
                // so a code beginning with 9 is outside the range.
                return EditerBalance(RepertoireCDE, Destination, DateDebut, DateFin, EditionBalance.ChoixCompteSolde.Aucun, "", "", "", "", "1", "8999999999999");
            }
            catch (Exception ex)
            {
                throw new BRIDATOException(ex.Message);
            }
        }

        /// <summary>
        /// Balance des comptes généraux
        /// </summary>
        /// <param name="RepertoireCDE"></param>
        /// <param name="destination"></param>
        /// <param name="DateDeb"></param>
        /// <param name="DateFin"></param>
        /// <param name="CptGenerauxDeb"></param>
        /// <param name="CptGenerauxFin"></param>
        /// <returns>Le chemin du CSV de la balance</returns>
        public string EditerBalanceCompteGeneraux(string RepertoireCDE, string Destination,
                                                      DateTime DateDebut, DateTime DateFin,
                                                      string CptGenerauxDeb, string CptGenerauxFin)
        {
            try
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.APP_BRIDATO_IPAIELIB, "EditerBalanceCompteGeneraux()");
                // The caller's general bounds are passed through. Client and supplier bounds are
                // empty.
                return EditerBalance(RepertoireCDE, Destination, DateDebut, DateFin, EditionBalance.ChoixCompteSolde.Aucun, "", "", "", "", CptGenerauxDeb, CptGenerauxFin);
            }
            catch (Exception ex)
            {
                throw new BRIDATOException(ex.Message);
            }
        }

        /// <summary>
        /// Editer une balance de comptes généraux par une liste
        /// </summary>
        /// <param name="RepertoireCDE"></param>
        /// <param name="Destination"></param>
        /// <param name="DateDebut"></param>
        /// <param name="DateFin"></param>
        /// <param name="ListeGeneraux">Une liste de compte comptabilité généraux séparée par des espaces => 606100 626000</param>
        /// <returns>Le chemin du CSV de la balance</returns>
        public string EditerBalanceCompteGeneraux(string RepertoireCDE, string Destination,
                                                      DateTime DateDebut, DateTime DateFin,
                                                      string ListeGeneraux)
        {
            try
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.APP_BRIDATO_IPAIELIB, "EditerBalanceCompteGeneraux()");
                // ListeGeneraux goes in the third list slot, for example "606100 626000".
                return EditerBalance(RepertoireCDE, Destination, DateDebut, DateFin, EditionBalance.ChoixCompteSolde.Aucun, "", "", "", "", "", "", "", "", ListeGeneraux);
            }
            catch (Exception ex)
            {
                throw new BRIDATOException(ex.Message);
            }
        }

        /// <summary>
        /// Balance des comptes généraux
        /// </summary>
        /// <param name="RepertoireCDE"></param>
        /// <param name="destination"></param>
        /// <returns>Le chemin du CSV de la balance</returns>
        public string EditerBalanceCompteGeneraux(string RepertoireCDE, string Destination)
        {
            // Uses DebEx0 as the start, whereas the CSV general export uses GestionDateDebut.
            return EditerBalanceCompteGeneraux(RepertoireCDE, Destination, EnregDossier.DebEx0, GestionDateFin(ChoixDateFin.DateFinExerciceNP1));
        }

        /// <summary>
        /// Exporter une balance au format CSV
        /// </summary>
        /// <param name="Destination"></param>
        /// <param name="DateDebut"></param>
        /// <param name="DateFin"></param>
        /// <param name="cptClientDeb"></param>
        /// <param name="cptClientFin"></param>
        /// <param name="cptFournisseurDeb"></param>
        /// <param name="cptFournisseurFin"></param>
        /// <param name="cptGenerauxDeb"></param>
        /// <param name="cptGenerauxFin"></param>
        /// <returns>le chemin du CSV de la balance</returns>
        public string ExporterBalanceCSV(string Destination,
                                              DateTime DateDebut, DateTime DateFin,
                                              string cptClientDeb, string cptClientFin, string cptFournisseurDeb, string cptFournisseurFin, string cptGenerauxDeb, string cptGenerauxFin)
        {
            try
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.APP_BRIDATO_IPAIELIB, "ExporterBalanceCSV()");

                // The CSV export has no RepertoireCDE and passes the flag as true.
                using (MetierCom.MetierICompteCOM com = new MetierCom.MetierICompteCOM(CnxD_Compta.host, CnxD_Compta.port, CnxD_Compta.database, CompteSystem.user, CompteSystem.password, DossierEnCours, true, log))
                {
                    return com.ExecuterFonctioniCompteCOM<string>(coic =>
                        coic.ExporterBalanceCSV(Destination,
                                                  DateDebut, DateFin,
                                                  cptClientDeb, cptClientFin, cptFournisseurDeb, cptFournisseurFin, cptGenerauxDeb, cptGenerauxFin));
                }
            }
            catch (Exception ex)
            {
                throw new BRIDATOException(ex.Message);
            }
        }

        /// <summary>
        /// Changes the caller's object in place and returns that same instance, so the caller sees
        /// the normalised values afterwards.
        /// </summary>
        private TableauDeBordDiaClient.EditionFiltreParams NormaliserEditionFiltreParams(
        TableauDeBordDiaClient.EditionFiltreParams p,
        bool besoinRepertoireCde)
        {
            // A null parameter object is rejected with a BRIDATOException. Without this check it
            // would fail later as a NullReferenceException.
            if (p == null)
                throw new BRIDATOException("EditionFiltreParams est null.");

            // Normalisation
            p.DateDebut = p.DateDebut.Date;
            // Both dates are truncated to midnight, so any time of day is dropped. For example,
            // 15/03 17:42 becomes 15/03 00:00.
            p.DateFin = p.DateFin.Date;

            // Type is made non-null and lowercased with the invariant culture, so comparisons do
            // not depend on the machine's culture.
            p.Type = (p.Type ?? "").ToLowerInvariant();
            // Nulls are turned into "" before the whitespace checks below, so a null value and a
            // blank value are rejected with the same message.
            p.RepertoireCDE = p.RepertoireCDE ?? "";
            p.Destination = p.Destination ?? "";

            // Destination is required by both the edition and the export.
            if (string.IsNullOrWhiteSpace(p.Destination))
                throw new BRIDATOException("Destination non renseignée (EditionFiltreParams.Destination).");

            // Only the edition needs RepertoireCDE. The CSV export calls this with false because
            // the engine export takes no repertoire.
            if (besoinRepertoireCde && string.IsNullOrWhiteSpace(p.RepertoireCDE))
                throw new BRIDATOException("RepertoireCDE non renseigné (EditionFiltreParams.RepertoireCDE).");

            // limites : si vides => ""
            p.CptClientDeb = p.CptClientDeb ?? "";
            // A null bound becomes "", so the engine never receives null for a range bound.
            p.CptClientFin = p.CptClientFin ?? "";
            p.CptFournisseurDeb = p.CptFournisseurDeb ?? "";
            p.CptFournisseurFin = p.CptFournisseurFin ?? "";
            p.CptGenerauxDeb = p.CptGenerauxDeb ?? "";
            p.CptGenerauxFin = p.CptGenerauxFin ?? "";

            return p;
        }

        /// <summary>
        /// Filtered balance: the parameters are normalised with RepertoireCDE required, and the
        /// three lists are passed empty.
        /// </summary>
        public string EditerBalanceFiltrees(TableauDeBordDiaClient.EditionFiltreParams p)
        {
            try
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.APP_BRIDATO_IPAIELIB, "EditerBalanceFiltrees(EditionFiltreParams)");
                // The check runs inside the try, so a validation error is rewrapped by the catch
                // below and keeps only its message.
                p = NormaliserEditionFiltreParams(p, true);

                // The account-balance choice is read into a local before the lambda and passed as
                // a raw int, without an enum conversion.
                int choixCptSolde = p.ChoixCompteSolde;

                // Uses the same false flag as EditerBalance.
                using (MetierCom.MetierICompteCOM com = new MetierCom.MetierICompteCOM(
                    CnxD_Compta.host, CnxD_Compta.port, CnxD_Compta.database,
                    CompteSystem.user, CompteSystem.password, DossierEnCours,
                    false, log))
                {
                    return com.ExecuterFonctioniCompteCOM<string>(coic =>
                        coic.EditerBalance(
                            p.RepertoireCDE, p.Destination,
                            p.DateDebut, p.DateFin, choixCptSolde,
                            p.CptClientDeb, p.CptClientFin, p.CptFournisseurDeb, p.CptFournisseurFin, p.CptGenerauxDeb, p.CptGenerauxFin,
                            "", "", ""));
                }
            }
            catch (Exception ex)
            {
                throw new BRIDATOException(ex.Message);
            }
        }

        /// <summary>
        /// Filtered CSV export: RepertoireCDE is not required here, and the flag is true, as in
        /// ExporterBalanceCSV.
        /// </summary>
        public string ExporterBalanceCSVFiltrees(TableauDeBordDiaClient.EditionFiltreParams p)
        {
            try
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.APP_BRIDATO_IPAIELIB, "ExporterBalanceCSVFiltrees(EditionFiltreParams)");
                p = NormaliserEditionFiltreParams(p, false);

                using (MetierCom.MetierICompteCOM com = new MetierCom.MetierICompteCOM(
                    CnxD_Compta.host, CnxD_Compta.port, CnxD_Compta.database,
                    CompteSystem.user, CompteSystem.password, DossierEnCours,
                    true, log))
                {
                    return com.ExecuterFonctioniCompteCOM<string>(coic =>
                        coic.ExporterBalanceCSV(
                            p.Destination,
                            p.DateDebut, p.DateFin,
                            p.CptClientDeb, p.CptClientFin, p.CptFournisseurDeb, p.CptFournisseurFin, p.CptGenerauxDeb, p.CptGenerauxFin));
                }
            }
            catch (Exception ex)
            {
                throw new BRIDATOException(ex.Message);
            }
        }


        /// <summary>
        /// Exporter une balance au format CSV de tous les comptes
        /// </summary>
        /// <param name="Destination"></param>
        /// <returns>le chemin du CSV de la balance</returns>
        public string ExporterBalanceCSVTousLesComptes(string Destination)
        {
            try
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.APP_BRIDATO_IPAIELIB, "ExporterBalanceCSVTousLesComptes()");
                // Uses the same three ranges as EditerBalanceTousLesComptes, but the start date
                // comes from GestionDateDebut, so it is DebEx1 when that date is set.
                return ExporterBalanceCSV(Destination, GestionDateDebut(), GestionDateFin(ChoixDateFin.DateFinExerciceNP1), "C", "CZZZZZZZZZZZZ", "F", "FZZZZZZZZZZZZ", "1", "8999999999999");
            }
            catch (Exception ex)
            {
                throw new BRIDATOException(ex.Message);
            }
        }

        /// <summary>
        /// Exporter une balance au format CSV des comptes clients
        /// </summary>
        /// <param name="Destination"></param>
        /// <param name="DateDebut"></param>
        /// <param name="DateFin"></param>
        /// <returns>le chemin du CSV de la balance</returns>
        public string ExporterBalanceCSVCompteClient(string Destination,
                                                        DateTime DateDebut, DateTime DateFin)
        {
            try
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.APP_BRIDATO_IPAIELIB, "ExporterBalanceCSVCompteClient()");
                // Only the client range is set. The caller's dates are used without any
                // normalisation.
                return ExporterBalanceCSV(Destination, DateDebut, DateFin, "C", "CZZZZZZZZZZZZ", "", "", "", "");
            }
            catch (Exception ex)
            {
                throw new BRIDATOException(ex.Message);
            }
        }
        /// <summary>
        /// Exporter une balance au format CSV des comptes clients
        /// </summary>
        /// <param name="Destination"></param>
        /// <returns>le chemin du CSV de la balance</returns>
        public string ExporterBalanceCSVCompteClient(string Destination)
        {
            // Default period: from GestionDateDebut to the end date for DateFinExerciceNP1.
            return ExporterBalanceCSVCompteClient(Destination, GestionDateDebut(), GestionDateFin(ChoixDateFin.DateFinExerciceNP1));
        }

        /// <summary>
        /// Exporter une balance au format CSV des comptes fournisseurs
        /// </summary>
        /// <param name="Destination"></param>
        /// <param name="DateDebut"></param>
        /// <param name="DateFin"></param>
        /// <returns>le chemin du CSV de la balance</returns>
        public string ExporterBalanceCSVCompteFournisseur(string Destination,
                                                                DateTime DateDebut, DateTime DateFin)
        {
            try
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.APP_BRIDATO_IPAIELIB, "ExporterBalanceCSVCompteFournisseur()");
                // Only the supplier range is set.
                return ExporterBalanceCSV(Destination, DateDebut, DateFin, "", "", "F", "FZZZZZZZZZZZZ", "", "");
            }
            catch (Exception ex)
            {
                throw new BRIDATOException(ex.Message);
            }
        }
        /// <summary>
        /// Exporter une balance au format CSV des comptes fournisseurs
        /// </summary>
        /// <param name="Destination"></param>
        /// <returns>le chemin du CSV de la balance</returns>
        public string ExporterBalanceCSVCompteFournisseur(string Destination)
        {
            // Default period: from GestionDateDebut to the end date for DateFinExerciceNP1.
            return ExporterBalanceCSVCompteFournisseur(Destination, GestionDateDebut(), GestionDateFin(ChoixDateFin.DateFinExerciceNP1));
        }

        /// <summary>
        /// Exporter une balance au format CSV des comptes généraux
        /// </summary>
        /// <param name="Destination"></param>
        /// <param name="DateDebut"></param>
        /// <param name="DateFin"></param>
        /// <returns>le chemin du CSV de la balance</returns>
        public string ExporterBalanceCSVCompteGeneraux(string Destination,
                                                       DateTime DateDebut, DateTime DateFin)
        {
            try
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.APP_BRIDATO_IPAIELIB, "ExporterBalanceCSVCompteGeneraux()");
                // Only the general range "1" to "8999999999999" is set.
                return ExporterBalanceCSV(Destination, DateDebut, DateFin, "", "", "", "", "1", "8999999999999");
            }
            catch (Exception ex)
            {
                throw new BRIDATOException(ex.Message);
            }
        }
        /// <summary>
        /// Exporter une balance au format CSV des comptes généraux
        /// </summary>
        /// <param name="Destination"></param>
        /// <returns>le chemin du CSV de la balance</returns>
        public string ExporterBalanceCSVCompteGeneraux(string Destination)
        {
            // Default period: from GestionDateDebut to the end date for DateFinExerciceNP1.
            return ExporterBalanceCSVCompteGeneraux(Destination, GestionDateDebut(), GestionDateFin(ChoixDateFin.DateFinExerciceNP1));
        }

        #endregion Balance
        #region Echeancier

        /// <summary>
        /// Editer une échéancier centralisé
        /// </summary>
        /// <param name="RepertoireCDE"></param>
        /// <param name="Destination"></param>
        /// <param name="DateDebut"></param>
        /// <param name="DateFin"></param>
        /// <param name="TypeEchEdition"></param>
        /// <param name="ChoixTiers"></param>
        /// <param name="TriTiers"></param>
        /// <param name="GestionRgrpt"></param>
        /// <param name="DateDebutRgrpt"></param>
        /// <param name="DateFinRgrpt"></param>
        /// <param name="DebCol1"></param>
        /// <param name="FinCol1"></param>
        /// <param name="FinCol2"></param>
        /// <param name="FinCol3"></param>
        /// <param name="FinCol4"></param>
        /// <param name="CptClientDeb"></param>
        /// <param name="CptClientFin"></param>
        /// <param name="CptFournisseurDeb"></param>
        /// <param name="CptFournisseurFin"></param>
        /// <returns>Le fichier PDF de l'échéancier centralisé</returns>
        public string EditerEcheancier(string RepertoireCDE, string Destination,
                                             DateTime DateDebut, DateTime DateFin,
                                             EditionEcheancier.TypeEchEdition TypeEchEdition,
                                             EditionEcheancier.ChoixTiers ChoixTiers,
                                             bool TriTiers,
                                             bool GestionRgrpt, DateTime DateDebutRgrpt, DateTime DateFinRgrpt,
                                             EditionEcheancier.ColonneDebFin DebCol1, EditionEcheancier.ColonneDebFin FinCol1,
                                             EditionEcheancier.ColonneDebFin FinCol2, EditionEcheancier.ColonneDebFin FinCol3, EditionEcheancier.ColonneDebFin FinCol4,
                                             string CptClientDeb, string CptClientFin, string CptFournisseurDeb, string CptFournisseurFin)
        {
            try
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.APP_BRIDATO_IPAIELIB, "EditerEcheancier()");

                using (MetierCom.MetierICompteCOM com = new MetierCom.MetierICompteCOM(CnxD_Compta.host, CnxD_Compta.port, CnxD_Compta.database, CompteSystem.user, CompteSystem.password, DossierEnCours, true, log))
                {
                    // Every enum, including the five column bounds, is passed as its int value, so
                    // the enum numbering must match the engine.
                    return com.ExecuterFonctioniCompteCOM<string>(coic =>
                        coic.EditerEcheancier(RepertoireCDE, Destination,
                                                 DateDebut, DateFin,
                                                 (int)TypeEchEdition,
                                                 (int)ChoixTiers,
                                                 TriTiers,
                                                 GestionRgrpt,
                                                 DateDebutRgrpt, DateFinRgrpt,
                                                 (int)DebCol1, (int)FinCol1, (int)FinCol2, (int)FinCol3, (int)FinCol4,
                                                 CptClientDeb, CptClientFin, CptFournisseurDeb, CptFournisseurFin));
                }

            }
            catch (Exception ex)
            {
                // The schedule prefix is added here, and the wrappers below add another "Edition
                // échéancier" prefix in front of it.
                throw new BRIDATOException(String.Format("Edition échéancier: {0}", ex.Message));
            }
        }

        /// <summary>
        /// Editer un échéancier des clients sur 4 colonnes
        /// </summary>
        /// <param name="RepertoireCDE"></param>
        /// <param name="Destination"></param>
        /// <param name="DateDebut"></param>
        /// <param name="DateFin"></param>
        /// <returns>le chemin du PDF de l'échéancier</returns>
        public string EditerEcheancierClient(string RepertoireCDE, string Destination,
                                                    DateTime DateDebut, DateTime DateFin)

        {
            try
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.APP_BRIDATO_IPAIELIB, "EditerEcheancierClient()");

                // Grouping is off, so both grouping dates are passed as default(DateTime). The
                // columns run from debut to Fin_30, Fin_60, Fin_90 and fin_120. Only the client
                // range is filled.
                return EditerEcheancier(RepertoireCDE, Destination, DateDebut, DateFin, EditionEcheancier.TypeEchEdition.EnColonne, EditionEcheancier.ChoixTiers.Client, false,
                                false, default, default, EditionEcheancier.ColonneDebFin.DebCol1, EditionEcheancier.ColonneDebFin.FinCol1, EditionEcheancier.ColonneDebFin.FinCol2,
                                        EditionEcheancier.ColonneDebFin.FinCol3, EditionEcheancier.ColonneDebFin.FinCol4, "C", "CZZZZZZZZZZZZ", "", "");
            }
            catch (Exception ex)
            {
                throw new BRIDATOException(String.Format("Edition échéancier : {0}", ex.Message));
            }
        }

        /// <summary>
        /// Editer un échéancier des fournisseurs sur 4 colonnes
        /// </summary>
        /// <param name="RepertoireCDE"></param>
        /// <param name="Destination"></param>
        /// <param name="DateDebut"></param>
        /// <param name="DateFin"></param>
        /// <returns>le chemin du PDF de l'échéancier</returns>
        public string EditerEcheancierFournisseur(string RepertoireCDE, string Destination,
                                                    DateTime DateDebut, DateTime DateFin)
        {
            try
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.APP_BRIDATO_IPAIELIB, "EditerEcheancierFournisseur()");
                // Same column layout as the client schedule, with ChoixTiers set to suppliers and
                // only the supplier range F to FZZZZZZZZZZZZ filled.
                return EditerEcheancier(RepertoireCDE, Destination, DateDebut, DateFin, EditionEcheancier.TypeEchEdition.EnColonne, EditionEcheancier.ChoixTiers.Fournisseur, false,
                                false, default, default, EditionEcheancier.ColonneDebFin.DebCol1, EditionEcheancier.ColonneDebFin.FinCol1, EditionEcheancier.ColonneDebFin.FinCol2,
                                        EditionEcheancier.ColonneDebFin.FinCol3, EditionEcheancier.ColonneDebFin.FinCol4, "", "", "F", "FZZZZZZZZZZZZ");
            }
            catch (Exception ex)
            {
                throw new BRIDATOException(String.Format("Edition échéancier : {0}", ex.Message));
            }
        }
        #endregion Echeancier
    }
}
