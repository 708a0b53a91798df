/*
 * Turns an event filter into a SQL condition: the base "1" is extended with AND, and a positive
 * idEve adds an EVE_ID equality, so idEve 42 gives "1 AND EVE_ID = 42".
 */
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion
{
    public class BRIDATOFiltreEvenement
    {
        #region DEF
        public long idEve;
        #endregion

        #region PUBLIC
        public string ToSqlQuery(BRIDATOBddCnx cnx)
        {
            BRIDATOChaineSQL chaine = new BRIDATOChaineSQL(cnx);


            // Query retournant toutes les évenements de la base
            string request = "1";
            if (idEve > 0)
            {
                request += " AND EVE_ID = " + idEve.ToString();
            }

            return request;
        }
        #endregion

    }
}
