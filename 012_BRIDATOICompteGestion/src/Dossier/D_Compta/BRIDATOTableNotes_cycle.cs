/*
 * Table class for NOTES_CYCLE that converts between BRIDATOEnrNotes_cycle records and NotesCycle
 * entities, copying the string id and eleven cycle fields (CycleN, CycleN1 to CycleN9, and
 * CycleNp1) in both directions. Saving converts the entity to a record, passes it through the base
 * save and converts the result back into a new entity. Deleting by entity or by id builds a quoted
 * condition and uses the condition overload. Records are looked up by string id, and an existing
 * row is reused or a new one is started.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BRIDATO.SQL;
using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
	public class BRIDATOTableNotes_cycle : BRIDATOTable<BRIDATOEnrNotes_cycle>
	{

		public BRIDATOTableNotes_cycle(BRIDATOBddCnx bddcnx): base(bddcnx, false)
		{
		}

		public BRIDATOTableNotes_cycle(BRIDATOBddCnx bddcnx, bool barchive = false): base(bddcnx, barchive)
		{
		}

		protected override System.Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrNotes_cycle);
		}

		/// <summary>
		/// Retourne un tableau contenant tous les enregistrements de cette table dans leur format d'origine.
		/// </summary>
		public NotesCycle[] Entites
		{
			get {
				return EnrsToEntites(enregistrements);
			}
		}

		#region CopieEntiteToEnr

		/// <summary>
		/// Copies field by field. A property added to both types must be added here and in
		/// CopieEnrToEntite, or it will not make the round trip.
		/// </summary>
		private void CopieEntiteToEnr(NotesCycle entite, ref BRIDATOEnrNotes_cycle enr)
		{
			enr.sId = entite.Id;
			enr.sCycleN = entite.CycleN;
			enr.sCycleN1 = entite.CycleN1;
			enr.sCycleN2 = entite.CycleN2;
			enr.sCycleN3 = entite.CycleN3;
			enr.sCycleN4 = entite.CycleN4;
			enr.sCycleN5 = entite.CycleN5;
			enr.sCycleN6 = entite.CycleN6;
			enr.sCycleN7 = entite.CycleN7;
			enr.sCycleN8 = entite.CycleN8;
			enr.sCycleN9 = entite.CycleN9;
			enr.sCycleNp1 = entite.CycleNp1;
		}

		#endregion
		#region CopieEnrToEntite

		private static void CopieEnrToEntite(BRIDATOEnrNotes_cycle enr, ref NotesCycle entite)
		{
			entite.Id = enr.sId;
			entite.CycleN = enr.sCycleN;
			entite.CycleN1 = enr.sCycleN1;
			entite.CycleN2 = enr.sCycleN2;
			entite.CycleN3 = enr.sCycleN3;
			entite.CycleN4 = enr.sCycleN4;
			entite.CycleN5 = enr.sCycleN5;
			entite.CycleN6 = enr.sCycleN6;
			entite.CycleN7 = enr.sCycleN7;
			entite.CycleN8 = enr.sCycleN8;
			entite.CycleN9 = enr.sCycleN9;
			entite.CycleNp1 = enr.sCycleNp1;
		}

		#endregion
		#region Entite To Enregistrement

		public BRIDATOEnrNotes_cycle EntiteToEnr(NotesCycle entite)
		{
			if (entite == null) return null;

			// Every id is looked up, including an empty one. A missing row gives a new record
			// instead of an error, and the entity's values are then copied onto it.
			BRIDATOEnrNotes_cycle enr = SelectUnEnregistrement(entite.Id);
			if (enr == null)
			{
				enr = new BRIDATOEnrNotes_cycle();
			}

			CopieEntiteToEnr(entite, ref enr);
			return enr;
		}

		public BRIDATOEnrNotes_cycle[] EntiteToEnr(IEnumerable<NotesCycle> entites)
		{
			recupAll();

			List<BRIDATOEnrNotes_cycle> lstEnr = new List<BRIDATOEnrNotes_cycle>();

			foreach ( NotesCycle entite in entites)
			{
				// Null entities are dropped, so the returned array can be shorter than the input.
				if (entite != null)
				{
					lstEnr.Add(EntiteToEnr(entite));
				}
			}

			return lstEnr.ToArray();
		}
		#endregion

		#region Enregistrement to Entité

		public static NotesCycle EnrToEntite(BRIDATOEnrNotes_cycle enr)
		{
			if (enr == null) return null;

			NotesCycle entite = new NotesCycle();

			CopieEnrToEntite(enr, ref entite);

			return entite;
		}

		public static NotesCycle[] EnrsToEntites(IEnumerable<BRIDATOEnrNotes_cycle> enrs)
		{
			List<NotesCycle> lstEntites = new List<NotesCycle>();

			foreach (BRIDATOEnrNotes_cycle enr in enrs)
			{
				NotesCycle entite;

				// Nulls are kept in place so that output positions match the input.
				if (enr == null)
				{
					entite = null;
				}
				else
				{
					entite = new NotesCycle();

					CopieEnrToEntite(enr, ref entite);
				}

				lstEntites.Add(entite);
			}

			return lstEntites.ToArray();
		}
		#endregion

		#region SauvegardeEnregistrement

		public NotesCycle SauvegardeEnregistrement(NotesCycle entite)
		{
			// A null entity throws. The caller gets back a new entity built from the saved record,
			// not the object passed in.
			if (entite == null) throw new Exception("Impossible de sauvegarder une entité nulle.");

			BRIDATOEnrNotes_cycle enr = EntiteToEnr(entite);

			enr = SauvegardeEnregistrement(enr);
			
			return EnrToEntite(enr);
		}
		/// <summary>
		/// Because null entities are dropped during conversion, the returned array can hold fewer
		/// entities than were passed in.
		/// </summary>
		public NotesCycle[] SauvegardeEnregistrements(IEnumerable<NotesCycle> entites)
		{
			BRIDATOEnrNotes_cycle[] enrs = EntiteToEnr(entites);

			enrs = SauvegardeEnregistrements(enrs);
			
			return EnrsToEntites(enrs);
		}
		#endregion

		#region SelectUneEntite

		public NotesCycle SelectUneEntite(object clePrimaire)
		{
			BRIDATOEnrNotes_cycle enr = SelectUnEnregistrement(clePrimaire);

			return EnrToEntite(enr);
		}

		#endregion

		#region SelectUnEnregistrementOuInsere

		#endregion

		#region Suppressions liées

		#endregion

		#region Suppression d'enregistrement
		public override bool DeleteEnregistrement(BRIDATOEnrNotes_cycle enregistrement)
		{
			return base.DeleteEnregistrement(enregistrement);
		}

		public override bool DeleteEnregistrement(object clePrimaire)
		{
			if (!(clePrimaire is string))
			{
				SelectUnEnregistrement(clePrimaire);
			}
			return base.DeleteEnregistrement(clePrimaire);
		}

		public override bool DeleteEnregistrements(string condition)
		{
			SQLSelectEnregistrements(condition);

			return base.DeleteEnregistrements(condition);
		}

		public override bool DeleteEnregistrements(BRIDATOEnrNotes_cycle[] enregistrements)
		{
			// A null or empty array returns true without calling the base.
			if (enregistrements == null || enregistrements.Count() == 0) return true;

			return base.DeleteEnregistrements(enregistrements);
		}

		public bool DeleteEnregistrement(NotesCycle entite)
		{
			// entite.Id is a string, so this call binds to DeleteEnregistrement(string) below
			// rather than to the object overload.
			return DeleteEnregistrement(entite.Id);
		}

		public bool DeleteEnregistrement(string id)
		{
			// A null id becomes empty and single quotes are doubled, so the id l'an gives
			// "(field='l''an')", with the field name coming from ChampPourRequete for sId. The
			// delete then goes through the condition overload.
			string condition = string.Format("({0}='{1}')", typeof(BRIDATOEnrNotes_cycle).ChampPourRequete("sId"), (id ?? "").Replace("'", "''"));
			return DeleteEnregistrements(condition);
		}
		#endregion
	}
}
