/*
 * Writes a date in the given format, yyMMdd or yyyyMM, zero-padded to the field width. A default
 * date, which is also what a null value converts to, falls back to the base formatting and is
 * written as all zeros.
 */
using System;
namespace BRIDATO.DiaClient.Metier.Comptabilite.IN.Attributs;

internal class ChampInDateAttribute : ChampInAttribute
{
    public const string AAMMJJ = "yyMMdd";
    public const string AAAAMM = "yyyyMM";

    public string Format { get; }

    public ChampInDateAttribute(int d, int f, string format)
        : base(d, f)
    { Format = format; }


    /// <inheritdoc />
    public override string Formater(object valeur)
    {
        DateTime date = valeur is DateTime dt ? dt : Convert.ToDateTime(valeur);
        return date == default ? base.Formater(date) : Ajuster(date.ToString(Format), true);
    }
}
