/*
 * Signer details copied from the DocuSign recipient list and fixed at construction. The dates stay
 * as the strings the API returns, with no parsing, and the constructor accepts null for any field.
 */
namespace BRIDATO.DiaClient.Metier.DocuSign.Modeles
{
    /// <summary>
    /// Informations sur un signataire d'une enveloppe DocuSign.
    /// </summary>
    public class InfoSignataireDocuSign
    {
        public string Nom { get; }
        public string Email { get; }
        public string Statut { get; }
        public string DateLivraison { get; }
        public string DateSignature { get; }

        public InfoSignataireDocuSign(string nom, string email, string statut, string dateLivraison, string dateSignature)
        {
            Nom = nom;
            Email = email;
            Statut = statut;
            DateLivraison = dateLivraison;
            DateSignature = dateSignature;
        }
    }
}
