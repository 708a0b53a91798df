namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Interface listant les modules iSuite (iGed) dont l'accès est autorisé à la connexion.
    /// </summary>
    internal interface IACDAutorisationsIIxviNex
    {
        bool isModuleIGedAutorise();
        bool isModuleIGedEmployeAutorise();
        bool isModuleIGedPaieAutorise();
    }
}
