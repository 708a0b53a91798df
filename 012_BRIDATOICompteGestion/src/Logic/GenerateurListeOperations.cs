/*
 * Builds ListeOperations results, the entries of one account code over a chosen period. Each
 * public method decides only three things: the Periode, the lettrage filter and the RAN report
 * mode. It then hands them to GenererListeOperations, which stamps an identifier, the account code
 * and its third party, and reads the entries. Periods are placed relative to the exercise start
 * dates DebEx0 and DebEx1 held in the folder parameters.
 */
using BRIDATO.ICompte.Gestion.Entites;
using BRIDATO.ICompte.Gestion.Entites.Comptes;
using BRIDATO.ICompte.Gestion.Entites.Enums;
using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Entites.Operations;

using System;
using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Logic {
    public static class GenerateurListeOperations {

        /// <summary>
        /// Identifiers written to ListeOperations.Id. The monthly listing uses 5, the listing from
        /// an exercise start to a month end uses 10, and every other listing here uses 11.
        /// </summary>
        const int ID_OPERATION_COMPTE = 5;
        const int ID_OPERATION_COMPTE_PERIODE = 10;
        const int ID_OPERATION_COMPTE_PERIODE_DEB_FIN = 11;


        public static ListeOperations EnCoursCompte(BRIDATOBddMySQLCnx cnx, ParametreDossier parametresDossier, string cptCode) {
            Periode periode = Factories.PeriodesFactory.ObtenirPeriodeNEtNP1(parametresDossier);

            // Open items: only unlettered and partly lettered entries, over N and N+1, with the
            // report included.
            return GenererListeOperations(cnx, ID_OPERATION_COMPTE_PERIODE_DEB_FIN, cptCode, parametresDossier, periode, 
                BRIDATOEnumLettrage.NonLettreEtLettragePartiel, BRIDATOEnumReport.AvecReport);
        }

        public static ListeOperations EnCoursComptePeriode(BRIDATOBddMySQLCnx cnx, ParametreDossier parametresDossier, string cptCode, DateTime dateDebut, DateTime dateFin) {
            //si dateDebut est sur N+1,report=0 sinon voir ci-dessous
            BRIDATOEnumReport report;
            // The caller's original start is kept and passed as dateDebutHisto, because dateDebut
            // may be overwritten below.
            DateTime dateAffichagePeriode = dateDebut;
            // Start on or after DebEx0: the range is used as given, with no report.
            if(dateDebut >= parametresDossier.DebEx0) {
                report = BRIDATOEnumReport.SansReport;
            } else if(dateFin>=parametresDossier.DebEx0) {
                // Range straddling DebEx0: the start is moved up to DebEx0 and the report is
                // requested.
                report = BRIDATOEnumReport.AvecReport;
                dateDebut = parametresDossier.DebEx0;
            } else {
                // Range wholly before DebEx0: the period collapses to the single day DebEx0 and
                // only the report is requested.
                report = BRIDATOEnumReport.ReportUniquement;
                dateDebut = parametresDossier.DebEx0;
                dateFin = parametresDossier.DebEx0;
            }
            
            Periode periode = new Periode(dateDebut, dateFin);
            return GenererListeOperations(cnx, ID_OPERATION_COMPTE_PERIODE_DEB_FIN, cptCode, parametresDossier, periode,
                BRIDATOEnumLettrage.NonLettreEtLettragePartiel, report, dateAffichagePeriode);
        }

        public static ListeOperations OperationsCompteN(BRIDATOBddMySQLCnx cnx, ParametreDossier parametresDossier, string cptCode) {
            // The period spans N and N+1, as in EnCoursCompte, but every entry is listed and no
            // report is added.
            Periode periode = Factories.PeriodesFactory.ObtenirPeriodeNEtNP1(parametresDossier);

            return GenererListeOperations(cnx, ID_OPERATION_COMPTE_PERIODE_DEB_FIN, cptCode, parametresDossier, periode,
                BRIDATOEnumLettrage.LettreEtNonLettre, BRIDATOEnumReport.SansReport);
        }

        public static ListeOperations OperationsCompteNM1(BRIDATOBddMySQLCnx cnx, ParametreDossier parametresDossier, string cptCode) {
            // Previous exercise only, with every entry listed and no report.
            Periode periode = Factories.PeriodesFactory.ObtenirPeriodeNM1(parametresDossier);

            return GenererListeOperations(cnx, ID_OPERATION_COMPTE_PERIODE_DEB_FIN, cptCode, parametresDossier, periode,
                BRIDATOEnumLettrage.LettreEtNonLettre, BRIDATOEnumReport.SansReport);
        }

        public static ListeOperations EcritureCompte(BRIDATOBddMySQLCnx cnx, ParametreDossier parametresDossier, string cptCode, int annee, int mois) {
            // One calendar month, every entry listed, with the report.
            Periode periode = Factories.PeriodesFactory.ObtenirPeriodeMensuelle(annee, mois);

            return GenererListeOperations(cnx, ID_OPERATION_COMPTE, cptCode, parametresDossier, periode,
                BRIDATOEnumLettrage.LettreEtNonLettre, BRIDATOEnumReport.AvecReport);
        }

        public static ListeOperations EcritureComptePeriodeDebFin(BRIDATOBddMySQLCnx cnx, ParametreDossier parametresDossier, string cptCode, DateTime dateDebut, DateTime dateFin, bool lettrage, bool report) {
            // The two booleans are turned into enum choices by GestionnaireLettrage and
            // GestionnaireRAN; the dates are used unchanged.
            BRIDATOEnumLettrage choixLettrage = GestionnaireLettrage.ObtenirLettrageDepuisBooleen(lettrage);
            BRIDATOEnumReport choixReport = GestionnaireRAN.ObtenirReportDepuisBooleen(report);

            Periode periode = new Periode(dateDebut, dateFin);

            return GenererListeOperations(cnx, ID_OPERATION_COMPTE_PERIODE_DEB_FIN, cptCode, parametresDossier, periode, choixLettrage, choixReport);
        }

        public static ListeOperations EcritureComptePeriode(BRIDATOBddMySQLCnx cnx, ParametreDossier parametresDossier, string cptCode, int annee, int mois, bool lettrage, bool report) {

            BRIDATOEnumLettrage choixLettrage = GestionnaireLettrage.ObtenirLettrageDepuisBooleen(lettrage);
            BRIDATOEnumReport choixReport = GestionnaireRAN.ObtenirReportDepuisBooleen(report);

            Periode periode;


            // The start is DebEx0 when the first day of the requested month falls on or after
            // DebEx0, otherwise DebEx1. The end is the month's last day from DaysInMonth: for
            // example, mois 2 of a leap year gives day 29. An out-of-range annee or mois makes the
            // DateTime constructor throw ArgumentOutOfRangeException.
            periode = new Periode(new DateTime(annee, mois, 1) >= parametresDossier.DebEx0 ?
                 parametresDossier.DebEx0 : parametresDossier.DebEx1, new DateTime(annee, mois, DateTime.DaysInMonth(annee, mois)));

            return GenererListeOperations(cnx, ID_OPERATION_COMPTE_PERIODE, cptCode, parametresDossier, periode, choixLettrage, choixReport);
        }




        private static ListeOperations GenererListeOperations(BRIDATOBddMySQLCnx cnx, int idOperation, string cptCode, ParametreDossier parametresDossier, Periode periode,
            BRIDATOEnumLettrage lettrage, BRIDATOEnumReport report, DateTime? dateDebutHisto = null) {
            // Tiers and Ecritures are both looked up by the account code on the same connection.
            // dateDebutHisto stays null for every caller except EnCoursComptePeriode.
            return new ListeOperations {
                Id = idOperation,
                Compte = cptCode,
                Tiers = AccessDonnees.Lecteurs.LecteurTiers.ObtenirTiersParCodeCompte(cnx,cptCode),
                Ecritures = AccessDonnees.Lecteurs.LecteurOperations.ObtenirOperationsCompte(cnx, parametresDossier, cptCode, periode, lettrage, report, dateDebutHisto)
            };
        }


    }
}
