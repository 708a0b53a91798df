/*
 * Holds one Chift environment's settings: which environment it is, its URL and its HMAC key.
 */
using BRIDATO.DiaClient.Metier.Chift.Enums;

namespace BRIDATO.DiaClient.Metier.Chift.Modeles
{
    public class ChiftEnvironnement
    {
        public BRIDATOEnumChiftEnvironnement Environnement { get; set; }
        public string Url { get; set; }
        public string ClefHMAC { get; set; }

    }

}
