using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using Newtonsoft.Json.Linq;

namespace BRIDATO.DiaClient.Metier.iCompte
{
    public partial class ACDiCompteMetier : IACDiCompteMetier, IACDiCompteMetierBase, IACDIcompteMetierAPI
    {
    }
}
