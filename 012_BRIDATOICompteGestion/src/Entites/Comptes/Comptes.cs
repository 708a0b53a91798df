/*
 * Groups an array of Compte records under an Id, together with Parametres, Exercices and
 * Regroupements; Json.NET maps Parametres to "parametre" and TableauComptes to "comptes".
 */
using BRIDATO.ICompte.Gestion.Entites.Tuiles;
using Newtonsoft.Json;

namespace BRIDATO.ICompte.Gestion.Entites.Comptes
{
    public class Comptes
    {
        public int Id { get; set; } 
        [JsonProperty("parametre")]
        public Parametres Parametres { get; set; }
        public Exercices Exercices { get; set; }
       
        public CalculRacine[] Regroupements { get; set; }
        [JsonProperty("comptes")]
        public Compte[] TableauComptes { get; set; }
    }
}
