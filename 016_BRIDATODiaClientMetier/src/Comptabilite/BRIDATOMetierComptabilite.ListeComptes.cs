using BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta;
using BRIDATO.ICompte.Gestion.Entites.API;
using BRIDATO.SQL;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRIDATO.DiaClient.Metier.Comptabilite
{
    public partial class BRIDATOMetierComptabilite : BRIDATOMetier
    {
        /// <summary>
        /// Mthode commune de rcupration des comptes depuis la BDD Cte.
        /// </summary>
        /// <param name="categorie">Catgorie : 'T' = Tiers, 'G' = Gnral, 'U' = Tous.</param>
        /// <param name="recupPostes">True pour rcuprer les postes analytiques.</param>
        /// <param name="recupParamMultiHT">True pour rcuprer le paramtrage multi-HT.</param>
        /// <returns>Tableau de comptes ICompte.</returns>
        private APICompteEntite[] RecupererComptesEtTiers(char categorie, bool recupPostes, bool recupParamMultiHT)
        {
            var utiliserMultiHT = false;
            if (recupParamMultiHT)
            {
                utiliserMultiHT = GetParametreCompta().PAR_GESTION_MULTI_HT;
            }

            // 1. Requte SELECT des comptes
            var requete = ConstruireRequeteRecuperationComptes(categorie, recupPostes, utiliserMultiHT);
            var liste = new List<CompteComptable>();
            _wscompta.Selects(_wscompta.NomBaseCompta(), "COMPTE", requete, liste);

            // 2. Rcuprer les comptes HT associs
            var comptesHTParCompte = new Dictionary<string, List<AutreCompteHT>>();
            if (utiliserMultiHT)
            {
                comptesHTParCompte = RecupererComptesHTAssocies(categorie);
            }

            // 3. Rcupration des tiers, group/distinct par CPT_CODE
            var tiersList = new List<Tiers>();
            _wscompta.Selects(_wscompta.NomBaseCompta(), "TIERS", "SELECT * FROM TIERS", tiersList);
            // Only the first third party per CPT_CODE is kept, so an account with several TIERS
            // rows exposes one of them; rows with a null CPT_CODE are grouped under the empty key.
            var tiersParCompte = tiersList
                .GroupBy(t => t.CPT_CODE ?? "")
                .ToDictionary(g => g.Key, g => g.FirstOrDefault());

            // 4. Rcupration des cls de rpartition
            var analytiqueActive = AnalytiqueActive();
            var clesRepartition = new List<CleRepartition>();
            var clesParCode = new Dictionary<string, CleRepartition>();
            if (analytiqueActive)
            {
                _wscompta.Selects(_wscompta.NomBaseCompta(), "CLE_REPARTITION", "SELECT * FROM CLE_REPARTITION", clesRepartition);
                // ToDictionary throws on a duplicate CR_CODE, and a null code becomes the empty
                // key; the CR_CODE lookup below skips empty codes, so that entry is never used.
                clesParCode = clesRepartition.ToDictionary(c => c.CR_CODE ?? "");
            }

            var liste2 = new List<APICompteEntite>();
            foreach (var compte in liste)
            {
                var cidentification = new APICompteEntite
                {
                    Code = compte.CPT_CODE,
                    Categ = compte.CPT_CATEG,
                    Lib = compte.CPT_LIB,
                    Let = compte.CPT_LETTRABLE,
                    RegEc = compte.CPT_REGROUP_EC,
                    Qte = null,
                    Coll = compte.CPT_COL,
                    CptCptCol = compte.CPT_CPT_COL,
                    CodeTVA = compte.TVA_CODE,
                    CompteHorsTaxe = compte.CPT_COMPTE_REF
                };

                // Only "O" in any case marks an account active; null or any other value makes it
                // inactive.
                cidentification.CptInactif = !(compte.CPT_ACT?.ToUpper() == "O");
                cidentification.CptInterdit = compte.CPT_INTERDIT_SAISIE;
                // Null means analytics is off for the file; when on, any value other than exactly
                // "N", null included, enables analytics on the account.
                cidentification.ActivationAnalytique = analytiqueActive ? (bool?)(compte.CPT_ANA != "N") : null;
                cidentification.Autoliquidation = compte.CPT_INTRA_COMM;
                cidentification.MasqueDeSaisie = compte.CPT_ECR_TYPE;

                // Ajout pour CleRepartition si analytique active, que le code existe et que la cl est trouve
                if (analytiqueActive && !string.IsNullOrEmpty(compte.CR_CODE) && clesParCode.TryGetValue(compte.CR_CODE, out var cleRepartition))
                {
                    cidentification.CleRepartition = new APICleRepartition
                    {
                        Code = cleRepartition.CR_CODE,
                        Lib = cleRepartition.CR_LIB,
                        Auto = cleRepartition.CR_AUTO
                    };
                }

                // Alimenter les postes analytiques
                AlimenterPoste(cidentification, compte, recupPostes);

                if (utiliserMultiHT)
                {
                    // Multi-net-amount setup is built only when both the caller asked for it and
                    // the file setting PAR_GESTION_MULTI_HT is on.
                    cidentification.ParametrageMultiHT = ConstruireParametrageMultiHT(compte, comptesHTParCompte);
                }

                // Jointure tiers
                if (tiersParCompte.TryGetValue(compte.CPT_CODE ?? "", out var t) && t != null)
                {
                    cidentification.Tiers = new APITiersEntite
                    {
                        Code = t.TIER_CODE,
                        RaisonSociale = t.TIER_RS,
                        Siren = t.TIER_SIREN,
                        Siret = (!string.IsNullOrEmpty(t.TIER_SIREN) && !string.IsNullOrEmpty(t.TIER_NIC)) ? t.TIER_SIREN + t.TIER_NIC : null,
                        PersonneMorale = string.IsNullOrEmpty(t.TIER_PRENOM),
                        Telephone = t.TIER_TEL,
                        Email = t.TIER_ADR_EMAIL,
                        Fax = t.TIER_FAX,
                        NumeroIntracom = t.TIER_CEE,
                        Adresse = new APITiersAdresse
                        {
                            Numero = t.TIER_NUM_VOIE,
                            Nature = t.TIER_NAT_VOIE,
                            CodePostal = t.TIER_POSTAL,
                            Complement = t.TIER_CPLT,
                            Hameau = t.TIER_HAMEAU,
                            Pays = string.IsNullOrEmpty(t.TIER_PAYS) ? "France" : t.TIER_PAYS,
                            Bureau = t.TIER_BUREAU
                        },
                        Titre = t.TIER_TITRE
                    };

                }

                // Type de TVA
                if (compte.CPT_TYPE_TVA == "E")
                    cidentification.TypeTva = APICompteEntite.BRIDATOEnumTypeTva.Encaissement;
                else if (compte.CPT_TYPE_TVA == "D")
                    cidentification.TypeTva = APICompteEntite.BRIDATOEnumTypeTva.Debit;

                // Ajout  la liste
                liste2.Add(cidentification);
            }
            return liste2.ToArray();
        }

        /// <summary>
        /// Mthode commune de rcupration des comptes de catgorie G depuis la BDD Cte.
        /// </summary>
        /// <param name="recupPostes">True pour rcuprer les postes analytiques.</param>
        /// <returns>Tableau de comptes ICompte.</returns>
        private APICompteEntite[] ListerComptesGeneraux(bool recupPostes)
        {
            var requete = ConstruireRequeteRecuperationComptes('G', recupPostes, false);
            var liste = new List<CompteComptable>();
            _wscompta.Selects(_wscompta.NomBaseCompta(), "COMPTE", requete, liste);

            // *** Rcupration des units_compte si QTE active ***
            bool compteQteOk = true;
            var lstUniteCompte = new List<UniteCompte>();
            if (GetParametreCompta().PAR_QTE)
            {
                // An error whose message mentions UC_NUM_QTE disables per-account units for this
                // call instead of failing the whole listing; any other error propagates.
                try
                {
                    _wscompta.Selects(_wscompta.NomBaseCompta(), "UNITE_COMPTE", "SELECT CPT_CODE, UC_NUM_QTE, UN_CODE FROM UNITE_COMPTE", lstUniteCompte);
                }
                catch (Exception ex) when (ex.Message.Contains("UC_NUM_QTE"))
                {
                    compteQteOk = false;
                }
            }

            // Dictionnaire par compte
            var uniteQtesParCompte = new Dictionary<string, (string[] Qte1, string[] Qte2)>();
            if (GetParametreCompta().PAR_QTE && compteQteOk)
            {
                foreach (var g in lstUniteCompte.GroupBy(u => u.CPT_CODE ?? ""))
                {
                    // Units are split by quantity slot 1 or 2, blank unit codes are dropped and
                    // duplicates removed; rows with another UC_NUM_QTE are ignored.
                    uniteQtesParCompte[g.Key] = (
                        g.Where(x => x.UC_NUM_QTE == 1 && !string.IsNullOrWhiteSpace(x.UN_CODE))
                         .Select(x => x.UN_CODE)
                         .Distinct()
                         .ToArray(),
                        g.Where(x => x.UC_NUM_QTE == 2 && !string.IsNullOrWhiteSpace(x.UN_CODE))
                         .Select(x => x.UN_CODE)
                         .Distinct()
                         .ToArray()
                    );
                }
            }

            // Rcupration des units si QTE active
            if (GetParametreCompta().PAR_QTE)
            {
                // The fetched unit list is not used afterwards in this method.
                var units = new List<Quantite>();
                _wscompta.Selects(_wscompta.NomBaseCompta(), "UNITE", "SELECT UN_CODE FROM UNITE", units);
            }

            // Rcupration des cls de rpartition
            var analytiqueActive = AnalytiqueActive();
            var clesRepartition = new List<CleRepartition>();
            var clesParCode = new Dictionary<string, CleRepartition>();
            if (analytiqueActive)
            {
                _wscompta.Selects(_wscompta.NomBaseCompta(), "CLE_REPARTITION", "SELECT * FROM CLE_REPARTITION", clesRepartition);
                clesParCode = clesRepartition.ToDictionary(c => c.CR_CODE ?? "");
            }

            // Construction de la liste
            var liste2 = new List<APICompteEntite>();
            foreach (var compte in liste)
            {
                var cidentification = new APICompteEntite
                {
                    Code = compte.CPT_CODE,
                    Categ = compte.CPT_CATEG,
                    Lib = compte.CPT_LIB,
                    Let = compte.CPT_LETTRABLE,
                    RegEc = compte.CPT_REGROUP_EC
                };

                // Gestion de la quantit
                cidentification.Qte = GetParametreCompta().PAR_QTE ? compte.CPT_QTE : "N";
                cidentification.Coll = compte.CPT_COL;
                cidentification.CptCptCol = compte.CPT_CPT_COL;
                // TVA code, reverse charge, entry mask and VAT type are exposed only for accounts
                // where AfficherTVA is true; otherwise they stay null.
                cidentification.CodeTVA = AfficherTVA(compte.CPT_CODE) ? compte.TVA_CODE : null;
                cidentification.CptInactif = !(compte.CPT_ACT?.ToUpper() == "O");
                cidentification.CptInterdit = compte.CPT_INTERDIT_SAISIE;
                cidentification.ActivationAnalytique = analytiqueActive ? (bool?)(compte.CPT_ANA != "N") : null;
                cidentification.TypeTva = null;
                cidentification.Autoliquidation = AfficherTVA(compte.CPT_CODE) ? (bool?)compte.CPT_INTRA_COMM : null;
                cidentification.MasqueDeSaisie = AfficherTVA(compte.CPT_CODE) ? compte.CPT_ECR_TYPE : null;

                if (AfficherTVA(compte.CPT_CODE))
                {
                    if (compte.CPT_TYPE_TVA == "E")
                        cidentification.TypeTva = APICompteEntite.BRIDATOEnumTypeTva.Encaissement;
                    else if (compte.CPT_TYPE_TVA == "D")
                        cidentification.TypeTva = APICompteEntite.BRIDATOEnumTypeTva.Debit;
                }

                // Accounts without UNITE_COMPTE rows keep UniteQte1 and UniteQte2 unset rather
                // than empty arrays.
                if (GetParametreCompta().PAR_QTE && compteQteOk)
                {
                    if (uniteQtesParCompte.TryGetValue(compte.CPT_CODE ?? "", out var qtes))
                    {
                        cidentification.UniteQte1 = qtes.Qte1;
                        cidentification.UniteQte2 = qtes.Qte2;
                    }
                }

                // Ajout pour CleRepartition si analytique active, que le code existe et que la cl est trouve
                if (analytiqueActive && !string.IsNullOrEmpty(compte.CR_CODE) && clesParCode.TryGetValue(compte.CR_CODE, out var cleRepartition))
                {
                    cidentification.CleRepartition = new APICleRepartition
                    {
                        Code = cleRepartition.CR_CODE,
                        Lib = cleRepartition.CR_LIB,
                        Auto = cleRepartition.CR_AUTO
                    };
                }

                // Alimenter les postes analytiques
                AlimenterPoste(cidentification, compte, recupPostes);

                // Ajout  la liste
                liste2.Add(cidentification);
            }
            return liste2.ToArray();
        }

        /// <summary>
        /// Contrle de cohrence sur les dates d'exercice :
        /// Vrifie si la priode [DateDebut;DateFin] est comprise dans l'exercice en cours, dans l'exercice en cours+1
        /// ou dans les priodes des 9 exercices possibles de la TPAR.
        /// Toutes les dates sont inclusives.
        /// <para/>- Renvoie False si  la cohrence n'est pas vrifie.
        /// <para/>- Si la cohrence est vrifie, renvoie dateExerciceSurNMX = TRUE ou FALSE selon si l'exercice en cours (ou en cours+1) ou N (Normal)
        /// </summary>
        /// <param name="dateDebut"></param>
        /// <param name="dateFin"></param>
        /// <param name="dateExerciceSurNMX">Paramtre mis  TRUE pour raservation sur l'exercice en cours ou N+1 ; mis  FALSE pour raservation sur N Normal</param>
        /// <returns></returns>
        private bool DateExerciceValide(DateTime dateDebut, DateTime dateFin, ref bool dateExerciceSurNMX)
        {
            var Par = GetParametreCompta();
            if (Par == null)
                return false;
            // A reversed period is rejected before any window test, so a start after the end never
            // matches.
            if (dateDebut > dateFin)
                return false;
            // Both bounds are inclusive: a period from DOS_DEB_EX0 to DOS_FIN_EX0 itself passes.
            // Current year and N+1 set the flag to true; only a match in a PAR_DEB_EXn/PAR_FIN_EXn
            // slot sets it to false, and on a false return the flag keeps its incoming value.
            if (dateDebut >= GetDossier().DOS_DEB_EX0 && dateFin <= GetDossier().DOS_FIN_EX0)
            {
                dateExerciceSurNMX = true;
                return true;
            }
            // N+1 starts the day after the current end and ends one calendar year after it, e.g.
            // current end 31/12/2023 gives 01/01/2024 to 31/12/2024. From a 28 February end,
            // AddYears lands on 28 February of the next year even in a leap year.
            DateTime ExNPlusUnDebut = GetDossier().DOS_FIN_EX0.AddDays(1);  // Exercice Nplus1
            DateTime ExNPlusUnFin = GetDossier().DOS_FIN_EX0.AddYears(1);

            // The N+1 window is accepted only when EcritureSurNP1() allows postings on N+1;
            // otherwise such a period falls through to the nine stored slots.
            if (dateDebut >= ExNPlusUnDebut && dateFin <= ExNPlusUnFin && EcritureSurNP1() == true)
            {

                dateExerciceSurNMX = true;
                return true;
            }

            // Les 9 priodes possibles de la TPAR, par contcolonne : DebEx1...FinEx1,DebEx2...FinEx2,DebEx3...FinEx3,DebEx4...
            foreach (var exercice in new[]
            {
                new { Debut = Par.PAR_DEB_EX1, Fin = Par.PAR_FIN_EX1 },
                new { Debut = Par.PAR_DEB_EX2, Fin = Par.PAR_FIN_EX2 },
                new { Debut = Par.PAR_DEB_EX3, Fin = Par.PAR_FIN_EX3 },
                new { Debut = Par.PAR_DEB_EX4, Fin = Par.PAR_FIN_EX4 },
                new { Debut = Par.PAR_DEB_EX5, Fin = Par.PAR_FIN_EX5 },
                new { Debut = Par.PAR_DEB_EX6, Fin = Par.PAR_FIN_EX6 },
                new { Debut = Par.PAR_DEB_EX7, Fin = Par.PAR_FIN_EX7 },
                new { Debut = Par.PAR_DEB_EX8, Fin = Par.PAR_FIN_EX8 },
                new { Debut = Par.PAR_DEB_EX9, Fin = Par.PAR_FIN_EX9 }
            })
            {
                // The list is read in order and stops at the first slot whose start or end is
                // unset (MinValue or earlier), so a filled slot after an empty one is never
                // checked.
                if (exercice.Debut <= DateTime.MinValue || exercice.Fin <= DateTime.MinValue)
                    break;
                if (dateDebut >= exercice.Debut && dateFin <= exercice.Fin)
                {
                    dateExerciceSurNMX = false;
                    return true;  // La priode est confirme comprise dans un exercice de la TPAR
                }
            }
            return false;
        }

        /// <summary>
        /// Vrifie si la date de fin d'exercice est la date de fin d'un exercice 
        /// connu parmi les exercices EX1  EX9 de la TPAR (ou de l'exercice EX1 dcal d'un an).
        /// </summary>
        /// <param name="debutExercice">La date de dbut de l'exercice correspondant  la date de fin.</param>
        /// <param name="finExercice">La date  tester comme fin d'exercice.</param>
        /// <returns>True si la date est une fin d'exercice connue, sinon False.</returns>
        private bool DateFinExerciceValide(ref DateTime debutExercice, DateTime finExercice)
        {
            var Par = GetParametreCompta();
            if (Par == null)
                return false;

            // Vrifie si la date correspond  la fin d'un exercice connu
            if (finExercice == Par.PAR_FIN_EX1.AddYears(1))
            {
                debutExercice = Par.PAR_DEB_EX1.AddYears(1);
                return true;
            }
            if (finExercice == Par.PAR_FIN_EX1)
            {
                debutExercice = Par.PAR_DEB_EX1;
                return true;
            }
            // The MinValue guard keeps an unset slot from matching a finExercice that is itself
            // MinValue.
            if (Par.PAR_FIN_EX2 != DateTime.MinValue && finExercice == Par.PAR_FIN_EX2)
            {
                debutExercice = Par.PAR_DEB_EX2;
                return true;
            }
            if (Par.PAR_FIN_EX3 != DateTime.MinValue && finExercice == Par.PAR_FIN_EX3)
            {
                debutExercice = Par.PAR_DEB_EX3;
                return true;
            }
            if (Par.PAR_FIN_EX4 != DateTime.MinValue && finExercice == Par.PAR_FIN_EX4)
            {
                debutExercice = Par.PAR_DEB_EX4;
                return true;
            }
            if (Par.PAR_FIN_EX5 != DateTime.MinValue && finExercice == Par.PAR_FIN_EX5)
            {
                debutExercice = Par.PAR_DEB_EX5;
                return true;
            }
            if (Par.PAR_FIN_EX6 != DateTime.MinValue && finExercice == Par.PAR_FIN_EX6)
            {
                debutExercice = Par.PAR_DEB_EX6;
                return true;
            }
            if (Par.PAR_FIN_EX7 != DateTime.MinValue && finExercice == Par.PAR_FIN_EX7)
            {
                debutExercice = Par.PAR_DEB_EX7;
                return true;
            }
            if (Par.PAR_FIN_EX8 != DateTime.MinValue && finExercice == Par.PAR_FIN_EX8)
            {
                debutExercice = Par.PAR_DEB_EX8;
                return true;
            }
            if (Par.PAR_FIN_EX9 != DateTime.MinValue && finExercice == Par.PAR_FIN_EX9)
            {
                debutExercice = Par.PAR_DEB_EX9;
                return true;
            }

            return false;
        }
    }
}
