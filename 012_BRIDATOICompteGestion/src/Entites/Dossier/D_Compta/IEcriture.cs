/*
 * Declares a read-write record with Annee and Mois, a JnlCode, Ref and Mon, paired DateSai/ColSai
 * and DateVal/ColVal, and DateImport, Trans and Icompta dates. It also holds Statut, Verif,
 * VerifPaniere and Encours fields.
 */
using System;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IEcriture
    {
        int Id { get; set; }
        /// <summary>
        /// Annee is a short and Mois a byte, as in IArchivage and IHistoEcriture.
        /// </summary>
        short Annee { get; set; }
        byte Mois { get; set; }
        string Mon { get; set; }
        int Eic { get; set; }
        DateTime Trans { get; set; }
        bool Ext { get; set; }
        string Ref { get; set; }
        string JnlCode { get; set; }
        string Ged { get; set; }
        string ColBloque { get; set; }
        int CodeMdb { get; set; }
        DateTime DateImport { get; set; }
        DateTime DateSai { get; set; }
        string ColSai { get; set; }
        DateTime DateVal { get; set; }
        string ColVal { get; set; }
        int NumFec { get; set; }
        DateTime Icompta { get; set; }
        string Url { get; set; }
        string Note { get; set; }
        int Statut { get; set; }
        string VerifPaniere { get; set; }
        string Encours { get; set; }
        /// <summary>
        /// DateValeurIcompte, like the other DateTime members, cannot be null.
        /// </summary>
        DateTime DateValeurIcompte { get; set; }
        string Verif { get; set; }
    }
}
