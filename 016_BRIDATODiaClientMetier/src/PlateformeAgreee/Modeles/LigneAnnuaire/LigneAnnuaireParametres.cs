/*
 * Groups the buyer and supplier parameter sets that together describe one directory line.
 */
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles.LigneAnnuaire;

public class LigneAnnuaireParametres
{
    public LigneAnnuaireAcheteurParametres    Acheteur    { get; set; }
    public LigneAnnuaireFournisseurParametres Fournisseur { get; set; }
}
