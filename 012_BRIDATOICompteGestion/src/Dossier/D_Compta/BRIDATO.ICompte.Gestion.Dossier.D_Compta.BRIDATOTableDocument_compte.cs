using System;
using System.Linq;
using System.Collections.Generic;

using BRIDATO.SQL;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Extension;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
	/// <summary>
	/// Table class for DOCUMENT_COMPTE. It converts between BRIDATOEnrDocument_compte records and
	/// DocumentCompte entities, and it saves, selects and deletes them by key or by account code.
	/// </summary>
	public  class BRIDATOTableDocument_compte : BRIDATO.SQL.BRIDATOTable<BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOEnrDocument_compte>
	{
		#region Constructeur
		/// <summary>
		/// Opens the table in non-archive mode. This is the same as calling the two-argument
		/// constructor with barchive left at false.
		/// </summary>
		public BRIDATOTableDocument_compte(BRIDATOBddCnx bddcnx) : base(bddcnx , false)
		{
		}
		public BRIDATOTableDocument_compte(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
		{
		}
		#endregion Constructeur
		
		#region Methodes Publiques
		/// <summary>
		/// The base table uses this type to know which record class it handles. It must match the
		/// generic argument above.
		/// </summary>
		protected override System.Type getTypeEnregistrement()
		{
			return typeof(BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOEnrDocument_compte);
		}

		/// <summary>
		/// Retourne les entités actuellement chargées en mémoire.
		/// </summary>
		public DocumentCompte[] Entites
		{
			// Converts whatever the last select left in enregistrements, so the result changes
			// after every query run on this instance.
			get { return EnrsToEntites(enregistrements); }
		}

		/// <summary>
		/// Copie les propriétés de l'entitée vers l'enregistrement.
		/// </summary>
		/// <param name="entite">Entitée source.</param>
		/// <param name="enr">Enregistrement de destinatation.</param>
		private void CopieEntiteToEnr(DocumentCompte entite, ref BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOEnrDocument_compte enr) 
		{
			// Every field is overwritten, including iId. The record's property setters log only
			// the fields whose value actually changes.
			enr.iId = entite.Id;
			enr.sCptCode = entite.CptCode;
			enr.iDaaId = entite.DaaId;
			enr.sArbogedCh = entite.ArbogedCh;
			enr.sLib = entite.Lib;
			enr.dDate = entite.Date;
			enr.bDocInclusDa = entite.DocInclusDa;
		}

		/// <summary>
		/// Copie les propriétes de l'enregistrement vers l'entité.
		/// </summary>
		/// <param name="enr">Enregistrement source.</param>
		/// <param name="entite">Entité de destinatation.</param>
		private static void CopieEnrToEntite(BRIDATOEnrDocument_compte enr, ref DocumentCompte entite) 
		{
			// Plain field copy. Strings come back as "" rather than null, because the record
			// setters never store null.
			entite.Id = enr.iId;
			entite.CptCode = enr.sCptCode;
			entite.DaaId = enr.iDaaId;
			entite.ArbogedCh = enr.sArbogedCh;
			entite.Lib = enr.sLib;
			entite.Date = enr.dDate;
			entite.DocInclusDa = enr.bDocInclusDa;
		}

		/// <summary>
		/// Convertion d'une entité en enregistrement.
		/// </summary>
		/// <param name="entite">Entité source.</param>
		/// <returns>L'enregistrement équivalent.</returns>
		public BRIDATOEnrDocument_compte EntiteToEnr(DocumentCompte entite)
		{
			// A null entity gives a null record, not an exception. The collection overload skips
			// nulls before it gets here.
			if (entite == null) { return null; }

			// An Id of 0 means a new row, so a fresh record is built. Any other Id loads the
			// stored row so that only the changed fields are logged on it.
			var tmpenr = (entite.Id == 0) ? (new BRIDATOEnrDocument_compte()) : (SelectUnEnregistrement(entite.Id));
			if (tmpenr == null) 
			{
				// A positive Id with no matching row is an error. A negative Id with no matching
				// row falls through and is treated as a new record.
				if (entite.Id > 0)
				{
					throw  new Exception(string.Format("Impossible de trouver de DocumentCompte avec l'id : {0}", entite.Id));
				}
				tmpenr = new BRIDATOEnrDocument_compte();
			}
			CopieEntiteToEnr(entite, ref tmpenr);
			return tmpenr;
		}
		/// <summary>
		/// Construit un tableau d'enregistrement à partir d'un ensemble d'entitée.
		/// </summary>
		/// <param name="entites">L'ensemble des entités à convertir.</param>
		/// <returns>Un tableau d'enregistrement.</returns>
		public BRIDATOEnrDocument_compte[] EntiteToEnr(IEnumerable<DocumentCompte> entites)
		{
			// Loads every row first, per the existing note. Each EntiteToEnr call below then
			// selects by key against this loaded state.
			recupAll(); // pour éviter les doublons.
			List<BRIDATOEnrDocument_compte> lstEnr = new List<BRIDATOEnrDocument_compte>();
			foreach(var entite in entites)
			{
				// Null entities are dropped, so the returned array can be shorter than the input.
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
		public static DocumentCompte EnrToEntite(BRIDATOEnrDocument_compte enr)
		{
			// Static, so it can be used without a table instance or a connection.
			if (enr == null) { return null; }
			
			DocumentCompte tmporg = new DocumentCompte();
			CopieEnrToEntite(enr, ref tmporg);
			return tmporg;
		}
		/// <summary>
		/// Construit un tableau d'entité à partir d'un ensemble d'enregistrement.
		/// </summary>
		/// <param name="enrs">L'ensemble des enregistrements à convertir.</param>
		/// <returns>Un tableau d'entité.</returns>
		public static DocumentCompte[] EnrsToEntites(IEnumerable<BRIDATOEnrDocument_compte> enrs)
		{
			List<DocumentCompte> lstEntites = new List<DocumentCompte>();
			foreach (BRIDATOEnrDocument_compte enr in enrs)
			{
				// Null records stay as null entries, so the output keeps the same length and order
				// as the input.
				lstEntites.Add(enr == null ? null : EnrToEntite(enr));
			}
			return lstEntites.ToArray();
		}


		/// <summary>
		/// Sauvegarde une entité.
		/// </summary>
		/// <param name="entite">L'entité à sauvegarder.</param>
		/// <returns>L'entité sauvegardée.</returns>
		public DocumentCompte SauvegardeEnregistrement(DocumentCompte entite)
		{
			// Unlike EntiteToEnr, a null entity here throws instead of returning null.
			if (entite == null) { throw new Exception("Impossible de sauvegarder une entité nulle."); }
			BRIDATOEnrDocument_compte enr = EntiteToEnr(entite);
			// The returned entity is rebuilt from the saved record, so values set during the save,
			// such as a new key, reach the caller.
			enr = SauvegardeEnregistrement(enr);
			return EnrToEntite(enr);
		}
		
		/// <summary>
		/// Sauvegarde un ensemble d'entité.
		/// </summary>
		/// <param name="entites">Les entités à sauvegarder.</param>
		/// <returns>Les entités sauvegardées.</returns>
		public DocumentCompte[] SauvegardeEnregistrements(IEnumerable<DocumentCompte> entites)
		{
			// Nulls are filtered out by EntiteToEnr, so the result holds one entity per non-null
			// input.
			BRIDATOEnrDocument_compte[] enrs = EntiteToEnr(entites);
			return EnrsToEntites(SauvegardeEnregistrements(enrs));
		}

		/// <summary>
		/// Retourne une entité.
		/// </summary>
		/// <param name="clePrimaire">La clé primaire de l'enregistrement.</param>
		/// <returns>L'enregistrement. nulle si l'enregistrement n'est pas trouvé.</returns>
		public DocumentCompte SelectUneEntite(object clePrimaire)
		{
			// Returns null when no row matches, because EnrToEntite passes a null record straight
			// through.
			return EnrToEntite(SelectUnEnregistrement(clePrimaire));
		}
		#endregion Methodes

		#region SelectSpecifiques

		/// <summary>
		/// Charge le tableau des enregistrements de DOCUMENT_COMPTE relatifs à un CPT_CODE.
		/// </summary>
		public BRIDATOEnrDocument_compte[] SelectEnrsParCptCode(string idLie)
		{
			// Single quotes are doubled so the code stays inside one SQL string literal. For
			// example, O'K becomes 'O''K'. A null code gives the condition ='' .
			SQLSelectEnregistrements($"({typeof(BRIDATOEnrDocument_compte).ChampPourRequete("sCptCode")}='{idLie?.Replace("'", "''")}')");
			// Returns the table's shared loaded array, which is replaced on the next select.
			return enregistrements;
		}
		/// <summary>
		/// Charge le tableau des enregistrements de DOCUMENT_COMPTE relatifs à une liste de CPT_CODE.
		/// </summary>
		public BRIDATOEnrDocument_compte[] SelectEnrsParCptCode(IEnumerable<string> idsLies)
		{
			// A null or empty list returns an empty array without running a query, because IN ()
			// would not be valid SQL.
			if (idsLies == null || idsLies.Count() == 0) { return new BRIDATOEnrDocument_compte[] { }; }
			string condition = "";
			foreach (var id in idsLies)
			{
				// Builds ", 'a', 'b'". A null element in the list throws here.
				condition += ", '" + id.ToString().Replace("'", "''") + "'";
			}

			// Substring(1) removes only the leading comma and leaves a space, giving IN ( 'a',
			// 'b').
			SQLSelectEnregistrements($"({typeof(BRIDATOEnrDocument_compte).ChampPourRequete("sCptCode")} IN ({condition.Substring(1)}))");
			return enregistrements;
		}

		/// <summary>
		/// Charge le tableau des entités de DOCUMENT_COMPTE relatifs à une liste de CPT_CODE.
		/// </summary>
		public DocumentCompte[] SelectEntitesParCptCode(IEnumerable<string> idLies)
		{
			return EnrsToEntites(SelectEnrsParCptCode(idLies));
		}
		/// <summary>
		/// Charge le tableau des entités de DOCUMENT_COMPTE relatifs à un CPT_CODE.
		/// </summary>
		public DocumentCompte[] SelectEntitesParCptCode(string idLie)
		{
			return EnrsToEntites(SelectEnrsParCptCode(idLie));
		}
		#endregion SelectSpecifiques

		#region Delete
		public override bool DeleteEnregistrement(BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOEnrDocument_compte enregistrement)
		{
			return base.DeleteEnregistrement(enregistrement);
		}
		public override bool DeleteEnregistrement(object clePrimaire)
		{
			// A key that is not an int is looked up first, per the existing note, before the base
			// class deletes it.
			if(!(clePrimaire is int)) { SelectUnEnregistrement(clePrimaire); } //Pour vérifier qu'il n'y a pas d'ambigüité sur les cles numériques.
			return base.DeleteEnregistrement(clePrimaire);
		}
		/// <summary>
		/// Loads the matching rows into enregistrements before the base delete runs with the same
		/// condition.
		/// </summary>
		public override bool DeleteEnregistrements(string condition)
		{
			// On charge les enregistrements pour les supprimer
			SQLSelectEnregistrements(condition);
			return base.DeleteEnregistrements(condition);
		}
		public override bool DeleteEnregistrements(BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOEnrDocument_compte[] enregistrements)
		{
			// Nothing to delete counts as success, and the base class is not called.
			if (enregistrements == null || enregistrements.Count() == 0){ return true; }
			return base.DeleteEnregistrements(enregistrements);
		}
		#endregion Delete

		#region DeleteEntite


		/// <summary>
		/// Supprime l'enregistrement correspondant à l'entité.
		/// </summary>
		/// <param name="entite">Le DocumentCompte actuelle</param>
		public bool DeleteEnregistrement(DocumentCompte entite){ return DeleteEnregistrement(entite.Id); }

		/// <summary>
		/// Supprime l'enregistrement clef primaire 
		/// </summary>
		public bool DeleteEnregistrement(int id){ return DeleteEnregistrements($"({typeof(BRIDATOEnrDocument_compte).ChampPourRequete("iId")}={id})"); }

		#endregion DeleteEntite

		#region "DeleteParComptetence"


		/// <summary>
		/// Supprime les enregistrements(s) dont sCptCode vaut idLie.
		/// </summary>
		/// <param name="idLie">Le code compte recherché</param>
		public bool DeleteParCptCode(string idLie){ return DeleteEnregistrements($"({typeof(BRIDATOEnrDocument_compte).ChampPourRequete("sCptCode")}='{idLie?.Replace("'", "''")}')"); }

		/// <summary>
		/// Supprime les enregistrements(s) dont sCptCode appartient à la liste des codes.
		/// </summary>
		/// <param name="idsLies">Les codes comptes recherchés</param>
		public bool DeleteParCptCode(IEnumerable<string> idsLies)
		{
			// An empty or null list returns true without running any SQL.
			if (idsLies == null || idsLies.Count() == 0) { return true; }
			string condition = "";
			foreach (var id in idsLies)
			{
				condition += ", '" + id.ToString().Replace("'", "''") + "'";
			}
			
			return DeleteEnregistrements($"({typeof(BRIDATOEnrDocument_compte).ChampPourRequete("sCptCode")} IN ({condition.Substring(1)}))");
		}
		#endregion DeleteParComptetence
	}
}
