/*
 * Builds the dashboard's main tile: the dossier's parameters and fiscal years, plus optional
 * sub-tiles that each hold balances for one group of account roots. GenererTuilePrincipale checks
 * presence flags per root. It then calls GenererSousTuileSoldesPeriodiques, which reads the latest
 * entry date for the root, derives the N, N+1 and N-1 periods from the dossier parameters, and
 * reads one balance per period. The treasury tile follows a separate path in
 * GenererTuileTresorerie. Every read goes through the same open connection `cnx`, and no state is
 * kept between calls.
 */
using BRIDATO.SQL;
using System;

namespace BRIDATO.ICompte.Gestion.Logic {
    public static class GenerateurTuiles {

        /// <summary>
        /// These ids are copied into the `Id` of the tile they label. ID_TUILE_TRESORERIE goes to a
        /// `Tresorerie` object rather than a `SousTuile`.
        /// </summary>
        private const int ID_TUILE_CHIFFRE_AFFAIRE = 1;
        private const int ID_TUILE_CHARGES = 2;
        private const int ID_TUILE_ENCOURS_CLIENT = 6;
        private const int ID_TUILE_ENCOURS_FOURNISSEUR = 7;
        private const int ID_TUILE_TRESORERIE = 12;

        private const string TITRE_TUILE_CHARGES = "Mes charges";
        private const string TITRE_TUILE_ENCOURS_CLIENT = "Encours client";
        private const string TITRE_TUILE_ENCOURS_FOURNISSEUR = "Encours fournisseur";
        private const string TITRE_TUILE_TRESORERIE = "Trésorerie";

        /// <summary>
        /// Each root string is passed unchanged to the readers. RACINE_TUILE_TRESORERIE_TOTALE is
        /// the liquidity root and the placement root joined by ';', so its latest-entry date covers
        /// both balances that the treasury tile shows.
        /// </summary>
        private const string RACINE_TUILE_CHIFFRE_AFFAIRE = "-70";
        private const string RACINE_TUILE_CHARGES = "6";
        private const string RACINE_TUILE_ENCOURS_CLIENT = "C;411";
        private const string RACINE_TUILE_ENCOURS_FOURNISSEUR = "-F;401";
        private const string RACINE_TUILE_TRESORERIE_LIQUIDITE = "512;514;53";
        private const string RACINE_TUILE_TRESORERIE_PLACEMENT = "50:508;59";
        private const string RACINE_TUILE_TRESORERIE_TOTALE = "512;514;53;50:508;59";

