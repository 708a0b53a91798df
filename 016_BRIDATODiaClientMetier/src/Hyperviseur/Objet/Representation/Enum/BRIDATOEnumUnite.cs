 /*
  * Declares three unit kinds: monetary, numeric and percentage.
  */
 using System;

namespace BRIDATO.DiaClient.Metier.Hyperviseur.Objet.Representation.Enum
{
    /// <summary>
    /// Members take implicit values 0, 1, 2 by order, so reordering changes them.
    /// </summary>
    public enum BRIDATOEnumUnite
    {
        Monetaire,
        Numerique,
        Pourcentage
    }
}
