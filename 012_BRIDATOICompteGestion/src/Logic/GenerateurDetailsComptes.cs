/*
 * Builds the Comptes result sets for the customer, supplier, charges, turnover, treasury and
 * negative-treasury detail views. Each public generator fills one object in the same order. First
 * come the exercise flags, then Parametres, Exercices and Regroupements. Next, balances are read
 * for an account root and aggregated per account into TableauComptes. Finally,
 * ResoudreRegroupements matches those accounts to the groupings. Customer and supplier details
 * read daily balances and spread RAN balances afterwards; the other views read monthly balances,
 * treasury cumulates RAN into the balances, and charges and turnover use no RAN at all. Every call
 * works on the given cnx, and the class keeps no state between calls.
 */
using BRIDATO.ICompte.Gestion.Entites.Enums;
using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Entites.Comptes;

using BRIDATO.SQL;
using System.ComponentModel.DataAnnotations;

namespace BRIDATO.ICompte.Gestion.Logic {
    public static class GenerateurDetailsComptes {

        //--------------------------------------------------------------------
        #region Compte de detail des comptes
        const int ID_DETAIL_TRESORERIE = 0;
        const int ID_DETAIL_CHARGES = 4;
        const int ID_DETAIL_CHIFFREAFFAIRE = 3;
        const int ID_DETAIL_CLIENT = 8;
        const int ID_DETAIL_FOURNISSEUR = 9;

        /// <summary>
        /// Roots handed to the grouping table lookup. They are kept apart from the account roots
        /// below because for turnover and suppliers the two differ ("70" against "-70", "F" against
        /// "-F"). The grouping lookup and the balance readers each receive only their own root.
        /// </summary>
        const string RACINE_REGROUPEMENT_DETAIL_TRESORERIE = "5";
        const string RACINE_REGROUPEMENT_DETAIL_CHARGES = "6";
        const string RACINE_REGROUPEMENT_DETAIL_CHIFFREAFFAIRE = "70";
        const string RACINE_REGROUPEMENT_DETAIL_CLIENT = "C";
        const string RACINE_REGROUPEMENT_DETAIL_FOURNISSEUR = "F";


        /// <summary>
        /// Roots handed unchanged to the balance and RAN readers to select the accounts of a view,
        /// so editing one changes what those readers select.
        /// </summary>
        const string RACINE_COMPTE_DETAIL_TRESORERIE = "5";
        const string RACINE_COMPTE_DETAIL_CHARGES = "6";
        const string RACINE_COMPTE_DETAIL_CHIFFREAFFAIRE = "-70";
        const string RACINE_COMPTE_DETAIL_CLIENTS = "C";
        const string RACINE_COMPTE_DETAIL_FOURNISSEURS = "-F";

        #endregion
        //----------------------------------------------------------------------------
        #region Generateurs fichier Access Details

        public static Comptes GenererDetailsClients
        (BRIDATOBddMySQLCnx cnx, ParametreDossier parametresDossier, CabinetParametre parametresCabinet, string typeDossier,bool lettrage) {
            // Customer and supplier details differ only in the identifier and the two roots. The
            // lettrage flag is forwarded untouched to the daily balance reader.
            return GenererDetailsTiers(cnx, parametresDossier, parametresCabinet, typeDossier, ID_DETAIL_CLIENT, RACINE_COMPTE_DETAIL_CLIENTS, RACINE_REGROUPEMENT_DETAIL_CLIENT, lettrage);
        }
        public static Comptes GenererDetailsFournisseurs
            (BRIDATOBddMySQLCnx cnx, ParametreDossier parametresDossier, CabinetParametre parametresCabinet, string typeDossier,bool lettrage) {
            return GenererDetailsTiers(cnx, parametresDossier, parametresCabinet, typeDossier, ID_DETAIL_FOURNISSEUR, RACINE_COMPTE_DETAIL_FOURNISSEURS, RACINE_REGROUPEMENT_DETAIL_FOURNISSEUR, lettrage);
        }

