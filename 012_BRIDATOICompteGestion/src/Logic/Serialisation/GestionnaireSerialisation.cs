/*
 * Serializes any object to indented JSON using the invariant culture. Null members are omitted and
 * dates are written as dd/MM/yyyy. Three custom converters handle nullable dates, decimals and
 * Periode values.
 */
using BRIDATO.ICompte.Gestion.Entites.Enums;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Globalization;

namespace BRIDATO.ICompte.Gestion.Logic.Serialisation
{
    /// <summary>
    /// Utilitaire centralisant la sérialisation des objets du modules JSON.
    /// </summary>
    public static class GestionnaireSerialisation
    {
        public static string Serialiser(object objet)
        {
            // DateFormatString applies to plain DateTime members, while nullable dates, decimals
            // and Periode values go through the converters listed below.
            return JsonConvert.SerializeObject(objet, Formatting.Indented, new JsonSerializerSettings
            {
                Culture = CultureInfo.InvariantCulture,
                NullValueHandling = NullValueHandling.Ignore,
                DateFormatString = "dd/MM/yyyy",
                Converters = new List<JsonConverter> { new EmptyStringDateTimeConverter(), new DecimalAsStringConverter(), new PeriodeVideAsNullConverter() }
            });
        }
    }
}
