/*
 * Holds a key code, its label and a boolean CR_AUTO flag.
 */
namespace BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta
{
    public class CleRepartition
    {
        public string CR_CODE { get; set; }
        public string CR_LIB { get; set; }
        public bool CR_AUTO { get; set; }
    }
}