        /// <summary>
        /// Shared by customers and suppliers. The exercise flags are computed once and reused both
        /// for Exercices and for the balance read, so both see the same answer.
        /// </summary>
        private static Comptes GenererDetailsTiers
            (BRIDATOBddMySQLCnx cnx, ParametreDossier parametresDossier, CabinetParametre parametresCabinet, string typeDossier, int idDetailTableauBord, string racineCompte, string racineRegroupement, bool lettrage) {

            // PossedeExerciceNP1 queries through cnx, while PossedeExerciceNM1 works from the
            // folder parameters alone.
            bool possedeNP1 = GestionnaireExercices.PossedeExerciceNP1(cnx, parametresDossier);
            bool possedeNM1 = GestionnaireExercices.PossedeExerciceNM1(parametresDossier);
            // The grouping mode comes from the folder settings. The same value goes to the table
            // lookup and later to ResoudreRegroupements, so the table and its resolution follow
            // one mode.
            BRIDATOEnumModeCalculRegroupement mode = GestionnaireRegroupements.DeterminerModeCalculRegroupement(parametresDossier);

            Comptes comptes = new Comptes {
                Id = idDetailTableauBord,
                Parametres = Factories.ParametresFactory.ObtenirParametres(parametresDossier, parametresCabinet),
                Exercices = Factories.ExercicesFactory.ObtenirExercices(parametresDossier, possedeNP1),
                Regroupements = GestionnaireRegroupements.ObtenirTableauRegroupementSelonModeCalcul(mode, racineRegroupement, typeDossier,cnx)
            };


            // Daily balances here, unlike the monthly ones of the dashboard views. This is the
            // only read that receives the lettrage flag.
            var soldesComptes = AccessDonnees.Lecteurs.LecteurSoldeQuotidien
               .ObtenirSoldesComptesQuotidiens(cnx, parametresDossier, racineCompte, possedeNP1, possedeNM1,lettrage);

            // RAN balances are read for the same account root before any aggregation, and kept
            // aside until the groupings are resolved.
            var soldesRAN = AccessDonnees.Lecteurs.LecteurSoldeRAN
               .ObtenirSoldeRAN(cnx, racineCompte);

            comptes.TableauComptes = GestionnaireSoldeCompteQuotidien
                .AgregerSoldesQuotidiensParComptes(soldesComptes);

            // Resolution works on the freshly aggregated TableauComptes, so it has to follow that
            // assignment. VentilerSoldesRAN then receives the whole Comptes, groupings included,
            // after resolution.
            GestionnaireRegroupements.ResoudreRegroupements(comptes.TableauComptes, comptes.Regroupements, mode);
            GestionnaireRAN.VentilerSoldesRAN(soldesRAN, comptes);

            return comptes;
        }

        #endregion
        //----------------------------------------------------------------------------
        #region Generateurs de Detail Tableau de bord

        //CHARGES
        public static Comptes GenererDetailCharges
            (BRIDATOBddMySQLCnx cnx, ParametreDossier parametresDossier, CabinetParametre parametresCabinet, string typeDossier) {
            // Charges and turnover share one generator; only the roots and the identifier change,
            // and neither view applies RAN balances.
            return GenererDetailTableauBord(cnx, parametresDossier, parametresCabinet, typeDossier, RACINE_COMPTE_DETAIL_CHARGES, RACINE_REGROUPEMENT_DETAIL_CHARGES, ID_DETAIL_CHARGES);
        }

        //CHIFFRE D'AFFAIRE
        public static Comptes GenererDetailChiffreAffaire
            (BRIDATOBddMySQLCnx cnx, ParametreDossier parametresDossier, CabinetParametre parametresCabinet, string typeDossier) {
            return GenererDetailTableauBord(cnx, parametresDossier, parametresCabinet, typeDossier, RACINE_COMPTE_DETAIL_CHIFFREAFFAIRE, RACINE_REGROUPEMENT_DETAIL_CHIFFREAFFAIRE, ID_DETAIL_CHIFFREAFFAIRE);
        }

        //TRESORERIE
        public static Comptes GenererDetailTresorerie
            (BRIDATOBddMySQLCnx cnx, ParametreDossier parametresDossier, CabinetParametre parametresCabinet, string typeDossier) {

            bool possedeNP1 = GestionnaireExercices.PossedeExerciceNP1(cnx, parametresDossier);
            bool possedeNM1 = GestionnaireExercices.PossedeExerciceNM1(parametresDossier);
            // Treasury does not consult the folder setting and always groups by root (Racine),
            // whatever DeterminerModeCalculRegroupement would return.
            BRIDATOEnumModeCalculRegroupement mode = BRIDATOEnumModeCalculRegroupement.Racine;
            
            Comptes comptes = new Comptes {
                Id = ID_DETAIL_TRESORERIE,
                Parametres = Factories.ParametresFactory.ObtenirParametres(parametresDossier, parametresCabinet),
                Exercices = Factories.ExercicesFactory.ObtenirExercices(parametresDossier, possedeNP1),
                Regroupements = GestionnaireRegroupements.ObtenirTableauRegroupementSelonModeCalcul(mode, RACINE_REGROUPEMENT_DETAIL_TRESORERIE, typeDossier,cnx)
            };

            // Monthly balances under account root "5", with no lettrage filter.
            var soldesComptes = AccessDonnees.Lecteurs.LecteurSoldeMensuel
               .ObtenirSoldeComptesMensuels(cnx, parametresDossier, RACINE_COMPTE_DETAIL_TRESORERIE, possedeNP1, possedeNM1);

            comptes.TableauComptes = GestionnaireSoldeCompteMensuel
                .AgregerSoldesMensuelsParComptes(soldesComptes, parametresDossier);

            GestionnaireRegroupements.ResoudreRegroupements(comptes.TableauComptes, comptes.Regroupements, mode);

            // Unlike the customer and supplier path, RAN is read after grouping resolution.
            // AppliquerRANEtCumulerSoldes then receives the account table rather than the whole
            // Comptes and cumulates RAN into the balances.
            var soldesRAN = AccessDonnees.Lecteurs.LecteurSoldeRAN
                .ObtenirSoldeRAN(cnx, RACINE_COMPTE_DETAIL_TRESORERIE);

            GestionnaireRAN.AppliquerRANEtCumulerSoldes(comptes.TableauComptes, soldesRAN);

            return comptes;
        }

