/*
 * Builds general-ledger export rows in the private ExportGrandLivre method of the partial
 * ACDiCompteMetier class. It first checks the account bounds against the allowed categories and
 * the date range through DateExerciceValide, whose ref flag picks one of two table sets. Each
 * branch calls SelectEnrsParCondition on its line table with a CPT_CODE range. It then joins lines
 * with entries, journals, accounts, balance rows and optional analytic splits, filters and sorts
 * them, and maps each row to an APIGrandLivreEntite. Only the branch taken when the flag is false
 * can attach due dates. Rows are returned as an array in query order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.ICompte.Gestion.Entites.API;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Metier.iCompte
{
    public partial class ACDiCompteMetier : IACDiCompteMetier, IACDiCompteMetierBase, IACDIcompteMetierAPI
    {
        /// <summary>
        /// Returns one general-ledger row per entry line, or one per analytic split when splits are
        /// requested. Throws BRIDATOException when an account bound's first character is not in
        /// Categorie or the dates fail DateExerciceValide.
        /// </summary>
        private BRIDATO.ICompte.Gestion.Entites.API.APIGrandLivreEntite[] ExportGrandLivre(char[] Categorie, string CptDebut, string CptFin, DateTime DateDebut, DateTime DateFin, char Lettrage, int[] IdsEcritures, int[] IdsLgnEcritures, DateTime? DateDebutModification, DateTime? DateFinModification, bool recupererAnalytique, bool recupererEcheances, bool recupererANouveau, bool RecupererEcritureId, Dictionary<string, string> dictionnaireParitesLibIso)
        {
            // A null id array becomes an empty list, and the where clauses below treat an empty
            // list as "no filter" rather than "match nothing".
            List<int> ListeIdLgnEcritures = IdsLgnEcritures?.ToList() ?? new List<int>();
            List<int> ListeIdEcritures = IdsEcritures?.ToList() ?? new List<int>();
            // A zero char defaults to 'T', which keeps every line. In the where clause 'L' keeps
            // only lines whose Let is non-empty, and any other value keeps only lines whose Let is
            // null or empty. For example, 'N' gives false == !IsNullOrEmpty(Let), so only
            // unlettered lines pass.
            Lettrage = Lettrage == 0 ? 'T' : Lettrage;

            // On s'assure que l'intervalle des comptes est valide
            CptFin = CptFin.StartsWith("FZZZ") || CptFin.StartsWith("CZZZ") ? CptFin[0].ToString().PadRight(12, '_') : CptFin;

            // On détermine si les dates couvrent l'exercice ouvert ou alors un des exercices sauvegardés dans l'historique
            bool DateDansExerciceOuvert = false;

            // CptFin has already been rewritten above, but its first character is unchanged. For
            // example, "FZZZ9" became "F" followed by eleven underscores, so the category test
            // still sees 'F'.
            if (!Categorie.Contains(CptDebut[0]) || !Categorie.Contains(CptFin[0]))
                throw new BRIDATOException("Comptes incorrectes pour cette méthode !");

            else if (!DateExerciceValide(DateDebut, DateFin, ref DateDansExerciceOuvert))
                throw new BRIDATOException("Les dates sont incorrectes !");

            // Rows are appended in the order the query yields them, so the sort in each query is
            // the order the caller receives.
            var results = new List<BRIDATO.ICompte.Gestion.Entites.API.APIGrandLivreEntite>();

            // Si la balance est contenue dans l'exercice ouvert
            if (DateDansExerciceOuvert)
            {
                // On charge l'intervalle demandé
                ContexteD_Compta.TableHistoLigneEcriture.SelectEnrsParCondition(
                    $"(CPT_CODE BETWEEN '{CptDebut.Replace("'", "''")}' AND '{CptFin.Replace("'", "''")}') ", "", "");

                // Inner joins drop any line without a matching entry, journal, account or balance
                // row. The analytic group join with DefaultIfEmpty yields one row per split. A
                // line with no split, or any line when recupererAnalytique is false, yields a
                // single row with a null ana. Both date bounds are inclusive. The line's day is
                // combined with the entry's year and month. Journals of nature RAN are excluded
                // unless recupererANouveau is set.
                foreach (var _item in
                    from l in ContexteD_Compta.TableHistoLigneEcriture.Entites
                    join e in ContexteD_Compta.TableHistoEcriture.Entites on l.HeCode equals e.Id
                    join j in ContexteD_Compta.TableJournal.Entites on e.JnlCode equals j.Id
                    join c in ContexteD_Compta.TableCompte.Entites on l.CptCode equals c.Id
                    join b in ContexteD_Compta.TableBalance.Entites on c.Id equals b.Id
                    join an in ContexteD_Compta.TableHistoAnalytique.Entites on (int?)l.Id equals an.HleCode into anas
                    from ana in (recupererAnalytique ? anas : Enumerable.Empty<HistoAnalytique>()).DefaultIfEmpty()
                    let dateEcriture = new DateTime(e.Annee, e.Mois, l.Jour)
                    where dateEcriture >= DateDebut && dateEcriture <= DateFin
                        && (Lettrage == 'T' || (Lettrage == 'L') == !string.IsNullOrEmpty(l.Let))
                        && (!DateDebutModification.HasValue || e.DateSai >= DateDebutModification.Value)
                        && (!DateFinModification.HasValue || e.DateSai <= DateFinModification.Value)
                        && (ListeIdEcritures.Count == 0 || ListeIdEcritures.Contains(e.Id))
                        && (ListeIdLgnEcritures.Count == 0 || ListeIdLgnEcritures.Contains(l.Id))
                        && (recupererANouveau || j.Nature != (int)Journal.JnlNature.RAN)
                    orderby c.Id, dateEcriture, e.Id, l.Piece, l.Id
                    select new
                    {
                        //Ligne
                        Compte = c.Id,
                        LibCompte = c.Lib,
                        Journal = j.Id,
                        DateEcriture = dateEcriture,
                        l.Piece,
                        LibEcriture = l.Lib,
                        DebOrg = l.DebOrg,
                        CreOrg = l.CreOrg,
                        DebitEuro = l.DebPiv,
                        CreditEuro = l.CrePiv,
                        LettrageN = l.Let,
                        LettrageNp1 = l.Letp1,
                        Revision = b.Rev,
                        e.Annee,
                        e.Mois,
                        l.Jour,
                        Monnaie = e.Mon,
                        MonnaieISO = dictionnaireParitesLibIso != null && e.Mon != null && dictionnaireParitesLibIso.ContainsKey(e.Mon) ? dictionnaireParitesLibIso[e.Mon] : null,
                        l.Taux,
                        l.Regl,
                        l.Qte,
                        l.UnCode,
                        l.Facture,
                        e.Note,
                        Ana = ana,
                        HistoLignesEcrituresGed = l.Ged,
                        HistoEcrituresGed = e.Ged,
                        EcrCode = RecupererEcritureId ? e.Id : 0,
                        LeCode = RecupererEcritureId ? l.Id : 0,
                        DateModificationEcriture = e.DateSai
                    })
                {
                    // The mapping copies the anonymous row field by field. Year, month and day are
                    // converted to strings, and the currency ISO code is null whenever the
                    // dictionary is null, the currency is null or the key is missing.
                    var item1 = _item;
                    BRIDATO.ICompte.Gestion.Entites.API.APIGrandLivreEntite _entite = new BRIDATO.ICompte.Gestion.Entites.API.APIGrandLivreEntite();
                    _entite.Cpt = item1.Compte;
                    _entite.LibCpt = item1.LibCompte;
                    _entite.Jnl = item1.Journal;
                    // The entry date is written without a time part. The modification timestamp
                    // below keeps milliseconds and uses the invariant culture.
                    _entite.DteEcr = item1.DateEcriture.ToString("yyyy-MM-dd");
                    _entite.Piece = item1.Piece;
                    _entite.LibEcr = item1.LibEcriture;
                    _entite.DebOrg = item1.DebOrg;
                    _entite.CreOrg = item1.CreOrg;
                    _entite.DebE = item1.DebitEuro;
                    _entite.CreE = item1.CreditEuro;
                    _entite.LetN = item1.LettrageN;
                    _entite.LetNP1 = item1.LettrageNp1;
                    _entite.Rev = item1.Revision;
                    _entite.Annee = item1.Annee.ToString();
                    _entite.Mois = item1.Mois.ToString();
                    _entite.Jour = item1.Jour.ToString();
                    _entite.Monnaie = item1.Monnaie;
                    _entite.ISOMonnaie = item1.MonnaieISO;
                    _entite.TxChge = item1.Taux;
                    _entite.TypeReg = item1.Regl;
                    _entite.Qte = item1.Qte;
                    _entite.Unite = item1.UnCode;
                    _entite.Facture = item1.Facture;
                    _entite.Note = item1.Note;
                    _entite.DateModificationEcriture = item1.DateModificationEcriture.ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture);
                    // Ana is null when the line has no split or analytics were not requested. In
                    // that case Analytique keeps whatever value the new entity starts with.
                    if (item1.Ana != null)
                    {
                        // Only the pivot amounts, the quantity and the three section codes of the
                        // split are exported.
                        var _APIAnalytiqueEntite = new BRIDATO.ICompte.Gestion.Entites.API.APIAnalytiqueEntite()
                        {
                            Debit = item1.Ana.DebPiv,
                            Credit = item1.Ana.CrePiv,
                            Quantite = item1.Ana.Qte,
                            Section1 = item1.Ana.N1,
                            Section2 = item1.Ana.N2,
                            Section3 = item1.Ana.N3
                        };
                        _entite.Analytique = _APIAnalytiqueEntite;
                    }

                    // The line's own GED value takes precedence. The entry-level value is used
                    // only when the line's value is null or empty, and neither is read otherwise.
                    if (!string.IsNullOrEmpty(item1.HistoLignesEcrituresGed))
                    {
                        _entite.ReferenceGed = ExtraireReferenceGED(item1.HistoLignesEcrituresGed);
                    }
                    else if (!string.IsNullOrEmpty(item1.HistoEcrituresGed))
                    {
                        _entite.ReferenceGed = ExtraireReferenceGED(item1.HistoEcrituresGed);
                    }
                    // Zero is the marker for "ids not requested", set in the select when
                    // RecupererEcritureId is false. When it is zero, EcritureId is left
                    // unassigned.
                    if (item1.EcrCode != 0)
                    {
                        _entite.EcritureId = item1.EcrCode;
                    }
                    // The same zero marker applies to the line id, so LigneEcritureId is set only
                    // when RecupererEcritureId is true.
                    if (item1.LeCode != 0)
                    {
                        _entite.LigneEcritureId = item1.LeCode;
                    }
                    results.Add(_entite);
                }
            }
            else
            {
                // On charge l'intervalle demandé
                ContexteD_Compta.TableLigneEcriture.SelectEnrsParCondition(
                    $"(CPT_CODE BETWEEN '{CptDebut.Replace("'", "''")}' AND '{CptFin.Replace("'", "''")}') ", "", "");

                // This branch reads the other table set, keyed by EcrCode and LeCode. It adds a
                // group join on due dates. Because that join is not flattened, it never multiplies
                // rows; each row carries the line's whole due-date group.
                foreach (var _item in
                    from l in ContexteD_Compta.TableLigneEcriture.Entites
                    join e in ContexteD_Compta.TableEcriture.Entites on l.EcrCode equals e.Id
                    join j in ContexteD_Compta.TableJournal.Entites on e.JnlCode equals j.Id
                    join c in ContexteD_Compta.TableCompte.Entites on l.CptCode equals c.Id
                    join b in ContexteD_Compta.TableBalance.Entites on c.Id equals b.Id
                    join an in ContexteD_Compta.TableAnalytique.Entites on (int?)l.Id equals an.LeCode into anas
                    from ana in (recupererAnalytique ? anas : Enumerable.Empty<Analytique>()).DefaultIfEmpty()
                    join ech in ContexteD_Compta.TableEcheance.Entites on l.Id equals ech.LeCode into echeances
                    let dateEcriture = new DateTime(e.Annee, e.Mois, l.Jour)
                    where dateEcriture >= DateDebut && dateEcriture <= DateFin
                        && (Lettrage == 'T' || (Lettrage == 'L') == !string.IsNullOrEmpty(l.Let))
                        && (!DateDebutModification.HasValue || e.DateSai >= DateDebutModification.Value)
                        && (!DateFinModification.HasValue || e.DateSai <= DateFinModification.Value)
                        && (ListeIdEcritures.Count == 0 || ListeIdEcritures.Contains(e.Id))
                        && (ListeIdLgnEcritures.Count == 0 || ListeIdLgnEcritures.Contains(l.Id))
                        && (recupererANouveau || j.Nature != (int)Journal.JnlNature.RAN)
                    orderby c.Id, dateEcriture, e.Id, l.Piece, l.Id
                    select new
                    {
                        //Ligne
                        Compte = c.Id,
                        LibCompte = c.Lib,
                        Journal = j.Id,
                        DateEcriture = dateEcriture,
                        l.Piece,
                        LibEcriture = l.Lib,
                        DebOrg = l.DebOrg,
                        CreOrg = l.CreOrg,
                        DebitEuro = l.DebPiv,
                        CreditEuro = l.CrePiv,
                        LettrageN = l.Let,
                        LettrageNp1 = l.Letp1,
                        Revision = b.Rev,
                        e.Annee,
                        e.Mois,
                        l.Jour,
                        Monnaie = e.Mon,
                        MonnaieISO = dictionnaireParitesLibIso != null && e.Mon != null && dictionnaireParitesLibIso.ContainsKey(e.Mon) ? dictionnaireParitesLibIso[e.Mon] : null,
                        l.Taux,
                        l.Regl,
                        l.Qte,
                        l.UnCode,
                        l.Facture,
                        e.Note,
                        Ana = ana,
                        LignesEcrituresGed = l.Ged,
                        EcrituresGed = e.Ged,
                        Echeances = recupererEcheances ? echeances : null,
                        EcrCode = RecupererEcritureId ? e.Id : 0,
                        LeCode = RecupererEcritureId ? l.Id : 0,
                        DateModificationEcriture = e.DateSai
                    })
                {
                    // The field mapping matches the first branch. The differences are the due
                    // dates and the GED field names of this table set.
                    var item1 = _item;
                    BRIDATO.ICompte.Gestion.Entites.API.APIGrandLivreEntite _entite = new BRIDATO.ICompte.Gestion.Entites.API.APIGrandLivreEntite();
                    _entite.Cpt = item1.Compte;
                    _entite.LibCpt = item1.LibCompte;
                    _entite.Jnl = item1.Journal;
                    _entite.DteEcr = item1.DateEcriture.ToString("yyyy-MM-dd");
                    _entite.Piece = item1.Piece;
                    _entite.LibEcr = item1.LibEcriture;
                    _entite.DebOrg = item1.DebOrg;
                    _entite.CreOrg = item1.CreOrg;
                    _entite.DebE = item1.DebitEuro;
                    _entite.CreE = item1.CreditEuro;
                    _entite.LetN = item1.LettrageN;
                    _entite.LetNP1 = item1.LettrageNp1;
                    _entite.Rev = item1.Revision;
                    _entite.Annee = item1.Annee.ToString();
                    _entite.Mois = item1.Mois.ToString();
                    _entite.Jour = item1.Jour.ToString();
                    _entite.Monnaie = item1.Monnaie;
                    _entite.ISOMonnaie = item1.MonnaieISO;
                    _entite.TxChge = item1.Taux;
                    _entite.TypeReg = item1.Regl;
                    _entite.Qte = item1.Qte;
                    _entite.Unite = item1.UnCode;
                    _entite.Facture = item1.Facture;
                    _entite.Note = item1.Note;
                    _entite.DateModificationEcriture = item1.DateModificationEcriture.ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture);
                    if (item1.Ana != null)
                    {
                        var _APIAnalytiqueEntite = new BRIDATO.ICompte.Gestion.Entites.API.APIAnalytiqueEntite()
                        {
                            Debit = item1.Ana.DebPiv,
                            Credit = item1.Ana.CrePiv,
                            Quantite = item1.Ana.Qte,
                            Section1 = item1.Ana.N1,
                            Section2 = item1.Ana.N2,
                            Section3 = item1.Ana.N3
                        };
                        _entite.Analytique = _APIAnalytiqueEntite;
                    }

                    // Echeances is null when recupererEcheances is false. An empty group is also
                    // skipped, so the entity's Echeances is assigned only when at least one due
                    // date exists.
                    if (item1.Echeances != null && item1.Echeances.Count() > 0)
                    {
                        var _EcheanceEntiteList = new List<BRIDATO.ICompte.Gestion.Entites.API.APIEcheanceEntite>();
                        foreach (var _itemEcheance in item1.Echeances)
                        {
                            // Each due-date record is converted by the APIEcheanceEntite
                            // constructor, in the group's order.
                            _EcheanceEntiteList.Add(new APIEcheanceEntite(_itemEcheance));
                        }

                        _entite.Echeances = _EcheanceEntiteList;
                    }

                    // The GED precedence is the same as in the first branch: the line-level value
                    // wins over the entry-level one.
                    if (!string.IsNullOrEmpty(item1.LignesEcrituresGed))
                    {
                        _entite.ReferenceGed = ExtraireReferenceGED(item1.LignesEcrituresGed);
                    }
                    else if (!string.IsNullOrEmpty(item1.EcrituresGed))
                    {
                        _entite.ReferenceGed = ExtraireReferenceGED(item1.EcrituresGed);
                    }
                    if (item1.EcrCode != 0)
                    {
                        _entite.EcritureId = item1.EcrCode;
                    }
                    if (item1.LeCode != 0)
                    {
                        _entite.LigneEcritureId = item1.LeCode;
                    }
                    results.Add(_entite);
                }
            }
            // The array holds one element per query row. When analytics are requested, an entry
            // line with several splits appears once per split, with the line's amounts repeated on
            // each row.
            return results.ToArray();
        }
    }
}
