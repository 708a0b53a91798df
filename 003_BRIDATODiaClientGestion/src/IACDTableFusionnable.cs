#region Using Directives

using BRIDATO.SQL;
using System.IO;

#endregion

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Interface IACDTableFusionnable
    /// </summary>

    public interface IACDTableFusionnable
    {

        /// <summary>
        /// Récupérer un blob
        /// </summary>
        /// <param name="societe">societé BRIDATOEnr</param>
        /// <param name="snomrubrique">Nom de la colonne</param>
        /// <param name="fichierResultat">Fichier de resultat</param>
        /// <returns>Retourne un Boolean</returns>
        bool getBlob(BRIDATOEnr societe, string snomrubrique, FileInfo fichierResultat, bool decryptedezip);
    }
}
