/*
 * Declares an entry with a Type string, a double Taux, four doubles named Left, Right, Top and
 * Bottom, and a TierCode integer.
 */
using System;

namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    public interface IRecoTiers
    {
        int Id { get; set; }
        string Type { get; set; }
        double Taux { get; set; }
        double Left { get; set; }
        double Right { get; set; }
        double Top { get; set; }
        double Bottom { get; set; }
        int TierCode { get; set; }
    }
}
