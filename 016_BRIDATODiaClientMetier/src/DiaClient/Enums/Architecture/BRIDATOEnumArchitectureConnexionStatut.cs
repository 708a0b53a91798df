/*
 * JsonStringEnumConverter makes System.Text.Json write member names, so renaming a member changes
 * the JSON.
 */
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.DiaClient.Enums.Architecture;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum BRIDATOEnumArchitectureConnexionStatut
{
    Valide = 0,
    Echec = 1,
    EnAttente = 2
}
