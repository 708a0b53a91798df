/*
 * Base class that keeps an optional database connection for its subclasses.
 */
namespace BRIDATO.DiaClient.Metier.Objet
{
	public class BRIDATOObjetDia
	{
		protected BRIDATOBddDiaClientCnx cnxDia;

		public BRIDATOObjetDia()
		{
		}

		public BRIDATOObjetDia(BRIDATOBddDiaClientCnx _cnx)
		{
			cnxDia = _cnx;
		}
	}
}
