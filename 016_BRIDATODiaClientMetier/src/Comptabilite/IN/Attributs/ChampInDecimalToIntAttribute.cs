/*
 * Writes a number as an integer with implied decimals. The value is multiplied by 10 to the power
 * Decimales, rounded half away from zero and then zero-padded on the left. With 2 decimals, 12.34
 * in 12 columns gives "000000001234", and 0.125 becomes 13. A result wider than the field throws
 * FormatException.
 */
using System;
namespace BRIDATO.DiaClient.Metier.Comptabilite.IN.Attributs;

internal class ChampInDecimalToIntAttribute : ChampInAttribute
{
    public ChampInDecimalToIntAttribute(int d, int f, ushort decimales)
        : base(d, f)
    { Decimales = decimales; }

    public ushort Decimales { get; private set; }

    /// <inheritdoc />
    public override string Formater(object? valeur)
    {
        long valeurInt = valeur switch
        {
            float v => Convert.ToInt64(Math.Round(v * Math.Pow(10, Decimales), MidpointRounding.AwayFromZero)),
            double v => Convert.ToInt64(Math.Round(v * Math.Pow(10, Decimales), MidpointRounding.AwayFromZero)),
            decimal v => Convert.ToInt64(Math.Round(v * (int)Math.Pow(10, Decimales), MidpointRounding.AwayFromZero)),
            _ => Convert.ToInt64(Math.Round(Convert.ToDouble(valeur) * Math.Pow(10, Decimales), MidpointRounding.AwayFromZero)),
        };

        return Ajuster(valeurInt.ToString(), true);
    }
}
