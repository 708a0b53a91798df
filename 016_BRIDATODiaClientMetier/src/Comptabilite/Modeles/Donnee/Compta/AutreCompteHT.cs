/*
 * Links an account code to another account code, with a frequency and an order value.
 */
using System;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta
{
    public class AutreCompteHT
    {
        public string CPT_CODE { get; set; }
        public string ACH_CPT_CODE { get; set; }
        public Int32 ACH_FREQUENCE { get; set; }
        public Int32 ACH_ORDRE { get; set; }
    }
}
