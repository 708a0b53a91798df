using Newtonsoft.Json;
using System;
using System.Globalization;

namespace BRIDATO.ICompte.Gestion.Logic.Serialisation
{

    /// <summary>
    /// Convertisseur de type pour sérialiser les valeurs décimales sous forme de chaîne de caractères avec la convention "."
    /// en sortie et l'invariant culture en entrée
    /// </summary>
    public class DecimalAsStringConverter : JsonConverter<decimal>
    {
        public override void WriteJson(JsonWriter writer, decimal value, JsonSerializer serializer)
        {
            // Writes a JSON string rather than a number so the value keeps its exact decimal form
            // with "." as separator, e.g. 1234.50m becomes "1234.50".
            writer.WriteValue(value.ToString(CultureInfo.InvariantCulture));
        }

        public override decimal ReadJson(JsonReader reader, Type objectType, decimal existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.String)
            {
                return decimal.Parse((string)reader.Value, CultureInfo.InvariantCulture);
            }
            else if (reader.TokenType == JsonToken.Float || reader.TokenType == JsonToken.Integer)
            {
                return Convert.ToDecimal(reader.Value, CultureInfo.InvariantCulture);
            }
            // Null or any other token reads as zero instead of failing.
            return decimal.Zero;
        }
    }
}
