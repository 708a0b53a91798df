/*
 * Builds the arrays of API entities the program returns for VAT CERFA forms and for accounts,
 * reading from the D_Compta context. APICerfaTVAExercice checks the exercise end date and selects
 * the CERFA rows whose year and month fall inside that exercise, attaching each one's detail
 * lines. The two private account builders first run a category filter on TableCompte, then read
 * its loaded Entites. They resolve the distribution key, and either third-party data or the
 * quantity units, from the other tables in memory. The general-account builder turns a missing
 * UC_NUM_QTE column into a clearer error.
 */
using BRIDATO.ICompte.Gestion.Entites.API;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.Util;
using System;
using System.Collections.Generic;
using System.Linq;


namespace BRIDATO.DiaClient.Metier.iCompte
{

    public partial class ACDiCompteMetier : IACDiCompteMetier, IACDiCompteMetierBase, IACDIcompteMetierAPI
    {


        #region Fonctions                


        /// <summary>
        /// Liste des CERFA de TVA a partir d'une date - Exercice
        /// </summary>
        /// <exception cref="BRIDATOException"></exception>
        public APICerfaTvaEntite[] APICerfaTVAExercice(DateTime DateFinExercice)
        {
            // Starts at default(DateTime) and is passed by ref so the validity check can set it;
            // the month filter below uses whatever value it holds after that call.
            DateTime DateDebut = new DateTime();

            // When the check fails, no CERFA is read and the caller gets a BRIDATOException
            // instead of an empty array.
            if (!DateFinExeciceValide(ref DateDebut, DateFinExercice))
            {
                throw new BRIDATOException("La date de fin d'exercice est incorrecte !");
            }

            List<APICerfaTvaEntite> reponse = new List<APICerfaTvaEntite>();

            // Months are compared as a single key Year*100+Month, so ordering works across a year
            // boundary. For an exercise from month 7 of year Y to month 6 of Y+1, the keys run
            // from Y*100+7 to (Y+1)*100+6, and month 3 of Y+1 falls inside. Annee and Mois are
            // nullable, as their .Value reads below show. A null makes the key null and the lifted
            // comparison false, so such rows are dropped here and cannot reach .Value.
            foreach (var cerfa in ContexteD_Compta.TableCerfaTva.Entites.Where(c => (c.Annee * 100 + c.Mois) >= (DateDebut.Year * 100 + DateDebut.Month) && (c.Annee * 100 + c.Mois) <= (DateFinExercice.Year * 100 + DateFinExercice.Month)).Select(c => new
            {
                CtCode = c.Id,
                CtAnnee = c.Annee,
                CtMois = c.Mois,
                CtEdite = c.Edite,
                CtTransmis = c.Transmis,
                CtCompta = c.Compta,
                CtCumCaHt = c.CumCaHt,
                CtCumCaTva = c.CumCaTva,
                CtDejaDeclHt = c.DejaDeclHt,
                CtDejaDeclTva = c.DejaDeclTva,
                CtCumCaHtEnc = c.CumCaHtEnc,
                CtCumCaTvaEnc = c.CumCaTvaEnc,
                CtCumCaHtEncSaisie = c.CumCaHtEncSaisie,
                CtCumCaTvaEncSaise = c.CumCaTvaEncSaisie,
                CtSaisieEnc = c.SaisieEnc,
                CtRemb = c.Remb,
                CtDaaId = c.DaaId,
                CtAcompte = c.Acompte,
                CtGroupe = c.Groupe,
                CtDosReg = c.DosReg,
                CtCumFHT = c.CumFHt,
                CtCumFTva = c.CumFTva,
                CtDejaDeclHtDec = c.DejaDeclHtDec,
                CtDejaDeclTvaDec = c.DejaDeclTvaDec,
                CtCumFHtDec = c.CumFHtDec,
                CtCumFTvaDec = c.CumFTvaDec,
                CTCumFHtDecSaisie = c.CumFHtDecSaisie,
                CTCumFTvaDecSaisie = c.CumFTvaDecSaisie,
                CTSaisieDec = c.SaisieDec
            }))
            {
                // Each selected CERFA makes its own CerfaTVA call for DetailCerfa, so the work
                // grows with the number of months in the exercise.
                APICerfaTvaEntite apiCerfa = new APICerfaTvaEntite
                {
                    // === Partie ENTITE ===
                    Code = cerfa.CtCode,
                    Annee = cerfa.CtAnnee.Value,
                    Mois = cerfa.CtMois.Value,
                    Edite = cerfa.CtEdite,
                    Transmis = cerfa.CtTransmis,
                    Compta = cerfa.CtCompta,
                    CumCaHt = cerfa.CtCumCaHt,
                    CumCaTva = cerfa.CtCumCaTva,
                    DjaDeclHt = cerfa.CtDejaDeclHt,
                    DjaDeclTva = cerfa.CtDejaDeclTva,
                    CumCaHtEnc = cerfa.CtCumCaHtEnc,
                    CumCaTvaEnc = cerfa.CtCumCaTvaEnc,
                    CumCaHtEncSaisie = cerfa.CtCumCaHtEncSaisie,
                    CumCaTvaEncSaisie = cerfa.CtCumCaTvaEncSaise,
                    SaisieEnc = cerfa.CtSaisieEnc,
                    Remb = cerfa.CtRemb,
                    DaaId = cerfa.CtDaaId,
                    ACompte = cerfa.CtAcompte,
                    Groupe = cerfa.CtGroupe,
                    DosReg = cerfa.CtDosReg,

                    // === Détail du CERFA de TVA ===
                    DetailCerfa = CerfaTVA(cerfa.CtCode),

                    // === Champs pour décembre ===
                    CumFHt = cerfa.CtCumFHT,
                    CumFTva = cerfa.CtCumFTva,

                    // === Régularisations : Décembre ===
                    DejaDeclHtDec = cerfa.CtDejaDeclHtDec,
                    DejaDeclTvaDec = cerfa.CtDejaDeclTvaDec,
                    CumFHtDec = cerfa.CtCumFHtDec,
                    CumFTvaDec = cerfa.CtCumFTvaDec,
                    CumFHtDecSaisie = cerfa.CTCumFHtDecSaisie,
                    CumFTvaDecSaisie = cerfa.CTCumFTvaDecSaisie,
                    SaisieDec = cerfa.CTSaisieDec,
                };

                // Rows keep the order in which TableCerfaTva.Entites yields them; no sort is
                // applied.
                reponse.Add(apiCerfa);
            }

            // Returns an empty array when the exercise contains no CERFA row.
            return reponse.ToArray();
        }


