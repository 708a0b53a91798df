/*
 * Plain data holder for a bank record: an integer code, a label, the BQE_ETRANGERE flag, and
 * postal address parts and account identifiers such as BQE_IBAN and BQE_SWIFT. All of these are
 * strings, and none is validated or formatted here.
 */
using System;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta
{
    public class BanqueTier
    {
        public Int32 BQE_CODE { get; set; }
        public string BQE_LIB { get; set; }
        public bool BQE_ETRANGERE { get; set; }
        public string BQE_NUM_VOIE { get; set; }
        public string BQE_NAT_VOIE { get; set; }
        public string BQE_HAMEAU { get; set; }
        public string BQE_CPLT { get; set; }
        public string BQE_POSTAL { get; set; }
        public string BQE_BUREAU { get; set; }
        public string BQE_ETAB { get; set; }
        public string BQE_DOM { get; set; }
        public string BQE_GUICHET { get; set; }
        public string BQE_CPT { get; set; }
        public string BQE_IBAN { get; set; }
        public string BQE_SWIFT { get; set; }
        public string BQE_REGL { get; set; }
    }
}
