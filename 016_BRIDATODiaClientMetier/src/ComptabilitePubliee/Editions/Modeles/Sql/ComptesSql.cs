using BRIDATO.SQL;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Enums;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.DTO;
using System;
using System.Collections.Generic;
using System.Threading;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.Sql
{
    /// <summary>
    /// Requêtes SQL pour rechercher/extraire les comptes (COMPTE).
    /// 
    /// Point clé :
    ///  - Le TypeComptes (Tiers/Client/Fournisseur) est une SURCHARGE d'UI optionnelle.
    ///  - Il ne doit PAS être vu comme une contrainte d'application.
    /// </summary>
    internal static class ComptesSql
    {
        /// <summary>
        /// Options de sélection des comptes (dossier).
        /// </summary>
        internal sealed class SelectionComptesOptions
        {
            /// <summary>
            /// Optionnel : surcharge UI.
            /// Si General : aucun filtre supplémentaire (hors bornes/actif).
            /// </summary>
            public EditionComptesType TypeComptes { get; set; }

            /// <summary>
            /// Bornes compte (varchar).
            /// </summary>
            public string CompteDebut { get; set; }
            /// <summary>
            /// Upper bound compared as a string, inclusive. When null, LireComptes uses
            /// "9999999999999", or no upper bound for Client or Fournisseur.
            /// </summary>
            public string CompteFin { get; set; }

            /// <summary>
            /// Regroupement (optionnel).
            /// Si vide : non filtré.
            /// </summary>
            public string Regroupement { get; set; }

            /// <summary>
            /// Recherche strictement sur comptes actifs.
            /// </summary>
            public bool ActifsSeulement { get; set; }

            /// <summary>
            /// Recherche strictement NON collectifs (champ CPT_COL=0).
            /// </summary>
            public bool NonCollectifsSeulement { get; set; }

            /// <summary>
            /// Longueur de compte recherchée :
            ///  - null => pas de filtre sur longueur exacte
            ///  - non null => filtre sur la longueur exacte, en plus des bornes (Balance 20.2.1)
            /// </summary>
            public int? LongueurExacte { get; set; }

            /// <summary>
            /// Exclure les comptes tiers (C%/F%) quand TypeComptes == General (Balance 20.2.1).
            /// </summary>
            public bool ExclureTiersSiGeneral { get; set; }

            /// <summary>
            /// Mode bornes : par défaut tel quel.
            /// </summary>
            public BRIDATOEnumEditionModeBornesComptes ModeBornes { get; set; }

            /// <summary>
            /// Taille de mise à longueur du plan comptable (PAR_LONG_CPT) pour normalisation des bornes.
            /// </summary>
            public int ParLongCpt { get; set; }
        }

        /// <summary>
        /// Extraction générique (utilisée par toutes les éditions).
        /// </summary>
        public static List<CompteDto> LireComptes(ContexteEditionICompte contexte, SelectionComptesOptions opt, CancellationToken ct)
        {
            // A missing context or connection yields an empty list rather than an exception, so
            // callers can iterate without a null check.
            if (contexte == null || contexte.ConnexionDossier == null)
                return new List<CompteDto>();

            // A null option set selects every account in the default bounds, with no activity,
            // type or grouping filter.
            if (opt == null)
                opt = new SelectionComptesOptions();

            // normalisation bornes
            string cd = opt.CompteDebut ?? "0";
            // Default bounds cover any code that starts with a digit. They are compared as
            // strings, so a code such as "C001" sorts after "9999999999999" and is left out unless
            // the caller gives its own upper bound or selects Client or Fournisseur.
            string cf = opt.CompteFin ?? "9999999999999";
            bool sansBorneFin = opt.CompteFin == null
                && (opt.TypeComptes == EditionComptesType.Client || opt.TypeComptes == EditionComptesType.Fournisseur);

            // Bounds are normalised only when the mode asks for it and PAR_LONG_CPT is positive;
            // otherwise they are compared exactly as given.
            if (opt.ModeBornes == BRIDATOEnumEditionModeBornesComptes.NormaliserParLongueur && opt.ParLongCpt > 0)
            {
                var x = NormaliserBornes(cd, cf, opt.ParLongCpt);
                cd = x.Item1;
                cf = x.Item2;
            }

            // NOTE schéma COMPTE : CPT_CODE (varchar) / CPT_LIB (varchar)
            // + colonne de regroupement : CPT_REGROUP_EC (varchar)
            // CPT_COL = 1 => compte collectif (à exclure en Balance 20.2.1)
            // CPT_ACT = 'O' => actif
            var sb = new System.Text.StringBuilder();
            // The columns must stay in this order, because the read loop below takes CodeCompte
            // from Col(0) and LibelleCompte from Col(1).
            sb.AppendLine("SELECT c.CPT_CODE AS CodeCompte, c.CPT_LIB AS LibelleCompte");
            sb.AppendLine("FROM COMPTE c");
            // "1=1" lets every optional filter below be appended uniformly as "AND ...".
            sb.AppendLine("WHERE 1=1");

            // bornes (varchar)
            sb.AppendLine("  AND c.CPT_CODE >= '" + SqlUtils.EchappeSql(cd) + "'");
            // String comparison, so "401" falls between "4" and "41". The bounds are padded
            // beforehand so that they line up with codes of the plan length.
            if (!sansBorneFin)
                sb.AppendLine("  AND c.CPT_CODE <= '" + SqlUtils.EchappeSql(cf) + "'");

            // actifs
            if (opt.ActifsSeulement)
                sb.AppendLine("  AND IFNULL(c.CPT_ACT,'O') = 'O'");

            // NON collectifs
            if (opt.NonCollectifsSeulement)
                sb.AppendLine("  AND IFNULL(c.CPT_COL,0) = 0");

            // longueur exacte (mode 20.2.1)
            if (opt.LongueurExacte.HasValue && opt.LongueurExacte.Value > 0)
                sb.AppendLine("  AND CHAR_LENGTH(c.CPT_CODE) = " + opt.LongueurExacte.Value.ToString());

            // regroupement
            if (!string.IsNullOrWhiteSpace(opt.Regroupement))
                sb.AppendLine("  AND IFNULL(c.CPT_REGROUP_EC,'') = '" + SqlUtils.EchappeSql(opt.Regroupement) + "'");

            // case éventuelle par type (UI optionnelle)
            if (opt.TypeComptes == EditionComptesType.Client)
                sb.AppendLine("  AND c.CPT_CODE LIKE 'C%'");
            else if (opt.TypeComptes == EditionComptesType.Fournisseur)
                sb.AppendLine("  AND c.CPT_CODE LIKE 'F%'");
            else if (opt.TypeComptes == EditionComptesType.General && opt.ExclureTiersSiGeneral)
                sb.AppendLine("  AND c.CPT_CODE NOT LIKE 'C%' AND c.CPT_CODE NOT LIKE 'F%'");

            // Sorting by code gives editions their account order. The statement ends with a
            // semicolon, so nothing may be appended after this line.
            sb.AppendLine("ORDER BY c.CPT_CODE ASC;");

            var res = new List<CompteDto>();

            using (var sql = new ACDSQL(contexte.ConnexionDossier))
            {
                sql.Exec(sb.ToString());
                while (sql.Suivant())
                {
                    // On cancellation the rows read so far are returned as a partial list; no
                    // exception is thrown.
                    if (ct.IsCancellationRequested)
                        break;

                    // A NULL code or label becomes an empty string, so the DTO fields are never
                    // null.
                    res.Add(new CompteDto
                    {
                        CodeCompte = sql.Col(0) ?? "",
                        LibelleCompte = sql.Col(1) ?? ""
                    });
                }
            }

            // The list may be empty when no account matches or when cancellation happens before
            // the first row.
            return res;
        }

        /// <summary>
        /// Balance 20.2.1 : comptes d’une longueur exacte (PAR_LONG_CPT), non collectifs, actifs, dans les bornes.
        /// Si TypeComptes == General => exclut les comptes tiers (C%/F%).
        /// </summary>
        public static List<CompteDto> LireComptesSansMouvementPourBalance(
            ContexteEditionICompte contexte,
            EditionComptesType typeComptes,
            string cptDebut,
            string cptFin,
            string regroupement,
            bool normaliserBornes,
            CancellationToken ct)
        {
            // PAR_LONG_CPT is used twice: as the exact length that codes must have, and as the
            // width the bounds are padded to. If the parameter is missing or not positive, 8 is
            // used.
            int longCpt = LireLongueurPlanComptable(contexte, 8);

            var opt = new SelectionComptesOptions
            {
                TypeComptes = typeComptes,
                CompteDebut = cptDebut,
                CompteFin = cptFin,
                Regroupement = regroupement,
                ActifsSeulement = true,
                NonCollectifsSeulement = true,
                LongueurExacte = longCpt,
                ExclureTiersSiGeneral = (typeComptes == EditionComptesType.General),
                ModeBornes = normaliserBornes ? BRIDATOEnumEditionModeBornesComptes.NormaliserParLongueur : BRIDATOEnumEditionModeBornesComptes.Strict,
                ParLongCpt = longCpt
            };

            // Only active, non-collective accounts whose code length is exactly longCpt are kept.
            // A General selection also drops every code starting with C or F.
            return LireComptes(contexte, opt, ct);
        }

        /// <summary>
        /// Grand Livre 20.3.1 : comptes sans mouvement, mais avec bornes.
        /// (collectifs inclus, Tiers inclus)
        /// </summary>
        public static List<CompteDto> LireComptesSansMouvementPourGrandLivre(
            ContexteEditionICompte contexte,
            EditionComptesType typeComptes,
            string cptDebut,
            string cptFin,
            string regroupement,
            bool normaliserBornes,
            CancellationToken ct)
        {
            // Here the length serves only to normalise the bounds. No exact-length filter is
            // applied, so codes of any length are kept.
            int longCpt = LireLongueurPlanComptable(contexte, 8);

            var opt = new SelectionComptesOptions
            {
                TypeComptes = typeComptes,
                CompteDebut = cptDebut,
                CompteFin = cptFin,
                Regroupement = regroupement,
                ActifsSeulement = true,
                NonCollectifsSeulement = false,
                ModeBornes = normaliserBornes ? BRIDATOEnumEditionModeBornesComptes.NormaliserParLongueur : BRIDATOEnumEditionModeBornesComptes.Strict,
                ParLongCpt = longCpt
            };

            // Collective accounts and third-party (C%/F%) accounts are kept, unless TypeComptes
            // limits the selection to Client or Fournisseur.
            return LireComptes(contexte, opt, ct);
        }

        /// <summary>
        /// Normalisation simple des bornes :
        ///  - si debut est numérique : pad-right zéros jusqu'à parLongCpt
        ///  - si fin est numérique : pad-right "Z" jusqu’à parLongCpt
        ///  - sinon : inchangé (comparaison string)
        /// </summary>
        private static ValueTuple<string, string> NormaliserBornes(string debut, string fin, int parLongCpt)
        {
            // Null bounds are treated as empty, then replaced by the defaults further down.
            string d = (debut ?? "").Trim();
            string f = (fin ?? "").Trim();

            if (parLongCpt > 0)
            {
                // numérique ?
                bool dNum = d.Length > 0 && char.IsDigit(d[0]);
                // "Numeric" means only that the first character is a digit. A code such as "4A" is
                // still padded.
                bool fNum = f.Length > 0 && char.IsDigit(f[0]);

                // Example with parLongCpt=8: "401" becomes "40100000". A bound already at least 8
                // characters long is left as it is.
                if (dNum && d.Length < parLongCpt)
                    d = d.PadRight(parLongCpt, '0');

                // Padding with 'Z', which sorts after the digits, makes the bound inclusive of
                // every sub-account. Example: "401" becomes "401ZZZZZ", so "40199999" is included.
                if (fNum && f.Length < parLongCpt)
                    f = f.PadRight(parLongCpt, 'Z');
            }

            // bornes par défaut si vides
            if (string.IsNullOrWhiteSpace(d))
                d = "0";

            // The same defaults as in LireComptes apply, so a blank bound never narrows the
            // selection.
            if (string.IsNullOrWhiteSpace(f))
                f = "9999999999999";

            // Item1 is the lower bound and Item2 the upper bound.
            return new ValueTuple<string, string>(d, f);
        }

        /// <summary>
        /// Longueur de plan comptable (paramètre PAR_LONG_CPT).
        /// Valeur par défaut : 8 si null/inexistant.
        /// </summary>
        public static int LireLongueurPlanComptable(ContexteEditionICompte contexte, int defaut = 8)
        {
            // Without a connection, the default is returned without querying or touching the
            // cache.
            if (contexte == null || contexte.ConnexionDossier == null)
                return defaut;

            // The value is cached for the process per active database. A change to PAR_LONG_CPT is
            // not seen until restart.
            return SqlUtils.LireParLongCpt(contexte.ConnexionDossier, defaut);
        }
    }
}
