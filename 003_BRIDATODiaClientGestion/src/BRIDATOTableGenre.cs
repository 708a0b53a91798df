using System;

using BRIDATO.Util;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Classe Tables premettant de gérer les enregistrements de la table des genres.
    /// </summary>
    internal class BRIDATOTableGenre : BRIDATOTable<BRIDATOEnrGenre>
    {
        public BRIDATOEnrGenre[] getGenreFromIdVue(long vueid)
        {
            // The id is numeric, so the filter text holds digits only. The result is the table's
            // own enregistrements array.
            SQLSelectEnregistrements("VUEIGED_ID=" + vueid.ToString(), "", "");
            return enregistrements;
        }

        #region Constructeurs

        /// <summary>
        /// Construteur standard de la classe.
        /// Ouvre une connexion avec un accès sur les tables non-archivées.
        /// </summary>
        public BRIDATOTableGenre(BRIDATOBddCnx bddcnx) : base(bddcnx) { }

        /// <summary>
        /// Constructeur de la classe. 
        /// <para>Ouvre une connexion avec un accès sur les tables indiqué par le paramètre barchive</para> 
        /// </summary>
        /// <param name="bddcnx">Informations du serveur et de la connexion</param>
        /// <param name="barchive">si vrai connexion sur les archives si faux connexion sur les tables non-archivées</param>
        internal BRIDATOTableGenre(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }
        #endregion
        #region methodes privées
        /// <summary>
        /// spécifie le type de data objet de l'enregistrement associé à la Table.
        /// </summary>
        /// <exception cref="BRIDATOException">Impossible d'obtenir le type</exception>
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrGenre);
        }

        #endregion

    }
}
