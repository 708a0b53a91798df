namespace BRIDATO.Util.Parametres
{
    /// <summary>
    /// Table des paramètres d'une base (lecture des paramètres système, sauvegarde d'un paramètre).
    /// </summary>
    public interface IACDTableParametres
    {
        IACDEnrParametre[] RecupererParametresSysteme();
        IACDEnrParametre SauvegarderParametre(IACDEnrParametre enrParametre);
    }

    /// <summary>
    /// Table des paramètres par défaut du modèle.
    /// </summary>
    public interface IACDTableParametresModele
    {
        IACDEnrParametre[] RecupererParametresModele();
    }
}
