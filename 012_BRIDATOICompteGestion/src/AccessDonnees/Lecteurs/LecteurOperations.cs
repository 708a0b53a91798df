/*
 * Builds the ordered list of ledger lines of one account over a period, with running balance and
 * impact totals. Depending on where the period falls relative to the start of exercise N, it runs
 * the N query, the NM1 query or both, and merges their rows. Each row is turned into an Operation:
 * a date is pulled from the label of type-"0" lines, amounts are rounded, the sign is flipped for
 * some account codes, and document numbers are read from reference text. The merged list is then
 * sorted and the cumulative totals are filled in, which must happen after sorting.
 */
using BRIDATO.ICompte.Gestion.Entites;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Entites.Enums;
using BRIDATO.ICompte.Gestion.Entites.Operations;
using BRIDATO.ICompte.Gestion.Factories.SQL;
using BRIDATO.ICompte.Gestion.Logic;
using BRIDATO.SQL;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace BRIDATO.ICompte.Gestion.AccessDonnees.Lecteurs
{
    internal class LecteurOperations
    {
        /// <summary>
        /// The caller's parametresDossier supplies the exercise bounds DebEx0, DebEx1 and FinEx1.
        /// The return value is always an array, empty when no query runs or when no row comes back.
        /// </summary>
        public static Operation[] ObtenirOperationsCompte(BRIDATOBddMySQLCnx cnx, ParametreDossier parametresDossier, string cptCode, Periode periode, BRIDATOEnumLettrage lettrage, BRIDATOEnumReport report, DateTime? dateDebutHistorique = null)
        {
            List<Operation> operations = new List<Operation>();
            List<string> requetes = new List<string>();

            // Récupération des écritures N
            if (periode.Fin >= parametresDossier.DebEx0)
            {
                // The N lines are needed as soon as the period ends on or after the start of
                // exercise N.
                requetes.Add(EcrituresSQLFactory.ConstruireRequeteRecuperationEcrituresComptesN(parametresDossier, cptCode, periode, lettrage, report));
            }

            // Récupération des écritures NM1
            if (parametresDossier.DebEx1 > DateTime.MinValue && parametresDossier.FinEx1 > DateTime.MinValue && periode.Debut < parametresDossier.DebEx0)
            {
                // The NM1 query runs only when both prior-exercise dates are set and the period
                // starts before exercise N. A period that straddles DebEx0 runs both queries, and
                // their lines are merged.
                requetes.Add(EcrituresSQLFactory.ConstruireRequeteRecuperationEcrituresComptesNM1(parametresDossier, cptCode, periode, lettrage, report));
            }

            if (dateDebutHistorique == null)
            {
                // Without a history start, DateTime.MinValue keeps every line through the date
                // filter below.
                dateDebutHistorique = DateTime.MinValue;
            }
            // Each query gets its own ACDSQL, disposed at the end of its iteration.
            foreach (string requete in requetes)
            {
                using ACDSQL sql = new ACDSQL(cnx);
                sql.Exec(requete);
                while (sql.Suivant())
                {
                    // The stored date is parsed with the current culture. dateTri is copied before
                    // any label extraction, so sorting always uses the stored date.
                    DateTime dateLigneEcriture = DateTime.Parse(sql.Col(0));
                    DateTime dateTri = dateLigneEcriture;
                    string nature = sql.Col(9);
                    string typeReport = sql.Col(10);
                    string libelle = sql.Col(3);
                    int regulArrondi = 2;

                    // extraction de la date de report du libellé
                    if (typeReport == "0")
                    {
                        // For type-"0" lines, a leading dd/MM/yyyy in the label replaces the line
                        // date and is cut from the label. The bool result is ignored, since on
                        // failure both values stay as read.
                        _ = ExtraireDateReport(ref libelle, ref dateLigneEcriture);
                    }

                    // filtrage à partir de la date
                    // Sachant que les reports ne changent pas leur date
                    if (typeReport == "0")
                    {
                        // Only type-"0" lines can be dropped, namely when their date (possibly the
                        // one extracted from the label) falls on a day before the history start.
                        // Lines of any other type are always kept.
                        if (typeReport != "0" || dateDebutHistorique.Value.Date > dateLigneEcriture.Date)
                        {
                            continue;
                        }
                    }


                    // Debit and credit are rounded to 2 places away from zero before any
                    // arithmetic.
                    decimal debit = Math.Round(sql.ColDecimal(5), regulArrondi, MidpointRounding.AwayFromZero);
                    decimal credit = Math.Round(sql.ColDecimal(6), regulArrondi, MidpointRounding.AwayFromZero);

                    // For example, a debit of 100.00 and a credit of 30.00 give a solde of 70.00.
                    decimal solde = Math.Round(debit - credit, regulArrondi, MidpointRounding.AwayFromZero);
                    decimal impact = solde;

                    // For codes starting with "F" or "70", the impact is the negated solde, so the
                    // example above gives an impact of -70.00. For all other codes the impact
                    // equals the solde.
                    if (cptCode.StartsWith("F") || cptCode.StartsWith("70"))
                    {
                        impact = -impact;
                    }

                    // DocID et DaaID (extraction des identifiants de document)
                    long refNumPaniere = -1;
                    // -1 remains only for natures other than "B" and "P". For those two, the out
                    // parameter always overwrites it, whether or not extraction succeeds.
                    long refNumDaaID = -1;
                    if (nature == "B")
                    {
                        // "B" lines carry their references in column 14. Both prefixes are
                        // searched in that same text.
                        _ = GestionnaireReferenceDocument.TryExtraireReference(sql.Col(14), GestionnaireReferenceDocument.PREFIXE_PANIERE, out refNumPaniere);
                        _ = GestionnaireReferenceDocument.TryExtraireReference(sql.Col(14), GestionnaireReferenceDocument.PREFIXE_GED, out refNumDaaID);
                    }
                    else if (nature == "P")
                    {
                        // "P" lines carry them in column 13 instead.
                        _ = GestionnaireReferenceDocument.TryExtraireReference(sql.Col(13), GestionnaireReferenceDocument.PREFIXE_PANIERE, out refNumPaniere);
                        _ = GestionnaireReferenceDocument.TryExtraireReference(sql.Col(13), GestionnaireReferenceDocument.PREFIXE_GED, out refNumDaaID);
                    }
                    // on ne récupère pas le document de GED mais juste le numéro de document (reconstruit au niveau de l'IHM)
                    operations.Add(new Operation
                    {
                        Date = dateLigneEcriture,
                        DateTri = dateTri,

                        CodeLigneEcriture = sql.ColInt(2),

                        Libelle = libelle,
                        PieceLigneEcriture = sql.Col(4),

                        Debit = debit,
                        Credit = credit,

                        Solde = solde,
                        Impact = impact,

                        // numéro d'écriture
                        CodeEcriture = sql.ColInt(12),

                        LettrageLigneEcriture = sql.Col(15),
                        LettragePartielLigneEcriture = bool.Parse(sql.Col(16)),
                        DaaID = refNumDaaID,
                        DocID = refNumPaniere,

                    });
                }
            }


            // Trie
            operations.Sort((a, b) =>
            {
                // Orders by the stored date, not by the date taken from the label.
                int comparaisonDate = a.DateTri.CompareTo(b.DateTri);

                // Equal dates fall back to the line code, so lines from the two queries interleave
                // predictably.
                return comparaisonDate != 0 ? comparaisonDate : a.CodeLigneEcriture.CompareTo(b.CodeLigneEcriture);
            });

            // Running totals follow the sorted order. Soldes of 70.00 then -20.00 give cumulative
            // values of 70.00 then 50.00, and the same applies to the impacts.
            decimal soldeCumule = 0;
            decimal impactCumule = 0;
            foreach (Operation operation in operations)
            {
                soldeCumule += operation.Solde;
                impactCumule += operation.Impact;
                operation.SoldeCumule = soldeCumule;
                operation.ImpactCumule = impactCumule;
            }

            return operations.ToArray();
        }

        /// <summary>
        /// Méthode essayant d'extraire d'un libéllé une date de report.
        /// La date est supposée être au format dd/mm/yyyy en début de libellé (et supprimée du libellé).
        /// Ex : 01/01/2019 Report à nouveau
        /// </summary>
        /// <param name="libelle"></param>
        /// <param name="dateInitiale"></param>
        /// <returns></returns>
        private static bool ExtraireDateReport(ref string libelle, ref DateTime dateInitiale)
        {
            // A null, empty or blank label leaves both reference arguments untouched.
            if (string.IsNullOrWhiteSpace(libelle))
            {
                return false;
            }
            string libelleActif = libelle.Trim();
            // At least ten characters are needed after trimming to hold dd/MM/yyyy.
            if (libelleActif.Length < 10)
            {
                return false;
            }
            // The exact format with the invariant culture rejects single-digit days or months and
            // two-digit years.
            bool dateValide = DateTime.TryParseExact(libelleActif.Substring(0, 10), "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime dateExtraite);
            if (!dateValide)
            {
                return false;
            }

            // The rest of the label keeps its leading separator, such as a space, because it is
            // not trimmed again.
            libelleActif = libelleActif.Substring(10);

            // Both reference arguments are written only here, on success.
            libelle = libelleActif;
            dateInitiale = dateExtraite;
            return true;
        }
    }
}
