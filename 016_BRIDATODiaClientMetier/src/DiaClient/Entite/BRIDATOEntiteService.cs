/*
 * Wraps a service record, exposing its code and label. Code reads and writes the record, while
 * Libelle is only read from it.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier.Entite;

namespace BRIDATO.DiaClient.Metier.DiaClient.Entite
{
    public class BRIDATOEntiteService : BRIDATOEntiteDia
    {
        /// <summary>
        /// Set only by the connection constructor; Code and Libelle both read through it.
        /// </summary>
        private BRIDATOEnrService _service;

        public BRIDATOEntiteService()
        {

        }

        public BRIDATOEntiteService(BRIDATOBddDiaClientCnx cnxDia, BRIDATOEnrService service)
            : base(cnxDia)
        {
            _service = service;
        }

        public string Code
        {
            get
            {
                return _service.sCode;
            }
            set
            {
                _service.sCode = value;
            }
        }

        public string Libelle
        {
            get
            {
                return _service.sLibelle;
            }
            set
            {

            }
        }
    }
}
