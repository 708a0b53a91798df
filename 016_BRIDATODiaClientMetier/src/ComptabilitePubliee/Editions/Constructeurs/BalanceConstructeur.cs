/*
 * Builds the balance edition from account movements: it checks the request, resolves the account
 * range, then produces either a CSV only or an HTML table for a template, with an optional CSV.
 * The PDF path reads current movements, comparative-period movements, account labels and, on
 * request, accounts without movement, all before one await. It turns them into lines through
 * ReglesBalance, adds the comparative balances, drops settled accounts according to a three-way
 * choice, and sorts the lines by code. Both paths share the option builder and a label index keyed
 * by account code, ignoring case. Each call uses only local state and a fresh repository.
 */
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Enums;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Params;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.DTO;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.Depots.Balance;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Metiers.Balance;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.Sql;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Constructeurs.Balance;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Constructeurs.Commun;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Constructeurs
{
    /// <summary>
    /// Holds no fields, so separate calls share nothing except the static helpers, which are pure
    /// apart from the lists passed to them.
    /// </summary>
    internal sealed class BalanceConstructeur : IEditionConstructeur
    {
        public EditionDocument Document => EditionDocument.Balance;

        /// <summary>
        /// Dispatch rule: the CSV-only path is taken only when GenerateCsv is true and GeneratePdf
        /// is false. Every other combination goes through the PDF path, including both flags false,
        /// where no CSV is attached. With both flags true, the PDF path also attaches a CSV.
        /// </summary>
        public async Task<EditionBuildResult> ConstruireAsync(
            EditionRequestBase request,
            CancellationToken ct)
        {
            // Throws before any database access. It also normalizes and validates the params, so
            // every later read of p sees the normalized values.
            var requete = ExigerRequeteBalance(request);

            var p = requete.Params;
            bool generePdf = request.GeneratePdf;
            bool genereCsv = request.GenerateCsv;

            // The bounds are resolved once and passed to every read, so movements and accounts
            // cover the same account range.
            var (compteDebut, compteFin) = ResoudreBornesComptes(p);

            // One repository instance serves all the concurrent reads of the chosen path.
            var depot = new DepotBalanceSql();

            if (genereCsv && !generePdf)
                return await ConstruireCsvSeulAsync(
                    requete,
                    p,
                    compteDebut,
                    compteFin,
                    depot,
                    ct).ConfigureAwait(false);

            return await ConstruirePdfAsync(
                requete,
                p,
                compteDebut,
                compteFin,
                depot,
                genereCsv,
                ct).ConfigureAwait(false);
        }

        /// <summary>
        /// Reads only the requested period. There is no comparative period, no removal of settled
        /// accounts and no sort here, so line order is whatever ConstruireLignes returns.
        /// </summary>
        private async Task<EditionBuildResult> ConstruireCsvSeulAsync(
            EditionRequest<BalanceParams> requete,
            BalanceParams p,
            string compteDebut,
            string compteFin,
            DepotBalanceSql depot,
            CancellationToken ct)
        {
            // Both reads are started before either is awaited, so they run concurrently. The
            // account read asks for the CSV metadata.
            var tMvtN = depot.LireMouvementsAsync(
                requete.Contexte,
                p.TypeComptes,
                compteDebut,
                compteFin,
                p.DateDebut,
                p.DateFin,
                p.Regroupement,
                ct);

            var tComptes = depot.LireComptesAsync(
                requete.Contexte,
                p.TypeComptes,
                compteDebut,
                compteFin,
                p.Regroupement,
                ct,
                inclureMetaCsv: true);

            await Task.WhenAll(tMvtN, tComptes).ConfigureAwait(false);

            // Null results become empty lists, so the loops below need no null checks.
            var lignesMvtN = tMvtN.Result ?? new List<BalanceMouvementDto>();
            var comptes = tComptes.Result ?? new List<CompteDto>();

            var opt = ConstruireOptionsMetier(p);
            // The CSV ignores the user's choices on these four options. Combined with the empty
            // account list passed below, CSV lines come only from accounts that have movements,
            // with no collective detail and no 4041 cumul.
            opt.InclureComptesSansMouvement = false;

            opt.DetailCollectifsCF = false;
            opt.DetailCollectifsG = false;
            opt.Cumul4041DC = false;

            // First label per code wins, ignoring case. The lambda below maps a null code to ""
            // and an unknown code to an empty label, so it never returns null.
            var indexLibelles = ConstruireIndexLibelles(comptes);

            var regles = new ReglesBalance();

            var lignes = regles.ConstruireLignes(
                lignesMvtN,
                new List<CompteDto>(),
                options: opt,
                getLibelleCompteOrEmpty: code =>
                {
                    string? lib;
                    return indexLibelles.TryGetValue(code ?? "", out lib) ? (lib ?? "") : "";
                });

            // Dictionnaire pour CSV colonne Sens
            var compteParCode = new Dictionary<string, CompteDto>(StringComparer.OrdinalIgnoreCase);
            // Null entries and empty codes are skipped. The map ignores case, so codes differing
            // only in case share one entry.
            for (int i = 0; i < comptes.Count; i++)
            {
                var c = comptes[i];
                if (c == null) continue;

                var code = c.CodeCompte ?? "";
                if (code.Length == 0) continue;

                // premier gagné
                if (!compteParCode.ContainsKey(code))
                    compteParCode[code] = c;
            }

            var csvBytes = BalanceCsvWriter.BuildExportCsvBytes(lignes, compteParCode, p.DateDebut, p.DateFin);

            var titre = p.Titre();
            var suffix = p.SuffixFichier();

            var res = new EditionBuildResult { Title = titre };
            // A blank or whitespace template name falls back to "balance"; any other name is
            // trimmed.
            res.TemplateName = string.IsNullOrWhiteSpace(requete.TemplateName) ? "balance" : requete.TemplateName.Trim();
            res.FileBaseName = suffix;

            // The CSV file name is the params' file suffix plus ".csv", the same base used in the
            // PDF path.
            res.SetCsv(csvBytes, suffix + ".csv", "text/csv");

            return res;
        }

        private async Task<EditionBuildResult> ConstruirePdfAsync(
            EditionRequest<BalanceParams> requete,
            BalanceParams p,
            string compteDebut,
            string compteFin,
            DepotBalanceSql depot,
            bool alsoCsv,
            CancellationToken ct)
        {
            // These guards cannot fire from ConstruireAsync, which has already checked the request
            // and params and created the repository.
            if (requete == null) throw new ArgumentNullException(nameof(requete));
            if (p == null) throw new ArgumentNullException(nameof(p));
            if (depot == null) throw new ArgumentNullException(nameof(depot));

            // Read synchronously before the async reads start, because the comparative period
            // passed to the second movement read depends on these bounds.
            var (parDebEx0, parFinEx0, parDebEx1, parFinEx1) =
                SqlUtils.LireBornesExercices01(requete.Contexte, ct);

            var (debutN1, finN1) = CalculerPeriodeComparatifN1(
                p.DateDebut, p.DateFin,
                parDebEx0, parFinEx0,
                parDebEx1, parFinEx1);

            // Not awaited here; the three reads overlap until the WhenAll below.
            Task<List<BalanceMouvementDto>> tMvtN =
                depot.LireMouvementsAsync(
                    requete.Contexte,
                    p.TypeComptes,
                    compteDebut, compteFin,
                    p.DateDebut, p.DateFin,
                    p.Regroupement,
                    ct);

            Task<List<BalanceMouvementDto>> tMvtN1 =
                    depot.LireMouvementsAsync(
                        requete.Contexte,
                        p.TypeComptes,
                        compteDebut, compteFin,
                        debutN1, finN1,
                        p.Regroupement,
                        ct);

            // The CSV metadata is requested only when a CSV will be attached.
            Task<List<CompteDto>> tComptesLibelles =
                    depot.LireComptesAsync(
                        requete.Contexte,
                        p.TypeComptes,
                        compteDebut, compteFin,
                        p.Regroupement,
                        ct,
                        inclureMetaCsv: alsoCsv);

            // Starts as an already completed empty list, so the WhenAll below can include it
            // whether or not the option is set.
            Task<List<CompteDto>> tComptesSansMvt = Task.FromResult(new List<CompteDto>());
            if (p.InclureComptesSansMouvement)
            {
                // The same length value serves both as the exact-length filter and as ParLongCpt,
                // so the selection and the bound normalization agree on code length.
                int parLongCptDossier = SqlUtils.LireParLongCpt(requete.Contexte.ConnexionDossier, 8);

                // LireComptes is synchronous, so it runs here on the calling thread while the
                // three async reads are already in flight. Its result is wrapped in a completed
                // task. The selection keeps active, non-collective accounts and, for General, also
                // excludes third-party accounts.
                tComptesSansMvt = Task.FromResult(ComptesSql.LireComptes(
                    requete.Contexte,
                    new ComptesSql.SelectionComptesOptions
                    {
                        TypeComptes = p.TypeComptes,
                        CompteDebut = compteDebut,
                        CompteFin = compteFin,
                        Regroupement = p.Regroupement,
                        ActifsSeulement = true,
                        NonCollectifsSeulement = true,
                        LongueurExacte = parLongCptDossier,
                        ExclureTiersSiGeneral = (p.TypeComptes == EditionComptesType.General),
                        ModeBornes = BRIDATOEnumEditionModeBornesComptes.NormaliserParLongueur,
                        ParLongCpt = parLongCptDossier,
                    },
                    ct));
            }

            // If any read fails, the exception surfaces here and no result is built.
            await Task.WhenAll(tMvtN, tMvtN1, tComptesLibelles, tComptesSansMvt)
                      .ConfigureAwait(false);

            var lignesMvtN = tMvtN.Result ?? new List<BalanceMouvementDto>();
            var lignesMvtN1 = tMvtN1.Result ?? new List<BalanceMouvementDto>();

            var comptes = tComptesLibelles.Result ?? new List<CompteDto>();
            var comptesSansMvt = tComptesSansMvt.Result ?? new List<CompteDto>();

            // The same options drive both the current and the comparative lines, so both are
            // grouped the same way and their codes can be matched.
            var opt = ConstruireOptionsMetier(p);

            // Entries from the label read win over entries from the no-movement read when both
            // have the same code.
            var comptesFusion = FusionnerParCode(comptes, comptesSansMvt);

            var indexLibelles = ConstruireIndexLibelles(comptesFusion);

            var regles = new ReglesBalance();

            // Only the current lines receive the no-movement accounts. The comparative lines below
            // get an empty list, so they come from movements alone.
            var lignesN = regles.ConstruireLignes(
                lignesMvtN,
                comptesSansMvt,
                options: opt,
                getLibelleCompteOrEmpty: code =>
                {
                    string? lib;
                    return indexLibelles.TryGetValue(code ?? "", out lib) ? (lib ?? "") : "";
                });

            var lignesNMvtOnly = regles.ConstruireLignes(
                lignesMvtN1,
                new List<CompteDto>(),
                options: opt,
                getLibelleCompteOrEmpty: code =>
                {
                    string? lib;
                    return indexLibelles.TryGetValue(code ?? "", out lib) ? (lib ?? "") : "";
                });

            // Must run before the filter, because filter mode 2 reads SoldeN1. Lines present only
            // in the comparative period are appended at the end of lignesN.
            InjecterComparatifN1(lignesN, lignesNMvtOnly);

            // The request's choice overrides the dossier setting; see
            // DeterminerChoixRetirerCptSoldes.
            int choixRetirerCptSoldesFinal = DeterminerChoixRetirerCptSoldes(
                SqlUtils.LireParRetirerCts(requete.Contexte.ConnexionDossier, false),
                p);

            FiltrerComptesSoldes(lignesN, choixRetirerCptSoldesFinal);

            // Sorting after injection puts the appended comparative-only lines in place.
            // string.Compare orders a null code before any non-null code, so null codes go first.
            lignesN.Sort((a, b) => string.Compare(a?.CodeCompte, b?.CodeCompte, StringComparison.OrdinalIgnoreCase));

            var balanceImpressionFabrique = new BalanceImpressionFabrique();
            // The print model is built from the filtered, sorted lines, and the HTML table is
            // built from that model.
            var modeleImpression = balanceImpressionFabrique.ConstruireModele(lignesN, p.TypeComptes);

            var balanceHtmlTableConstructeur = new BalanceHtmlTableConstructeur();
            var htmlTable = balanceHtmlTableConstructeur.ConstruireLignesHtml(modeleImpression);

            var titre = p.Titre();

            var res = new EditionBuildResult
            {
                Title = titre,
                TemplateName = string.IsNullOrWhiteSpace(requete.TemplateName) ? "balance" : requete.TemplateName.Trim(),
                FileBaseName = p.SuffixFichier()
            };

            // The null-conditional passes a null dossier code when the context is null.
            RemplirPlaceholders(res, p, requete.Contexte?.CodeDossier, titre, htmlTable);

            // The attached CSV is rebuilt from the current movements with the forced CSV options.
            // It therefore ignores the comparative lines, the no-movement accounts and the
            // settled-account filter, and it matches the CSV-only output.
            if (alsoCsv)
            {
                var optCsv = ConstruireOptionsMetier(p);
                optCsv.InclureComptesSansMouvement = false;
                optCsv.DetailCollectifsCF = false;
                optCsv.DetailCollectifsG = false;
                optCsv.Cumul4041DC = false;

                var lignesCsv = regles.ConstruireLignes(
                    lignesMvtN,
                    new List<CompteDto>(),
                    options: optCsv,
                    getLibelleCompteOrEmpty: code =>
                    {
                        string? lib;
                        return indexLibelles.TryGetValue(code ?? "", out lib) ? (lib ?? "") : "";
                    });

                // Dictionnaire pour CSV colonne Sens
                var compteParCode = new Dictionary<string, CompteDto>(StringComparer.OrdinalIgnoreCase);
                // Built from the label read only, not from the merged list, as in the CSV-only
                // path.
                for (int i = 0; i < comptes.Count; i++)
                {
                    var c = comptes[i];
                    if (c == null) continue;

                    var code = c.CodeCompte ?? "";
                    if (code.Length == 0) continue;

                    if (!compteParCode.ContainsKey(code))
                        compteParCode[code] = c;
                }

                var csvBytes = BalanceCsvWriter.BuildExportCsvBytes(lignesCsv, compteParCode, p.DateDebut, p.DateFin);

                res.SetCsv(csvBytes, res.FileBaseName + ".csv", "text/csv");
            }

            return res;
        }

        /// <summary>
        /// Priority: an explicit value in the request wins. Otherwise a true dossier setting gives
        /// 2 and a false one gives 0. Example: ChoixRetirerCptSoldes null and the dossier flag true
        /// gives 2, so only accounts at zero in both periods are removed.
        /// </summary>
        private static int DeterminerChoixRetirerCptSoldes(
            bool retirerCptSoldesDossier,
            BalanceParams? p)
        {
            if (p != null && p.ChoixRetirerCptSoldes != null)
                return p.ChoixRetirerCptSoldes.Value;
            return retirerCptSoldesDossier ? 2 : 0;
        }

        /// <summary>
        /// Check order: a null request raises ArgumentNullException; a missing context or dossier
        /// connection, a wrong request type, or null params raise ArgumentException. Normaliser
        /// runs before Valider, so validation sees the normalized values.
        /// </summary>
        private static EditionRequest<BalanceParams> ExigerRequeteBalance(EditionRequestBase request)
        {
            if (request == null) throw new ArgumentNullException(nameof(request));
            if (request.Contexte == null || request.Contexte.ConnexionDossier == null)
                throw new ArgumentException("Contexte/ConnexionDossier manquants dans la requête d'édition.");

            if (!(request is EditionRequest<BalanceParams> typed) || typed.Params == null)
                throw new ArgumentException("Requête invalide : BalanceConstructeur attend EditionRequest<BalanceParams>.");

            typed.Params.Normaliser();
            typed.Params.Valider();
            return typed;
        }

        private static (string Debut, string Fin) ResoudreBornesComptes(BalanceParams p)
        {
            return EditionBornesComptesResolver.Resoudre(p, p.TypeComptes);
        }

        /// <summary>
        /// For General accounts, CollectifsCF is forced true, DetailCF is forced false and
        /// ForceCollectifs4041 is set. The other flags are copied unchanged.
        /// </summary>
        private static BalanceOptions ConstruireOptionsMetier(BalanceParams p)
        {
            bool isGeneral = (p.TypeComptes == EditionComptesType.General);

            bool collectifsCF = isGeneral || p.CollectifsCF;

            bool detailCF =
                !isGeneral &&
                p.DetailCF;

            bool detailCollectifsCF = p.DetailCollectifsCF;

            bool collectifsG = p.CollectifsG;
            bool detailCollectifsG = p.DetailCollectifsG;

            bool cumul4041DC = p.Cumul4041DC;

            var opt = new BalanceOptions
            {
                InclureComptesSansMouvement = p.InclureComptesSansMouvement,

                CollectifsCF = collectifsCF,
                DetailCF = detailCF,
                DetailCollectifsCF = detailCollectifsCF,

                CollectifsG = collectifsG,
                DetailCollectifsG = detailCollectifsG,

                Cumul4041DC = cumul4041DC,

                ForceCollectifs4041 = isGeneral,
            };

            // Ensures a non-General balance shows the accounts in at least one form. Example:
            // TypeComptes not General with CollectifsCF false and DetailCF false ends with
            // DetailCF true.
            if (!isGeneral && !opt.DetailCF && !opt.CollectifsCF)
                opt.DetailCF = true;

            return opt;
        }

        // -------------------- N1 période (logique comparatif manuelle) --------------------
        private static (DateTime debutN1, DateTime finN1) CalculerPeriodeComparatifN1(
            DateTime debutN, DateTime finN,
            DateTime parDebEx0, DateTime parFinEx0,
            DateTime parDebEx1, DateTime parFinEx1)
        {
            // si params EX0/EX1 incomplets -> fallback -1 an
            if (parDebEx0 == DateTime.MinValue || parFinEx0 == DateTime.MinValue ||
                parDebEx1 == DateTime.MinValue || parFinEx1 == DateTime.MinValue)
            {
                // Fallback when any exercise bound is DateTime.MinValue: the same dates one year
                // earlier. AddYears turns February 29 into February 28.
                return (debutN.AddYears(-1), finN.AddYears(-1));
            }

            // Règle : période N doit être dans EX0 (sinon => EX1 complet)
            if (debutN > parFinEx0 || finN > parFinEx0)
                return (parDebEx1, parFinEx1);

            // Reaching here means both dates are on or before the end of EX0. Each date keeps its
            // day offset from the start of EX0, applied to the start of EX1. Example: EX0 starts
            // 2024-01-01 and EX1 starts 2023-01-01, with N from 2024-04-01 to 2024-06-30. The
            // offsets are 91 and 181 days, giving 2023-04-02 to 2023-07-01.
            var delta = debutN - parDebEx0;
            var deltaFin = finN - parDebEx0;

            var n1Deb = parDebEx1 + delta;
            var n1Fin = parDebEx1 + deltaFin;

            // Clamps the result to EX1: a period starting before EX0 gives a negative offset, and
            // a long one can run past EX1's end.
            if (n1Deb < parDebEx1) n1Deb = parDebEx1;
            if (n1Fin > parFinEx1) n1Fin = parFinEx1;

            return (n1Deb, n1Fin);
        }

        /// <summary>
        /// Skips null entries and empty codes. Codes are compared ignoring case, and entries from a
        /// win over entries from b.
        /// </summary>
        private static List<CompteDto> FusionnerParCode(List<CompteDto>? a, List<CompteDto>? b)
        {
            var dic = new Dictionary<string, CompteDto>(StringComparer.OrdinalIgnoreCase);

            if (a != null)
            {
                for (int i = 0; i < a.Count; i++)
                {
                    var c = a[i];
                    if (c == null) continue;
                    var code = c.CodeCompte ?? "";
                    if (code.Length == 0) continue;
                    if (!dic.ContainsKey(code)) dic[code] = c;
                }
            }

            if (b != null)
            {
                for (int i = 0; i < b.Count; i++)
                {
                    var c = b[i];
                    if (c == null) continue;
                    var code = c.CodeCompte ?? "";
                    if (code.Length == 0) continue;
                    if (!dic.ContainsKey(code)) dic[code] = c;
                }
            }

            return new List<CompteDto>(dic.Values);
        }

        /// <summary>
        /// The index is built from the comparative lines before any line is appended to lignesN.
        /// The loop then sets SoldeN1 on every current line, including the appended ones.
        /// </summary>
        private static void InjecterComparatifN1(
            List<BalanceLigneDto> lignesN,
            List<BalanceLigneDto> lignesN1)
        {
            var idxN1 = ConstruireIndexSoldeNetParCode(lignesN1);

            AjouterLignesNAbsentesMaisPresentesEnN1(lignesN, lignesN1);

            for (int i = 0; i < lignesN.Count; i++)
            {
                var l = lignesN[i];
                if (l == null) continue;

                var code = l.CodeCompte ?? "";
                // Codes absent from the comparative period, and null codes mapped to "", get 0.
                // Empty codes are never indexed.
                l.SoldeN1 = idxN1.TryGetValue(code, out var v) ? v : 0m;

                // Fills a missing class from the code's first non-zero digit.
                if (l.Classe == null)
                    l.Classe = TenterDeterminerClasseDepuisCode(l.CodeCompte);
            }
        }

        /// <summary>
        /// Mode 0 or below keeps everything, null lines included. Mode 1 removes lines whose
        /// current balance is zero. Mode 2 removes a line only when both its current and
        /// comparative balances are zero. Any mode above 0 removes null lines, and modes above 2
        /// remove nothing else.
        /// </summary>
        private static void FiltrerComptesSoldes(
            List<BalanceLigneDto> lignes,
            int choixRetirerCptSoldes)
        {
            if (lignes == null || lignes.Count == 0)
                return;

            if (choixRetirerCptSoldes <= 0)
                return;

            // Runs backwards so RemoveAt never shifts indices that are still to be visited.
            for (int i = lignes.Count - 1; i >= 0; i--)
            {
                var l = lignes[i];
                if (l == null)
                {
                    lignes.RemoveAt(i);
                    continue;
                }

                // Both balances pass through Arr2 before the zero test, so a residue that Arr2
                // brings to zero counts as settled.
                var soldeN = EditionMontantsFormatteur.Arr2(l.Debit - l.Credit);
                var soldeN1 = EditionMontantsFormatteur.Arr2(l.SoldeN1);

                if (choixRetirerCptSoldes == 1)
                {
                    if (soldeN == 0m)
                        lignes.RemoveAt(i);
                }
                else if (choixRetirerCptSoldes == 2)
                {
                    if (soldeN == 0m && soldeN1 == 0m)
                        lignes.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Sums Debit minus Credit per code, ignoring case, and skips null lines and empty codes.
        /// Example: two lines with the same code, one 100 debit and one 30 credit, give 70.
        /// </summary>
        private static Dictionary<string, decimal> ConstruireIndexSoldeNetParCode(List<BalanceLigneDto>? lignes)
        {
            var idx = new Dictionary<string, decimal>(StringComparer.OrdinalIgnoreCase);
            if (lignes == null) return idx;

            for (int i = 0; i < lignes.Count; i++)
            {
                var l = lignes[i];
                if (l == null) continue;

                var code = l.CodeCompte ?? "";
                if (code.Length == 0) continue;

                decimal sv = l.Debit - l.Credit;

                if (idx.TryGetValue(code, out var acc))
                    idx[code] = acc + sv;
                else
                    idx[code] = sv;
            }

            return idx;
        }

        /// <summary>
        /// Appends a line with zero debit and credit for every code that has comparative movements
        /// but no current line. This lets an account that moved only in the comparative period
        /// still appear.
        /// </summary>
        private static void AjouterLignesNAbsentesMaisPresentesEnN1(
            List<BalanceLigneDto>? lignesN,
            List<BalanceLigneDto>? lignesN1)
        {
            if (lignesN == null || lignesN1 == null)
                return;

            var idxN = new Dictionary<string, BalanceLigneDto>(StringComparer.OrdinalIgnoreCase);

            for (int i = 0; i < lignesN.Count; i++)
            {
                var l = lignesN[i];
                if (l == null) continue;

                var code = l.CodeCompte ?? string.Empty;
                if (code.Length == 0) continue;

                if (!idxN.ContainsKey(code))
                    idxN.Add(code, l);
            }

            for (int i = 0; i < lignesN1.Count; i++)
            {
                var n1 = lignesN1[i];
                if (n1 == null) continue;

                var code = n1.CodeCompte ?? string.Empty;
                if (code.Length == 0) continue;

                if (idxN.ContainsKey(code))
                    continue;

                // The display-based non-zero test means comparative lines whose debit and credit
                // would both print as zero are not added.
                bool hasMvtN1 = EditionMontantsFormatteur.EstNonZeroAffichage(n1.Debit) ||
                               EditionMontantsFormatteur.EstNonZeroAffichage(n1.Credit);

                if (!hasMvtN1)
                    continue;

                // The N-1 balance, rounded to 2 decimals, is stored in SoldeN1. The earlier loop
                // recomputes SoldeN1 from the index without rounding.
                decimal soldeN1 = EditionMontantsFormatteur.Arr2(n1.Debit - n1.Credit);

                var nouvelleLigne = new BalanceLigneDto
                {
                    CodeCompte = code,
                    LibelleCompte = n1.LibelleCompte ?? string.Empty,
                    Debit = 0m,
                    Credit = 0m,
                    SoldeN1 = soldeN1,
                    Classe = n1.Classe
                };

                lignesN.Add(nouvelleLigne);
                // Updating the index means a code repeated in the comparative lines is appended
                // only once.
                idxN[code] = nouvelleLigne;
            }
        }

        /// <summary>
        /// First label per code wins, ignoring case; a null label is stored as "".
        /// </summary>
        private static Dictionary<string, string> ConstruireIndexLibelles(List<CompteDto>? comptes)
        {
            var idx = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (comptes == null) return idx;
            for (int i = 0; i < comptes.Count; i++)
            {
                var code = comptes[i].CodeCompte ?? "";
                if (code.Length == 0) continue;
                if (!idx.ContainsKey(code)) idx[code] = comptes[i].LibelleCompte ?? "";
            }
            return idx;
        }

        private static void RemplirPlaceholders(
        EditionBuildResult res,
        BalanceParams p,
        string? codeDossier,
        string titre,
        string htmlTable)
        {

            // The company name falls back to the dossier code when it is null.
            EditionBuildResultPlaceholders.RemplirEnteteStandard(
                res,
                p.Societe ?? codeDossier,
                titre,
                p.EditionProvisoireTexte,
                p.FormatPeriodeFr(),
                p.Devise
                );

            EditionBuildResultPlaceholders.RemplirContenuTableOuEtatVide(res, htmlTable, 5, null);

        }

        /// <summary>
        /// Skips leading zeros and returns the first remaining character as a class when it is 1 to
        /// 9. Examples: "0045" gives 4; "000" or "A12" give null.
        /// </summary>
        private static int? TenterDeterminerClasseDepuisCode(string? codeCompte)
        {
            if (string.IsNullOrWhiteSpace(codeCompte))
                return null;

            int i = 0;
            while (i < codeCompte.Length && codeCompte[i] == '0')
                i++;

            if (i >= codeCompte.Length)
                return null;

            char c = codeCompte[i];
            if (c >= '1' && c <= '9')
                return c - '0';

            return null;
        }
    }
}
