using System;
using System.Linq;
using System.Collections.Generic;

using BRIDATO.SQL;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Extension;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
	/// <summary>
	/// Table class for DOCUMENT_CYCLE. It maps BRIDATOEnrDocument_cycle to DocumentCycle. Unlike
	/// the account table, it has no select or delete by code.
	/// </summary>
	public  class BRIDATOTableDocument_cycle : BRIDATO.SQL.BRIDATOTable<BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOEnrDocument_cycle>
	{
		#region Constructeur
		/// <summary>
		/// Opens the table in non-archive mode, the same as passing barchive false.
		/// </summary>
		public BRIDATOTableDocument_cycle(BRIDATOBddCnx bddcnx) : base(bddcnx , false)
		{
		}
		public BRIDATOTableDocument_cycle(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
		{
		}
		#endregion Constructeur
		
		#region Methodes Publiques
		protected override System.Type getTypeEnregistrement()
		{
			return typeof(BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOEnrDocument_cycle);
		}

		/// <summary>
		/// Retourne les entités actuellement chargées en mémoire.
		/// </summary>
		public DocumentCycle[] Entites
		{
			// Reflects only the rows loaded by the last query on this instance.
			get { return EnrsToEntites(enregistrements); }
		}

		/// <summary>
		/// Copie les propriétés de l'entitée vers l'enregistrement.
		/// </summary>
		/// <param name="entite">Entitée source.</param>
		/// <param name="enr">Enregistrement de destinatation.</param>
		private void CopieEntiteToEnr(DocumentCycle entite, ref BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOEnrDocument_cycle enr) 
		{
			// Copies all seven fields. Record setters log changes only where a value differs.
			enr.iId = entite.Id;
			enr.sChemin = entite.Chemin;
			enr.sCycCode = entite.CycCode;
			enr.iDaaId = entite.DaaId;
			enr.sArbogedCh = entite.ArbogedCh;
			enr.bModeleGed = entite.ModeleGed;
			enr.bInclusDa = entite.InclusDa;
		}

		/// <summary>
		/// Copie les propriétes de l'enregistrement vers l'entité.
		/// </summary>
		/// <param name="enr">Enregistrement source.</param>
		/// <param name="entite">Entité de destinatation.</param>
		private static void CopieEnrToEntite(BRIDATOEnrDocument_cycle enr, ref DocumentCycle entite) 
		{
			entite.Id = enr.iId;
			entite.Chemin = enr.sChemin;
			entite.CycCode = enr.sCycCode;
			entite.DaaId = enr.iDaaId;
			entite.ArbogedCh = enr.sArbogedCh;
			entite.ModeleGed = enr.bModeleGed;
			entite.InclusDa = enr.bInclusDa;
		}

		/// <summary>
		/// Convertion d'une entité en enregistrement.
		/// </summary>
		/// <param name="entite">Entité source.</param>
		/// <returns>L'enregistrement équivalent.</returns>
		public BRIDATOEnrDocument_cycle EntiteToEnr(DocumentCycle entite)
		{
			// A null entity gives null. The collection overload skips nulls.
			if (entite == null) { return null; }

			// An Id of 0 means a new record. Any other Id reloads the stored row so that only real
			// changes are logged.
			var tmpenr = (entite.Id == 0) ? (new BRIDATOEnrDocument_cycle()) : (SelectUnEnregistrement(entite.Id));
			if (tmpenr == null) 
			{
				// A positive missing Id throws. A negative missing Id is treated as a new record.
				if (entite.Id > 0)
				{
					throw  new Exception(string.Format("Impossible de trouver de DocumentCycle avec l'id : {0}", entite.Id));
				}
				tmpenr = new BRIDATOEnrDocument_cycle();
			}
			CopieEntiteToEnr(entite, ref tmpenr);
			return tmpenr;
		}
		/// <summary>
		/// Construit un tableau d'enregistrement à partir d'un ensemble d'entitée.
		/// </summary>
		/// <param name="entites">L'ensemble des entités à convertir.</param>
		/// <returns>Un tableau d'enregistrement.</returns>
		public BRIDATOEnrDocument_cycle[] EntiteToEnr(IEnumerable<DocumentCycle> entites)
		{
			// Loads every row before the per-entity lookups, per the existing note.
			recupAll(); // pour éviter les doublons.
			List<BRIDATOEnrDocument_cycle> lstEnr = new List<BRIDATOEnrDocument_cycle>();
			foreach(var entite in entites)
			{
				if (entite == null) { continue; }
				lstEnr.Add(EntiteToEnr(entite));
			}
			return lstEnr.ToArray();
		}

		/// <summary>
		/// Conversion d'un enregistrement en entité.
		/// </summary>
		/// <param name="enr">Enregistrement source.</param>
		/// <returns>L'enregistrement équivalent.</returns>
		public static DocumentCycle EnrToEntite(BRIDATOEnrDocument_cycle enr)
		{
			// Static, so it needs no connection.
			if (enr == null) { return null; }
			
			DocumentCycle tmporg = new DocumentCycle();
			CopieEnrToEntite(enr, ref tmporg);
			return tmporg;
		}
		/// <summary>
		/// Construit un tableau d'entité à partir d'un ensemble d'enregistrement.
		/// </summary>
		/// <param name="enrs">L'ensemble des enregistrements à convertir.</param>
		/// <returns>Un tableau d'entité.</returns>
		public static DocumentCycle[] EnrsToEntites(IEnumerable<BRIDATOEnrDocument_cycle> enrs)
		{
			List<DocumentCycle> lstEntites = new List<DocumentCycle>();
			foreach (BRIDATOEnrDocument_cycle enr in enrs)
			{
				// Null records become null entities, and the array keeps its length.
				lstEntites.Add(enr == null ? null : EnrToEntite(enr));
			}
			return lstEntites.ToArray();
		}


		/// <summary>
		/// Sauvegarde une entité.
		/// </summary>
		/// <param name="entite">L'entité à sauvegarder.</param>
		/// <returns>L'entité sauvegardée.</returns>
		public DocumentCycle SauvegardeEnregistrement(DocumentCycle entite)
		{
			// A null entity throws here instead of returning null.
			if (entite == null) { throw new Exception("Impossible de sauvegarder une entité nulle."); }
			BRIDATOEnrDocument_cycle enr = EntiteToEnr(entite);
			// Rebuilds the entity from the saved record so values assigned during the save come
			// back to the caller.
			enr = SauvegardeEnregistrement(enr);
			return EnrToEntite(enr);
		}
		
		/// <summary>
		/// Sauvegarde un ensemble d'entité.
		/// </summary>
		/// <param name="entites">Les entités à sauvegarder.</param>
		/// <returns>Les entités sauvegardées.</returns>
		public DocumentCycle[] SauvegardeEnregistrements(IEnumerable<DocumentCycle> entites)
		{
			BRIDATOEnrDocument_cycle[] enrs = EntiteToEnr(entites);
			return EnrsToEntites(SauvegardeEnregistrements(enrs));
		}

		/// <summary>
		/// Retourne une entité.
		/// </summary>
		/// <param name="clePrimaire">La clé primaire de l'enregistrement.</param>
		/// <returns>L'enregistrement. nulle si l'enregistrement n'est pas trouvé.</returns>
		public DocumentCycle SelectUneEntite(object clePrimaire)
		{
			// Returns null when the key has no row.
			return EnrToEntite(SelectUnEnregistrement(clePrimaire));
		}
		#endregion Methodes

		#region Delete
		public override bool DeleteEnregistrement(BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOEnrDocument_cycle enregistrement)
		{
			return base.DeleteEnregistrement(enregistrement);
		}
		public override bool DeleteEnregistrement(object clePrimaire)
		{
			// A key that is not an int is selected first, per the existing note, and then deleted
			// by the base class.
			if(!(clePrimaire is int)) { SelectUnEnregistrement(clePrimaire); } //Pour vérifier qu'il n'y a pas d'ambigüité sur les cles numériques.
			return base.DeleteEnregistrement(clePrimaire);
		}
		/// <summary>
		/// Loads the matching rows before the base delete runs on the same condition.
		/// </summary>
		public override bool DeleteEnregistrements(string condition)
		{
			// On charge les enregistrements pour les supprimer
			SQLSelectEnregistrements(condition);
			return base.DeleteEnregistrements(condition);
		}
		public override bool DeleteEnregistrements(BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOEnrDocument_cycle[] enregistrements)
		{
			// A null or empty array returns true and does not touch the database.
			if (enregistrements == null || enregistrements.Count() == 0){ return true; }
			return base.DeleteEnregistrements(enregistrements);
		}
		#endregion Delete

		#region DeleteEntite


		/// <summary>
		/// Supprime l'enregistrement correspondant à l'entité.
		/// </summary>
		/// <param name="entite">Le DocumentCycle actuelle</param>
		public bool DeleteEnregistrement(DocumentCycle entite){ return DeleteEnregistrement(entite.Id); }

		/// <summary>
		/// Supprime l'enregistrement clef primaire 
		/// </summary>
		public bool DeleteEnregistrement(int id){ return DeleteEnregistrements($"({typeof(BRIDATOEnrDocument_cycle).ChampPourRequete("iId")}={id})"); }

		#endregion DeleteEntite
	}
}
