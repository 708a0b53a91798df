namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    /// <summary>
    /// A VAT adjustment line tied to an operation, a VAT code and an account type.
    /// </summary>
    public interface IRegulTva
    {
        /// <summary>
        /// Identifiant unique 
        /// </summary>
        int Id { get; set; }

        /// <summary>
        /// Code opération tva défini dans table LigneTvaEncaissement
        /// </summary>
        string Operation { get; set; }
        string Lib { get; set; }

        /// <summary>
        /// Montant du dégrèvement
        /// </summary>
        double Montant { get; set; }

        /// <summary>
        /// Montant du dégrèvement reporté
        /// </summary>
        bool ReportEx { get; set; }

        /// <summary>
        /// Code Tva sur lequel ont eu lieu le dégrèvement
        /// </summary>
        string TvaCode { get; set; }

        /// <summary>
        /// Type du compte de tva (0-> cpt tva classique ; 1->cpt tva sur encaissement ; 2->cpt tva sur débit)
        /// </summary>
        int CtCode { get; set; }

        /// <summary>
        /// 'D'-> Droit a dedection ; 'P'-> Prorata ; 'Q'-> Quote part
        /// </summary>
        string Type { get; set; }
        /// <summary>
        /// Amount including tax, beside the relief Montant.
        /// </summary>
        double Ttc { get; set; }

        /// <summary>
        /// Date du taux à utiliser pour les prorata
        /// </summary>
        System.DateTime DateTaux { get; set; }
    }
}
