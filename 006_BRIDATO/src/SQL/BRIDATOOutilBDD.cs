using System;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.SQL
{
    /// <summary>
    /// Classe abstraite pour les opérations générique dans la base de données courante
    /// </summary>
    abstract class BRIDATOOutilBDD : IDisposable
    {
        /// <summary>
        /// Pour faire la sauvegarde d'une BDD
        /// </summary>
        /// <param name="filtre"></param>
        /// <returns></returns>
        public abstract bool Sauvegarde(BRIDATOOutilsMySqlFiltreSauvegarde filtre);
        /// <summary>
        /// Pour faire la restauration de la BDD
        /// </summary>
        /// <param name="filtre"></param>
        /// <returns></returns>
        public abstract bool Restauration(BRIDATOOutilsMySqlFiltreRestauration filtre);

        /// <summary>
        /// Permet de savoir si une base existe
        /// </summary>
        /// <param name="sNombase"></param>
        /// <returns></returns>
        public abstract bool IsBaseExiste(string sNombase);
        /// <summary>
        /// Permet de supprimer une base différente de la base courante
        /// </summary>
        /// <param name="sNombase"></param>
        public abstract bool SuppressionBase(string sNombase);
        /// <summary>
        /// Implementers release the underlying connection or tool here.
        /// </summary>
        public abstract void Dispose();
    }
}
