/*
 * Root tile payload combining Parametres, the folder's Exercices and a Tuiles holder with four
 * SousTuile entries and one Tresorerie.
 */
using Newtonsoft.Json;

namespace BRIDATO.ICompte.Gestion.Entites.Tuiles
{
    public class Tuile
    {
        /// <summary>
        /// Serialized under the singular JSON key parametre, while the other properties use their
        /// own names.
        /// </summary>
        [JsonProperty("parametre")]
        public Parametres Parametres { get; set; }

        /// <summary>
        /// Exercices du dossier en cours
        /// </summary>
        public Exercices Exercices { get; set; }

        /// <summary>
        /// Sous Tuiles
        /// </summary>
        public Tuiles tuiles { get; set; }
    }

    public class Tuiles
    {
        public SousTuile ChiffreAffaire { get; set; }

        public SousTuile Charge { get; set; }

        public SousTuile Client { get; set; }

        public SousTuile Fournisseur { get; set; }

        public Tresorerie Tresorerie { get; set; }
    }
}
