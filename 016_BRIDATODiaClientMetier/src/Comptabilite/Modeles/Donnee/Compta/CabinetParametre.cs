/*
 * Plain data holder for settings: two boolean flags, a code, two integer ARBOGED_ID values, a
 * partial-lettering string and an account length.
 */
namespace BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta
{
    public class CabinetParametre
    {
        public bool CAB_NUM_FACT { get; set; }
        public bool CAB_ECH { get; set; }
        public string CAB_CODE { get; set; }
        public int ARBOGED_ID_AC { get; set; }
        public int ARBOGED_ID_VE { get; set; }
        public string CAB_LET_PARTIEL { get; set; }
        public int CAB_LONG_CPT { get; set; }
    }
}
