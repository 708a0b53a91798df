/*
 * Transaction currency; EUR is the only member and is written as "EUR".
 */
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Bridge.Enums
{
    [JsonConverter(typeof(JsonStringEnumConverter))]
    public enum RequeteTransactionDevise
    {
        EUR
    }
}
