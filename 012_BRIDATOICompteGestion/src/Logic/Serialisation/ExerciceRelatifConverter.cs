using BRIDATO.ICompte.Gestion.Entites.Enums;
using Newtonsoft.Json;
using System;

namespace BRIDATO.ICompte.Gestion.Logic.Serialisation
{
    /// <summary>
    /// Convertisseur pour l'exercice relatif, sérialisé sous la forme "exercice" suivi du nom de la valeur
    /// </summary>
    public class ExerciceRelatifConverter : JsonConverter<BRIDATOEnumExerciceRelatif>
    {
        public override void WriteJson(JsonWriter writer, BRIDATOEnumExerciceRelatif value, JsonSerializer serializer)
        {
            // For example a value named N is written as "exerciceN".
            writer.WriteValue("exercice" + value.ToString());
        }

        public override BRIDATOEnumExerciceRelatif ReadJson(JsonReader reader, Type objectType, BRIDATOEnumExerciceRelatif existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            string value = reader.Value?.ToString();
            // Autoriser les deux formats, au cas où il serait normalisé plus tard
            if (value != null && value.StartsWith("exercice"))
            {
                value = value.Substring("exercice".Length);
            }

            // Enum.Parse throws on null, on an unknown name, and is case-sensitive.
            return (BRIDATOEnumExerciceRelatif)Enum.Parse(typeof(BRIDATOEnumExerciceRelatif), value);
        }
    }
}
