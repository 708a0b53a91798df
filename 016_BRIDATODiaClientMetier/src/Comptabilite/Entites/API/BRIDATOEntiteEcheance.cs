/*
 * Due-date API entity. The parameterless constructor leaves every field at its default, and the
 * other copies the date, amount and settlement code from a stored Echeance.
 */
using BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta;
using System;
using System.ComponentModel.DataAnnotations;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Entites.API
{
    public class BRIDATOEntiteEcheance
	{
		private Modeles.Donnee.Compta.Echeance _ech;
		public DateTime Date { get; set; }
		public decimal Montant { get; set; }
		public string Reglement { get; set; }
		public BRIDATOEntiteEcheance() { }
		public BRIDATOEntiteEcheance(Echeance ech)
		{
			_ech = ech;
			Date = ech.ECH_DATE;
			Montant = ech.ECH_MONTANT;
			Reglement = ech.ECH_REGL;
		}
	}
}
