/*
 * Wraps a function record with its database connection and exposes the record's code and label.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier.Entite;

namespace BRIDATO.DiaClient.Metier.DiaClient.Entite
{
    public class BRIDATOEntiteFonction : BRIDATOEntiteDia
    {
        BRIDATOEnrFonction _fonction;

        /// <summary>
        /// Leaves the wrapped record null, and Code and Libelle read through it, so use the other
        /// constructor before reading them.
        /// </summary>
        public BRIDATOEntiteFonction()
        {
        }

        public BRIDATOEntiteFonction(BRIDATOBddDiaClientCnx cnxDia, BRIDATOEnrFonction fonction) : base(cnxDia)
        {
            // Code's setter writes into this record.
            _fonction = fonction;
        }

        /// <summary>
        /// Code de la fonction
        /// </summary>
        public string Code { get { return _fonction.sCode; } set { _fonction.sCode = value; } }
        /// <summary>
        /// Libelle de la fonction
        /// </summary>
        public string Libelle { get { return _fonction.sLibelle; } set { ; } }
    }
}
