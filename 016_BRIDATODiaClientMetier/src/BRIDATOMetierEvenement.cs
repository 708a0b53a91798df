/*
 * Forwards event creation, lookup and counting to a new BRIDATOTableEvenement built on an
 * inherited connection for each call, keeping no state of its own.
 */
using BRIDATO.DiaClient.Gestion;
namespace BRIDATO.DiaClient.Metier
{
    public class BRIDATOMetierEvenement : BRIDATOMetierDia
    {
        public BRIDATOMetierEvenement (BRIDATOBddDiaClientCnx cnx) :base (cnx)
        {

        }

        public BRIDATOEnrEvenement CreeModifEnregistrement(BRIDATOEnrEvenement eve)
        {
            return new BRIDATOTableEvenement(cnx).CreeModifEnregistrement(eve);
        }

        public BRIDATOEnrEvenement getEvenement(long eveid)
        {
            return new BRIDATOTableEvenement(cnx).getEvenement(eveid);
        }

		#region Evenement
		/// <summary>
		/// Counts the events that match the filter, passing the filter unchanged to the table
		/// layer.
		/// </summary>
		public int RecupererNombreEvenements(BRIDATOFiltreEvenement filtre)
		{
			return new BRIDATOTableEvenement(cnxDia).RecupererNombreEvenements(filtre);
		}
		#endregion

	}
}
