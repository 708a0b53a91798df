/*
 * Produces per-account detail of client or supplier outstanding balances, as month-by-month and
 * day-by-day series for fiscal years N and N+1. Both public methods only choose an id and two
 * roots, then call GenererDetailsEncoursJournaliers. That method reads daily lines for N, N+1 and
 * the RAN lines. It merges RAN into N by account and date, groups everything per account, builds
 * the series, and finally fills the groupings. Grouping resolution runs last because it works on
 * the finished account table.
 */
using BRIDATO.ICompte.Gestion.Entites.Dossier.Extension;
using BRIDATO.SQL;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace BRIDATO.ICompte.Gestion.Logic {
    public static class GestionnaireEncoursJournaliers {

        private const int ID_DETAIL_ENCOURS_CLIENT = 8;
        private const int ID_DETAIL_ENCOURS_FOURNISSEUR = 9;

        /// <summary>
        /// These strings are identical to the client and supplier roots in GenerateurTuiles.
        /// </summary>
        private const string RACINE_COMPTE_DETAIL_ENCOURS_CLIENT = "C;411";
        private const string RACINE_COMPTE_DETAIL_ENCOURS_FOURNISSEUR = "-F;401";

        /// <summary>
        /// This single-letter root is used only to build the grouping table, not to select
        /// accounts.
        /// </summary>
        private const string RACINE_REGROUPEMENT_DETAIL_ENCOURS_CLIENT = "C";
        private const string RACINE_REGROUPEMENT_DETAIL_ENCOURS_FOURNISSEUR = "F";

        public static Entites.Comptes.Comptes GenererDetailEncoursClientsJournaliers(BRIDATOBddMySQLCnx cnx, Entites.Dossier.D_Compta.ParametreDossier parametresDossier, Entites.Commun.C_Compta.CabinetParametre parametresCabinet, string typeDossier) {
            return GenererDetailsEncoursJournaliers(cnx, parametresDossier, parametresCabinet, typeDossier, ID_DETAIL_ENCOURS_CLIENT, RACINE_COMPTE_DETAIL_ENCOURS_CLIENT, RACINE_REGROUPEMENT_DETAIL_ENCOURS_CLIENT);
        }

        public static Entites.Comptes.Comptes GenererDetailEncoursFournisseursJournaliers(BRIDATOBddMySQLCnx cnx, Entites.Dossier.D_Compta.ParametreDossier parametresDossier, Entites.Commun.C_Compta.CabinetParametre parametresCabinet, string typeDossier) {
            return GenererDetailsEncoursJournaliers(cnx, parametresDossier, parametresCabinet, typeDossier, ID_DETAIL_ENCOURS_FOURNISSEUR, RACINE_COMPTE_DETAIL_ENCOURS_FOURNISSEUR, RACINE_REGROUPEMENT_DETAIL_ENCOURS_FOURNISSEUR);
        }

        /// <summary>
        /// The order of steps matters. The result header is built first, the root is then
        /// normalised for the daily readers, and ResoudreRegroupements runs only after
        /// TableauComptes exists.
        /// </summary>
        private static Entites.Comptes.Comptes GenererDetailsEncoursJournaliers(BRIDATOBddMySQLCnx cnx, Entites.Dossier.D_Compta.ParametreDossier parametresDossier, Entites.Commun.C_Compta.CabinetParametre parametresCabinet, string typeDossier, int idDetailTableauBord, string racineCompte, string racineRegroupement) {
            bool possedeNP1 = GestionnaireExercices.PossedeExerciceNP1(cnx, parametresDossier);
            Entites.Enums.BRIDATOEnumModeCalculRegroupement modeCalculRegroupement = GestionnaireRegroupements.DeterminerModeCalculRegroupement(parametresDossier);

            // This lookup receives the root before normalisation at 185. The daily readers further
            // down receive the normalised form.
            var derniereDateEcriture = AccessDonnees.Lecteurs.LecteurEcriture.ObtenirDateMaxEcriture(cnx, racineCompte);

            var periodeN = Factories.PeriodesFactory.ObtenirPeriodeN(parametresDossier);
            var periodeNP1 = derniereDateEcriture > DateTime.MinValue ? Factories.PeriodesFactory.ObtenirPeriodeNP1(parametresDossier, derniereDateEcriture) : Factories.PeriodesFactory.ObtenirPeriodeNP1(parametresDossier);

            Entites.Comptes.Comptes resultat = new Entites.Comptes.Comptes() {
                Id = idDetailTableauBord,
                Parametres = Factories.ParametresFactory.ObtenirParametres(parametresDossier, parametresCabinet),
                Exercices = Factories.ExercicesFactory.ObtenirExercices(parametresDossier, possedeNP1),
                Regroupements = GestionnaireRegroupements.ObtenirTableauRegroupementSelonModeCalcul(modeCalculRegroupement, racineRegroupement, typeDossier, cnx)
            };

            // NormaliserRacineCompte rewrites racineCompte through `ref` and returns the flag that
            // is forwarded as inverserSomme to all three readers.
            bool inverserSomme = GestionnaireRacineCompte.NormaliserRacineCompte(ref racineCompte);
            var encoursN = AccessDonnees.Lecteurs.LecteurEncoursJournaliers.ObtenirEncoursJournalierN(cnx, racineCompte, inverserSomme, parametresDossier.FinEx0, parametresDossier.ICompteModePhoto(), parametresDossier.DateValeurIcompte);
            // Without an N+1 year, the empty array gives every account an empty N+1 monthly series
            // and a null N+1 daily series.
            var encoursNP1 = possedeNP1 ? AccessDonnees.Lecteurs.LecteurEncoursJournaliers.ObtenirEncoursJournalierNP1(cnx, racineCompte, inverserSomme, parametresDossier.FinEx0, parametresDossier.ICompteModePhoto(), parametresDossier.DateValeurIcompte) : Array.Empty<Entites.Comptes.EncoursJournalier>();
            // The RAN reader is anchored on DebEx0, while the N and N+1 readers use FinEx0.
            var encoursRAN = AccessDonnees.Lecteurs.LecteurEncoursJournaliers.ObtenirEncoursJournalierRAN(cnx, racineCompte, inverserSomme, parametresDossier.DebEx0, parametresDossier.ICompteModePhoto(), parametresDossier.DateValeurIcompte);

            // RAN is merged before accounts are built, so its amounts land in the N series and
            // take part in the N rounding and month trimming.
            var encoursNEtRAN = FusionnerRANDansN(encoursN, encoursRAN);
            resultat.TableauComptes = ConstruireComptes(encoursNEtRAN, encoursNP1, periodeN, periodeNP1);
            GestionnaireRegroupements.ResoudreRegroupements(resultat.TableauComptes, resultat.Regroupements, modeCalculRegroupement);
            return resultat;
        }

        private static List<Entites.Comptes.EncoursJournalier> FusionnerRANDansN(IEnumerable<Entites.Comptes.EncoursJournalier> encoursN, IEnumerable<Entites.Comptes.EncoursJournalier> encoursRAN) {
            var encoursParCompteEtDate = new Dictionary<(string Code, DateTime Date), Entites.Comptes.EncoursJournalier>();
            foreach (var encours in encoursN) {
                // N lines are keyed on their full DateLigneEcriture. RAN lines are keyed on a date
                // with no time of day. A RAN amount therefore adds onto an N entry only when both
                // keys carry the same timestamp.
                AjouterOuAdditionnerEncours(encoursParCompteEtDate, encours, encours.DateLigneEcriture);
            }
            foreach (var encours in encoursRAN) {
                // A RAN label that starts with a date moves the amount to that day. Otherwise the
                // line's own calendar date is used.
                var libelleDateReport = TenterExtractionDateReport(encours.LibelleLigneEcriture);
                var dateEffective = libelleDateReport ?? encours.DateLigneEcriture.Date;
                AjouterOuAdditionnerEncours(encoursParCompteEtDate, encours, dateEffective);
            }
            return encoursParCompteEtDate.Values.ToList();
        }

        /// <summary>
        /// The first line for an account and day is stored as a Clone() result with its date and
        /// exercise overwritten. Later lines for the same key only add their Solde onto that stored
        /// entry.
        /// </summary>
        private static void AjouterOuAdditionnerEncours(Dictionary<(string, DateTime), Entites.Comptes.EncoursJournalier> encoursParCompteEtDate, Entites.Comptes.EncoursJournalier encoursCourant, DateTime dateEffective) {
            var cle = (encoursCourant.CodeCompte, dateEffective);
            if (encoursParCompteEtDate.TryGetValue(cle, out var encoursExistant)) {
                encoursExistant.Solde += encoursCourant.Solde;
            } else {
                var encoursAAjouter = encoursCourant.Clone();
                encoursAAjouter.DateLigneEcriture = dateEffective;
                // ConstruireComptes selects N lines by ExerciceRelatif, so every merged line, RAN
                // lines included, is stamped N here.
                encoursAAjouter.ExerciceRelatif = Entites.Enums.BRIDATOEnumExerciceRelatif.N;
                encoursParCompteEtDate[cle] = encoursAAjouter;
            }
        }

        private static DateTime? TenterExtractionDateReport(string libelle) {
            if (string.IsNullOrWhiteSpace(libelle) || libelle.Length < 10) {
                return null;
            }

            // Only the first ten characters are parsed, and they must be exactly two-digit day,
            // two-digit month and four-digit year separated by slashes. Single-digit parts fail
            // and return null.
            bool dateValide = DateTime.TryParseExact(libelle.Substring(0, 10), "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date);
            return dateValide ? date : (DateTime?)null;
        }

        private static Entites.Comptes.Compte[] ConstruireComptes(IEnumerable<Entites.Comptes.EncoursJournalier> encoursN, IEnumerable<Entites.Comptes.EncoursJournalier> encoursNP1, Entites.Periode periodeN, Entites.Periode periodeNP1) {
            // N and N+1 lines are pooled and split per account code. The final order is by the
            // first line's CategorieCompte, then by code with ordinal comparison.
            return [.. encoursN.Concat(encoursNP1)
                .GroupBy(e => e.CodeCompte)
                .OrderBy(g => g.First().CategorieCompte)
                .ThenBy(g => g.Key, StringComparer.Ordinal)
                .Select(groupeCompte => {
                    // Because Concat puts N lines first, the title and grouping come from an N
                    // line whenever the account has one.
                    var premier = groupeCompte.First();
                    var encoursCompteN = groupeCompte.Where(e => e.ExerciceRelatif == Entites.Enums.BRIDATOEnumExerciceRelatif.N).ToList();
                    var encoursCompteNP1 = groupeCompte.Where(e => e.ExerciceRelatif == Entites.Enums.BRIDATOEnumExerciceRelatif.NP1).ToList();

                    return new Entites.Comptes.Compte {
                        Code = groupeCompte.Key,
                        Intitule = premier.LibelleCompte,
                        Regroupement = premier.Regroupement,
                        SoldesN = ConstruireSoldesMensuels(encoursCompteN, periodeN),
                        SoldesNP1 = ConstruireSoldesMensuels(encoursCompteNP1, periodeNP1),
                        SoldesNM1 = Array.Empty<decimal>(),
                        SoldesNJour = ConstruireSoldesJournaliers(encoursCompteN),
                        SoldesNP1Jour = ConstruireSoldesJournaliers(encoursCompteNP1),
                        SoldesNM1Jour = Array.Empty<Entites.Comptes.SoldeDate>()
                    };
                })];
        }

        /// <summary>
        /// Returns one slot per month of the period, counted from its first month (0), keeping only
        /// lines inside the period. Trailing zero months are trimmed: for example, balances in the
        /// first and third months give [a, 0, c].
        /// </summary>
        private static decimal[] ConstruireSoldesMensuels(List<Entites.Comptes.EncoursJournalier> encours, Entites.Periode periode) {
            if (encours == null || encours.Count == 0) {
                return Array.Empty<decimal>();
            }

            // Lines outside the period are dropped here, which also keeps every month index within
            // the array bounds.
            var encoursSurPeriode = encours.Where(e =>
                e.DateLigneEcriture.Date >= periode.Debut.Date &&
                e.DateLigneEcriture.Date <= periode.Fin.Date).ToList();
            if (encoursSurPeriode.Count == 0) {
                return Array.Empty<decimal>();
            }

            // The array holds one slot per calendar month from start to end. A period from month 4
            // to month 3 of the next year gives (1*12) + 3 - 4 + 1 = 12 slots.
            var soldesMensuels = new decimal[(periode.Fin.Year - periode.Debut.Year) * 12 + periode.Fin.Month - periode.Debut.Month + 1];
            // The index is the month offset from the period start. In that same period, a line in
            // month 2 of the second year maps to 12 + 2 - 4 = 10.
            var groupesParMois = encoursSurPeriode.GroupBy(e => (e.DateLigneEcriture.Year - periode.Debut.Year) * 12 + e.DateLigneEcriture.Month - periode.Debut.Month);
            foreach (var groupe in groupesParMois) {
                // Each month is summed first and then rounded to two decimals away from zero, so
                // 1.005 becomes 1.01.
                soldesMensuels[groupe.Key] = Math.Round(
                    groupe.Sum(x => x.Solde),
                    2,
                    MidpointRounding.AwayFromZero);
            }

            // If every month sums to zero, the result is empty rather than an array of zeros.
            var dernierMoisAvecSolde = Array.FindLastIndex(soldesMensuels, m => m != decimal.Zero);
            if (dernierMoisAvecSolde == -1) {
                return Array.Empty<decimal>();
            }

            return [.. soldesMensuels.Take(dernierMoisAvecSolde + 1)];
        }

        /// <summary>
        /// Produces one entry per calendar day in ascending order, each day's lines summed and
        /// rounded to two decimals away from zero.
        /// </summary>
        private static Entites.Comptes.SoldeDate[] ConstruireSoldesJournaliers(List<Entites.Comptes.EncoursJournalier> encours) {
            if (encours == null || encours.Count == 0) {
                // The result is null rather than empty, unlike ConstruireSoldesMensuels.
                return null;
            }

            return [.. encours
                .GroupBy(e => e.DateLigneEcriture.Date)
                .OrderBy(g => g.Key)
                .Select(g => new Entites.Comptes.SoldeDate {
                    Date = g.Key,
                    Solde = Math.Round(g.Sum(x => x.Solde), 2, MidpointRounding.AwayFromZero)
                })];
        }

    }
}