        /// <summary>
        /// Parametres and Exercices are filled on every call. Client and supplier tiles need
        /// autoriserOTAB. Revenue, charges and treasury need autoriserOPCC as well, because that
        /// test is nested inside the first. A sub-tile whose flag is off is not assigned here.
        /// </summary>
        public static Entites.Tuiles.Tuile GenererTuilePrincipale(BRIDATOBddMySQLCnx cnx, Entites.Dossier.D_Compta.ParametreDossier parametresDossier, Entites.Commun.C_Compta.CabinetParametre parametresCabinet, string typeDossier, bool autoriserOPCC, bool autoriserOTAB) {
            Entites.Tuiles.Tuile tuile = new Entites.Tuiles.Tuile();
            // These flags are computed for the dossier as a whole and feed Exercices. Inside the
            // branches, the overloads that take a root recompute presence per tile, so each tile's
            // PresenceNP1 reflects its own accounts.
            bool possedeNP1 = GestionnaireExercices.PossedeExerciceNP1(cnx, parametresDossier);
            bool possedeNM1 = GestionnaireExercices.PossedeExerciceNM1(parametresDossier);

            // Parametres et exercices
            tuile.Parametres = Factories.ParametresFactory.ObtenirParametres(parametresDossier, parametresCabinet);
            tuile.Exercices = Factories.ExercicesFactory.ObtenirExercices(parametresDossier, possedeNP1);
            // Sous-tuiles
            tuile.tuiles = new Entites.Tuiles.Tuiles();
            if (autoriserOTAB) {
                bool possedeNP1EncoursClients = GestionnaireExercices.PossedeExerciceNP1(cnx, parametresDossier, RACINE_TUILE_ENCOURS_CLIENT);
                bool possedeNM1EncoursClients = GestionnaireExercices.PossedeExerciceNM1(cnx, parametresDossier, RACINE_TUILE_ENCOURS_CLIENT);
                tuile.tuiles.Client = GenererSousTuileSoldesPeriodiques(ID_TUILE_ENCOURS_CLIENT, TITRE_TUILE_ENCOURS_CLIENT, RACINE_TUILE_ENCOURS_CLIENT, cnx, parametresDossier,
                    possedeNP1EncoursClients, possedeNM1EncoursClients);
                bool possedeNP1EncoursFournisseurs = GestionnaireExercices.PossedeExerciceNP1(cnx, parametresDossier, RACINE_TUILE_ENCOURS_FOURNISSEUR);
                bool possedeNM1EncoursFournisseurs = GestionnaireExercices.PossedeExerciceNM1(cnx, parametresDossier, RACINE_TUILE_ENCOURS_FOURNISSEUR);
                tuile.tuiles.Fournisseur = GenererSousTuileSoldesPeriodiques(ID_TUILE_ENCOURS_FOURNISSEUR, TITRE_TUILE_ENCOURS_FOURNISSEUR, RACINE_TUILE_ENCOURS_FOURNISSEUR, cnx, parametresDossier,
                    possedeNP1EncoursFournisseurs, possedeNM1EncoursFournisseurs);
                if (autoriserOPCC) {
                    bool possedeNP1ChiffreAffaire = GestionnaireExercices.PossedeExerciceNP1(cnx, parametresDossier, RACINE_TUILE_CHIFFRE_AFFAIRE);
                    bool possedeNM1ChiffreAffaire = GestionnaireExercices.PossedeExerciceNM1(cnx, parametresDossier, RACINE_TUILE_CHIFFRE_AFFAIRE);

                    // The title is not a constant: it depends on typeDossier through
                    // GenererLibelleChiffreAffaire.
                    tuile.tuiles.ChiffreAffaire = GenererSousTuileSoldesPeriodiques(ID_TUILE_CHIFFRE_AFFAIRE, GenererLibelleChiffreAffaire(typeDossier), RACINE_TUILE_CHIFFRE_AFFAIRE, cnx, parametresDossier,
                        possedeNP1ChiffreAffaire, possedeNM1ChiffreAffaire);
                    bool possedeNP1Charge = GestionnaireExercices.PossedeExerciceNP1(cnx, parametresDossier, RACINE_TUILE_CHARGES);
                    GestionnaireExercices.PossedeExerciceNM1(cnx, parametresDossier, RACINE_TUILE_CHARGES);

                    tuile.tuiles.Charge = GenererSousTuileSoldesPeriodiques(ID_TUILE_CHARGES, TITRE_TUILE_CHARGES, RACINE_TUILE_CHARGES, cnx, parametresDossier,
                        possedeNP1Charge, possedeNM1);

                    // The treasury tile takes no presence flags and builds its own periods.
                    tuile.tuiles.Tresorerie = GenererTuileTresorerie(cnx, parametresDossier);
                }
            }

            return tuile;
        }

