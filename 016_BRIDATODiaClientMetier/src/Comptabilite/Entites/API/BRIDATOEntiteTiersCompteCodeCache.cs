/*
 * Same third-party entity as its base, except that CompteCode is left out of JSON serialization.
 */
using Newtonsoft.Json;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Entites.API;

public class BRIDATOEntiteTiersCompteCodeCache : BRIDATOEntiteTiers
{
    [JsonIgnore] public override string? CompteCode { get; set; }
}
