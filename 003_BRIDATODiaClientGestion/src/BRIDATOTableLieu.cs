/*
 * Keeps the list of place labels filled: a LIEU row is inserted for a label only when the select
 * finds no row whose LIEU_LIBELLE equals that label.
 */
using System;
using System.Data.SqlClient;

using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Table des lieux
    /// </summary>
    class BRIDATOTableLieu : BRIDATOTable<BRIDATOEnrLieu>
    {
        public void addLieuSiNecessaire(String lieu)
        {
            // A null or empty label is ignored, with no query and no insert.
            if (String.IsNullOrEmpty(lieu))
                return;
            SQLSelectEnregistrements("LIEU_LIBELLE=" + outilSQL.Quote(lieu));
            // A null result and an empty array both count as "not found". Matching follows the
            // database's equality on LIEU_LIBELLE.
            if (this.enregistrements == null || this.enregistrements.Length == 0)
            {
                BRIDATOEnrLieu enrLieu = new BRIDATOEnrLieu();
                enrLieu.sLibelle = lieu;
                SauvegardeEnregistrement(enrLieu);
            }            
        }
        #region fonctions génériques
        public BRIDATOTableLieu(BRIDATOBddCnx bddcnx) : base(bddcnx) { }
        internal BRIDATOTableLieu(BRIDATOBddCnx bddcnx, Boolean barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrLieu);
        }
        #endregion fonctions génériques
    }
}