        /// <summary>
        /// Comptes par catégorie A, B, C, D, J, M, V + jointure tiers + cle de répartition
        /// </summary>
        private APICompteEntite[] ListeCompteVersListeAPICompte(char Categorie)
        {
            // Any quote in the category is doubled, so ' becomes '', before it goes into the
            // condition text. The steps below read TableCompte.Entites afterwards, so this
            // selection has to run first.
            ContexteD_Compta.TableCompte.SelectEnrsParCondition($"(CPT_CATEG = '{Categorie.ToString().Replace("'", "''")}')");

            // GroupJoin followed by SelectMany with DefaultIfEmpty acts as a left outer join. An
            // account with no third party still appears once, with tiers set to null. An account
            // matched by several tiers rows appears once per row, so the result can repeat the
            // same account code.
            var reponse = ContexteD_Compta.TableCompte.Entites.GroupJoin(ContexteD_Compta.TableTiers.Entites,
                                                                          compte => compte.Id,
                                                                          tiers => tiers.CptCode,
                                                                          (compte, jointureTiers) => new
                                                                          {
                                                                              compte = compte,
                                                                              jointureTiers = jointureTiers
                                                                          })
                                                           .SelectMany(a => a.jointureTiers.DefaultIfEmpty(),
                                                                       (a, tiers) => new
                                                                       {
                                                                           compte = a.compte,
                                                                           tiers = tiers
                                                                       });

            List<APICompteEntite> listeAPIComptes = new List<APICompteEntite>();

            foreach (var elt in reponse)
            {
                CleRepartition cleRepartition;
                APICompteEntite com;
                // The join yields anonymous pairs; they are split here so the mapping below reads
                // as plain entity fields.
                Compte compte = elt.compte;
                Tiers tiers = elt.tiers;

                // CptInactif is false only when Act is "O" in any case, so a null or any other
                // value marks the account inactive. ActivationAnalytique is true for every Ana
                // value except exactly "N", null included.
                com = new APICompteEntite
                {
                    Code = compte.Id,
                    Categ = compte.Categ,
                    Lib = compte.Lib,
                    Let = compte.Lettrable,
                    RegEc = compte.RegroupEc,
                    Qte = compte.Qte,
                    Coll = compte.Col,
                    CptCptCol = compte.Cptcol,
                    CodeTVA = compte.TvaCode,
                    CompteHorsTaxe = compte.CompteRef,
                    CptInactif = compte.Act?.ToUpper() == "O" ? false : true,
                    CptInterdit = compte.InterditSaisie,
                    ActivationAnalytique = compte.Ana != "N",
                };

                // An account with no CrCode is left with CleRepartition null.
                if (!string.IsNullOrEmpty(compte.CrCode))
                {
                    // Scans the whole distribution-key table once per account and keeps the first
                    // match on Id.
                    cleRepartition = ContexteD_Compta.TableCleRepartition.Entites.Where(CleRepartition => CleRepartition.Id == compte.CrCode)
                                                                                    .FirstOrDefault();

                    // A CrCode that matches no key is ignored and leaves CleRepartition null.
                    if (cleRepartition != null)
                    {
                        com.CleRepartition = new APICleRepartition
                        {
                            Code = cleRepartition.Id,
                            Lib = cleRepartition.Lib,
                            Auto = cleRepartition.Auto
                        };
                    }
                }

                // Tiers is only filled for accounts that the outer join matched to a third party.
                if (tiers != null)
                {
                    // Siret is Siren followed by Nic, and is built only when both are non-empty;
                    // otherwise it is null. PersonneMorale is true whenever Prenom is null or
                    // empty. Pays defaults to "France" when the stored country is null or empty.
                    com.Tiers = new APITiersEntite
                    {
                        Code = tiers.Id,
                        RaisonSociale = tiers.Rs,
                        Siren = tiers.Siren,
                        Siret = !string.IsNullOrEmpty(tiers.Siren) && !string.IsNullOrEmpty(tiers.Nic) ? tiers.Siren + tiers.Nic : null,
                        PersonneMorale = string.IsNullOrEmpty(tiers.Prenom),
                        Telephone = tiers.Tel,
                        Email = tiers.AdrEmail,
                        Fax = tiers.Fax,
                        NumeroIntracom = tiers.Cee,
                        Adresse = new APITiersAdresse()
                        {
                            Numero = tiers.NumVoie,
                            Nature = tiers.NatVoie,
                            CodePostal = tiers.Postal,
                            Complement = tiers.Cplt,
                            Hameau = tiers.Hameau,
                            Pays = string.IsNullOrEmpty(tiers.Pays) ? "France" : tiers.Pays
                        },
                    };
                }

                // One entry is added per joined row, not per distinct account.
                listeAPIComptes.Add(com);
            }

            return listeAPIComptes.ToArray();
        }

