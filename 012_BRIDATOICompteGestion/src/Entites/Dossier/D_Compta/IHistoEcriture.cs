/*
 * Declares a read-write record that shares most members of IEcriture, including Annee as short and
 * Mois as byte. It lacks Eic, Trans, ColBloque, CodeMdb, DateImport, Icompta, Encours and
 * DateValeurIcompte.
 */
using System;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IHistoEcriture
    {
        int Id { get; set; }
        short Annee { get; set; }
        byte Mois { get; set; }
        string Mon { get; set; }
        string JnlCode { get; set; }
        string Ref { get; set; }
        string Ged { get; set; }
        DateTime DateSai { get; set; }
        string ColSai { get; set; }
        DateTime DateVal { get; set; }
        string ColVal { get; set; }
        string Url { get; set; }
        string Note { get; set; }
        bool Ext { get; set; }
        int NumFec { get; set; }
        int Statut { get; set; }
        string VerifPaniere { get; set; }
        string Verif { get; set; }
    }
}
