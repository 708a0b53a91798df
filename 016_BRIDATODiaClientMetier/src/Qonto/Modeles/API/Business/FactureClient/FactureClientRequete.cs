using BRIDATO.DiaClient.Metier.Qonto.Enums.API.Business.FactureClient;
using BRIDATO.Util;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using System.Web;

namespace BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Business.FactureClient
{
    /// <summary>
    /// La requête pour la liste des factures client
    /// </summary>
    public class FactureClientRequete
    {
        #region Propriétés

        /// <summary>
        /// Les statuts des factures client
        /// </summary>
        [JsonIgnore] // NOTE : Géré par <see cref="StatutsCsv"/>
        public HashSet<BRIDATOEnumFactureClientStatut> Statuts { get; set; }

        /// <summary>
        /// Les statuts des factures client (format CSV)
        /// </summary>
        [JsonPropertyName("status")]
        public string? StatutsCsv { get => Statuts == null ? null : string.Join(",", Statuts); }

        /// <summary>
        /// La date de création depuis
        /// </summary>
        [JsonPropertyName("created_at_from")]
        public string? DateCreationDepuis { get; set; }

        /// <summary>
        /// La date de création jusque
        /// </summary>
        [JsonPropertyName("created_at_to")]
        public string? DateCreationJusque { get; set; }

        /// <summary>
        /// La date de mise à jour depuis
        /// </summary>
        [JsonPropertyName("updated_at_from")]
        public string? DateMiseAJourDepuis { get; set; }

        /// <summary>
        /// La date de mise à jour jusque
        /// </summary>
        [JsonPropertyName("updated_at_to")]
        public string? DateMiseAJourJusque { get; set; }

        /// <summary>
        /// Exclure les factures clients déjà importées
        /// </summary>
        [JsonPropertyName("exclude_imported")]
        public bool? ExclureImportee { get; set; }

        /// <summary>
        /// Le tri
        /// </summary>
        [JsonPropertyName("sort_by")]
        public BRIDATOEnumFactureClientRequeteTri? Tri { get; set; }

        #endregion Propriétés

        #region Méthodes Formatage

        /// <summary>
        /// Récupère le format URL
        /// </summary>
        /// <returns>Le format URL</returns>
        public string RecupererFormatUrl()
        {
            // Liste des paramètres de formulaire
            List<string>? listeFormulaire = new List<string>();

            // Statuts
            if ((Statuts?.Count ?? 0) > 0)
            {
                // Ajouter le paramètre de formulaire
                listeFormulaire.Add($"filter[status]={HttpUtility.UrlEncode($"{StatutsCsv}")}");
            }

            // Date de création depuis
            if (DateCreationDepuis != null)
            {
                // Ajouter le paramètre de formulaire
                listeFormulaire.Add($"filter[created_at_from]={HttpUtility.UrlEncode(DateCreationDepuis)}");
            }

            // Date de création jusque
            if (DateCreationJusque != null)
            {
                // Ajouter le paramètre de formulaire
                listeFormulaire.Add($"filter[created_at_to]={HttpUtility.UrlEncode(DateCreationJusque)}");
            }

            // Date de mise à jour depuis
            if (DateMiseAJourDepuis != null)
            {
                // Ajouter le paramètre de formulaire
                listeFormulaire.Add($"filter[updated_at_from]={HttpUtility.UrlEncode(DateMiseAJourDepuis)}");
            }

            // Date de mise à jour jusque
            if (DateMiseAJourJusque != null)
            {
                // Ajouter le paramètre de formulaire
                listeFormulaire.Add($"filter[updated_at_to]={HttpUtility.UrlEncode(DateMiseAJourJusque)}");
            }

            // Exclure les factures clients déjà importées
            if (ExclureImportee != null)
            {
                // Ajouter le paramètre de formulaire
                listeFormulaire.Add($"exclude_imported={HttpUtility.UrlEncode(ExclureImportee == true ? "true" : "false")}");
            }

            // Tri
            if (Tri != null)
            {
                // Ajouter le paramètre de formulaire
                listeFormulaire.Add($"sort_by={HttpUtility.UrlEncode(BRIDATOChaine.getEnumDescription(Tri.Value))}");
            }

            // Retourner la liste du formulaire avec séparateur &
            return string.Join("&", listeFormulaire);
        }

        #endregion Méthodes Formatage
    }
}
