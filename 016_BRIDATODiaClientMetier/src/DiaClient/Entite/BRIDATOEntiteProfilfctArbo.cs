/*
 * Reads code, parent code and label from a BRIDATOEnrProfilfct_arbo record, passing each field
 * straight through. The connection constructor is internal, so only code in the same assembly can
 * wrap a record. Outside code can only create an empty instance.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier.Entite;

namespace BRIDATO.DiaClient.Metier.DiaClient.Entite
{
    public class BRIDATOEntiteProfilfctArbo : BRIDATOEntiteDia
    {
        /// <summary>
        /// Set only by the internal constructor; every property reads through it.
        /// </summary>
        private BRIDATOEnrProfilfct_arbo _profil;

        public BRIDATOEntiteProfilfctArbo()
        {

        }

        internal BRIDATOEntiteProfilfctArbo(BRIDATOBddDiaClientCnx cnxDia, BRIDATOEnrProfilfct_arbo profil)
            : base(cnxDia)
        {
            _profil = profil;
        }

        public string Code
        {
            get
            {
                return _profil.sCode;
            }
            set
            {

            }
        }

        public string CodeParent
        {
            get
            {
                return _profil.sCodeParent;
            }
            set
            {

            }
        }

        public string Libelle
        {
            get
            {
                return _profil.sLibelle;
            }
            set
            {

            }
        }
    }
}
