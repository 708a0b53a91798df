namespace BRIDATO.DiaClient.Metier.iIxviNex.Objet.Qonto.API.Onboarding
{
    using System;
    using System.Collections.Generic;
    using System.Text.Json.Serialization;

    /// <summary>
    /// Evenement
    /// </summary>
    public class Evenement
    {
        /// <summary>
        /// Gets ou sets l'identifiant de l'évement
        /// </summary>
        [JsonPropertyName("id")]
        public string Identifiant { get; set; }

        /// <summary>
        /// Gets ou sets le type de ressource
        /// </summary>
        [JsonPropertyName("resource_type")]
        public TypeRessourceEvenement? TypeRessourceEvenement { get; set; }

        /// <summary>
        /// Gets ou sets l'identifiant de la ressource ayant déclenché cet évènement
        /// Exemple : l'identifiant de l'enregistrement ou l'identifiant d'une organization
        /// </summary>
        [JsonPropertyName("resource_id")]
        public string IdentifiantRessource { get; set; }

        /// <summary>
        /// Gets ou sets la date de création de l'évènement (ISO 8601)
        /// </summary>
        [JsonPropertyName("created_at")]
        public DateTime? DateCreation { get; set; }

        /// <summary>
        /// Gets ou sets le type d'évènement
        /// </summary>
        [JsonPropertyName("event_type")]
        public TypeEvenement? Type { get; set; }
    }

    /// <summary>
    /// Résultats d'un évenement
    /// </summary>
    public class EvenementResultat
    {
        /// <summary>
        /// Gets ou sets l'évenement
        /// </summary>
        [JsonPropertyName("event")]
        public Evenement Evenement { get; set; }
    }

    /// <summary>
    /// Résultats des évenements
    /// </summary>
    public class EvenementResultats : Interfaces.IListeQonto<Evenement>
    {
        /// <summary>
        /// Gets ou sets la liste des évements
        /// </summary>
        [JsonPropertyName("events")]
        public List<Evenement> Evenements { get; set; }

        /// <summary>
        /// Gets ou sets la pagination
        /// </summary>
        [JsonPropertyName("meta")]
        public Common.Pagination Pagination { get; set; }

        /// <summary>
        /// Récupère les résultats
        /// </summary>
        /// <returns>Liste résultats</returns>
        public List<Evenement> RecupererResultats()
        {
            // Returns the deserialized list itself, not a copy, so callers that modify it change
            // this result. It is null when the response carried no "events" property, since
            // nothing here initialises it.
            return this.Evenements;
        }
    }
}
