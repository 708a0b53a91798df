/*
 * Builds SQL text from a general-ledger filter, runs it through the web-service object and returns
 * ledger entities with their analytic and due-date rows attached. The constructor fixes every
 * column reference as "Alias.COLUMN" once, and the query builders reuse those fields. One WHERE
 * clause serves two queries: the main ledger query, and a DISTINCT subquery of line codes that
 * limits the analytic and due-date queries to the same lines. GetGrandLivresEntites is the public
 * entry point. It runs up to three queries and matches their rows in memory by LE_CODE.
 */
using BRIDATO.DiaClient.Metier.Comptabilite.Entites.API;
using BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta;
using BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta.V2;
using FiltreGL = BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta.V2.FiltreGrandsLivresBaseV2;
using FiltreGLAvecCompte = BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta.FiltreGrandsLivresAvecCompteV2;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace BRIDATO.DiaClient.Metier.Comptabilite.ServiceCompta
{
    /// <summary>
    /// Per-filter query builder; the filter and all column strings are set in the constructor and
    /// then only read.
    /// </summary>
    public class ServiceRecuperationGrandLivreV2
    {
        #region Constantes

        /// <summary>
        /// Physical table names used in FROM and JOIN clauses; the AS_ constants below are the
        /// aliases that qualify every column.
        /// </summary>
        protected const string TABLE_ANALYTIQUE = "ANALYTIQUE";
        protected const string TABLE_ECRITURE = "ECRITURE";
        protected const string TABLE_LIGNE_ECR = "LIGNE_ECRITURE";

        protected const string AS_TABLE_ECR = "Ecriture";
        protected const string AS_TABLE_LGN_ECR = "LignesEcritures";

        #endregion

        #region Variables

        /// <summary>
        /// Runs each query through Selects, which is given the destination list that the caller
        /// then returns.
        /// </summary>
        private readonly BRIDATOWebServiceCompta _metier;
        /// <summary>
        /// Can hold a FiltreGLAvecCompte, in which case the WHERE clause also gets an account-code
        /// range.
        /// </summary>
        private readonly FiltreGL _filtre;

        /// <summary>
        /// The alias and table fields copy the constants in the constructor, and the column strings
        /// below are built from these fields.
        /// </summary>
        protected string aliasTableLigneEcr;
        protected string aliasTableEcr;

        protected string tableLigneEcr;
        protected string tableEcr;

        /// <summary>
        /// These hold fully qualified column references, for example leJour becomes
        /// "LignesEcritures.LE_JOUR"; journalCode and ecrJnlCode resolve to the same
        /// "Ecriture.JNL_CODE".
        /// </summary>
        protected string journalCode;
        protected string ecrAnnee, ecrMois;
        protected string leJour, lePiece, leLib;
        protected string leDebOrg, leCreOrg, leDebPiv, leCrePiv;
        protected string leEcrCode, leLetPartiel, leLet, leLetP1;
        protected string ecrMon, leTaux, leRegl, leQte;
        protected string unCode;
        protected string ecrGed, leGed, leFacture;
        protected string ecrNote;
        protected string ecrCode, leCode;
        protected string ecrDateSai;
        protected string ecrJnlCode;
        protected string leCptCode;


        #region Analytique

        /// <summary>
        /// Unlike the ledger columns, analytic names are stored bare and are prefixed with
        /// aliasTableAna only when the analytic query is written.
        /// </summary>
        protected string anaN1;
        protected string anaN2;
        protected string anaN3;
        protected string anaQte;
        protected string anaQte2;

        protected string aliasTableAna;

        protected string tableAna;
        protected string anaCode;
        protected string anaDebOrg;
        protected string anaDebPiv;
        protected string anaCreOrg;
        protected string anaCrePiv;
        protected string anaLeCode;

        #endregion

        
        #endregion

        /// <summary>
        /// The aliases must be assigned before the interpolated column strings, because each
        /// interpolation reads the alias fields at that moment.
        /// </summary>
        public ServiceRecuperationGrandLivreV2(BRIDATOWebServiceCompta metier, FiltreGL filtre)
        {
            _filtre = filtre;
            _metier = metier;

            aliasTableLigneEcr = AS_TABLE_LGN_ECR;
            aliasTableEcr = AS_TABLE_ECR;

            tableLigneEcr = TABLE_LIGNE_ECR;
            tableEcr = TABLE_ECRITURE;

            journalCode = $"{aliasTableEcr}.JNL_CODE";
            ecrAnnee = $"{aliasTableEcr}.ECR_ANNEE";
            ecrMois = $"{aliasTableEcr}.ECR_MOIS";
            leJour = $"{aliasTableLigneEcr}.LE_JOUR";
            lePiece = $"{aliasTableLigneEcr}.LE_PIECE";
            leLib = $"{aliasTableLigneEcr}.LE_LIB";
            leDebOrg = $"{aliasTableLigneEcr}.LE_DEB_ORG";
            leCreOrg = $"{aliasTableLigneEcr}.LE_CRE_ORG";
            leDebPiv = $"{aliasTableLigneEcr}.LE_DEB_PIV";
            leCrePiv = $"{aliasTableLigneEcr}.LE_CRE_PIV";
            leEcrCode = $"{aliasTableLigneEcr}.ECR_CODE";
            leLetPartiel = $"{aliasTableLigneEcr}.LE_LET_PARTIEL";
            leLet = $"{aliasTableLigneEcr}.LE_LET";
            leLetP1 = $"{aliasTableLigneEcr}.LE_LETP1";
            ecrMon = $"{aliasTableEcr}.ECR_MON";
            leTaux = $"{aliasTableLigneEcr}.LE_TAUX";
            leRegl = $"{aliasTableLigneEcr}.LE_REGL";
            leQte = $"{aliasTableLigneEcr}.LE_QTE";
            unCode = $"{aliasTableLigneEcr}.UN_CODE";
            ecrGed = $"{aliasTableEcr}.ECR_GED";
            leGed = $"{aliasTableLigneEcr}.LE_GED";
            leFacture = $"{aliasTableLigneEcr}.LE_FACTURE";
            ecrNote = $"{aliasTableEcr}.ECR_NOTE";
            ecrCode = $"{aliasTableEcr}.ECR_CODE";
            leCode = $"{aliasTableLigneEcr}.LE_CODE";
            ecrDateSai = $"{aliasTableEcr}.ECR_DATE_SAI";
            ecrJnlCode = $"{aliasTableEcr}.JNL_CODE";
            leCptCode = $"{aliasTableLigneEcr}.CPT_CODE";

            #region Analytique

            // aliasTableAna "AN" is the only alias kept as a literal here rather than a constant.
            tableAna = TABLE_ANALYTIQUE;
            anaCode = "ANA_CODE";
            anaDebOrg = "ANA_DEB_ORG";
            anaDebPiv = "ANA_DEB_PIV";
            anaCreOrg = "ANA_CRE_ORG";
            anaCrePiv = "ANA_CRE_PIV";
            anaLeCode = "LE_CODE";
            anaN1 = "ANA_N1";
            anaN2 = "ANA_N2";
            anaN3 = "ANA_N3";
            anaQte = "ANA_QTE";
            anaQte2 = "ANA_QTE2";
            aliasTableAna = "AN";

            #endregion
        }

        #region Requêtes

        /// <summary>
        /// Select list of the main query; the AS clauses fix the result column names, and LE_LET is
        /// returned under the name LettrageN. Only the last item, Bal.BAL_REV, has no trailing
        /// comma, so adding a column after it needs a comma on that line.
        /// </summary>
        private string GetSelectReqGL()
        {
            var sb = new StringBuilder();
            sb.AppendLine("SELECT");
            sb.AppendLine("  Comptes.CPT_CODE,");
            sb.AppendLine("  Comptes.CPT_LIB, ");
            sb.AppendLine("  " + journalCode + ",");
            sb.AppendLine("  " + ecrAnnee + " AS ECR_ANNEE,");
            sb.AppendLine("  " + ecrMois + " AS ECR_MOIS,");
            sb.AppendLine("  " + leJour + " AS LE_JOUR,");
            sb.AppendLine("  " + lePiece + " AS LE_PIECE,");
            sb.AppendLine("  " + leLib + " AS LE_LIB,");
            sb.AppendLine("  " + leDebOrg + " AS LE_DEB_ORG,");
            sb.AppendLine("  " + leCreOrg + " AS LE_CRE_ORG,");
            sb.AppendLine("  " + leDebPiv + " AS LE_DEB_PIV,");
            sb.AppendLine("  " + leCrePiv + " AS LE_CRE_PIV,");
            sb.AppendLine("  " + leLet + " AS LettrageN,");
            sb.AppendLine("  " + leLetP1 + " AS LE_LET_P1,");
            sb.AppendLine("  " + leLetPartiel + " AS LE_LET_PARTIEL,");
            sb.AppendLine("  " + ecrMon + " AS ECR_MON,");
            sb.AppendLine("  " + leTaux + " AS LE_TAUX,");
            sb.AppendLine("  " + leRegl + " AS LE_REGL,");
            sb.AppendLine("  " + leQte + " AS LE_QTE,");
            sb.AppendLine("  " + unCode + ",");
            sb.AppendLine("  " + ecrGed + " AS ECR_GED,");
            sb.AppendLine("  " + leGed + " AS LE_GED,");
            sb.AppendLine("  " + leFacture + " AS LE_FACTURE,");
            sb.AppendLine("  " + ecrNote + " AS ECR_NOTE,");
            sb.AppendLine("  " + ecrCode + " AS ECR_CODE,");
            sb.AppendLine("  " + leCode + " AS LE_CODE,");
            sb.AppendLine("  " + ecrDateSai + " AS ECR_DATE_SAI,");
            sb.AppendLine("  Bal.BAL_REV");

            return sb.ToString();
        }

        /// <summary>
        /// The four opening parentheses each pair with one closing parenthesis at the end of the
        /// four JOIN lines. Adding or removing a join means changing that count to match.
        /// </summary>
        private string GetJoinReqGL()
        {
            var sb = new StringBuilder();

            const string jointureParentheseOuvrante = "((((";

            sb.AppendLine("FROM " + jointureParentheseOuvrante + tableLigneEcr + " AS " + aliasTableLigneEcr);
            sb.AppendLine("  INNER JOIN " + tableEcr + " AS " + aliasTableEcr + " ON " + leEcrCode + " = " + ecrCode + ")");
            sb.AppendLine("  INNER JOIN JOURNAL AS Jnl ON " + ecrJnlCode + " = Jnl.JNL_CODE)");
            sb.AppendLine("  INNER JOIN COMPTE AS Comptes ON " + leCptCode + " = Comptes.CPT_CODE)");
            // The BALANCE join supplies Bal.BAL_REV for the select list; as an INNER JOIN, it
            // drops lines whose account has no BALANCE row.
            sb.AppendLine("  INNER JOIN BALANCE AS Bal ON Comptes.CPT_CODE = Bal.CPT_CODE)");

            return sb.ToString();
        }

        /// <summary>
        /// Same joins as GetJoinReqFiltreLignesGL's caller needs but without BALANCE, hence three
        /// opening parentheses for three joins; the WHERE clause only refers to Ecriture,
        /// LignesEcritures, Jnl and Comptes.
        /// </summary>
        private string GetJoinReqFiltreLignesGL()
        {
            var sb = new System.Text.StringBuilder();
            sb.AppendLine("FROM (((" + tableLigneEcr + " AS " + aliasTableLigneEcr);
            sb.AppendLine("  INNER JOIN " + tableEcr + " AS " + aliasTableEcr + " ON " + leEcrCode + " = " + ecrCode + ")");
            sb.AppendLine("  INNER JOIN JOURNAL AS Jnl ON " + ecrJnlCode + " = Jnl.JNL_CODE)");
            sb.AppendLine("  INNER JOIN COMPTE AS Comptes ON " + leCptCode + " = Comptes.CPT_CODE)");

            return sb.ToString();
        }

        /// <summary>
        /// Shared by the main query and the LE_CODE subquery, so any condition added here filters
        /// the ledger lines and their analytic and due-date rows alike.
        /// </summary>
        private string GetWhereReqGLV2()
        {
            // Null id or journal lists become empty lists, which add no condition below.
            var ecritureIds = _filtre.EcrituresIds?.ToList() ?? new List<int>();
            var ligneEcritureIds = _filtre.LigneEcrituresIds?.ToList() ?? new List<int>();
            var codeJournaux = _filtre.CodeJournaux ?? new List<string>();


            var ecritureIdsParams = ecritureIds.Any() ? string.Join(",", ecritureIds) : "0";
            var ligneEcriturePars = ligneEcritureIds.Any() ? string.Join(",", ligneEcritureIds) : "0";
            // Blank codes are dropped, and the rest are trimmed, quote-escaped and quoted. For
            // example, " VT ", "" and "L'A" give 'VT','L''A'. If no code is left, the result is
            // empty and no journal filter is added.
            string codesJournauxFormates = string.Join(",", codeJournaux
                .Where(cj => !string.IsNullOrWhiteSpace(cj))
                .Select(cj => $"'{EchapperSql(cj.Trim())}'"));

            var sb = new System.Text.StringBuilder();
            sb.AppendLine("WHERE");
            // The accounting date is rebuilt from the year, month and day columns and compared
            // inclusively with the date parts of DateDebut and DateFin; any time of day on the
            // filter dates is ignored.
            sb.AppendLine("  DATESERIAL(" + ecrAnnee + ", " + ecrMois + ", " + leJour + ") " +
				       $"  BETWEEN DATESERIAL({_filtre.DateDebut.Year}, {_filtre.DateDebut.Month}, {_filtre.DateDebut.Day}) " +
					   $"  AND DATESERIAL({_filtre.DateFin.Year}, {_filtre.DateFin.Month}, {_filtre.DateFin.Day})");
            // These two bounds keep only lines whose ECR_DATE_SAI lies within that span, and a
            // NULL ECR_DATE_SAI fails both comparisons.
            sb.AppendLine("  AND " + ecrDateSai + " >= DATESERIAL(0, 1, 1)");
            sb.AppendLine("  AND " + ecrDateSai + " <= DATESERIAL(9999, 12, 31)");

            // filtre sur la date de modification d'ecriture
            if(_filtre.DateDebutModificationEcriture.HasValue)
            {
                // Lower modification bound, inclusive from midnight of the given day.
                var dateDebutModif = _filtre.DateDebutModificationEcriture.Value.Date;
                sb.AppendLine($" AND {ecrDateSai} >= DATESERIAL({dateDebutModif.Year}, {dateDebutModif.Month}, {dateDebutModif.Day})");
            }

            if (_filtre.DateFinModificationEcriture.HasValue)
            {
                // The upper bound is the next midnight, compared exclusively, so every time on the
                // end day is kept. An end value of day D at 15:00 gives "< DATESERIAL of D+1".
                DateTime BlocEvoSuivant = _filtre.DateFinModificationEcriture.Value.Date.AddDays(1);
                sb.AppendLine($" AND {ecrDateSai} < DATESERIAL({BlocEvoSuivant.Year}, {BlocEvoSuivant.Month}, {BlocEvoSuivant.Day})");
            }
            
            // Ids are integers joined with commas, so they are inlined without quotes.
            if (ecritureIds.Any())
            {
                sb.AppendLine(" AND " + ecrCode + " IN (" + ecritureIdsParams + ")");
            }

            if (ligneEcritureIds.Any())
            {
                sb.AppendLine(" AND " + leCode + " IN (" + ligneEcriturePars + ")");
            }

            // A null Lettrage adds no condition. Tous only excludes partial lettering when it is
            // not requested. Lettree and NonLettree test LE_LET against '', and also admit partial
            // rows when RecupererLettragePartiel is set. Any other Type value adds nothing.
            if (_filtre.Lettrage != null)
            {
                var recupererPartiel = _filtre.Lettrage.RecupererLettragePartiel;

                switch (_filtre.Lettrage.Type)
                {
                    case Enums.Compta.TypeLettrage.Tous:
                        if (!recupererPartiel)
                        {
                            sb.AppendLine(" AND " + leLetPartiel + " = FALSE");
                        }
                        break;

                    case Enums.Compta.TypeLettrage.Lettree:
                        if (recupererPartiel)
                        {
                            // The OR is parenthesised so it binds inside the surrounding AND
                            // chain.
                            sb.AppendLine(" AND (" + leLet + " <> '' OR " + leLetPartiel + " = TRUE)");
                        }
                        else
                        {
                            sb.AppendLine(" AND " + leLet + " <> ''");
                            sb.AppendLine(" AND " + leLetPartiel + " = FALSE");
                        }
                        break;

                    case Enums.Compta.TypeLettrage.NonLettree:
                        if (recupererPartiel)
                        {
                            sb.AppendLine(" AND (" + leLet + " = '' OR " + leLetPartiel + " = TRUE)");
                        }
                        else
                        {
                            sb.AppendLine(" AND " + leLet + " = ''");
                            sb.AppendLine(" AND " + leLetPartiel + " = FALSE");
                        }
                        break;
                }
            }

            // Unless RecupererANouveau is set, only journals with JNL_NATURE above zero are kept.
            if (!_filtre.RecupererANouveau)
            {
                sb.AppendLine(" AND Jnl.JNL_NATURE > 0");
            }

			// The account range is a string BETWEEN and inclusive at both ends, so with bounds
			// '40' and '41' the code '4010' is kept; both bounds go through EchapperSql first.
			if (_filtre is FiltreGLAvecCompte filtreAvecCompte)
			{
				string cptDebut = EchapperSql(filtreAvecCompte.CptDebut);
				string cptFin = EchapperSql(filtreAvecCompte.CptFin);
				sb.AppendLine(" AND Comptes.CPT_CODE BETWEEN '" + cptDebut + "' AND '" + cptFin + "'");
			}

			if (!string.IsNullOrEmpty(codesJournauxFormates))
            {
                sb.AppendLine(" AND Jnl.JNL_CODE IN (" + codesJournauxFormates + ")");
            }

            return sb.ToString();
        }

        #endregion


        #region GrandLivreEntite

        /// <summary>
        /// Runs the ledger, analytic and due-date queries in turn. It groups the last two by
        /// LE_CODE, attaches each group to its ledger line and wraps the line in an entity. A
        /// lookup returns an empty sequence for a missing key, so every line gets a list, possibly
        /// empty.
        /// </summary>
        public BRIDATOEntiteGrandLivre[] GetGrandLivresEntites(Dictionary<string, string> dictionnaireParitesLibIso)
        {
            var grandLivresEntites = new List<BRIDATOEntiteGrandLivre>();

            // Récupérer les données nécessaires
            var grandsLivres = GetGrandLivre();
            var analytiquesDict = GetAnalytiques().ToLookup(ana => ana.LE_CODE);
            var echeancesDict = GetEcheances().ToLookup(ech => ech.LE_CODE);

            // Ajouter les entités avec leurs éléments liés
            foreach (var grandLivre in grandsLivres)
            {
                grandLivre.Analytiques = analytiquesDict[grandLivre.LE_CODE].ToList();
                grandLivre.Echeance = echeancesDict[grandLivre.LE_CODE].ToList();
                // RecupererEcritureId from the filter is passed on to each entity as built.
                grandLivresEntites.Add(new BRIDATOEntiteGrandLivre(grandLivre, _filtre.RecupererEcritureId));
            }

            // Convertir en tableau
            var resultat = grandLivresEntites.ToArray();
            
            foreach (var item in resultat)
            {
                // ISOMonnaie is the dictionary value for the entity's Monnaie, or an empty string
                // when the dictionary is null or lacks that key.
                item.ISOMonnaie = dictionnaireParitesLibIso != null && dictionnaireParitesLibIso.ContainsKey(item.Monnaie) ? dictionnaireParitesLibIso[item.Monnaie] : string.Empty;
            }

            

            return resultat;
        }

        /// <summary>
        /// Joins select, FROM/JOIN and WHERE parts into one statement, then sorts it. The order is
        /// by account, then accounting date, journal nature and code, with LE_CODE last so ties
        /// keep a stable order.
        /// </summary>
        private List<GrandLivre> GetGrandLivre()
        {
            var retour = new List<GrandLivre>();

            StringBuilder sbqSql = new StringBuilder();
            sbqSql.AppendLine(GetSelectReqGL());
            sbqSql.AppendLine(GetJoinReqGL());
            sbqSql.AppendLine(GetWhereReqGLV2());
            // Only the first segment is verbatim. The "\r\n" in the later segments are ordinary
            // escapes that only break lines in the SQL text.
            sbqSql.AppendLine(@"
                ORDER BY
                    Comptes.CPT_CODE,
                    DATESERIAL(" + ecrAnnee + ", " + ecrMois + ", " + leJour + "),\r\n                    Jnl.JNL_NATURE, Jnl.JNL_CODE,\r\n                    " + leCode + ";");

            // Unlike the analytic and due-date calls, this one passes an empty table name to
            // Selects.
            _metier.Selects(_metier.NomBaseCompta(), string.Empty, sbqSql.ToString(), retour);

            return retour;
        }

        #endregion

        #region SousRequêtes

        /// <summary>
        /// DISTINCT gives one row per line code, so joining it to ANALYTIQUE or ECHEANCE cannot
        /// multiply their rows even if the joins repeat a line.
        /// </summary>
        private string GetSousRequeteLignesGrandLivre()
        {
            var sb = new StringBuilder();
            sb.AppendLine("SELECT DISTINCT " + leCode + " AS LE_CODE");
            sb.AppendLine(GetJoinReqFiltreLignesGL());
            sb.AppendLine(GetWhereReqGLV2());

            return sb.ToString();
        }

        #endregion

        #region Analytique

        /// <summary>
        /// When RecupererAnalytique is off, no query runs and the empty list gives every ledger
        /// line an empty Analytiques list.
        /// </summary>
        private List<Analytique> GetAnalytiques()
        {
            var retour = new List<Analytique>();

            if (_filtre.RecupererAnalytique)
            {
                var sb = new StringBuilder();
                sb.AppendLine("SELECT");
                sb.AppendLine("  " + aliasTableAna + "." + anaCode + " AS ANA_CODE,");
                sb.AppendLine("  " + aliasTableAna + "." + anaDebOrg + " AS ANA_DEB_ORG,");
                sb.AppendLine("  " + aliasTableAna + "." + anaDebPiv + " AS ANA_DEB_PIV,");
                sb.AppendLine("  " + aliasTableAna + "." + anaCreOrg + " AS ANA_CRE_ORG,");
                sb.AppendLine("  " + aliasTableAna + "." + anaCrePiv + " AS ANA_CRE_PIV,");
                sb.AppendLine("  " + aliasTableAna + "." + anaLeCode + " AS LE_CODE,");
                sb.AppendLine("  " + aliasTableAna + "." + anaN1 + " AS ANA_N1,");
                sb.AppendLine("  " + aliasTableAna + "." + anaN2 + " AS ANA_N2,");
                sb.AppendLine("  " + aliasTableAna + "." + anaN3 + " AS ANA_N3,");
                sb.AppendLine("  " + aliasTableAna + "." + anaQte + " AS ANA_QTE,");
                sb.AppendLine("  " + aliasTableAna + "." + anaQte2 + " AS ANA_QTE2");
                sb.AppendLine("FROM " + tableAna + " AS " + aliasTableAna);
                sb.AppendLine("INNER JOIN (");
                sb.AppendLine(GetSousRequeteLignesGrandLivre());
                // The inner join keeps only analytic rows whose LE_CODE is among the lines matched
                // by the same WHERE clause as the main query.
                sb.AppendLine(") AS GrandLivreFiltre ON GrandLivreFiltre.LE_CODE = " + aliasTableAna + "." + anaLeCode);

                _metier.Selects(_metier.NomBaseCompta(), tableAna, sb.ToString(), retour);
            }

            return retour;
        }

        #endregion

        #region Echeances

        /// <summary>
        /// Same pattern as GetAnalytiques: runs only if RecupererEcheances is set and is limited to
        /// the filtered line codes through the subquery join.
        /// </summary>
        private List<Echeance> GetEcheances()
        {
            var retour = new List<Echeance>();

            if (_filtre.RecupererEcheances)
            {
                var sb = new StringBuilder();
                sb.AppendLine("SELECT");
                sb.AppendLine("  ECH.ECH_CODE,");
                sb.AppendLine("  ECH.ECH_DATE,");
                sb.AppendLine("  ECH.ECH_MONTANT,");
                sb.AppendLine("  ECH.ECH_REGL,");
                sb.AppendLine("  ECH.LE_CODE");
                sb.AppendLine("FROM ECHEANCE AS ECH");

                sb.AppendLine("INNER JOIN (");
                sb.AppendLine(GetSousRequeteLignesGrandLivre());
                sb.AppendLine(") AS GrandLivreFiltre ON GrandLivreFiltre.LE_CODE = ECH.LE_CODE");

                _metier.Selects(_metier.NomBaseCompta(), "ECHEANCE", sb.ToString(), retour);
            }

            return retour;
        }

        #endregion

        /// <summary>
        /// Doubles each single quote so a value can sit inside a SQL string literal, for example
        /// L'AN becomes L''AN. A null value becomes an empty string.
        /// </summary>
        private static string EchapperSql(string valeur) 
		{
			return valeur?.Replace("'", "''") ?? string.Empty;
		}
	}
}
