/*
 * Holds the addressing identifiers read from the JSON key identifiantsAdressage, plus a status
 * code bound by its property name.
 */
using System.Collections.Generic;
using BRIDATO.DiaClient.Metier.PlateformeAgreee.Enums;
using Newtonsoft.Json;

namespace BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles;

public class BRIDATOIdentifiantsAdressageResponse
{
    [JsonProperty("identifiantsAdressage")]
    public List<IdentifiantsAdressage> IdentifiantsAdressage { get; set; }

    public BRIDATOEnumPicStatutCode StatutCode { get; set; }
}
