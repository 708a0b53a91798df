/*
 * Wraps a legal-form record so that its code and label can be read as plain string properties.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier.Entite;

namespace BRIDATO.DiaClient.Metier.DiaClient.Entite
{
    public class BRIDATOEntiteFormeJuridique : BRIDATOEntiteDia
    {
        private BRIDATOEnrForme_juridique _formeJuridique;
        public BRIDATOEntiteFormeJuridique() : base() { }

        /// <summary>
        /// Keeps the given record as _formeJuridique and passes the connection to the base entity,
        /// so both properties read that record's sCode and sLibelle.
        /// </summary>
        public BRIDATOEntiteFormeJuridique(BRIDATOBddDiaClientCnx cnxDia, BRIDATOEnrForme_juridique formeJuridique) : base(cnxDia)
        {
            this._formeJuridique = formeJuridique;

        }

        public string Code
        {
            get { return _formeJuridique.sCode; }
            set { _formeJuridique.sCode = value; }
        }

        public string Libelle
        {
            get { return _formeJuridique.sLibelle; }
            set
            {

            }
        }
    }
}
