/*
 * Builds and runs the SQL that extracts ledger lines for one filter, then turns them into API
 * entities. GetGrandLivresEntites first calls GetGrandLivre. For a full calendar year it splits
 * the work into up to 20 parallel queries: months, then opening entries split by account range.
 * Otherwise it runs one direct query per year. Both paths store the merged rows in
 * _grandLivresExtraits, which analytics and due-date loading read afterwards on two concurrent
 * tasks. The rows are then sorted, enriched with account labels, revision flags, analytics and due
 * dates, and projected. All SQL text comes from the column expressions set in the constructor,
 * with string values passed through EchapperSql.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using BRIDATO.DiaClient.Metier.Comptabilite.Entites.API;
using BRIDATO.DiaClient.Metier.Comptabilite.Enums.Compta;
using BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta;

namespace BRIDATO.DiaClient.Metier.Comptabilite.ServiceCompta
{
    /// <summary>
    /// Service de récupération des grands livres (Generaux, Fournisseurs, Clients).
    /// Les lignes GL sont recuperees par requetes SQL paralleles, puis les Analytiques et
    /// Echeances sont recuperes dans deux requetes independantes en parallele.
    /// </summary>
    public class ServiceRecuperationGrandLivre
    {
        /// <summary>
        /// Rows from the last GetGrandLivre run. GetAnalytiques and GetEcheances return an empty
        /// list while this is null or empty, so GetGrandLivre must run first. The two loading tasks
        /// only read it.
        /// </summary>
        private List<GrandLivre> _grandLivresExtraits;

        #region Variables
        /// <summary>
        /// The table names and aliases below are joined into SQL text. The qualified column
        /// expressions set in the constructor use the literal prefixes "Ecriture." and
        /// "LignesEcritures.", so they must stay equal to AS_TABLE_ECR and AS_TABLE_LGN_ECR.
        /// </summary>
        protected const string TABLE_ANALYTIQUE = "ANALYTIQUE";
        protected const string TABLE_ECRITURE = "ECRITURE";
        protected const string TABLE_LIGNE_ECR = "LIGNE_ECRITURE";
        protected const string AS_TABLE_ECR = "Ecriture";
        protected const string AS_TABLE_LGN_ECR = "LignesEcritures";

        /// <summary>
        /// Gives the dialect switch (VersionDossierSQL), the database name and Selects. Results of
        /// Selects are read from the list passed to it.
        /// </summary>
        private readonly BRIDATOWebServiceCompta _metier;
        /// <summary>
        /// Read on every query build. Its dates, ID lists, journal codes, lettering flag and ledger
        /// type decide every WHERE clause.
        /// </summary>
        private readonly FiltreGrandsLivresBase _filtre;

        /// <summary>
        /// These protected fields hold table names and column expressions as SQL text, and derived
        /// types can reassign them. Ledger-line and entry columns are stored already qualified by
        /// alias. Analytic columns are stored bare and are prefixed with aliasTableAna in
        /// GetAnalytiques.
        /// </summary>
        protected string aliasTableLigneEcr;
        protected string aliasTableEcr;
        protected string tableLigneEcr;
        protected string tableEcr;
        protected string journalCode;
        protected string ecrAnnee;
        protected string ecrMois;

        protected string leJour;
        protected string lePiece;
        protected string leLib;
        protected string leDebOrg;
        protected string leCreOrg;
        protected string leDebPiv;
        protected string leCrePiv;
        protected string leEcrCode;
        protected string leLetPartiel;
        protected string leLet;
        protected string leLetP1;
        protected string ecrMon;
        protected string leTaux;
        protected string leRegl;
        protected string leQte;
        protected string unCode;
        protected string ecrGed;
        protected string leGed;
        protected string leFacture;
        protected string ecrNote;
        protected string ecrCode;
        protected string leCode;
        protected string ecrDateSai;
        protected string ecrJnlCode;
        protected string leCptCode;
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

        /// <summary>
        /// Only stores its two arguments and fills the SQL name fields. No query runs until
        /// GetGrandLivresEntites is called.
        /// </summary>
        public ServiceRecuperationGrandLivre(BRIDATOWebServiceCompta metier, FiltreGrandsLivresBase filtre)
        {
            _filtre = filtre;
            _metier = metier;

            aliasTableLigneEcr = AS_TABLE_LGN_ECR;
            aliasTableEcr = AS_TABLE_ECR;
            tableLigneEcr = TABLE_LIGNE_ECR;
            tableEcr = TABLE_ECRITURE;
            journalCode = "Ecriture.JNL_CODE";
            ecrAnnee = "Ecriture.ECR_ANNEE";
            ecrMois = "Ecriture.ECR_MOIS";

            leJour = "LignesEcritures.LE_JOUR";
            lePiece = "LignesEcritures.LE_PIECE";
            leLib = "LignesEcritures.LE_LIB";
            leDebOrg = "LignesEcritures.LE_DEB_ORG";
            leCreOrg = "LignesEcritures.LE_CRE_ORG";
            leDebPiv = "LignesEcritures.LE_DEB_PIV";
            leCrePiv = "LignesEcritures.LE_CRE_PIV";
            leEcrCode = "LignesEcritures.ECR_CODE";
            leLetPartiel = "LignesEcritures.LE_LET_PARTIEL";
            leLet = "LignesEcritures.LE_LET";
            leLetP1 = "LignesEcritures.LE_LETP1";
            ecrMon = "Ecriture.ECR_MON";
            leTaux = "LignesEcritures.LE_TAUX";
            leRegl = "LignesEcritures.LE_REGL";
            leQte = "LignesEcritures.LE_QTE";
            unCode = "LignesEcritures.UN_CODE";
            ecrGed = "Ecriture.ECR_GED";
            leGed = "LignesEcritures.LE_GED";
            leFacture = "LignesEcritures.LE_FACTURE";
            ecrNote = "Ecriture.ECR_NOTE";
            ecrCode = "Ecriture.ECR_CODE";
            leCode = "LignesEcritures.LE_CODE";
            ecrDateSai = "Ecriture.ECR_DATE_SAI";
            ecrJnlCode = "Ecriture.JNL_CODE";
            leCptCode = "LignesEcritures.CPT_CODE";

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
            // The analytic alias is set last. GetAnalytiques writes it before each analytic
            // column, for example AN.ANA_CODE.
            aliasTableAna = "AN";
        }

        #region Generation SQL

        /// <summary>
        /// Builds the column list shared by every ledger query. CPT_LIB is selected as an empty
        /// literal and filled later from the COMPTE dictionary. BAL_REV is selected as 'N' and
        /// overwritten only for general ledgers. The lettering and note columns turn NULL into an
        /// empty string, so later code and the lettering filters see '' rather than NULL.
        /// </summary>
        private string GetSelectReqGL()
        {
            var sb = new StringBuilder();
            sb.AppendLine("SELECT");
            sb.AppendLine($"  {leCptCode} AS CPT_CODE,");
            sb.AppendLine($"  '' AS CPT_LIB,");
            sb.AppendLine($"  {journalCode},");
            sb.AppendLine($"  {ecrAnnee} AS ECR_ANNEE,");
            sb.AppendLine($"  {ecrMois} AS ECR_MOIS,");
            sb.AppendLine($"  {leJour} AS LE_JOUR,");
            sb.AppendLine($"  {lePiece} AS LE_PIECE,");
            sb.AppendLine($"  {leLib} AS LE_LIB,");
            sb.AppendLine($"  {leDebOrg} AS LE_DEB_ORG,");
            sb.AppendLine($"  {leCreOrg} AS LE_CRE_ORG,");
            sb.AppendLine($"  {leDebPiv} AS LE_DEB_PIV,");
            sb.AppendLine($"  {leCrePiv} AS LE_CRE_PIV,");
            sb.AppendLine($"  IIf({leLet} IS NULL OR {leLet} = '', '', {leLet}) AS LettrageN,");
            sb.AppendLine($"  {leLetP1} AS LE_LET_P1,");
            sb.AppendLine($"  {leLetPartiel} AS LE_LET_PARTIEL,");
            sb.AppendLine($"  {ecrMon} AS ECR_MON,");
            sb.AppendLine($"  {leTaux} AS LE_TAUX,");
            sb.AppendLine($"  {leRegl} AS LE_REGL,");
            sb.AppendLine($"  {leQte} AS LE_QTE,");
            sb.AppendLine($"  {unCode},");
            sb.AppendLine($"  {ecrGed} AS ECR_GED,");
            sb.AppendLine($"  {leGed} AS LE_GED,");
            sb.AppendLine($"  {leFacture} AS LE_FACTURE,");
            sb.AppendLine($"  IIf({ecrNote} IS NULL, '', {ecrNote}) AS ECR_NOTE,");
            sb.AppendLine($"  {ecrCode} AS ECR_CODE,");
            sb.AppendLine($"  {leCode} AS LE_CODE,");
            sb.AppendLine($"  {ecrDateSai} AS ECR_DATE_SAI,");
            sb.AppendLine($"  'N' AS BAL_REV");
            return sb.ToString();
        }

        /// <summary>
        /// Joins entries to their lines by ECR_CODE and to JOURNAL by journal code. The WHERE
        /// builders test Jnl.JNL_NATURE and Jnl.JNL_CODE, so they rely on the "Jnl" alias given
        /// here.
        /// </summary>
        private string GetJoinReqGL()
        {
            var sb = new StringBuilder();
            // When VersionDossierSQL is true, STRAIGHT_JOIN makes the database read ECRITURE
            // before LIGNE_ECRITURE. The other branch nests each INNER JOIN in parentheses.
            if (_metier.VersionDossierSQL)
            {
                sb.AppendLine($"FROM {tableEcr} AS {aliasTableEcr}");
                sb.AppendLine($"  STRAIGHT_JOIN {tableLigneEcr} AS {aliasTableLigneEcr} ON {ecrCode} = {leEcrCode}");
                sb.AppendLine("  INNER JOIN JOURNAL AS Jnl ON " + ecrJnlCode + " = Jnl.JNL_CODE");
            }
            else
            {
                sb.AppendLine($"FROM (({tableEcr} AS {aliasTableEcr}");
                sb.AppendLine($"  INNER JOIN {tableLigneEcr} AS {aliasTableLigneEcr} ON {ecrCode} = {leEcrCode})");
                sb.AppendLine("  INNER JOIN JOURNAL AS Jnl ON " + ecrJnlCode + " = Jnl.JNL_CODE)");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Builds the WHERE clause used only by the analytic and due-date subqueries. It filters by
        /// year and month/day, entry-entry date, ID lists, lettering, journal nature and journal
        /// codes. It adds no account-range or ledger-type prefix condition.
        /// </summary>
        private string GetWhereReqGL()
        {
            // Null ID lists and journal lists become empty lists. An IN clause is added below only
            // when a list has items, so the "0" fallback text is never written into the SQL.
            var ecrIds = _filtre.EcrituresIds?.ToList() ?? new List<int>();
            var lignesEcrIds = _filtre.LigneEcrituresIds?.ToList() ?? new List<int>();
            var codeJournaux = _filtre.CodeJournaux ?? new List<string>();

            string listeEcrCodes = ecrIds.Any() ? string.Join(",", ecrIds) : "0";
            string listeLignesEcrCodes = lignesEcrIds.Any() ? string.Join(",", lignesEcrIds) : "0";
            // Blank journal codes are dropped and the rest are trimmed, quote-escaped and
            // single-quoted. For example, [" VT ", "", "AC"] gives 'VT','AC'. An empty result adds
            // no journal filter.
            string codeJournauxSql = string.Join(",", codeJournaux.Where(cj => !string.IsNullOrWhiteSpace(cj)).Select(cj => "'" + EchapperSql(cj.Trim()) + "'"));

            // An unset lettering char ('\0') becomes 'T'. 'T' matches neither case of the
            // lettering switch, so no lettering condition is added; any char other than 'O' or 'S'
            // behaves the same way.
            char lettrage = _filtre.Lettrage == '\0' ? 'T' : _filtre.Lettrage;
            var sb = new StringBuilder();
            sb.AppendLine("WHERE");
            int anneeDebut = _filtre.DateDebut.Year;
            int anneeFin = _filtre.DateFin.Year;

            if (anneeDebut == anneeFin)
            {
                sb.AppendLine($"  {ecrAnnee} = {anneeDebut}");
                // The month/day bound is added only when the range is not 1 January to 31
                // December. For example, 2024-03-05 to 2024-06-20 gives ECR_MOIS*100+LE_JOUR
                // BETWEEN 305 AND 620.
                if (_filtre.DateDebut.Month > 1 || _filtre.DateDebut.Day > 1
                    || _filtre.DateFin.Month < 12 || _filtre.DateFin.Day < 31)
                {
                    int moisJourDebut = _filtre.DateDebut.Month * 100 + _filtre.DateDebut.Day;
                    int moisJourFin = _filtre.DateFin.Month * 100 + _filtre.DateFin.Day;
                    sb.AppendLine($" AND ({ecrMois} * 100 + {leJour}) BETWEEN {moisJourDebut} AND {moisJourFin}");
                }
            }
            else
            {
                // Across several years only the year is bounded. For example, 2023-03-15 to
                // 2024-02-10 keeps every month of 2023 and 2024.
                sb.AppendLine($"  {ecrAnnee} BETWEEN {anneeDebut} AND {anneeFin}");
            }

            if (_filtre.DateDebutModificationEcriture.HasValue)
            {
                // Compares the entry-entry date with a 'yyyy-MM-dd' text literal, starting at
                // midnight of the start day.
                var dateDebut = _filtre.DateDebutModificationEcriture.Value.Date;
                sb.AppendLine($" AND {ecrDateSai} >= '{dateDebut:yyyy-MM-dd}'");
            }

            if (_filtre.DateFinModificationEcriture.HasValue)
            {
                // One day is added and the test uses <, so the whole end day is included. For
                // example, an end of 2024-05-31 gives ECR_DATE_SAI < '2024-06-01'.
                var dateFinExclusif = _filtre.DateFinModificationEcriture.Value.Date.AddDays(1);
                sb.AppendLine($" AND {ecrDateSai} < '{dateFinExclusif:yyyy-MM-dd}'");
            }

            if (ecrIds.Any())
                sb.AppendLine(" AND " + ecrCode + " IN (" + listeEcrCodes + ")");

            if (lignesEcrIds.Any())
                sb.AppendLine(" AND " + leCode + " IN (" + listeLignesEcrCodes + ")");

            // 'O' keeps lettered lines only; 'S' keeps lines whose letter is NULL or empty.
            switch (lettrage)
            {
                case 'O':
                    sb.AppendLine(" AND " + leLet + " <> '' ");
                    break;
                case 'S':
                    sb.AppendLine(" AND (" + leLet + " IS NULL OR " + leLet + " = '')");
                    break;
            }

            // Nature 0 journals are the opening entries. They are excluded (> 0) unless
            // RecupererANouveau is set, which widens the test to >= 0. Negative natures are never
            // returned.
            if (!_filtre.RecupererANouveau)
                sb.AppendLine(" AND Jnl.JNL_NATURE > 0");
            else
                sb.AppendLine(" AND Jnl.JNL_NATURE >= 0");

            if (!string.IsNullOrEmpty(codeJournauxSql))
                sb.AppendLine(" AND Jnl.JNL_CODE IN (" + codeJournauxSql + ")");

            return sb.ToString();
        }

        #endregion

        /// <summary>
        /// Méthode principale : récupère les grands livres et les projette en entités API.
        /// </summary>
        public BRIDATOEntiteGrandLivre[] GetGrandLivresEntites(Dictionary<string, string> dictionnaireParitesLibIso)
        {
            // Recuperer les grands livres (mode selon profondeur de plage)
            var grantLivres = GetGrandLivre();

            // OrderBy and ThenBy are stable, so lines with the same account, year, month and day
            // keep their merge order. In the full-year path that puts ordinary month-1 lines
            // before the opening entries of the same day. Account codes compare ordinally, so case
            // and digits sort by char value.
            grantLivres = grantLivres
                .OrderBy(g => g.CPT_CODE, StringComparer.Ordinal)
                .ThenBy(g => g.ECR_ANNEE)
                .ThenBy(g => g.ECR_MOIS)
                .ThenBy(g => g.LE_JOUR)
                .ToList();

            // The capacity is preset to the row count, because each ledger row yields exactly one
            // entity.
            var resultat = new List<BRIDATOEntiteGrandLivre>(grantLivres.Count);

            // Charger Analytiques et Echeances en PARALLELE (deux requetes independantes)
            ILookup<int, Analytique> analyticLookup = null;
            ILookup<int, Echeance> echeanceLookup = null;

            // The two loads run concurrently and only read _filtre and _grandLivresExtraits, which
            // GetGrandLivre has already filled. ToLookup groups rows by ledger-line code so each
            // row finds its analytics in one lookup.
            var taskAna = Task.Run(() => GetAnalytiques()
                .ToLookup(ana => ana.LE_CODE));
            var taskEch = Task.Run(() => GetEcheances()
                .ToLookup(ech => ech.LE_CODE));
            // Blocks until both queries finish. A failure in either task surfaces here as an
            // AggregateException, before any row is enriched.
            Task.WaitAll(taskAna, taskEch);
            analyticLookup = taskAna.Result;
            echeanceLookup = taskEch.Result;

            // Charger appartenance aux comptes et balance en memoire (deux petites tables)
            var dictComptes = GetDictionnaireComptes();
            // Revision flags are loaded only for general ledgers. For other types dictRevision
            // stays null, and every row keeps the 'N' selected in SQL.
            var dictRevision = _filtre.TypeGrandLivre == TypeGrandLivre.Generaux
                ? GetDictionnaireRevisions()
                : null;

            // Passed unchanged to each entity's constructor.
            bool recupererEcritures = _filtre.RecupererEcritureId;

            // Projection API : O(1) par lookup
            foreach (var gl in grantLivres)
            {
                // The lookup ignores case. An account missing from COMPTE keeps the empty CPT_LIB
                // from the select.
                if (dictComptes.TryGetValue(gl.CPT_CODE, out var cptLib))
                    gl.CPT_LIB = cptLib;

                if (dictRevision != null)
                    gl.BAL_REV = dictRevision.TryGetValue(gl.CPT_CODE, out var rev) ? rev : "N";

                int leCode = gl.LE_CODE;
                // An ILookup indexer returns an empty sequence for a missing key, so lines without
                // analytics or due dates leave those properties untouched instead of getting an
                // empty list.
                var eAna = analyticLookup[leCode];
                if (eAna.Any())
                    gl.Analytiques = eAna.ToList();

                var eEch = echeanceLookup[leCode];
                if (eEch.Any())
                    gl.Echeance = eEch.ToList();

                resultat.Add(new BRIDATOEntiteGrandLivre(gl, recupererEcritures));
            }

            // Each entity's ISO code is looked up by its Monnaie. It is empty when no dictionary
            // was passed or the currency is missing from it.
            var entites = resultat.ToArray();
            foreach (var entite in entites)
                entite.ISOMonnaie = dictionnaireParitesLibIso != null && dictionnaireParitesLibIso.TryGetValue(entite.Monnaie, out var iso) ? iso : string.Empty;
            return entites;
        }

        /// <summary>
        /// Picks the extraction strategy from the date range only; the other filter fields are
        /// applied inside the WHERE builders.
        /// </summary>
        private List<GrandLivre> GetGrandLivre()
        {
            int anneeDebut = _filtre.DateDebut.Year;
            int anneeFin = _filtre.DateFin.Year;

            // Plage single-year full : parallelise par mois (inclut ANouveau mois 1)
            if (anneeDebut == anneeFin && _filtre.DateDebut.Month == 1 && _filtre.DateDebut.Day == 1
                && _filtre.DateFin.Month == 12 && _filtre.DateFin.Day == 31)
            {
                // Only an exact 1 January to 31 December range within one year takes the
                // partitioned parallel path.
                return GetGrandLivreParMois(anneeDebut);
            }

            // Plage sous-mensuelle, multi-mois ou multi-annee : requete unique directe
            FiltreANouveau mode = _filtre.RecupererANouveau ? FiltreANouveau.Inclure : FiltreANouveau.Exclure;
            // One direct query per year, bounded by the filter's months in the first and last
            // years; the day bounds are applied in GetWhereReqGLPourMois.
            var liste = new List<GrandLivre>();
            for (int annee = anneeDebut; annee <= anneeFin; annee++)
            {
                // The first year starts at the filter's month and the last ends at the filter's
                // month; years in between use 1 to 12. For example, 2023-03-15 to 2024-02-10 runs
                // 2023 months 3-12, then 2024 months 1-2.
                int moisDebut = annee == anneeDebut ? _filtre.DateDebut.Month : 1;
                int moisFin = annee == anneeFin ? _filtre.DateFin.Month : 12;
                // Each year's query uses the same opening-entry mode, Inclure or Exclure.
                liste.AddRange(ExecuterRequeteGLDirecte(moisDebut, moisFin, annee, mode));
            }
            // Must be set before GetGrandLivresEntites starts the analytic and due-date tasks.
            _grandLivresExtraits = liste;
            return liste;
        }

        /// <summary>
        /// Parallelise l'execution SQL par mois (ou par taxonomie de ANouveau) pour reduire
        /// la latence, puis fusionne les resultats en une seule liste.
        /// </summary>
        private List<GrandLivre> GetGrandLivreParMois(int annee)
        {
            // One slot per partition index. Slot 0 is month 1 without opening entries, slots 1-11
            // are months 2-12, and slots 12-19 hold opening-entry account ranges. Slots a branch
            // never fills stay null and are skipped when merging.
            var resultats = new List<GrandLivre>[20];

            // Paralleliser avec un degre optimal pour les requetes SQL
            var options = new ParallelOptions { MaxDegreeOfParallelism = Environment.ProcessorCount * 2 };

            // Each iteration writes only its own array slot, so the workers share no list. With 8
            // logical processors, up to 16 queries run at once.
            Parallel.For(0, 20, options, i =>
            {
                if (i == 0)
                {
                    // Mois 1 hors ANouveau
                    resultats[i] = ExecuterRequeteGLDirecte(1, 1, annee, FiltreANouveau.Exclure);
                }
                else if (i >= 1 && i <= 11)
                {
                    // Mois normaux 2-12
                    int mois = i + 1;
                    // Months 2 to 12 use >= 0 when opening entries are wanted, so nature-0
                    // journals posted in those months are kept there.
                    var modeANouveau = _filtre.RecupererANouveau ? FiltreANouveau.Inclure : FiltreANouveau.Exclure;
                    resultats[i] = ExecuterRequeteGLDirecte(mois, mois, annee, modeANouveau);
                }
                else if (_filtre.RecupererANouveau)
                {
                    // Partition des ANouveau par plages de comptes.
                    // Filtre compte : plage specifique (vue Compte) ou toute (vue TypeGL)
                    string aCptDebut = "F", aCptFin = "FZZZZZZZZZ";
                    // Default opening-entry range: supplier codes "F" to "FZZZZZZZZZ", or digits
                    // "0" to "9ZZZZZZZZZ" for general ledgers.
                    if (_filtre.TypeGrandLivre == TypeGrandLivre.Generaux)
                    {
                        aCptDebut = "0";
                        aCptFin = "9ZZZZZZZZZ";
                    }
                    // Without a filter account range (both bounds non-blank, as in
                    // GetWhereReqGLPourMois), the opening-entry range defaults to "F" to
                    // "FZZZZZZZZZ", or "0" to "9ZZZZZZZZZ" for general ledgers.
                    if (_filtre is FiltreGrandsLivresAvecCompte fcF && !string.IsNullOrWhiteSpace(fcF.CptDebut)
                        && !string.IsNullOrWhiteSpace(fcF.CptFin))
                    {
                        // The filter's bounds are trimmed and upper-cased, the same way
                        // GetWhereReqGLPourMois treats them.
                        aCptDebut = fcF.CptDebut.Trim().ToUpper();
                        aCptFin = fcF.CptFin.Trim().ToUpper();
                    }
                    if (_filtre.TypeGrandLivre == TypeGrandLivre.Fournisseurs)
                    {
                        // Comptes fournisseurs en 1 batch
                        if (i == 13)
                            resultats[i] = ExecuterRequeteGLANouveauParCompte(annee, aCptDebut, aCptFin);
                    }
                    else if (_filtre.TypeGrandLivre == TypeGrandLivre.Clients)
                    {
                        // Comptes clients en 1 batch
                        string clientDebut = aCptDebut.StartsWith("C") ? aCptDebut : "C";
                        // Bounds not starting with "C" are replaced by the full client range. For
                        // example, with no filter range the default "F" bounds become "C" to
                        // "CZZZZZZZZZ", while "C100" to "C999" is kept as given.
                        string clientFin = aCptFin.StartsWith("C") ? aCptFin : "CZZZZZZZZZ";
                        if (i == 14)
                            resultats[i] = ExecuterRequeteGLANouveauParCompte(annee, clientDebut, clientFin);
                    }
                    else if (_filtre.TypeGrandLivre == TypeGrandLivre.Generaux)
                    {
                        // Comptes generaux en 1 batch
                        if (i == 12)
                            resultats[i] = ExecuterRequeteGLANouveauParCompte(annee, aCptDebut, aCptFin);
                    }
                    else
                    {
                        // Autres types : partitionner par plages de comptes
                        switch (i)
                        {
                            case 12: // 0 a 3999999999 (PCG classes 0-3)
                                resultats[i] = ExecuterRequeteGLANouveauParCompte(annee, "0", "3999999999");
                                break;
                            case 13: // F a FZZZZZZZZZ (fournisseurs)
                                resultats[i] = ExecuterRequeteGLANouveauParCompte(annee, "F", "FZZZZZZZZZ");
                                break;
                            case 14: // C a CZZZZZZZZZ (clients)
                                resultats[i] = ExecuterRequeteGLANouveauParCompte(annee, "C", "CZZZZZZZZZ");
                                break;
                            case 15: // 4 a 4999999999 (classe 4)
                                resultats[i] = ExecuterRequeteGLANouveauParCompte(annee, "4", "4999999999");
                                break;
                            case 16: // 5 a 5129999999 (debut classe 5)
                                resultats[i] = ExecuterRequeteGLANouveauParCompte(annee, "5", "5129999999");
                                break;
                            case 17: // 5130000000 a 5999999999 (suite classe 5)
                                resultats[i] = ExecuterRequeteGLANouveauParCompte(annee, "5130000000", "5999999999");
                                break;
                            case 18: // 6 a 7999999999 (classes 6-7)
                                resultats[i] = ExecuterRequeteGLANouveauParCompte(annee, "6", "7999999999");
                                break;
                            case 19: // 8 a 9999999999 (classes 8-9)
                                resultats[i] = ExecuterRequeteGLANouveauParCompte(annee, "8", "9999999999");
                                break;
                        }
                    }
                }
            });

            // Fusionner tous les résultats
            var toutLesGrandsLivres = new List<GrandLivre>(resultats.Sum(m => m?.Count ?? 0));
            // Merges in index order: month 1, months 2-12, then the opening-entry partitions. The
            // caller re-sorts afterwards, but ties keep this order.
            for (int i = 0; i < 20; i++)
            {
                if (resultats[i] != null && resultats[i].Any())
                    toutLesGrandsLivres.AddRange(resultats[i]);
            }

            _grandLivresExtraits = toutLesGrandsLivres;
            return toutLesGrandsLivres;
        }

        /// <summary>
        /// Execute la requete GL pour ANouveau (mois 1, JNL_NATURE = 0) sur une plage
        /// de comptes alphabetique.
        /// </summary>
        private List<GrandLivre> ExecuterRequeteGLANouveauParCompte(int annee, string cptDebut, string cptFin)
        {
            var sb = new StringBuilder();
            sb.AppendLine(GetSelectReqGL());
            sb.AppendLine(GetJoinReqGL());
            sb.AppendLine(GetWhereReqGLANouveauParCompte(annee, cptDebut, cptFin));

            var liste = new List<GrandLivre>();
            // A second argument of string.Empty is passed here, unlike the analytic, due-date and
            // account queries, which pass a table name.
            _metier.Selects(_metier.NomBaseCompta(), string.Empty, sb.ToString(), liste);
            return liste;
        }

        /// <summary>
        /// Construit le WHERE pour ANouveau d'une plage alphabetique.
        /// Combine : annee + mois 1 + JNL_NATURE = 0 + plage compte + filtre fournisseurs/clients.
        /// </summary>
        private string GetWhereReqGLANouveauParCompte(int annee, string cptDebut, string cptFin)
        {
            // The date filter applies only to the year. Opening entries are taken from month 1
            // whatever the filter's start and end days, and the ID, lettering and journal-code
            // conditions are not added.
            var sb = new StringBuilder();
            sb.AppendLine("WHERE");
            sb.AppendLine($"  {ecrAnnee} = {annee}");
            sb.AppendLine($" AND {ecrMois} = 1");
            sb.AppendLine($" AND Jnl.JNL_NATURE = 0");
            // Account codes compare as strings. For example, 'F123' falls between 'F' and
            // 'FZZZZZZZZZ'. Bounds are quote-escaped.
            sb.AppendLine($" AND {leCptCode} BETWEEN '{EchapperSql(cptDebut)}' AND '{EchapperSql(cptFin)}'");
            if (_filtre.TypeGrandLivre == TypeGrandLivre.Fournisseurs)
            {
                sb.AppendLine($" AND {leCptCode} LIKE 'F%'");
            }
            else if (_filtre.TypeGrandLivre == TypeGrandLivre.Clients)
            {
                sb.AppendLine($" AND {leCptCode} LIKE 'C%'");
            }
            else if (_filtre.TypeGrandLivre == TypeGrandLivre.Generaux)
            {
                // LEFT(...,1) BETWEEN '0' AND '9' keeps accounts whose first char is a digit.
                sb.AppendLine($" AND LEFT({leCptCode}, 1) BETWEEN '0' AND '9'");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Execute une requete GL pour une plage de mois et d'annee donnee avec selecteur
        /// de mode ANouveau.
        /// </summary>
        private List<GrandLivre> ExecuterRequeteGLDirecte(int moisDebut, int moisFin, int annee, FiltreANouveau modeANouveau)
        {
            var sb = new StringBuilder();
            sb.AppendLine(GetSelectReqGL());
            sb.AppendLine(GetJoinReqGL());
            // The WHERE clause is the only part that changes between month and year partitions;
            // the select and the joins are shared.
            sb.AppendLine(GetWhereReqGLPourMois(moisDebut, moisFin, annee, modeANouveau));

            var liste = new List<GrandLivre>();
            _metier.Selects(_metier.NomBaseCompta(), string.Empty, sb.ToString(), liste);
            return liste;
        }

        /// <summary>
        /// Where simplifie pour une plage de mois unique (ou range consecutif) et un seul
        /// mode ANouveau. Conserve les conditions optionnelles (comptes, lettrage, journaux,
        /// listes d'IDs).
        /// </summary>
        private string GetWhereReqGLPourMois(int moisDebut, int moisFin, int annee, FiltreANouveau modeANouveau)
        {
            // The ID and journal-list handling is the same as in GetWhereReqGL. Empty lists add no
            // IN condition.
            var ecrIds = _filtre.EcrituresIds?.ToList() ?? new List<int>();
            var lignesEcrIds = _filtre.LigneEcrituresIds?.ToList() ?? new List<int>();
            var codeJournaux = _filtre.CodeJournaux ?? new List<string>();

            string listeEcrCodes = ecrIds.Any() ? string.Join(",", ecrIds) : "0";
            string listeLignesEcrCodes = lignesEcrIds.Any() ? string.Join(",", lignesEcrIds) : "0";
            string codeJournauxSql = string.Join(",", codeJournaux.Where(cj => !string.IsNullOrWhiteSpace(cj)).Select(cj => "'" + EchapperSql(cj.Trim()) + "'"));

            char lettrage = _filtre.Lettrage == '\0' ? 'T' : _filtre.Lettrage;
            var sb = new StringBuilder();
            sb.AppendLine("WHERE");
            sb.AppendLine($"  {ecrAnnee} = {annee}");
            // The month condition narrows each partition. The yyyymmdd bound below then applies
            // the filter's exact start and end days.
            if (moisDebut == moisFin)
                sb.AppendLine($" AND {ecrMois} = {moisDebut}");
            else
                sb.AppendLine($" AND {ecrMois} BETWEEN {moisDebut} AND {moisFin}");
            // Dates are packed as yyyymmdd integers. For example, 2023-03-15 gives 20230315. On a
            // 2023 months 3-12 query against a 2023-03-15 to 2024-02-10 filter, this drops 1-14
            // March.
            int dateDebutNum = _filtre.DateDebut.Year * 10000 + _filtre.DateDebut.Month * 100 + _filtre.DateDebut.Day;
            int dateFinNum = _filtre.DateFin.Year * 10000 + _filtre.DateFin.Month * 100 + _filtre.DateFin.Day;
            sb.AppendLine($" AND ({ecrAnnee} * 10000 + {ecrMois} * 100 + {leJour}) BETWEEN {dateDebutNum} AND {dateFinNum}");

            // The account range applies only to filters of type FiltreGrandsLivresAvecCompte with
            // both bounds non-blank. A single blank bound disables the range entirely.
            if (_filtre is FiltreGrandsLivresAvecCompte fc
                && !string.IsNullOrWhiteSpace(fc.CptDebut)
                && !string.IsNullOrWhiteSpace(fc.CptFin))
            {
                string cptDebut = fc.CptDebut.Trim().ToUpper();
                string cptFin = fc.CptFin.Trim().ToUpper();
                sb.AppendLine(" AND " + leCptCode + " BETWEEN '" + EchapperSql(cptDebut) + "' AND '" + EchapperSql(cptFin) + "'");
            }

            // Ledger type adds a prefix condition: F for suppliers, C for clients, a leading digit
            // for general ledgers. Any other type adds none.
            if (_filtre.TypeGrandLivre == TypeGrandLivre.Fournisseurs)
            {
                sb.AppendLine(" AND " + leCptCode + " LIKE 'F%'");
            }
            else if (_filtre.TypeGrandLivre == TypeGrandLivre.Clients)
            {
                sb.AppendLine(" AND " + leCptCode + " LIKE 'C%'");
            }
            else if (_filtre.TypeGrandLivre == TypeGrandLivre.Generaux)
            {
                sb.AppendLine(" AND LEFT(" + leCptCode + ", 1) BETWEEN '0' AND '9'");
            }

            if (ecrIds.Any())
                sb.AppendLine(" AND " + ecrCode + " IN (" + listeEcrCodes + ")");

            if (lignesEcrIds.Any())
                sb.AppendLine(" AND " + leCode + " IN (" + listeLignesEcrCodes + ")");

            switch (lettrage)
            {
                case 'O':
                    sb.AppendLine(" AND " + leLet + " <> '' ");
                    break;
                case 'S':
                    sb.AppendLine(" AND (" + leLet + " IS NULL OR " + leLet + " = '')");
                    break;
            }

            // SeulementANouveau keeps only nature 0, Exclure keeps natures above 0, and Inclure
            // keeps 0 and above.
            switch (modeANouveau)
            {
                case FiltreANouveau.SeulementANouveau:
                    sb.AppendLine(" AND Jnl.JNL_NATURE = 0");
                    break;
                case FiltreANouveau.Exclure:
                    sb.AppendLine(" AND Jnl.JNL_NATURE > 0");
                    break;
                case FiltreANouveau.Inclure:
                    sb.AppendLine(" AND Jnl.JNL_NATURE >= 0");
                    break;
            }

            if (!string.IsNullOrEmpty(codeJournauxSql))
                sb.AppendLine(" AND Jnl.JNL_CODE IN (" + codeJournauxSql + ")");

            return sb.ToString();
        }

        private List<Analytique> GetAnalytiques()
        {
            var resultat = new List<Analytique>();

            // Returns an empty list without querying when analytics are not requested or no ledger
            // rows were extracted, so an empty ledger costs no extra round trip.
            if (!_filtre.RecupererAnalytique || _grandLivresExtraits == null || !_grandLivresExtraits.Any())
                return resultat;

            var sb = new StringBuilder();
            sb.AppendLine("SELECT");
            sb.AppendLine($"  {aliasTableAna}.{anaCode} AS ANA_CODE,");
            sb.AppendLine($"  {aliasTableAna}.{anaDebOrg} AS ANA_DEB_ORG,");
            sb.AppendLine($"  {aliasTableAna}.{anaDebPiv} AS ANA_DEB_PIV,");
            sb.AppendLine($"  {aliasTableAna}.{anaCreOrg} AS ANA_CRE_ORG,");
            sb.AppendLine($"  {aliasTableAna}.{anaCrePiv} AS ANA_CRE_PIV,");
            sb.AppendLine($"  {aliasTableAna}.{anaLeCode} AS LE_CODE,");
            sb.AppendLine($"  {aliasTableAna}.{anaN1} AS ANA_N1,");
            sb.AppendLine($"  {aliasTableAna}.{anaN2} AS ANA_N2,");
            sb.AppendLine($"  {aliasTableAna}.{anaN3} AS ANA_N3,");
            sb.AppendLine($"  {aliasTableAna}.{anaQte} AS ANA_QTE,");
            sb.AppendLine($"  {aliasTableAna}.{anaQte2} AS ANA_QTE2");
            sb.AppendLine($"FROM {tableAna} AS {aliasTableAna}");
            // Selects analytics whose ledger-line code appears in a subquery over the same joins,
            // filtered by GetWhereReqGL rather than by the per-month clauses.
            sb.AppendLine($"WHERE {aliasTableAna}.{anaLeCode} IN (");
            sb.AppendLine($"   SELECT {leCode}");
            sb.AppendLine($"   {GetJoinReqGL()}");
            sb.AppendLine($"   {GetWhereReqGL()}");
            sb.AppendLine(")");

            // The analytic table name is passed along with the database name.
            _metier.Selects(_metier.NomBaseCompta(), tableAna, sb.ToString(), resultat);
            return resultat;
        }

        private List<Echeance> GetEcheances()
        {
            var resultat = new List<Echeance>();

            // Same guard as GetAnalytiques: no due dates unless requested and at least one ledger
            // row was extracted.
            if (!_filtre.RecupererEcheances || _grandLivresExtraits == null || !_grandLivresExtraits.Any())
                return resultat;

            var sb = new StringBuilder();
            sb.AppendLine("SELECT");
            sb.AppendLine("  ECH.ECH_CODE,");
            sb.AppendLine("  ECH.ECH_DATE,");
            sb.AppendLine("  ECH.ECH_MONTANT,");
            sb.AppendLine("  ECH.ECH_REGL,");
            sb.AppendLine("  ECH.LE_CODE");
            sb.AppendLine("FROM ECHEANCE AS ECH");
            // Due dates are matched to ledger lines through LE_CODE, the same key
            // GetGrandLivresEntites uses in echeanceLookup.
            sb.AppendLine("WHERE ECH.LE_CODE IN (");
            sb.AppendLine("   SELECT " + leCode);
            sb.AppendLine("   " + GetJoinReqGL());
            sb.AppendLine("   " + GetWhereReqGL());
            sb.AppendLine(")");

            _metier.Selects(_metier.NomBaseCompta(), "ECHEANCE", sb.ToString(), resultat);
            return resultat;
        }

        /// <summary>
        /// Doubles each single quote so a value stays inside its SQL string literal, and turns null
        /// into an empty string. For example, L'EST becomes L''EST.
        /// </summary>
        private static string EchapperSql(string valeur) => valeur?.Replace("'", "''") ?? string.Empty;

        /// <summary>
        /// Charge le dictionnaire CPT_CODE -> CPT_LIB via une requête SQL unique.
        /// </summary>
        private Dictionary<string, string> GetDictionnaireComptes()
        {
            var comptes = new List<CompteComptable>();
            // Loads every account with no filter; the dictionary is then used to fill CPT_LIB in
            // memory.
            string sql = $"SELECT CPT_CODE, CPT_LIB FROM COMPTE";
            _metier.Selects(_metier.NomBaseCompta(), "COMPTE", sql, comptes);

            // Rows with an empty code are skipped. ToDictionary throws on duplicate keys, and with
            // OrdinalIgnoreCase, codes that differ only in case count as duplicates.
            return comptes
                .Where(c => !string.IsNullOrEmpty(c.CPT_CODE))
                .ToDictionary(c => c.CPT_CODE, c => c.CPT_LIB ?? string.Empty, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Charge le dictionnaire CPT_CODE -> BAL_REV via une requête SQL unique.
        /// Retourne "N" par défaut pour les comptes sans révision renseignée.
        /// </summary>
        private Dictionary<string, string> GetDictionnaireRevisions()
        {
            var balances = new List<Balance>();
            // Loads every balance row; only the CPT_CODE and BAL_REV columns are read.
            string sql = $"SELECT CPT_CODE, BAL_REV FROM BALANCE";
            _metier.Selects(_metier.NomBaseCompta(), "BALANCE", sql, balances);

            // Empty codes are skipped, and empty or null flags become "N". Duplicate codes,
            // compared ignoring case, make ToDictionary throw.
            return balances
                .Where(b => !string.IsNullOrEmpty(b.CPT_CODE))
                .ToDictionary(
                    b => b.CPT_CODE,
                    b => string.IsNullOrEmpty(b.BAL_REV) ? "N" : b.BAL_REV,
                    StringComparer.OrdinalIgnoreCase);
        }
    }
}