        //Generateurs de details commun CHIFFRE D'AFFAIRE et CHARGES
        private static Comptes GenererDetailTableauBord(BRIDATOBddMySQLCnx cnx, ParametreDossier parametresDossier, CabinetParametre parametresCabinet, string typeDossier,
            string racineCompte, string racineRegroupement, int idDetailTableauBord) {

            // Same sequence as the customer and supplier generator, except that monthly balances
            // are aggregated with the folder parameters and no RAN is read. The result is complete
            // once the groupings are resolved.
            bool possedeNP1 = GestionnaireExercices.PossedeExerciceNP1(cnx, parametresDossier);
            bool possedeNM1 = GestionnaireExercices.PossedeExerciceNM1(parametresDossier);
            BRIDATOEnumModeCalculRegroupement mode = GestionnaireRegroupements.DeterminerModeCalculRegroupement(parametresDossier);
           
            Comptes comptes = new Comptes {
                Id = idDetailTableauBord,
                Parametres = Factories.ParametresFactory.ObtenirParametres(parametresDossier, parametresCabinet),
                Exercices = Factories.ExercicesFactory.ObtenirExercices(parametresDossier, possedeNP1),
                Regroupements = GestionnaireRegroupements.ObtenirTableauRegroupementSelonModeCalcul(mode, racineRegroupement, typeDossier,cnx)
            };


            var soldesComptes = AccessDonnees.Lecteurs.LecteurSoldeMensuel
                .ObtenirSoldeComptesMensuels(cnx, parametresDossier, racineCompte, possedeNP1, possedeNM1);
           
            comptes.TableauComptes = GestionnaireSoldeCompteMensuel
                .AgregerSoldesMensuelsParComptes(soldesComptes, parametresDossier);

            GestionnaireRegroupements.ResoudreRegroupements(comptes.TableauComptes, comptes.Regroupements, mode);

            return comptes;
        }


        #endregion
        //--------------------------------------------------------------------
        /// <summary>
        /// Methode de generation de detail de tableau de bord des tresoreries negatives par compte
        /// </summary>
        public static Comptes GenererDetailTresorerieNegative
            (BRIDATOBddMySQLCnx cnx, ParametreDossier parametresDossier, CabinetParametre parametresCabinet, string typeDossier) {

            // Id is not assigned in this initializer, unlike in the other generators.
            bool possedeNP1 = GestionnaireExercices.PossedeExerciceNP1(cnx, parametresDossier);
            bool possedeNM1 = GestionnaireExercices.PossedeExerciceNM1(parametresDossier);
            // Groups by root with the treasury grouping root "5", but the accounts come from a
            // root read from the database rather than from a constant.
            BRIDATOEnumModeCalculRegroupement mode = BRIDATOEnumModeCalculRegroupement.Racine;

            Comptes comptes = new Comptes {
                Parametres = Factories.ParametresFactory.ObtenirParametres(parametresDossier, parametresCabinet),
                Exercices = Factories.ExercicesFactory.ObtenirExercices(parametresDossier, possedeNP1),
                Regroupements = GestionnaireRegroupements.ObtenirTableauRegroupementSelonModeCalcul(mode, RACINE_REGROUPEMENT_DETAIL_TRESORERIE, typeDossier, cnx)
            };

            var racineCompteTresorerieNegative = AccessDonnees.Lecteurs.LecteurTresorerie
                .ObtenirRacineComptesTresorerieNegative(cnx);

            // When the reader returns an empty root, no balances or RAN are read and
            // TableauComptes is not assigned; only parameters, exercises and groupings are filled.
            if (racineCompteTresorerieNegative != string.Empty) {
                var soldesComptes = AccessDonnees.Lecteurs.LecteurSoldeMensuel
                    .ObtenirSoldeComptesMensuels(cnx, parametresDossier, racineCompteTresorerieNegative, possedeNP1, possedeNM1);

                comptes.TableauComptes = GestionnaireSoldeCompteMensuel
                    .AgregerSoldesMensuelsParComptes(soldesComptes, parametresDossier);

                GestionnaireRegroupements.ResoudreRegroupements(comptes.TableauComptes, comptes.Regroupements, mode);

                var soldesRAN = AccessDonnees.Lecteurs.LecteurSoldeRAN
                    .ObtenirSoldeRAN(cnx, racineCompteTresorerieNegative);

                // RAN is spread over the whole Comptes here, as in the customer and supplier path,
                // rather than cumulated as in GenererDetailTresorerie.
                GestionnaireRAN.VentilerSoldesRAN(soldesRAN, comptes);

            }

            return comptes;
        }

    }
}
