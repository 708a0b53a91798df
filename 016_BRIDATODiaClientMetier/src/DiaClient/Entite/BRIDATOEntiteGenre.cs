/*
 * Wraps a genre record with a code, a label, seven boolean role flags and a long view identifier.
 * Each property reads and writes the matching field of _genre, with no conversion or checks.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier.Entite;

namespace BRIDATO.DiaClient.Metier.DiaClient.Entite
{
    public class BRIDATOEntiteGenre : BRIDATOEntiteDia
    {
        private BRIDATOEnrGenre _genre;

        /// <summary>
        /// Starts from a new empty BRIDATOEnrGenre, so properties can be set before any connection
        /// is attached.
        /// </summary>
        public BRIDATOEntiteGenre() : base()
        {
            this._genre = new BRIDATOEnrGenre();
        }

        /// <summary>
        /// Wraps the supplied record and hands the connection to BRIDATOEntiteDia, so property
        /// writes go to the record this entity holds.
        /// </summary>
        public BRIDATOEntiteGenre(BRIDATOBddDiaClientCnx cnxDia, BRIDATOEnrGenre genre) : base(cnxDia)
        {
            this._genre = genre;
        }

        public string Code
        {
            get { return _genre.sCode; }
            set { _genre.sCode = value; }
        }

        public string Libelle
        {
            get { return _genre.sLibelle; }
            set { _genre.sLibelle = value; }
        }

        public bool Banque
        {
            get { return _genre.bBanque; }
            set { _genre.bBanque = value; }
        }

        public bool Client
        {
            get { return _genre.bClient; }
            set { _genre.bClient = value; }
        }

        public bool Conseil
        {
            get { return _genre.bConseil; }
            set { _genre.bConseil = value; }
        }
        public bool Fournisseur
        {
            get { return _genre.bFournisseur; }
            set { _genre.bFournisseur = value; }
        }

        public bool OGA
        {
            get { return _genre.bOga; }
            set { _genre.bOga = value; }
        }

        public bool SIE
        {
            get { return _genre.bSie; }
            set { _genre.bSie = value; }
        }

        public bool SousTraitant
        {
            get { return _genre.bSoustraitant; }
            set { _genre.bSoustraitant = value; }
        }

        /// <summary>
        /// Maps to the record's idVueiged field as a long with no range check.
        /// </summary>
        public long IdVueIged
        {
            get { return _genre.idVueiged; }
            set { _genre.idVueiged = value; }
        }
    }
}
