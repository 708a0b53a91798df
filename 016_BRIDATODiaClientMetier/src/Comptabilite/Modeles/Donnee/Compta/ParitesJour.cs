using System;
using System.Runtime.Serialization;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta
{
    /// <summary>
    /// Daily exchange rate; properties lack DataMember, so DataContract serialization emits none of
    /// them.
    /// </summary>
    [DataContract]
    public class ParitesJour
    {
        public string PARITES_CODE { get; set; }
        public DateTime PARITES_JOUR_DATE { get; set; }
        public double PARITES_JOUR_TAUX { get; set; }
        public double PARITES_JOUR_TAUX_DIV { get; set; }
    }
}
