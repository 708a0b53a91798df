using DocuSign.eSign.Model;
using BRIDATO.DiaClient.DansUneAutreLib;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Base;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Enum.Dossier.E_Compta;
using BRIDATO.ISql;
using Newtonsoft.Json.Linq;
using BRIDATO.Divers;
using BRIDATO.ICompte.Modele;
using BRIDATO.ICompte.Modele.MLogique.D_Fichiers.B_Base;
using BRIDATO.ICompte.Modele.FichierInterne;
using BRIDATO.ICompte.Modele.MLogique.DTO;
using BRIDATO.ICompte.Modele.MLogique.Grille;
using BRIDATO.ICompte.Modele.MLogique.Parametrage;
using BRIDATO.UtilsCS.Extensions;
using BRIDATO.UtilsDivers.Extensions;
using BRIDATO.DEntites;

namespace BRIDATO.DiaClient.Metier.iCompte
{
    public partial class ACDiCompteMetier : IACDiCompteMetier, IACDiCompteMetierBase, IACDIcompteMetierAPI
    {
    }
}
