/*
 * Shared French culture and format strings for two-decimal amounts and day/month/year dates.
 */
using System.Globalization;

internal static class EditionCulture
{
    public static readonly CultureInfo Fr = CultureInfo.GetCultureInfo("fr-FR");

    // Formats centralisés
    public const string FormatMontant2Dec = "N2";
    public const string FormatDateFr = "dd/MM/yyyy";
}
