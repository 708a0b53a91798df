/*
 * Converts nullable DateTime to and from JSON as dd/MM/yyyy text. It writes an empty string for
 * null or DateTime.MinValue, and reads a JSON null or blank text back as null.
 */
using Newtonsoft.Json;
using System;
using System.Globalization;

namespace BRIDATO.ICompte.Gestion.Logic.Serialisation
{

    /// <summary>
    /// Convertisseur pour sérialiser les DateTime? vides ou invalides en chaînes vides
    /// </summary>
    public class EmptyStringDateTimeConverter : JsonConverter<DateTime?>
    {
        private const string DateFormat = "dd/MM/yyyy";

        public override void WriteJson(JsonWriter writer, DateTime? value, JsonSerializer serializer)
        {
            if (value == null || value == DateTime.MinValue)
            {
                writer.WriteValue(string.Empty);
            }
            else
            {
                // The '/' in the custom format is the current culture's date separator, while
                // ReadJson parses with the invariant culture.
                writer.WriteValue(value.Value.ToString(DateFormat));
            }
        }

        public override DateTime? ReadJson(JsonReader reader, Type objectType, DateTime? existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }

            string dateString = reader.Value?.ToString();
            if (string.IsNullOrWhiteSpace(dateString))
            {
                return null;
            }

            // Any other text must match dd/MM/yyyy exactly, or ParseExact throws FormatException.
            // This also means a MinValue, written as an empty string, reads back as null.
            return DateTime.ParseExact(dateString, DateFormat, CultureInfo.InvariantCulture);
        }
    }
}
