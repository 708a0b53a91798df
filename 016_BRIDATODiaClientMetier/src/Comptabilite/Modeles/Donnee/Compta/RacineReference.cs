/*
 * Plain data holder with an integer code, a root string RR_RAC and two label strings.
 */
using System;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta
{
    public class RacineReference
    {
        public Int32 RR_CODE { get; set; }
        public string RR_RAC { get; set; }
        public string PR_LIB { get; set; }
        public string RR_LIB { get; set; }
    }
}