        /// <summary>
        /// Liste des comptes généraux
        /// </summary>
        /// <exception cref="Exception"></exception>
        private APICompteEntite[] ListeCompteVersListeAPICompteGeneraux()
        {
            // The try covers every step. Only an exception whose message mentions UC_NUM_QTE is
            // replaced by the clearer message at the end; any other exception passes through
            // unchanged.
            try
            {
                // 1) Charger tous les comptes généraux
                ContexteD_Compta.TableCompte.SelectEnrsParCondition($"(CPT_CATEG = 'G')");

                // 2) Déterminer l’état Qté global via Paramètre dossier
                bool qteActiveGlobal = ContexteD_Compta.TableParametreDossier.Entites
                                                            .FirstOrDefault()?.Qte ?? false;

                // 3) Vérification rapide de la présence de UC_NUM_QTE (lecture unique hors boucle)
                bool colonneUniteCompteOk = true;

                // qteActiveGlobal is false when there is no dossier parameter row or its Qte is
                // null, and then the unit table is never probed.
                if (qteActiveGlobal)
                {
                    try
                    {
                        // When the unit-account table is empty, probe is null, nothing is read,
                        // and colonneUniteCompteOk stays true.
                        var probe = ContexteD_Compta.TableUniteCompte.Entites.FirstOrDefault();

                        _ = probe?.UcNumQte; // force la propriété si le type la connaît → lèvera si le mapping casse
                    }
                    catch (Exception exProbe) when (exProbe.Message.Contains("UC_NUM_QTE"))
                    {
                        // An exception from the probe whose message does not mention UC_NUM_QTE is
                        // not caught here. It also fails the outer filter, so it leaves the method
                        // as it is.
                        colonneUniteCompteOk = false; // raccourci : on n’essaie plus jamais.
                    }
                }

                // 4) Construire un index Compte -> (Q1[], Q2[]) pour éviter toute requête dans la boucle
                Dictionary<string, UniteCompteQte> indexUniteParCompte = new Dictionary<string, UniteCompteQte>();

                // Links are grouped by account code. Q1 holds the units with UcNumQte 1 and Q2
                // those with UcNumQte 2, with blank and repeated codes removed; links with any
                // other number are ignored. An account that has only quantity-2 links gets an
                // empty Q1.
                if (qteActiveGlobal && colonneUniteCompteOk)
                {
                    // Une seule lecture des liaisons Compte<->Unité
                    indexUniteParCompte = ContexteD_Compta.TableUniteCompte.Entites
                                                                .GroupBy(u => u.CptCode)
                                                                .ToDictionary(
                                                                                g => g.Key,
                                                                                g => new UniteCompteQte()
                                                                                {
                                                                                    Q1 = g.Where(x => x.UcNumQte == 1)
                                                                                           .Select(x => x.UnCode)
                                                                                           .Where(s => !string.IsNullOrWhiteSpace(s))
                                                                                           .Distinct()
                                                                                           .ToArray(),
                                                                                    Q2 = g.Where(x => x.UcNumQte == 2)
                                                                                            .Select(x => x.UnCode)
                                                                                            .Where(s => !string.IsNullOrWhiteSpace(s))
                                                                                            .Distinct()
                                                                                            .ToArray()
                                                                                }
                                                                             );
                }

                // 5) Liste globale des unités (utilisée si Qte compte = 'O')
                string[] unitesGlobales = ContexteD_Compta.TableUnite.Entites
                                                              .Select(u => u.Id)
                                                              .Where(s => !string.IsNullOrWhiteSpace(s))
                                                              .Distinct()
                                                              .ToArray();

                // 6) Index des clés de répartition pour résolution 1 fois
                var parCle = ContexteD_Compta.TableCleRepartition.Entites
                                                     .ToDictionary(
                                                                    cr => cr.Id, // Code dans APICleRepartition = CRC_ID en entité
                                                                    cr => new APICleRepartition
                                                                    {
                                                                        Code = cr.Id,
                                                                        Lib = cr.Lib,
                                                                        Auto = cr.Auto
                                                                    }
                                                                 );

                // 7) Construire la liste finale API
                var reponse = new List<APICompteEntite>();

                // Walks the general accounts loaded by the 'G' selection at step 1.
                foreach (var compte in ContexteD_Compta.TableCompte.Entites)
                {
                    // Qte is forced to "N" when quantities are off for the dossier. The default
                    // unit lists test compte.Qte itself, not that forced value. Every account
                    // whose Qte is "O" receives the same unitesGlobales array instance for both
                    // UniteQte1 and UniteQte2.
                    var com = new APICompteEntite
                    {
                        Code = compte.Id,
                        Categ = compte.Categ,
                        Lib = compte.Lib,
                        Let = compte.Lettrable,
                        RegEc = compte.RegroupEc,
                        Qte = qteActiveGlobal ? compte.Qte : "N",
                        Coll = compte.Col,
                        CptCptCol = compte.Cptcol,
                        CodeTVA = compte.TvaCode,
                        CptInactif = compte.Act?.ToUpper() == "O" ? false : true,
                        CptInterdit = compte.InterditSaisie,
                        ActivationAnalytique = compte.Ana != "N",

                        // Valeurs par défaut
                        UniteQte1 = compte.Qte == "O" ? unitesGlobales : Array.Empty<string>(),
                        UniteQte2 = compte.Qte == "O" ? unitesGlobales : Array.Empty<string>()
                    };

                    // 7.a) Remplacer par la version "par compte" si dispo (et sécurisée)
                    if (qteActiveGlobal && colonneUniteCompteOk && indexUniteParCompte.TryGetValue(compte.Id, out var um))
                    {
                        // When the account has links in the index, they replace the defaults
                        // whatever its own Qte value is. Accounts without links keep the global
                        // list or the empty array.
                        com.UniteQte1 = um.Q1;
                        // Q2 can be empty while Q1 is not, since the two lists are built
                        // independently.
                        com.UniteQte2 = um.Q2;
                    }

                    // 7.b) Clé de répartition (résolution en O(1) par lookup mémoire)
                    if (!string.IsNullOrEmpty(compte.CrCode)
                        && parCle.TryGetValue(compte.CrCode, out var cleResolue))
                    {
                        // Accounts with the same CrCode share one APICleRepartition instance from
                        // parCle. An unknown code leaves CleRepartition null.
                        com.CleRepartition = cleResolue;
                    }

                    reponse.Add(com);
                }

                // The order follows TableCompte.Entites, and each general account appears exactly
                // once, since no join is made here.
                return reponse.ToArray();
            }
            catch (Exception ex) when (ex.Message.Contains("UC_NUM_QTE"))
            {
                // Message plus clair
                throw new Exception("Le dossier n'est pas à jour, veuillez ouvrir le dossier en comptabilité : champ UC_NUM_QTE manquant en base.");
            }
        }

        #endregion
    }
}
