using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Params;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.DTO;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Constructeurs.ExtraitCompte
{
    #region ExtraitCompteCsvWriter

    /// <summary>
    /// Génère le CSV Extrait Compte au format proche Delphi.
    /// </summary>
    /// <remarks>
    /// ⚠️ Le fichier Delphi est encodé en Windows-1252.
    /// 
    ///En C#, si tu fais ça :
    ///Encoding.Default
    ///
    ///ou que tu passes par un StreamWriter .NET sans encodage explicite, tu peux sortir en UTF-8 → les accents sont corrompus.
    ///
    ///C’est le bug typique : UTF-8 interprété comme Windows-1252.
    /// </remarks>
    internal static class ExtraitCompteCsvWriter
    {
        #region Public methods

        /// <summary>
        /// Construit les octets du fichier CSV Extrait Compte.
        /// </summary>
        /// <param name="lignes">Lignes DTO déjà chargées.</param>
        /// <param name="p">Paramètres Extrait Compte.</param>
        /// <returns>Fichier CSV encodé Windows-1252.</returns>
        public static byte[] BuildCsvBytes(List<LigneEcritureDto> lignes, ExtraitCompteParams p)
        {
            // The header line is always written, so an empty or null list still yields a one-line
            // CSV.
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("Compte;Libellé;Journal;Date;Pièce;Libellé Ecriture;Débit;Crédit;Solde");

            // The requested code applies to every row; each line is then checked on its own.
            bool inverserSoldePourSii = DoitInverserSolde(p.CodeCompte, null);

            if (lignes != null)
            {
                for (int i = 0; i < lignes.Count; i++)
                {
                    LigneEcritureDto l = lignes[i];
                    if (l == null)
                        continue;

                    // The balance column is per line, not running: debit 100, credit 30 gives 70,
                    // or -70 when inverted.
                    decimal solde = l.Debit - l.Credit;

                    if (inverserSoldePourSii || DoitInverserSolde(null, new List<LigneEcritureDto> { l }))
                        solde = -solde;

                    sb.Append(l.CodeCompte ?? string.Empty).Append(';');
                    sb.Append(l.LibelleCompte ?? string.Empty).Append(';');
                    sb.Append(l.CodeJournal ?? string.Empty).Append(';');
                    sb.Append(FormatDateCsv(l.DateValeur)).Append(';');
                    sb.Append(l.Piece ?? string.Empty).Append(';');
                    sb.Append(l.LibelleLigne ?? string.Empty).Append(';');

                    // Delphi fournit déjà des valeurs numériques textuelles avec le format français applicatif.
                    sb.Append(FormatMontantDelphiLike(l.Debit)).Append(';');
                    sb.Append(FormatMontantDelphiLike(l.Credit)).Append(';');
                    // The trailing separator after the balance leaves an empty final field on
                    // every data row, unlike the header.
                    sb.Append(FormatSoldeCsvDelphiLike(solde)).Append(';');

                    sb.AppendLine();
                }
            }

            // Windows-1252
            // Win1252 is used instead of UTF-8 so that accented characters such as those in the
            // header stay single bytes.
            return Win1252.GetBytes(sb.ToString());
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Returns true when the requested account code or any line points to an income account,
        /// whose balance is shown credit minus debit.
        /// </summary>
        private static bool DoitInverserSolde(string codeCompteDemande, List<LigneEcritureDto> lignes)
        {
            string code = (codeCompteDemande ?? string.Empty).Trim().ToUpperInvariant();

            // Cas le plus fiable : l'utilisateur a explicitement demandé "F" ou un compte 70x.
            if (code.StartsWith("F", StringComparison.OrdinalIgnoreCase) ||
                code.StartsWith("70", StringComparison.OrdinalIgnoreCase))
                return true;

            // With no lines, only the requested code can trigger inversion.
            if (lignes == null || lignes.Count == 0)
                return false;

            for (int i = 0; i < lignes.Count; i++)
            {
                LigneEcritureDto l = lignes[i];
                if (l == null)
                    continue;

                string categorie = (l.CategorieCompte ?? string.Empty).Trim().ToUpperInvariant();
                string codeCompte = (l.CodeCompte ?? string.Empty).Trim().ToUpperInvariant();

                // Dans le schéma comptable DiaClient :
                // F = produits / revenus : 70, 71, 74, 75, 76...
                if (categorie == "F")
                    return true;

                // Sécurité fonctionnelle : même si la catégorie n'est pas renseignée,
                // un compte de produit PCG 70x doit être affiché solde inversé.
                if (codeCompte.StartsWith("F", StringComparison.OrdinalIgnoreCase) ||
                    codeCompte.StartsWith("70", StringComparison.OrdinalIgnoreCase))
                    return true;
            }

            return false;
        }

        private static string FormatDateCsv(DateTime d)
        {
            // An unset date yields an empty field instead of 01/01/0001.
            if (d == default(DateTime))
                return string.Empty;
            return d.ToString("dd/MM/yyyy", EditionCulture.Fr);
        }

        private static readonly Encoding Win1252 = Encoding.GetEncoding(1252);

        private static readonly NumberFormatInfo FormatNombreCsvDelphi = CreerFormatNombreCsvDelphi();

        /// <summary>
        /// Works on a clone because the culture's own NumberFormat may be read-only or shared.
        /// </summary>
        private static NumberFormatInfo CreerFormatNombreCsvDelphi()
        {
            NumberFormatInfo format = (NumberFormatInfo)EditionCulture.Fr.NumberFormat.Clone();
            format.NumberGroupSeparator = " ";
            format.NumberDecimalSeparator = ",";
            format.NegativeSign = "-";
            return format;
        }

        /// <summary>
        /// Rounds half away from zero to two places, so 2.345 becomes 2.35; the format then drops
        /// trailing zeros, so 12.50 prints as 12,5 and 12.00 as 12.
        /// </summary>
        private static string FormatMontantDelphiLike(decimal value)
        {
            // Delphi CDS gère un comportement proche d'une donnée monétaire arrondie à 2 décimales.
            value = Math.Round(value, 2, MidpointRounding.AwayFromZero);

            // Pas de séparateur de milliers, pas de devise, pas de symbole.
            // Le séparateur décimal reste virgule via EditionCulture.Fr.
            return value.ToString("0.############################", EditionCulture.Fr);
        }

        /// <summary>
        /// The balance uses banker's rounding, unlike the amounts, so 2.5 becomes 2 and 3.5 becomes
        /// 4.
        /// </summary>
        private static string FormatSoldeCsvDelphiLike(decimal value)
        {
            // Delphi affiche le solde CSV avec 0 décimale via ffnumber 15.0.
            // Ex : -50,00 => -50 ; soldes fournisseur -1067,49 / -7396,90 deviennent -1067 / -7397.
            value = Math.Round(value, 0, MidpointRounding.ToEven);
            // The group separator is a space, so 7396.90 prints as "7 397".
            return value.ToString("#,##0", FormatNombreCsvDelphi);
        }
        #endregion
    }
    #endregion
}
