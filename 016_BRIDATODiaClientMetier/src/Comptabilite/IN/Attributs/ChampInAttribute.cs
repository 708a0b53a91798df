/*
 * Marks a property as a fixed-width field at the 1-based inclusive columns Debut to Fin of an
 * output line, and turns the property's value into text of that width. The attribute may be
 * repeated on one property, so the same value can be written at several places in the line, each
 * formatted to its own width.
 */
using System;
namespace BRIDATO.DiaClient.Metier.Comptabilite.IN.Attributs;

[AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
internal class ChampInAttribute : Attribute
{
    public ChampInAttribute(int d, int f)
    {
        Debut = d;
        Fin = f;
    }

    public int Debut { get; set; }

    public int Fin { get; set; }

    /// <summary>
    /// Bounds are inclusive: a field from 10 to 14 is 5 columns wide.
    /// </summary>
    public int Longueur => Fin + 1 - Debut;

    public virtual string Formater(object? valeur)
    {
        // Null gives blanks and a boolean gives a single O or N whatever the width. Integer types
        // are zero-padded on the left, a DateTime is cut from its yyyyMMddHHmmss text, and
        // anything else is left-aligned text.
        switch (valeur)
        {
            case null:
                return new string(' ', Longueur);
            case bool b:
                return b ? "O" : "N";
            default:
                {
                    if (EstEntier(valeur))
                    { return Ajuster(valeur.ToString(), true); }

                    if (valeur is DateTime dt)
                    { return dt == default ? new string('0', Longueur) : dt.ToString("yyyyMMddHHmmss")[..Longueur]; }

                    return Ajuster(valeur.ToString(), false);
                }
        }
    }

    /// <summary>
    /// An integer that does not fit throws instead of losing digits, while text is cut on the
    /// right. With width 5, 42 gives "00042" and "AB" gives "AB   ".
    /// </summary>
    protected string Ajuster(string texte, bool numerique)
    {
        if (texte.Length > Longueur)
        {
            if (numerique)
            { throw new FormatException($"La valeur '{texte}' dépasse la longueur du champ ({Longueur})."); }

            return texte[..Longueur];
        }

        return numerique ? texte.PadLeft(Longueur, '0') : texte.PadRight(Longueur, ' ');
    }

    /// <summary>
    /// The check is on exact type, so a char, an enum or a decimal goes the text route; a char such
    /// as 'E' is written as that letter, left-aligned.
    /// </summary>
    private static bool EstEntier(object valeur)
    {
        Type type = valeur.GetType();
        return type == typeof(byte) || type == typeof(sbyte)
            || type == typeof(short) || type == typeof(ushort)
            || type == typeof(int) || type == typeof(uint)
            || type == typeof(long) || type == typeof(ulong);
    }
}
