namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    using BRIDATO.ICompte.Gestion.Entites.Enums;

    /// <summary>
    /// Valeurs de ParametreDossier.ModePublicationIcompte : Natif publie en temps réel, toute autre
    /// valeur publie une photo arrêtée à DateValeurIcompte.
    /// </summary>
    public static class ModeTransfertICompte
    {
        public const int Natif = (int)BRIDATOEnumModePublicationiComptes.mpTempsReel;
    }
}
