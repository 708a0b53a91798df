/*
 * Base class for every fixed-width line. ToString reads the public properties of the concrete type
 * by reflection and, for each ChampIn attribute, writes the formatted value starting at its
 * 1-based column. A property may carry several attributes. The line is as long as the largest Fin,
 * and columns that no field covers stay blank; subclasses only supply the type character for
 * column 1.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using BRIDATO.DiaClient.Metier.Comptabilite.IN.Attributs;

namespace BRIDATO.DiaClient.Metier.Comptabilite.IN;

public abstract class LigneIn : IContenuIn
{
    // ----------------------------------------------- Accesseurs ----------------------------------------------------- //

    [ChampIn(1, 1)]
    public char TypeLigne => GetTypeLigne();

    /// <inheritdoc />
    public IEnumerable<LigneIn> LignesIn => new[] { this };

    // ----------------------------------------------- Methodes ------------------------------------------------------- //

    public override string ToString()
    {
        var champs = GetType()
            .GetProperties()
            .SelectMany(prop => prop.GetCustomAttributes(typeof(ChampInAttribute), true)
            .Cast<ChampInAttribute>()
            .Select(attr => new
            {
                Propriete = prop,
                Attribut = attr
            }));

        // The inherited TypeLigne field is always found, so Max never runs on an empty sequence.
        int tailleMax = champs.Max(x => x.Attribut.Fin);
        char[] chaine = new string(' ', tailleMax).ToCharArray();
        foreach (var champ in champs)
        {
            string valeurstr = champ.Attribut.Formater(champ.Propriete.GetValue(this));
            // Debut is 1-based, hence the minus one. Only the text's own length is copied, so a
            // shorter value, such as a one-letter boolean in a wider field, leaves the rest of its
            // columns blank.
            valeurstr.CopyTo(0, chaine, champ.Attribut.Debut - 1, valeurstr.Length);
        }

        return new string(chaine);
    }

    // --------------------------------------------- A surcharger ----------------------------------------------------- //

    protected abstract char GetTypeLigne();

    public static class ValeursDevise
    {
        public const char Euro = 'E';
        public const char Dollar = '$';
    }
}
