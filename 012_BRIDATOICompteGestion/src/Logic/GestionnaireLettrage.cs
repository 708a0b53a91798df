/*
 * Maps a yes/no lettering flag to the enum: true gives LettreEtNonLettre, false gives
 * NonLettreEtLettragePartiel.
 */
using BRIDATO.ICompte.Gestion.Entites.Enums;

namespace BRIDATO.ICompte.Gestion.Logic
{
    public static class GestionnaireLettrage
    {
        public static BRIDATOEnumLettrage ObtenirLettrageDepuisBooleen(bool lettrage)
        {
            return lettrage ? BRIDATOEnumLettrage.LettreEtNonLettre : BRIDATOEnumLettrage.NonLettreEtLettragePartiel;
        }
    }
}
