using BRIDATO.ICompte.Gestion.Entites;
using Newtonsoft.Json;
using System;

namespace BRIDATO.ICompte.Gestion.Logic.Serialisation
{
    /// <summary>
    /// Convertisseur permettant de sérialiser une période vide (DateTime.MinValue pour le début et la fin) en null,
    /// et prend en charge la dé-sérialisation dans les deux sens.
    /// 
    /// Utile pour les comptes tiers qui n'ont pas de train de période (inactif) ; afin que ceux-ci ne soient pas envoyés au logiciel iCompte.
    /// </summary>
    public class PeriodeVideAsNullConverter : JsonConverter<Periode>
    {
        public override void WriteJson(JsonWriter writer, Periode value, JsonSerializer serializer)
        {
            // A period is empty only when both bounds are MinValue; one MinValue bound alone is
            // still written as an object.
            if (value == null || (value.Debut == DateTime.MinValue && value.Fin == DateTime.MinValue))
            {
                writer.WriteNull();
            }
            else
            {
                writer.WriteStartObject();
                writer.WritePropertyName("Debut");
                // Dates are formatted with the current culture, so the "/" separator can differ
                // from the literal "/" used by EmptyStringDateTimeConverter when reading.
                writer.WriteValue(value.Debut.ToString("dd/MM/yyyy"));
                writer.WritePropertyName("Fin");
                writer.WriteValue(value.Fin.ToString("dd/MM/yyyy"));
                writer.WriteEndObject();
            }
        }

        public override Periode ReadJson(JsonReader reader, Type objectType, Periode existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }

            // Non-null input is populated through the serializer's normal Periode member deserialization.
            Periode periode = existingValue ?? (Periode)serializer.ContractResolver.ResolveContract(objectType).DefaultCreator();
            serializer.Populate(reader, periode);
            return periode;
        }
    }
}
