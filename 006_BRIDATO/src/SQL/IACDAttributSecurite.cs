/*
 * Contract that supplies the joins, WHERE conditions and joined table names used to restrict a
 * table by security.
 */
namespace BRIDATO.SQL
{
    public interface IACDAttributSecurite
    {
        string getJointureSecurite(BRIDATOBddCnx cnx, BRIDATOAttributTableBdd tableASecuriser);
        string getWhereSecurite(BRIDATOBddCnx cnx, BRIDATOAttributTableBdd tableASecuriser);
        string[] getTablesJointureSecurite(BRIDATOBddCnx cnx);
    }
}
