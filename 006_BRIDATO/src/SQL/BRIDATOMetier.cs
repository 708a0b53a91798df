/*
 * Abstract base for business classes, optionally holding a BRIDATOBddCnx connection for
 * subclasses.
 */
namespace BRIDATO.SQL
{
    public abstract class BRIDATOMetier
    {
        protected BRIDATOBddCnx cnx;

        public BRIDATOMetier()
        {
            
        }

        public BRIDATOMetier(BRIDATOBddCnx cnx)
        {
            this.cnx = cnx;
        }
    }
}
