using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using BRIDATO;
using BRIDATO.SQL;
using BRIDATO.ICompte.Gestion;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Extension;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta {
	#region BRIDATOTableUsufruitier
	
	/// <summary>
	/// Classe de gestion des enregistrements de la table USUFRUITIER.<br></br>
	/// Doit être sous-chargée selon les besoins de l'application.
	/// </summary>
	public class BRIDATOTableUsufruitier: BRIDATOTable<BRIDATOEnrUsufruitier> {

		#region Constructeurs
		
		/// <summary> 
		/// Constructeur d'une table 
		/// </summary>
		/// <param name="bddcnx">Connection a la base de données que représente la table.</param>
		public BRIDATOTableUsufruitier(BRIDATOBddCnx bddcnx): base(bddcnx, false) {
		}
		
		/// <summary> 
		/// Constructeur d'une table 
		/// </summary>
		/// <param name="bddcnx">Connection a la base de données que représente la table.</param>
		public BRIDATOTableUsufruitier(BRIDATOBddCnx bddcnx,bool barchive = false): base(bddcnx,barchive) {
		}
		
		
		#endregion

		#region Méthodes abstraites
		
		/// <summary>
		/// Fonction retournant le type d'enregistrment attendu par la table
		/// </summary>
		/// <returns></returns>
		protected override Type getTypeEnregistrement() {
			// Tells the base table which record class to build for each row.
			return typeof(BRIDATOEnrUsufruitier);
		}

		/// <summary>
		/// Entities for the records currently held by the table, in the same order.
		/// </summary>
		public Usufruitier[] Entites => EnrsToEntites(enregistrements);

		/// <summary>
		/// Entity to record, field by field. A new column must be added here and in
		/// CopieEnrToEntite, or it is silently lost in one direction.
		/// </summary>
		private void CopieEntiteToEnr(Usufruitier entite, ref BRIDATOEnrUsufruitier enr)

		{
			enr.iId = entite.Id;
			enr.iCodeNupro = entite.CodeNupro;
			enr.iAssCode = entite.AssCode;
			enr.sTitre = entite.Titre;
			enr.sNom = entite.Nom;
			enr.sPrenom = entite.Prenom;
			enr.sSiret = entite.Siret;
			enr.sComnCode = entite.ComnCode;
			enr.sComn = entite.Comn;
			enr.sPaysn = entite.Paysn;
			enr.iNumDeb = entite.NumDeb;
			enr.sAdresseDeb = entite.AdresseDeb;
			enr.sCpltDeb = entite.CpltDeb;
			enr.sCpDeb = entite.CpDeb;
			enr.sVilleDeb = entite.VilleDeb;
			enr.sPaysDeb = entite.PaysDeb;
			enr.iNumFin = entite.NumFin;
			enr.sAdresseFin = entite.AdresseFin;
			enr.sCpltFin = entite.CpltFin;
			enr.sCpFin = entite.CpFin;
			enr.sVilleFin = entite.VilleFin;
			enr.sPaysFin = entite.PaysFin;
			enr.rNbpart = entite.Nbpart;
			enr.dDatn = entite.Datn;
			enr.bMorale = entite.Morale;
			enr.sNomjf = entite.Nomjf;
			enr.sDepn = entite.Depn;
		}

		/// <summary>
		/// Record to entity, field by field; the mirror of CopieEntiteToEnr.
		/// </summary>
		private static void CopieEnrToEntite(BRIDATOEnrUsufruitier enr, ref Usufruitier entite)

		{
			entite.Id = enr.iId;
			entite.CodeNupro = enr.iCodeNupro;
			entite.AssCode = enr.iAssCode;
			entite.Titre = enr.sTitre;
			entite.Nom = enr.sNom;
			entite.Prenom = enr.sPrenom;
			entite.Siret = enr.sSiret;
			entite.ComnCode = enr.sComnCode;
			entite.Comn = enr.sComn;
			entite.Paysn = enr.sPaysn;
			entite.NumDeb = enr.iNumDeb;
			entite.AdresseDeb = enr.sAdresseDeb;
			entite.CpltDeb = enr.sCpltDeb;
			entite.CpDeb = enr.sCpDeb;
			entite.VilleDeb = enr.sVilleDeb;
			entite.PaysDeb = enr.sPaysDeb;
			entite.NumFin = enr.iNumFin;
			entite.AdresseFin = enr.sAdresseFin;
			entite.CpltFin = enr.sCpltFin;
			entite.CpFin = enr.sCpFin;
			entite.VilleFin = enr.sVilleFin;
			entite.PaysFin = enr.sPaysFin;
			entite.Nbpart = enr.rNbpart;
			entite.Datn = enr.dDatn;
			entite.Morale = enr.bMorale;
			entite.Nomjf = enr.sNomjf;
			entite.Depn = enr.sDepn;
		}

		/// <summary>
		/// Converts one entity to a record ready for saving; returns null for a null entity and
		/// throws when a positive id has no stored row.
		/// </summary>
		public BRIDATOEnrUsufruitier EntiteToEnr(Usufruitier entite)
		{
			if (entite == null)
				return null;

			// Id 0 marks a new row and skips the lookup; any other id must match an existing row,
			// so changes land on the loaded record instead of a fresh one.
			BRIDATOEnrUsufruitier enr = entite.Id == 0 ? new BRIDATOEnrUsufruitier() : SelectUnEnregistrement(entite.Id);

			// A null here means the lookup found nothing for a non-zero id.
			if (enr == null)
			{
				// A positive id with no stored row throws; a negative id with no row falls through
				// and gets a new record.
				if (entite.Id > 0)
					throw new Exception($"Impossible de trouver de Usufruitier avec l'id : {entite.Id}");
				enr = new BRIDATOEnrUsufruitier();
			}

			// The copy goes through the record setters, so text is cut to its column length and
			// only changed fields are recorded as modified.
			CopieEntiteToEnr(entite, ref enr);

			return enr;
		}

		/// <summary>
		/// Converts many entities to records, skipping null entries, so the result can be shorter
		/// than the input.
		/// </summary>
		public BRIDATOEnrUsufruitier[] EntiteToEnr(IEnumerable<Usufruitier> entites)
		{
			// All rows are loaded once before the loop, ahead of the per-entity lookups by id.
			recupAll();

			List<BRIDATOEnrUsufruitier> lst = new List<BRIDATOEnrUsufruitier>();
			foreach (var entite in entites)
			{
				if (entite != null)
					lst.Add(EntiteToEnr(entite));
			}
			return lst.ToArray();
		}

		/// <summary>
		/// Builds a new entity from a record; a null record gives null.
		/// </summary>
		public static Usufruitier EnrToEntite(BRIDATOEnrUsufruitier enr)
		{
			if (enr == null)
				return null;

			Usufruitier entite = new Usufruitier();

			CopieEnrToEntite(enr, ref entite);

			return entite;
		}

		/// <summary>
		/// Keeps one output slot per input, so a null record stays null at the same position.
		/// </summary>
		public static Usufruitier[] EnrsToEntites(IEnumerable<BRIDATOEnrUsufruitier> enrs)
		{
			List<Usufruitier> lst = new List<Usufruitier>();
			foreach (var enr in enrs)
			{
				lst.Add(enr == null ? null : EnrToEntite(enr));
			}
			return lst.ToArray();
		}

		/// <summary>
		/// Sauvegarde un enregistrement en BDD
		/// </summary>
		/// <param name="entite">Element à sauvegarder</param>
		/// <returns>Enregistrement sauvegardé</returns>
		public Usufruitier SauvegardeEnregistrement(Usufruitier entite)
		{
			if (entite == null)
				throw new Exception("Impossible de sauvegarder une entité nulle.");

			return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
		}

		/// <summary>
		/// Sauvegarde plusieurs enregistrements
		/// </summary>
		/// <param name="entites">Enregistrement à sauvegarder</param>
		/// <returns>Enregistrement sauvegardé</returns>
		public Usufruitier[] SauvegardeEnregistrements(IEnumerable<Usufruitier> entites)
		{
			var tabEnrs = EntiteToEnr(entites);

			var tabRetour = SauvegardeEnregistrements(tabEnrs);

			return EnrsToEntites(tabRetour);
		}


		/// <summary>
		/// Returns null when no row has this key.
		/// </summary>
		public Usufruitier SelectUneEntite(object clePrimaire)
		{
			return EnrToEntite(SelectUnEnregistrement(clePrimaire));
		}

		/// <summary>
		/// Selection des usufruitiers par code de propriétaire
		/// </summary>
		/// <param name="idLie">Code Nupro dans usufruitier</param>
		/// <returns>Enregistrements correspondants</returns>
		public BRIDATOEnrUsufruitier[] SelectEnrsParCodeNupro(int idLie)
		{
			SQLSelectEnregistrements($"({typeof(BRIDATOEnrUsufruitier).ChampPourRequete("iCodeNupro")}={idLie})");
			return enregistrements;
		}

		/// <summary>
		/// Selection des Usufruitiers par code propriétaire
		/// </summary>
		/// <param name="idsLies">Tableau d'identifiants de code Nupro dans usufruitier</param>
		/// <returns>Enregistrements correspondants</returns>
		public BRIDATOEnrUsufruitier[] SelectEnrsParCodeNupro(IEnumerable<int> idsLies)
		{
			if (idsLies == null || idsLies.Count() == 0)
				return new BRIDATOEnrUsufruitier[0];

			string cond = "";

			// Codes are ints, so the list text holds only digits, signs and commas; for 3, 7 and
			// 12 it reads ",3,7,12" and Substring(1) drops the leading comma to give "3,7,12".
			foreach (var item in idsLies)
				cond += "," + item.ToString();

			SQLSelectEnregistrements($"({typeof(BRIDATOEnrUsufruitier).ChampPourRequete("iCodeNupro")} IN ({cond.Substring(1)}))");

			return enregistrements;
		}

		/// <summary>
		/// Selection des usufruitiers par code propriétaire
		/// </summary>
		/// <param name="idLies">Codes Nupro dans usufruitier</param>
		/// <returns>Entités correspondantes</returns>
		public Usufruitier[] SelectEntitesParCodeNupro(IEnumerable<int> idLies)
		{
			return EnrsToEntites(SelectEnrsParCodeNupro(idLies));
		}

		/// <summary>
		/// Selection des Usufruitiers par code propriétaire
		/// </summary>
		/// <param name="idLie">Code Nupro dans usufruitier</param>
		/// <returns>Enregistrement correspondants</returns>
		public Usufruitier[] SelectEntitesParCodeNupro(int idLie)
		{
			return EnrsToEntites(SelectEnrsParCodeNupro(idLie));
		}


		public override bool DeleteEnregistrement(BRIDATOEnrUsufruitier enregistrement)
		{
			return base.DeleteEnregistrement(enregistrement);
		}

		/// <summary>
		/// An int key goes straight to the base delete; other key types are looked up first.
		/// </summary>
		public override bool DeleteEnregistrement(object clePrimaire)
		{
			if (clePrimaire is int)
				// Si c'est un entier, on suppose que la clé primaire forcée contient l'ID
				return base.DeleteEnregistrement(clePrimaire);

			SelectUnEnregistrement(clePrimaire);
			return base.DeleteEnregistrement(clePrimaire);
		}

		/// <summary>
		/// The rows matching the condition are loaded before the base delete runs on the same
		/// condition.
		/// </summary>
		public override bool DeleteEnregistrements(string condition)
		{
			SQLSelectEnregistrements(condition);
			return base.DeleteEnregistrements(condition);
		}

		public override bool DeleteEnregistrements(BRIDATOEnrUsufruitier[] enregistrements)
		{
			// A null or empty array counts as success with nothing deleted.
			if (enregistrements == null || enregistrements.Count() == 0)
				return true;
			return base.DeleteEnregistrements(enregistrements);
		}

		/// <summary>
		/// Suppression de l'enregistrement dans la base via une entité Usufruitier
		/// </summary>
		/// <param name="entite">Entité service à supprimer</param>
		/// <returns>Réussite</returns>
		public bool DeleteEnregistrement(Usufruitier entite)
		{
			return DeleteEnregistrement(entite.Id);
		}

		/// <summary>
		/// Deletes through a condition on the id column rather than through a loaded record.
		/// </summary>
		public bool DeleteEnregistrement(int id)
		{
			return DeleteEnregistrements($"({typeof(BRIDATOEnrUsufruitier).ChampPourRequete("iId")}={id})");
		}

		/// <summary>
		/// Suppression des usufruitiers d'un propriétaire
		/// </summary>
		/// <param name="idLie">Code Nupro dans usufruitier</param>
		/// <returns>Réussite</returns>
		public bool DeleteParCodeNupro(int idLie)
		{
			return DeleteEnregistrements($"({typeof(BRIDATOEnrUsufruitier).ChampPourRequete("iCodeNupro")}={idLie})");
		}

		/// <summary>
		/// Suppression des usufruitiers d'une liste de propriétaires
		/// </summary>
		/// <param name="idsLies">Code Nupro dans usufruitier</param>
		/// <returns>Réussite</returns>
		public bool DeleteParCodeNupro(IEnumerable<int> idsLies)
		{
			if (idsLies == null || idsLies.Count() == 0)
				return true;

			string cond = "";

			// Same list building as the selection by code list: ",4,9" becomes "4,9".
			foreach (var item in idsLies)
				cond += "," + item.ToString();

			return DeleteEnregistrements($"({typeof(BRIDATOEnrUsufruitier).ChampPourRequete("iCodeNupro")} IN ({cond.Substring(1)}))");
		}

		#endregion

	}

	#endregion
}
