using System;
using System.Runtime.Serialization;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta
{
    /// <summary>
    /// Daily exchange rate; each property carries DataMember, so DataContract serialization emits all of
    /// them.
    /// </summary>
    [DataContract]
    public class ParitesJour
    {
        [DataMember] public string PARITES_CODE { get; set; }
        [DataMember] public DateTime PARITES_JOUR_DATE { get; set; }
        [DataMember] public double PARITES_JOUR_TAUX { get; set; }
        [DataMember] public double PARITES_JOUR_TAUX_DIV { get; set; }
    }
}
