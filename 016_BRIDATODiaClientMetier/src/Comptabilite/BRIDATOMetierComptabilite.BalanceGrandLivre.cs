/*
 * Builds accounting reports for a dossier by querying its accounting database through _wscompta.
 * It produces trial-balance movements and their per-account totals, general-ledger extracts, VAT
 * return forms with their lines, the last change date, bank labels and a probe for one column.
 * RecupererBalance validates the period with DateExerciceValide, which also sets exerciceSurNmX.
 * It passes that flag to RecupererMouvementsBalance, which picks the HISTO_ tables or the current
 * tables, then groups the rows by account. RecupererGrandLivre and its V2 pick a history or
 * current service through DateDansExercice and hand the extraction to it. RecupererCerfasTVA keeps
 * the forms inside the fiscal year and fills each one's lines through CerfaTVA.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BRIDATO.ICompte.Gestion.Entites.API;
using BRIDATO.SQL;
using BRIDATO.Util;
using BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.DiaClient.Metier.Comptabilite.Entites.API;
using BRIDATO.DiaClient.Metier.Comptabilite.ServiceCompta;
using BRIDATO.DiaClient.Metier.Comptabilite.ServiceCompta.V2;
using BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta.V2;

namespace BRIDATO.DiaClient.Metier.Comptabilite
{
    /// <summary>
    /// Méthodes métiers relatives à la comptabilité
    /// </summary>
    public partial class BRIDATOMetierComptabilite : BRIDATOMetier
    {
        /// <summary>
        /// Récupère les mouvements de balance pour la période
        /// </summary>
        public List<MouvementBalance> RecupererMouvementsBalance(string cptDebut, string cptFin,
                                                                             DateTime dateDebut, DateTime dateFin,
                                                                             bool recupererANouveau, bool exerciceSurNmX, bool cptIntraComm)
        {
            // Single quotes are doubled so the account bounds can sit inside the quoted SQL
            // literals below; a null bound becomes an empty string.
            string cptDebutSql = (cptDebut ?? "").Replace("'", "''");
            string cptFinSql = (cptFin ?? "").Replace("'", "''");

            List<MouvementBalance> listesMouvements = new List<MouvementBalance>();
            // When exerciceSurNmX is false the query reads HISTO_LIGNE_ECRITURE and
            // HISTO_ECRITURE; when true it reads LIGNE_ECRITURE and ECRITURE. Both branches alias
            // their columns to the same MouvementBalance properties, so callers handle the rows
            // alike.
            if (!exerciceSurNmX)
            {
                StringBuilder champsCompteTourDeCorriger = new StringBuilder();
                champsCompteTourDeCorriger.AppendLine("SELECT HLE.CPT_CODE AS Code, C.CPT_LIB AS Libelle, C.CPT_CATEG AS Categorie,");
                champsCompteTourDeCorriger.AppendLine("       C.CPT_CPT_COL AS CptCptCol, C.CPT_REGROUP_EC AS RegEc,");
                // History rows carry no opening amount: MontantANouveau is always 0 here. Lines
                // from nature 0 journals, when kept, are counted in DebitMouvement and
                // CreditMouvement like any other line.
                champsCompteTourDeCorriger.AppendLine("       0 AS MontantANouveau,");
                champsCompteTourDeCorriger.AppendLine("       C.CPT_INTRA_COMM AS IntraComm,");
                champsCompteTourDeCorriger.AppendLine("       HLE.HLE_DEB_PIV AS DebitMouvement,");
                champsCompteTourDeCorriger.AppendLine("       HLE.HLE_CRE_PIV AS CreditMouvement");
                // The parentheses nest the joins, the form Access SQL (DATESERIAL, IIf, TRUE) uses
                // to chain more than two joins.
                champsCompteTourDeCorriger.AppendLine("FROM ((HISTO_LIGNE_ECRITURE AS HLE");
                champsCompteTourDeCorriger.AppendLine("INNER JOIN HISTO_ECRITURE AS HE ON HE.HE_CODE = HLE.HE_CODE)");
                champsCompteTourDeCorriger.AppendLine("INNER JOIN JOURNAL AS J ON J.JNL_CODE = HE.JNL_CODE)");
                champsCompteTourDeCorriger.AppendLine("INNER JOIN COMPTE AS C ON C.CPT_CODE = HLE.CPT_CODE");
                champsCompteTourDeCorriger.AppendLine("WHERE HLE.CPT_CODE BETWEEN '" + cptDebutSql + "' AND '" + cptFinSql + "'");
                // The entry date is rebuilt from the entry's year and month and the line's day,
                // then compared to DATESERIAL bounds built from dateDebut and dateFin. Both ends
                // are inclusive and only the day counts; the time of day is dropped.
                champsCompteTourDeCorriger.AppendLine(string.Format(
                    "AND DATESERIAL(HE.HE_ANNEE, HE.HE_MOIS, HLE.HLE_JOUR) >= DATESERIAL({0}, {1}, {2})",
                    dateDebut.Year, dateDebut.Month, dateDebut.Day));
                champsCompteTourDeCorriger.AppendLine(string.Format(
                    "AND DATESERIAL(HE.HE_ANNEE, HE.HE_MOIS, HLE.HLE_JOUR) <= DATESERIAL({0}, {1}, {2})",
                    dateFin.Year, dateFin.Month, dateFin.Day));
                // Without à-nouveau, every line from a journal of nature 0 is filtered out in SQL.
                if (!recupererANouveau)
                {
                    champsCompteTourDeCorriger.AppendLine("AND J.JNL_NATURE <> 0");
                }
                if (cptIntraComm)
                {
                    champsCompteTourDeCorriger.AppendLine("AND C.CPT_INTRA_COMM = TRUE");
                }

                // Selects fills the list passed to it with the rows of the query.
                List<MouvementBalance> listeMouvementsTourCorrige = new List<MouvementBalance>();
                _wscompta.Selects(_wscompta.NomBaseCompta(), "HISTO_LIGNE_ECRITURE",
                    champsCompteTourDeCorriger.ToString(), listeMouvementsTourCorrige);

                listesMouvements.AddRange(listeMouvementsTourCorrige);
            }
            else
            {
                StringBuilder champsNormal = new StringBuilder();
                champsNormal.AppendLine("SELECT LE.CPT_CODE AS Code, C.CPT_LIB AS Libelle, C.CPT_CATEG AS Categorie,");
                champsNormal.AppendLine("       C.CPT_CPT_COL AS CptCptCol, C.CPT_REGROUP_EC AS RegEc,");
                champsNormal.AppendLine("       C.CPT_INTRA_COMM AS IntraComm,");
                // A nature 0 journal feeds only MontantANouveau, as debit minus credit; any other
                // journal feeds only the debit and credit movements. Example: a nature 0 line with
                // debit 100 and credit 30 gives MontantANouveau 70 and zero movements.
                champsNormal.AppendLine("       IIf(J.JNL_NATURE = 0, LE.LE_DEB_PIV - LE.LE_CRE_PIV, 0) AS MontantANouveau,");
                champsNormal.AppendLine("       IIf(J.JNL_NATURE <> 0, LE.LE_DEB_PIV, 0) AS DebitMouvement,");
                champsNormal.AppendLine("       IIf(J.JNL_NATURE <> 0, LE.LE_CRE_PIV, 0) AS CreditMouvement");
                champsNormal.AppendLine("FROM ((LIGNE_ECRITURE AS LE");
                champsNormal.AppendLine("INNER JOIN ECRITURE AS E ON E.ECR_CODE = LE.ECR_CODE)");
                champsNormal.AppendLine("INNER JOIN JOURNAL AS J ON J.JNL_CODE = E.JNL_CODE)");
                champsNormal.AppendLine("INNER JOIN COMPTE AS C ON C.CPT_CODE = LE.CPT_CODE");
                champsNormal.AppendLine("WHERE LE.CPT_CODE BETWEEN '" + cptDebutSql + "' AND '" + cptFinSql + "'");
                champsNormal.AppendLine(string.Format("AND DATESERIAL(E.ECR_ANNEE, E.ECR_MOIS, LE.LE_JOUR) >= DATESERIAL({0}, {1}, {2})",
                    dateDebut.Year, dateDebut.Month, dateDebut.Day));
                champsNormal.AppendLine(string.Format("AND DATESERIAL(E.ECR_ANNEE, E.ECR_MOIS, LE.LE_JOUR) <= DATESERIAL({0}, {1}, {2})",
                    dateFin.Year, dateFin.Month, dateFin.Day));
                if (!recupererANouveau)
                {
                    champsNormal.AppendLine("AND J.JNL_NATURE <> 0");
                }
                if (cptIntraComm)
                {
                    champsNormal.AppendLine("AND C.CPT_INTRA_COMM = TRUE");
                }

                List<MouvementBalance> listeMouvementsNormal = new List<MouvementBalance>();
                _wscompta.Selects(_wscompta.NomBaseCompta(),
                    "LIGNE_ECRITURE",
                    champsNormal.ToString(), listeMouvementsNormal);

                listesMouvements.AddRange(listeMouvementsNormal);
            }
            // Only one branch runs, so the list holds the rows of a single query, or none.
            return listesMouvements;
        }

        /// <summary>
        /// Récupération de la balance du compte dans le dossier
        /// </summary>
        public APIBalanceEntite[] RecupererBalance(char categorie, string cptDebut, string cptFin, DateTime dateDebut, DateTime dateFin, bool recupererANouveau, bool cptIntraComm)
        {
            // Set through ref by DateExerciceValide and then forwarded so
            // RecupererMouvementsBalance picks its tables.
            bool exerciceSurNmX = false;
            //Si l'exercice n'est ni N ni N-X, on lève une exception
            if (!DateExerciceValide(dateDebut, dateFin, ref exerciceSurNmX))
            {
                throw new BRIDATOException("Les dates sont incorrectes !");
            }

            List<MouvementBalance> listeMouvementsBalance = RecupererMouvementsBalance(cptDebut, cptFin, 
                dateDebut, dateFin, recupererANouveau, exerciceSurNmX, cptIntraComm);
            //A l'aide d'un dictionnaire, regroupe chaque balance par compte.
            Dictionary<string, APIBalanceEntite> dictCpt = new Dictionary<string, APIBalanceEntite>();

            foreach (MouvementBalance mouvement in listeMouvementsBalance)
            {
                // A row passes if the first letter of its category equals categorie. When 'G' is
                // asked, a row with category "C" or "F" also passes, so those accounts are rolled
                // into general accounts.
                if ((mouvement.Categorie[0] == categorie) || ((categorie == 'G') && ((mouvement.Categorie == "C") || mouvement.Categorie == "F")))
                {
                    // The grouping key for a C or F row under 'G' is its collective account
                    // CptCptCol, or else the fixed code 41 for C and 40 for F. Any other row keys
                    // on its own code. Example: two C rows on different accounts with empty
                    // CptCptCol both add into key "41".
                    string compte = "";
                    if (categorie == 'G')
                    {
                        if ((mouvement.Categorie == "C") || mouvement.Categorie == "F")
                        {
                            if (!string.IsNullOrEmpty(mouvement.CptCptCol))
                            {
                                compte = mouvement.CptCptCol;
                            }
                            else
                            {
                                switch (mouvement.Categorie)
                                {
                                    case "C":
                                        compte = "41";
                                        break;
                                    case "F":
                                        compte = "40";
                                        break;
                                }
                            }
                        }
                    }

                    if (compte == "")
                        compte = mouvement.Code;

                    if (!dictCpt.ContainsKey(compte))
                    {
                        // The first row seen for a key creates the entry. For rolled-up C and F
                        // rows, Lib and RegEc stay empty so they can be read from COMPTE later.
                        // CptCptCol is copied from that first row only.
                        dictCpt[compte] = new APIBalanceEntite()
                        {
                            Code = compte,
                            Lib = (categorie == 'G' && ((mouvement.Categorie == "C") || mouvement.Categorie == "F")) ? "" : mouvement.Libelle,
                            RegEc = (categorie == 'G' && ((mouvement.Categorie == "C") || mouvement.Categorie == "F")) ? "" : mouvement.RegEc,
                            CptCptCol = mouvement.CptCptCol,
                            ANouveau = 0,
                            Deb = 0,
                            Cre = 0
                        };
                    }

                    APIBalanceEntite balance = dictCpt[compte];
                    // With exerciceSurNmX, the opening amount is added into Deb and ANouveau stays
                    // 0. Otherwise it is summed apart in ANouveau, which the history query always
                    // returns as 0.
                    if (exerciceSurNmX)
                    {
                        balance.Deb += mouvement.DebitMouvement + mouvement.MontantANouveau;
                        balance.Cre += mouvement.CreditMouvement;
                    }
                    else
                    {
                        balance.ANouveau += mouvement.MontantANouveau;
                        balance.Deb += mouvement.DebitMouvement;
                        balance.Cre += mouvement.CreditMouvement;
                    }
                }
            }

            foreach (APIBalanceEntite balance in dictCpt.Values)
            {
                // Rounding to two decimals happens once, after all sums. Solde is computed from
                // the already rounded parts. Example: ANouveau 100, Deb 50.456 and Cre 20 give Deb
                // 50.46 and Solde 130.46.
                balance.ANouveau = Math.Round(balance.ANouveau, 2);
                balance.Deb = Math.Round(balance.Deb, 2);
                balance.Cre = Math.Round(balance.Cre, 2);
                balance.Solde = Math.Round(balance.ANouveau + balance.Deb - balance.Cre, 2);

                // Under 'G', an entry still lacking a label gets CPT_LIB and CPT_REGROUP_EC from
                // COMPTE by its code, with one query per such entry. If COMPTE has no row for that
                // code, the label stays empty.
                if (categorie == 'G' && string.IsNullOrEmpty(balance.Lib))
                {
                    string select = "SELECT CPT_LIB, CPT_REGROUP_EC FROM COMPTE WHERE CPT_CODE = '" + (balance.Code ?? "").Replace("'", "''") + "'";
                    //Récupération des compte
                    List<dynamic> listeLibCompte = new List<dynamic>();
                    _wscompta.Selects(_wscompta.NomBaseCompta(), "COMPTE", select, listeLibCompte);

                    if (listeLibCompte != null && listeLibCompte.Count > 0)
                    {
                        balance.Lib = listeLibCompte[0].CPT_LIB?.ToString() ?? "";
                        balance.RegEc = listeLibCompte[0].CPT_REGROUP_EC?.ToString() ?? "";
                    }
                }
            }


            // The list is sorted with string.CompareTo, a culture-aware text comparison rather
            // than a numeric one, so "401" sorts before "41".
            List<APIBalanceEntite> balancesTrié = dictCpt.Values.ToList();
            //tri des balances par code de compte
            balancesTrié.Sort((APIBalanceEntite x, APIBalanceEntite y) => x.Code.CompareTo(y.Code));

            return balancesTrié.ToArray();
        }

        /// <summary>
        /// Récupération des grands livres dans le dossier
        /// </summary>
        public BRIDATOEntiteGrandLivre[] RecupererGrandLivre(FiltreGrandsLivresBase filtreGrandLivre, Dictionary<string, string> dictionnaireParitesLibIso)
        {
            // The history service is used if either bound falls outside the current exercice. A
            // period that straddles the exercice is therefore read from history too.
            ServiceRecuperationGrandLivre serviceRecuperationGrandLivre;
            //Si on demande des dates en dehors de l'exercice
            //il faut utiliser l'historique 
            if (!DateDansExercice(filtreGrandLivre.DateDebut) ||
               !DateDansExercice(filtreGrandLivre.DateFin))
            {
                serviceRecuperationGrandLivre =
                    new BRIDATO.DiaClient.Metier.Comptabilite.ServiceCompta.ServiceRecuperationHistoGrandLivre(_wscompta,
                    filtreGrandLivre);
            }
            else
            {
                serviceRecuperationGrandLivre =
                    new ServiceRecuperationGrandLivre(_wscompta,
                    filtreGrandLivre);
            }
            // The chosen service builds the entities itself; the parity dictionary is passed on to
            // it.
            return serviceRecuperationGrandLivre.GetGrandLivresEntites(dictionnaireParitesLibIso);
        }

        /// <summary>
        /// Récupération des grands livres dans le dossier
        /// </summary>
        public BRIDATOEntiteGrandLivre[] RecupererGrandLivreV2(FiltreGrandsLivresBaseV2
            filtreGrandLivre, Dictionary<string, string> dictionnaireParitesLibIso)
        {
            // Same rule as RecupererGrandLivre: a start or end date outside the exercice selects
            // the V2 history service.
            ServiceRecuperationGrandLivreV2 serviceRecuperationGrandLivre;
            //Si on demande des dates en dehors de l'exercice
            //il faut utiliser l'historique 
            if (!DateDansExercice(filtreGrandLivre.DateDebut) ||
               !DateDansExercice(filtreGrandLivre.DateFin))
            {
                serviceRecuperationGrandLivre =
                    new ServiceRecuperationHistoGrandLivreV2(_wscompta,
                    filtreGrandLivre);
            }
            else
            {
                serviceRecuperationGrandLivre =
                    new ServiceRecuperationGrandLivreV2(_wscompta,
                    filtreGrandLivre);
            }
            return serviceRecuperationGrandLivre.GetGrandLivresEntites(dictionnaireParitesLibIso);
        }

        /// <summary>
        /// Returns the lines of one VAT form. It reads the whole LIGNE_CERFA_TVA table and keeps
        /// the rows whose CT_CODE equals CtCode, returning an empty array when none match.
        /// RecupererCerfasTVA calls it once per kept form, so the table is read again for each
        /// form.
        /// </summary>
        private LigneCerfaTva[] CerfaTVA(int CtCode)
        {
            //Récupération des lignes de cerfaTVA
            List<LigneCerfaTvaCompta> listeLigneCerfaTva = new List<LigneCerfaTvaCompta>();
            //Select * sur la table devrait ramener max 10 lignes, pour chaque déclaration de TVA faite.
            _wscompta.Select(_wscompta.NomBaseCompta(), "LIGNE_CERFA_TVA",
                "SELECT * FROM LIGNE_CERFA_TVA",
                listeLigneCerfaTva);

            List<LigneCerfaTva> listeLigneCerfaTvaRetour = new List<LigneCerfaTva>();

            foreach (LigneCerfaTvaCompta ligneCerfaTvaCompta in listeLigneCerfaTva)
            {
                if (ligneCerfaTvaCompta.CT_CODE == CtCode)
                {
                    LigneCerfaTva ligneCerfaTva = new LigneCerfaTva
                    {
                        Id = ligneCerfaTvaCompta.LCT_CODE,
                        Ref = ligneCerfaTvaCompta.LCT_REF,
                        Ht = ligneCerfaTvaCompta.LCT_HT,
                        Tva = ligneCerfaTvaCompta.LCT_TVA,
                        Texte = ligneCerfaTvaCompta.LCT_TEXTE,
                        CtCode = ligneCerfaTvaCompta.CT_CODE
                    };

                    listeLigneCerfaTvaRetour.Add(ligneCerfaTva);
                }
            }

            return listeLigneCerfaTvaRetour.ToArray();
        }

        /// <summary>
        /// Returns the VAT forms whose year and month fall inside the fiscal year ending at
        /// dateFinExercice. Each form carries its lines in DetailCerfa, loaded through CerfaTVA.
        /// </summary>
        public List<APICerfaTvaEntite> RecupererCerfasTVA(DateTime dateFinExercice)
        {
            //On récupère la date de debut d'exercice à partir de la date de fin
            DateTime dateDebutExercice = new DateTime();
            // DateFinExerciceValide derives the start of the fiscal year through ref. An invalid
            // end date throws before any form is read.
            if (!DateFinExerciceValide(ref dateDebutExercice, dateFinExercice))
            {
                throw new BRIDATOException("La date de fin d'exercice est incorrecte !");
            }

            //Récupération des cerfasTVA
            List<CerfaTVA> listeCerfasTVA = new List<CerfaTVA>();
            //Select * sur la table devrait ramener max 10 lignes, pour chaque déclaration de TVA faite.
            _wscompta.Selects(_wscompta.NomBaseCompta(), "CERFA_TVA", "SELECT * FROM CERFA_TVA", listeCerfasTVA);

            List<APICerfaTvaEntite> listeCerfasTVARetour = new List<APICerfaTvaEntite>();
            // The window is compared by year and month only, with both ends inclusive and days
            // ignored. Example: a start in month 7 of year Y and an end in month 6 of Y+1 keep
            // forms Y/7 to Y/12 and Y+1/1 to Y+1/6.
            foreach (CerfaTVA cerfaTVA in listeCerfasTVA)
            {
                //On récupère uniquement les cerfasTVA de l'exercice
                if ((cerfaTVA.CT_ANNEE > dateDebutExercice.Year ||
                    (cerfaTVA.CT_ANNEE == dateDebutExercice.Year &&
                    cerfaTVA.CT_MOIS >= dateDebutExercice.Month)))
                {
                    if ((cerfaTVA.CT_ANNEE < dateFinExercice.Year ||
                        (cerfaTVA.CT_ANNEE == dateFinExercice.Year &&
                        cerfaTVA.CT_MOIS <= dateFinExercice.Month)))
                    {
                        // Fields are copied one to one from the CT_ columns. DetailCerfa is the
                        // only field that runs another query.
                        APICerfaTvaEntite apiCerfaTva = new APICerfaTvaEntite
                        {
                            Code = cerfaTVA.CT_CODE,
                            Annee = cerfaTVA.CT_ANNEE,
                            Mois = cerfaTVA.CT_MOIS,
                            Edite = cerfaTVA.CT_EDITE,
                            Transmis = cerfaTVA.CT_TRANSMIS,
                            Compta = cerfaTVA.CT_COMPTA,
                            CumCaHt = cerfaTVA.CT_CUM_CA_HT,
                            CumCaTva = cerfaTVA.CT_CUM_CA_TVA,
                            DjaDeclHt = cerfaTVA.CT_DEJA_DECL_HT,
                            DjaDeclTva = cerfaTVA.CT_DEJA_DECL_TVA,
                            CumCaHtEnc = cerfaTVA.CT_CUM_CA_HT_ENC,
                            CumCaTvaEnc = cerfaTVA.CT_CUM_CA_TVA_ENC,
                            CumCaHtEncSaisie = cerfaTVA.CT_CUM_CA_HT_ENC_SAISIE,
                            CumCaTvaEncSaisie = cerfaTVA.CT_CUM_CA_TVA_ENC_SAISIE,
                            SaisieEnc = cerfaTVA.CT_SAISIE_ENC,
                            Remb = cerfaTVA.CT_REMB,
                            DaaId = cerfaTVA.CT_DAA_ID,
                            ACompte = cerfaTVA.CT_ACOMPTE,
                            Groupe = cerfaTVA.CT_GROUPE,
                            DosReg = cerfaTVA.CT_DOS_REG,
                            DetailCerfa = CerfaTVA(cerfaTVA.CT_CODE),
                            CumFHt = cerfaTVA.CT_CUM_F_HT,
                            CumFTva = cerfaTVA.CT_CUM_F_TVA,
                            DejaDeclHtDec = cerfaTVA.CT_DEJA_DECL_HT_DEC,
                            DejaDeclTvaDec = cerfaTVA.CT_DEJA_DECL_TVA_DEC,
                            CumFHtDec = cerfaTVA.CT_CUM_F_HT_DEC,
                            CumFTvaDec = cerfaTVA.CT_CUM_F_TVA_DEC,
                            CumFHtDecSaisie = cerfaTVA.CT_CUM_F_HT_DEC_SAISIE,
                            CumFTvaDecSaisie = cerfaTVA.CT_CUM_F_TVA_DEC_SAISIE,
                            SaisieDec = cerfaTVA.CT_SAISIE_DEC
                        };
                        listeCerfasTVARetour.Add(apiCerfaTva);
                    }
                }
            }

            return listeCerfasTVARetour;
        }

        /// <summary>
        /// Returns the later of the newest entry input date and the newest deletion date. When
        /// there are no entries, it returns the dossier's DOS_DEB_EX0.
        /// </summary>
        public DateTime GetDateModification()
        {
            DateTime? dateDerniereEcriture = _wscompta.SelectUnChamp(_wscompta.NomBaseCompta(), "ECRITURE",
                "SELECT MAX(ECR_DATE_SAI) FROM ECRITURE");
            DateTime? dateDerniereModif;
            dateDerniereModif = _wscompta.SelectUnChamp(_wscompta.NomBaseCompta(), TABLE_ECRITURE_SUPPRIMEE,
                "SELECT MAX(ES_DATE_SUPPR) FROM ECRITURE_SUPPRIMEE");

            // With no entries, the deletion date is not looked at. When the deletion date is null,
            // the comparison below is false and the entry date is returned.
            if (dateDerniereEcriture == null)
            {
                //Il n'y a pas d'écritures
                return GetDossier(null).DOS_DEB_EX0;
            }
            else if (dateDerniereModif > dateDerniereEcriture)
            {
                //Il ne devrait pas y avoir de dates supérieures dans la base de données mais on ne sais jamais...
                return dateDerniereModif.Value;
            }


            return dateDerniereEcriture.Value;
        }

        /// <summary>
        /// Renvoie le libellé de la banque de l'echéance estimée d'échéancier en récupérant la banque du fichier de compta.
        /// </summary>
        public string GetLibelleBanqueDossierDeEcheance(int codeBanqueDossier)
        {
            // Queries the C_COMMUN base, not the dossier's accounting base, with the integer code
            // joined into the SQL. Any failure is thrown again as a plain Exception whose text
            // ends with the original message.
            try
            {
                return _wscompta.SelectsUnChamp("C_COMMUN", "BANQUE",
                    "SELECT BQE_LIB " +
                    "FROM BANQUE " +
                    "WHERE BQE_CODE = " + codeBanqueDossier);
            }
            catch (Exception ex)
            {
                throw new Exception("Impossible de récupérer les informations du dossier : " + ex.Message);
            }

        }
        /// <summary>
        /// Renvoie le libellé de la banque du compte par défaut du dossier
        /// </summary>
        public string GetLibelleBanqueDossier()
        {
            try
            {
                // The bank code comes from the dossier's BQE_CODE. The result is cast to
                // List<string> and its first element is returned, giving null when the result is
                // not such a list or is empty.
                return (_wscompta.SelectsUnChamp("C_COMMUN", "BANQUE",
                    "SELECT BQE_LIB " +
                    "FROM BANQUE " +
                    "WHERE BQE_CODE = " + GetDossier(null).BQE_CODE) as List<string>)?.FirstOrDefault();
            }
            catch (Exception ex)
            {
                throw new Exception("Impossible de récupérer les informations du dossier : " + ex.Message);
            }

        }

        /// <summary>
        /// Checks whether ECHEANCE has an ECH_DATE_REGL_EXTERNE column. WHERE 1=0 returns no rows,
        /// so the query only succeeds if the column can be resolved. Any exception, whatever its
        /// cause, gives false.
        /// </summary>
        public bool ChampReglementBridgeExiste()
        {
            try
            {
                string select = "SELECT ECH_DATE_REGL_EXTERNE " +
                                "FROM ECHEANCE " +
                                "WHERE 1=0";

                _wscompta.SelectUnChamp(_wscompta.NomBaseCompta(), "ECHEANCE", select);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
