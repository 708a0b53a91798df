/*
 * Task linked to an entry through the int EcrCode, with a nullable creation date, a subject and a
 * note.
 */
namespace BRIDATO.ICompte.Gestion.Entites.IDepot
{
    using System;

    public interface ITacheEcriture
    {
        int Id { get; set; }

        DateTime? DateCreation { get; set; }

        string Sujet { get; set; }

        string Note { get; set; }

        int EcrCode { get; set; }
    }
}
