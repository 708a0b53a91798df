/*
 * Wraps a region record with its code, the code of the country it belongs to, and its label. Only
 * Code writes back to the record; CodePays and Libelle come straight from it.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier.Entite;

namespace BRIDATO.DiaClient.Metier.DiaClient.Entite
{
    public class BRIDATOEntiteRegion : BRIDATOEntiteDia
    {
        private BRIDATOEnrRegion _region;

        public BRIDATOEntiteRegion()
        {

        }

        public BRIDATOEntiteRegion(BRIDATOBddDiaClientCnx cnxDia, BRIDATOEnrRegion region) : base(cnxDia)
        {
            _region = region;
        }

        public string Code
        {
            get
            {
                return _region.sCode;
            }
            set
            {
                _region.sCode = value;
            }
        }

        /// <summary>
        /// Gives the country code as stored text, not a country entity, so callers that need the
        /// country must resolve it from this code.
        /// </summary>
        public string CodePays
        {
            get
            {
                return _region.sPaysCode;
            }
            set
            {

            }
        }

        public string Libelle
        {
            get
            {
                return _region.sLibelle;
            }
            set
            {

            }
        }
    }
}
