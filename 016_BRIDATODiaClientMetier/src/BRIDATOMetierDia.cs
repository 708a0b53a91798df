using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Metier
{
    /// <summary>
    /// Base des classes métier de la base DiaClient : la connexion y est typée
    /// BRIDATOBddDiaClientCnx (cnx et cnxDia désignent la même connexion).
    /// </summary>
    public abstract class BRIDATOMetierDia : BRIDATOMetier
    {
        protected new BRIDATOBddDiaClientCnx cnx;

        protected BRIDATOBddDiaClientCnx cnxDia { get { return cnx; } }

        protected BRIDATOMetierDia(BRIDATOBddDiaClientCnx cnx) : base(cnx)
        {
            this.cnx = cnx;
        }
    }
}
