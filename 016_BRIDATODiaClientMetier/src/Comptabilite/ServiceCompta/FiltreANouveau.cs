/*
 * Three modes for ANouveau entries; Exclure is 0, so an unset filter excludes them.
 */
using BRIDATO.DiaClient.Metier.Comptabilite.Enums.Compta;

namespace BRIDATO.DiaClient.Metier.Comptabilite.ServiceCompta;


public enum FiltreANouveau
{
    Exclure,
    Inclure,
    SeulementANouveau
}
