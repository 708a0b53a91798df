/*
 * Licence data returned by the API: the address id, number, names, label, product, article and
 * city, plus an error message.
 */
namespace BRIDATO.DiaClient.Metier.EspaceClient.Model.API.Retour
{
    public class BRIDATOLicence
    {
        public long AdrId { get; set; }
        public string Numero { get; set; }
        public string Nom { get; set; }
        public string RaisonSociale { get; set; }
        public string Libelle { get; set; }
        public int Produit { get; set; }
        public long Article { get; set; }
        public string Ville { get; set; }
        public string MessageErreur { get; set; }
    }
}
