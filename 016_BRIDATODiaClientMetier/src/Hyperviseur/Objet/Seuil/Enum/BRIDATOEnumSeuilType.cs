/*
 * Three threshold input kinds, numeric, monetary or multiple choice, numbered from zero.
 */
using BRIDATO.DiaClient.Metier.Hyperviseur.Attribut;

namespace BRIDATO.DiaClient.Metier.Hyperviseur.Objet.Seuil.Enum
{
    public enum BRIDATOEnumSeuilType
    {
        SaisieNumerique = 0,
        SaisieMonetaire = 1,
        ChoixMultiple = 2,
    }
}
