/*
 * Declares a record with Sujet and Note, a nullable creation date, a Termine flag and an integer
 * Avancement, tagged by BridatoCode.
 */
using System;

namespace BRIDATO.ICompte.Gestion.Entites.BRIDATOBanque
{
    public interface ITacheBridatoBanque
    {
        int Id { get; set; }
        DateTime? DateCreation { get; set; }
        string Sujet { get; set; }
        string Note { get; set; }
        bool Termine { get; set; }
        int Avancement { get; set; }
        int BridatoCode { get; set; }
    }
}
