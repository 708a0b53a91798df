/*
 * Wraps a country record, exposing its code, its sCodea2 value and its label. Only Code writes
 * back to the record; the others are read from it.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier.Entite;

namespace BRIDATO.DiaClient.Metier.DiaClient.Entite
{
    public class BRIDATOEntitePays : BRIDATOEntiteDia
    {
        /// <summary>
        /// Set only by the connection constructor; all three properties read through it.
        /// </summary>
        private BRIDATOEnrPays _pays;

        public BRIDATOEntitePays()
        {

        }

        public BRIDATOEntitePays(BRIDATOBddDiaClientCnx cnxDia, BRIDATOEnrPays pays)
            : base(cnxDia)
        {
            _pays = pays;
        }

        public string Code
        {
            get
            {
                return _pays.sCode;
            }
            set
            {
                _pays.sCode = value;
            }
        }

        public string CodeA2
        {
            get
            {
                return _pays.sCodea2;
            }
            set
            {

            }
        }

        public string Libelle
        {
            get
            {
                return _pays.sLibelle;
            }
            set
            {

            }
        }
    }
}
