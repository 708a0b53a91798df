/*
 * Sets the isAzUUID test for MySQL: it is true only for a column that is not auto-increment and a
 * key that is a boxed long equal to 0.
 */
using MySqlConnector;
using System.Security.Principal;

namespace BRIDATO.SQL
{
    class BridatoBddMySqlConnexion : BRIDATOBddMySQLCnx
    {
        public override bool isAzUUID(BRIDATOAttributTableBdd shema, object champClePrimaire)
        {
            if (shema.bAutoIncrement)
                return false;

            if (champClePrimaire is long)
            {
                return (long)champClePrimaire == 0L;
            }

            return false;
        }
    }
}
