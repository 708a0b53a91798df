using System.ComponentModel.DataAnnotations;

namespace BRIDATO.ICompte.Gestion.Entites.API
{
    /// <summary>
    /// No field has a constructor default, so any part of the address left unset is serialized as
    /// null.
    /// </summary>
    public class APITiersAdresse
    {

        public string Numero { get; set; }

        public string Nature { get; set; }

        public string Complement { get; set; }

        public string Hameau { get; set; }

        public string CodePostal { get; set; }

        public string Pays { get; set; }

        public string Bureau { get; set; }
    }

    /// <summary>
    /// Code is a public field, not a property. Newtonsoft.Json still writes it, but code that works
    /// only with properties will not see it. It defaults to 0.
    /// </summary>
    public class APITiersEntite
    {
        /// <summary>
        /// Code unique
        /// </summary>
        public int Code;

        /// <summary>
        /// Raison sociale
        /// </summary>
        public string RaisonSociale { get; set; }

        /// <summary>
        /// Numéro SIREN de l'organisme (9 chiffres)
        /// </summary>
        public string Siren { get; set; }

        /// <summary>
        /// Numéro SIRET de l'organisme: SIREN (9 chiffres) + NIC (5 chiffres) (14 chiffres)
        /// </summary>
        public string Siret { get; set; }

        /// <summary>
        /// Personne physique ou morale
        /// </summary>
        public bool PersonneMorale { get; set; }

        /// <summary>
        /// Titre
        /// </summary>
        public string Titre { get; set; }

        /// <summary>
        /// Telephone
        /// </summary>
        public string Telephone { get; set; }

        /// <summary>
        /// Adresse email
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// Numéro de Fax
        /// </summary>
        public string Fax { get; set; }

        /// <summary>
        /// Numéro de TVA intracommunautaire
        /// </summary>
        public string NumeroIntracom { get; set; }

        /// <summary>
        /// Adresse du tiers
        /// </summary>
        public APITiersAdresse Adresse { get; set; }
    }

}