        /// <summary>
        /// Builds one tile with up to three balances. SoldeN is always set. SoldeNP1 and SoldeNM1
        /// are set only when their flags are true. Each balance pairs an amount with a comparison
        /// amount.
        /// </summary>
        private static Entites.Tuiles.SousTuile GenererSousTuileSoldesPeriodiques(int idTuile, string titreTuile, string racineCompte, BRIDATOBddMySQLCnx cnx, Entites.Dossier.D_Compta.ParametreDossier parametresDossier, bool possedeExerciceNP1, bool possedeExerciceNM1) {
            // DateTime.MinValue is treated as "no entry under this root". In that case the N+1
            // period comes from the dossier parameters alone, through the overload without a date.
            var derniereEcriture = AccessDonnees.Lecteurs.LecteurEcriture.ObtenirDateMaxEcriture(cnx, racineCompte);
            var periodeNP1 = derniereEcriture != DateTime.MinValue ? Factories.PeriodesFactory.ObtenirPeriodeNP1(parametresDossier, derniereEcriture) : Factories.PeriodesFactory.ObtenirPeriodeNP1(parametresDossier);
            var periodeN = Factories.PeriodesFactory.ObtenirPeriodeN(parametresDossier);
            var periodeNM1 = Factories.PeriodesFactory.ObtenirPeriodeNM1(parametresDossier);
            // The date is passed even when it is DateTime.MinValue, together with the N-1 flag, so
            // the factory decides how SoldeN's comparison window reacts to both.
            var periodeNAnterieure = Factories.PeriodesFactory.ObtenirPeriodeAnterieureN(parametresDossier, derniereEcriture, possedeExerciceNM1);

            Entites.Tuiles.SousTuile resultat = new Entites.Tuiles.SousTuile() {
                Id = idTuile,
                Titre = titreTuile,
                PresenceNP1 = possedeExerciceNP1,
                PresenceNM1 = possedeExerciceNM1,
                DerniereEcriture = derniereEcriture
            };
            // The N amount is read before any flag is checked, because SoldeN is built in every
            // case.
            decimal montantN = AccessDonnees.Lecteurs.LecteurSoldePeriodique.ObtenirSoldesPeriodiquesParRacineCompte(cnx, racineCompte, periodeN);

            if (possedeExerciceNP1) {
                // N+1 is compared with the window before the latest entry. When there is no entry,
                // the whole N period is the comparison window.
                var periodeAnterieureNP1 = derniereEcriture != DateTime.MinValue ? Factories.PeriodesFactory.ObtenirPeriodeAnterieureNP1(parametresDossier, derniereEcriture) : Factories.PeriodesFactory.ObtenirPeriodeN(parametresDossier);
                var montantNP1 = AccessDonnees.Lecteurs.LecteurSoldePeriodique.ObtenirSoldesPeriodiquesParRacineCompte(cnx, racineCompte, periodeNP1);
                var montantNP1Anterieur = AccessDonnees.Lecteurs.LecteurSoldePeriodique.ObtenirSoldesPeriodiquesParRacineCompte(cnx, racineCompte, periodeAnterieureNP1);
                resultat.SoldeNP1 = new Entites.Tuiles.Solde() {
                    Exercice = Entites.Enums.BRIDATOEnumExerciceRelatif.NP1,
                    PeriodeCalcul = periodeNP1,
                    PeriodeAnterieure = periodeAnterieureNP1,
                    Montant = montantNP1,
                    MontantAnterieur = montantNP1Anterieur
                };
            }
            // montantNM1 starts as null. When N-1 is absent, the fallback below reads the history
            // so that N is compared against the historical balance.
            decimal? montantNM1 = null;
            if (possedeExerciceNM1) {
                montantNM1 = AccessDonnees.Lecteurs.LecteurSoldePeriodique.ObtenirSoldesPeriodiquesHistoriqueParRacineCompte(cnx, racineCompte, periodeNM1);
                // The N-1 balance carries no comparison of its own: an empty Periode and a zero
                // MontantAnterieur.
                resultat.SoldeNM1 = new Entites.Tuiles.Solde() {
                    Exercice = Entites.Enums.BRIDATOEnumExerciceRelatif.NM1,
                    PeriodeCalcul = periodeNM1,
                    PeriodeAnterieure = new Entites.Periode(),
                    Montant = montantNM1.Value,
                    MontantAnterieur = decimal.Zero
                };
            }
            // When the flag was true, the amount read at 97 is reused here, so the history reader
            // runs only once per call.
            montantNM1 = montantNM1.HasValue ? montantNM1.Value : AccessDonnees.Lecteurs.LecteurSoldePeriodique.ObtenirSoldesPeriodiquesHistoriqueParRacineCompte(cnx, racineCompte, periodeNM1);
            resultat.SoldeN = new Entites.Tuiles.Solde() {
                Exercice = Entites.Enums.BRIDATOEnumExerciceRelatif.N,
                PeriodeCalcul = periodeN,
                PeriodeAnterieure = periodeNAnterieure,
                Montant = montantN,
                MontantAnterieur = montantNM1.Value
            };
            return resultat;
        }

        /// <summary>
        /// The comparison is exact and case-sensitive. Any other code, including null, gets the
        /// default label.
        /// </summary>
        private static string GenererLibelleChiffreAffaire(string typeDossier) {
            if (typeDossier == "BNC" ||
                typeDossier == "BNA" ||
                typeDossier == "NOT") {
                return "Mes recettes";
            }
            return "Mon chiffre d'affaires";
        }

        /// <summary>
        /// The liquidity and placement balances both cover the combined N and N+1 period.
        /// TresorerieNegative is computed from the dossier parameters, independently of the roots.
        /// </summary>
        private static Entites.Tuiles.Tresorerie GenererTuileTresorerie(BRIDATOBddMySQLCnx cnx, Entites.Dossier.D_Compta.ParametreDossier parametresDossier) {
            var derniereEcriture = AccessDonnees.Lecteurs.LecteurEcriture.ObtenirDateMaxEcriture(cnx, RACINE_TUILE_TRESORERIE_TOTALE);
            var periodeNetNP1 = Factories.PeriodesFactory.ObtenirPeriodeNEtNP1(parametresDossier);
            return new Entites.Tuiles.Tresorerie() {
                Id = ID_TUILE_TRESORERIE,
                Titre = TITRE_TUILE_TRESORERIE,
                DerniereEcriture = derniereEcriture > DateTime.MinValue ? derniereEcriture : periodeNetNP1.Fin,
                Liquidite = AccessDonnees.Lecteurs.LecteurSoldePeriodique.ObtenirSoldesPeriodiquesParRacineCompte(cnx, RACINE_TUILE_TRESORERIE_LIQUIDITE, periodeNetNP1),
                Placement = AccessDonnees.Lecteurs.LecteurSoldePeriodique.ObtenirSoldesPeriodiquesParRacineCompte(cnx, RACINE_TUILE_TRESORERIE_PLACEMENT, periodeNetNP1),
                TresorerieNegative = AccessDonnees.Lecteurs.LecteurTresorerie.CalculerTresorerieNegative(cnx, parametresDossier)
            };
        }

    }
}
