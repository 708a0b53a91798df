using System;
using BRIDATO.DiaClient.Gestion;

namespace BRIDATO.DiaClient.Metier
{
	/// <summary>
	/// Métier pour accéder aux tables obligation de DIA
	/// </summary>
	public class BRIDATOMetierObligation : BRIDATOMetierDia
	{
		/// <summary>
		/// constructeur de l'objet BRIDATOMetierObligation
		/// </summary>
		/// <param name="cnx">instance sql de DIA</param>
		public BRIDATOMetierObligation(BRIDATOBddDiaClientCnx cnx) : base(cnx) { }

		/// <summary>
		/// Retourne le nombre d'obligations non terminées, échues ou arrivant à leurs échéances pour les collaborateur ayant les droits d'accès aux dossiers.
		/// </summary>
		/// <param name="adrIds">Collection des codes adresses à regardé</param>
		/// <param name="DateFin">date de fin</param>
		/// <param name="Retard">indique si les données ne sont que le retard (Retard facultatif = false)</param>
		/// <returns></returns>
		public int RecupererNombreObligationsCollab(long[] adrIds, DateTime DateFin, bool Retard = false)
		{
			// The table is built on cnx while the collaborator code comes from cnxDia, so both
			// must refer to the same connection state.
			BRIDATOTableObligation aTable = new BRIDATOTableObligation(cnx);

			BRIDATOFiltreObligation aFiltre = new BRIDATOFiltreObligation();
			aFiltre.Dossiers = adrIds;
			aFiltre.Fin = DateFin;
			// Only unfinished obligations are counted. Retard narrows the count to overdue items
			// rather than adding them.
			aFiltre.Termine = false;
			aFiltre.Retard = Retard;
			// The count is limited to the collaborator of the current session, so a session with
			// no collaborator set fails or filters on an empty code.
			aFiltre.Collaborateur = cnxDia.collabEnCours.sCode;

			return aTable.RecupererNombreObligations(aFiltre);
		}

		/// <summary>
		/// Retourne le nombre d'obligation en retard et ceux en alerte
		/// </summary>
		/// <returns></returns>
		public (long avertissement, long critique) RecupererNombreObligationsAvertissementCritique(DateTime dateAvertissement, DateTime dateCritique)
		{
			// Unlike the method above, no collaborator or folder filter is applied, so this counts
			// obligations across all folders.
			BRIDATOTableObligation table = new BRIDATOTableObligation(cnxDia);
			return table.RecupererNombreObligationsAvertissementCritique(dateAvertissement, dateCritique);
		}
	}
}
