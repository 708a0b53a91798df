using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier.Entite;

namespace BRIDATO.DiaClient.Metier.DiaClient.Entite
{
    /// <summary>
    /// View over a list-field record from the client database. Every setter discards the value it
    /// is given.
    /// </summary>
    public class BRIDATOEntiteChampParametrableListe : BRIDATOEntiteDia
    {
        /// <summary>
        /// Every property reads directly from this record, so later changes to the record show
        /// through.
        /// </summary>
        protected BRIDATOEnrChpparam_liste _champParametrableListe;

        /// <summary>
        /// The record is stored as passed. Reading a property throws NullReferenceException if it
        /// is null.
        /// </summary>
        public BRIDATOEntiteChampParametrableListe(BRIDATOBddDiaClientCnx cnxDia, BRIDATOEnrChpparam_liste champParametrableListe) : base(cnxDia)
        {
            this._champParametrableListe = champParametrableListe;
        }

        #region Propriétés
        /// <summary>
        /// Identifiant du champ parametrable liste
        /// </summary>
        private long Id { get { return _champParametrableListe.idId; } set { ; } }
        /// <summary>
        /// Code rubrique du champ parametrable liste
        /// </summary>
        private string CodeRubrique { get { return _champParametrableListe.sCodeRubrique; } set { ; } }
        /// <summary>
        /// Code du champ parametrable liste
        /// </summary>
        public string Code { get { return _champParametrableListe.sCode; } set { ; } }
        /// <summary>
        /// Libelle du champ parametrable liste
        /// </summary>
        public string Libelle { get { return _champParametrableListe.sLibelle; } set { ; } }
        /// <summary>
        /// Ordre pour l'affichage du champ parametrable liste
        /// </summary>
        public int Ordre { get { return _champParametrableListe.iOrdre; } set { ; } }
        #endregion
    }
}
