/*
 * Pairs a label with a boolean value; BRIDATOObjetSecuriteGestionMdp holds one such setting per
 * password rule.
 */
namespace BRIDATO.DiaClient.Metier.Objet
{
    public class BRIDATOObjetSecuriteMdp
    {
        public BRIDATOObjetSecuriteMdp()
        {
        }

        public BRIDATOObjetSecuriteMdp(string libelle, bool valeur)
        {
            Libelle = libelle;
            Valeur = valeur;
        }

        public string Libelle;
        public bool Valeur;
    }
}
