/*
 * Contract for an entry built from a facture: the journal, the reference, the document id, the TTC
 * amount and its account, an array of EcrHtTva lines, a TacheEcriture and a ModeReglement.
 */
namespace BRIDATO.ICompte.Gestion.Entites.IDepot
{
    using System;

    using BRIDATO.ICompte.Gestion.Entites.Dossier;

    public interface IEcrFacture
    {
        int ecrCode { get; set; }

        string journal { get; set; }

        /// <summary>
        /// dateFacture and dateEcheance are both nullable, so either one may be absent.
        /// </summary>
        DateTime? dateFacture{ get; set; }

        string numRef { get; set; }

        string libEcr { get; set; }

        long docId{ get; set; }

        double mtTTC { get; set; }

        string cptTTC { get; set; }

        string note { get; set; }

        EcrHtTva[] tabEcrHtTva { get; set; }

        TacheEcriture tache { get; set; }

        DateTime? dateEcheance { get; set; }

        bool avoir { get; set; }

        ModeReglement modeReglement { get; set; }
    }
}
