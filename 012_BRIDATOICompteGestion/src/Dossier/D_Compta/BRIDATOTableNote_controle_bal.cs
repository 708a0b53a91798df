/*
 * Table class for NOTE_CONTROLE_BAL that converts between BRIDATOEnrNote_controle_bal records and
 * NoteControleBal entities, saves entities through the base table, and deletes by record, key,
 * condition or entity. Converting to a record looks up the row by its string id, reuses it when
 * found and otherwise starts a new one, then copies the id, note and visa. Unlike the model table,
 * no linked rows are removed when a record is deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BRIDATO.SQL;
using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
	public class BRIDATOTableNote_controle_bal : BRIDATOTable<BRIDATOEnrNote_controle_bal>
	{

		public BRIDATOTableNote_controle_bal(BRIDATOBddCnx bddcnx): base(bddcnx, false)
		{
		}

		public BRIDATOTableNote_controle_bal(BRIDATOBddCnx bddcnx, bool barchive = false): base(bddcnx, barchive)
		{
		}

		protected override System.Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrNote_controle_bal);
		}

		/// <summary>
		/// Retourne un tableau contenant tous les enregistrements de cette table dans leur format d'origine.
		/// </summary>
		public NoteControleBal[] Entites
		{
			// Each read builds new NoteControleBal objects from the records currently loaded.
			get {
				return EnrsToEntites(enregistrements);
			}
		}

		#region CopieEntiteToEnr

		private void CopieEntiteToEnr(NoteControleBal entite, ref BRIDATOEnrNote_controle_bal enr)
		{
			enr.sId = entite.Id;
			enr.sNote = entite.Note;
			enr.bVisa = entite.Visa;
		}

		#endregion
		#region CopieEnrToEntite

		private static void CopieEnrToEntite(BRIDATOEnrNote_controle_bal enr, ref NoteControleBal entite)
		{
			entite.Id = enr.sId;
			entite.Note = enr.sNote;
			entite.Visa = enr.bVisa;
		}

		#endregion
		#region Entite To Enregistrement

		public BRIDATOEnrNote_controle_bal EntiteToEnr(NoteControleBal entite)
		{
			if (entite == null) return null;

			// Every id is looked up, including an empty one. A missing row yields a new record
			// instead of an error, so an unknown id is treated as new.
			BRIDATOEnrNote_controle_bal enr = SelectUnEnregistrement(entite.Id);
			if (enr == null)
			{
				enr = new BRIDATOEnrNote_controle_bal();
			}

			CopieEntiteToEnr(entite, ref enr);
			return enr;
		}

		public BRIDATOEnrNote_controle_bal[] EntiteToEnr(IEnumerable<NoteControleBal> entites)
		{
			recupAll();

			List<BRIDATOEnrNote_controle_bal> lstEnr = new List<BRIDATOEnrNote_controle_bal>();

			foreach ( NoteControleBal entite in entites)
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

		public static NoteControleBal EnrToEntite(BRIDATOEnrNote_controle_bal enr)
		{
			if (enr == null) return null;

			NoteControleBal entite = new NoteControleBal();

			CopieEnrToEntite(enr, ref entite);

			return entite;
		}

		public static NoteControleBal[] EnrsToEntites(IEnumerable<BRIDATOEnrNote_controle_bal> enrs)
		{
			List<NoteControleBal> lstEntites = new List<NoteControleBal>();

			foreach (BRIDATOEnrNote_controle_bal enr in enrs)
			{
				NoteControleBal entite;

				// Nulls are kept in place so that positions match the input.
				if (enr == null)
				{
					entite = null;
				}
				else
				{
					entite = new NoteControleBal();

					CopieEnrToEntite(enr, ref entite);
				}

				lstEntites.Add(entite);
			}

			return lstEntites.ToArray();
		}
		#endregion

		#region SauvegardeEnregistrement

		public NoteControleBal SauvegardeEnregistrement(NoteControleBal entite)
		{
			// A null entity throws. Otherwise the caller gets back a new entity built from the
			// record that was saved.
			if (entite == null) throw new Exception("Impossible de sauvegarder une entité nulle.");

			BRIDATOEnrNote_controle_bal enr = EntiteToEnr(entite);

			enr = SauvegardeEnregistrement(enr);
			
			return EnrToEntite(enr);
		}
		public NoteControleBal[] SauvegardeEnregistrements(IEnumerable<NoteControleBal> entites)
		{
			BRIDATOEnrNote_controle_bal[] enrs = EntiteToEnr(entites);

			enrs = SauvegardeEnregistrements(enrs);
			
			return EnrsToEntites(enrs);
		}
		#endregion

		#region SelectUneEntite

		public NoteControleBal SelectUneEntite(object clePrimaire)
		{
			BRIDATOEnrNote_controle_bal enr = SelectUnEnregistrement(clePrimaire);

			return EnrToEntite(enr);
		}

		#endregion

		#region SelectUnEnregistrementOuInsere

		#endregion

		#region Suppressions liées

		#endregion

		#region Suppression d'enregistrement
		public override bool DeleteEnregistrement(BRIDATOEnrNote_controle_bal enregistrement)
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

		public override bool DeleteEnregistrements(BRIDATOEnrNote_controle_bal[] enregistrements)
		{
			// A null or empty array returns true without calling the base.
			if (enregistrements == null || enregistrements.Count() == 0) return true;

			return base.DeleteEnregistrements(enregistrements);
		}

		public bool DeleteEnregistrement(NoteControleBal entite)
		{
			// entite.Id is a string, so this call binds to DeleteEnregistrement(string) rather
			// than to the object overload.
			return DeleteEnregistrement(entite.Id);
		}

		public bool DeleteEnregistrement(string id)
		{
			// A null id becomes empty and single quotes are doubled, so the id l'an gives
			// "(field='l''an')", with the field name coming from ChampPourRequete for sId. The
			// delete then goes through the condition overload.
			string condition = string.Format("({0}='{1}')", typeof(BRIDATOEnrNote_controle_bal).ChampPourRequete("sId"), (id ?? "").Replace("'", "''"));
			return DeleteEnregistrements(condition);
		}
		#endregion
	}
}
