/*
 * Serialised by name through JsonStringEnumConverter; Bridge is 0 and the default.
 */
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.DiaClient.Enums.Architecture;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum BRIDATOEnumArchitectureConnexionType
{
    Bridge = 0,
    PIC = 1
}
