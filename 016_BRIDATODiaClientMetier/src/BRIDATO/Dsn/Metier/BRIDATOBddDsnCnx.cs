/*
 * Connection whose key check reports a primary key as unassigned only when it is a boxed long
 * zero.
 */
using BRIDATO.SQL;

namespace BRIDATO.Dsn.Metier
{
    public class BRIDATOBddDsnCnx : BRIDATOBddMySQLCnx
    {
        public override bool isAzUUID(BRIDATOAttributTableBdd shema, object champClePrimaire)
        {
            if (champClePrimaire is long && (long)champClePrimaire == 0)
                return true;

            return false;
        }
    }
}
