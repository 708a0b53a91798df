/*
 * Converts accounting entry lines between database records (BRIDATOEnrLigne_ecriture) and
 * LigneEcriture entities, and builds SQL conditions to select or delete those lines by one linked
 * column. Each select method runs SQLSelectEnregistrements on the inherited table and then returns
 * the inherited enregistrements collection, so the result is whatever the last query on this
 * instance loaded. Entity saves first map the entity onto a record, loading the stored record when
 * the entity has an id, and then call the base save. Every delete path first removes dependent
 * rows, by line id, from three linked tables (analytique, échéance, TVA encaissement lines), and
 * only then deletes the lines themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
	public class BRIDATOTableLigne_ecriture : BRIDATOTable<BRIDATOEnrLigne_ecriture>
	{

		/// <summary>
		/// Linked tables stay null until a delete first needs them; the matching private properties
		/// create them and rebuild them on connection change.
		/// </summary>
		private BRIDATOTableAnalytique tableAnalytiqueLiee;
		private BRIDATOTableEcheance tableEcheanceLiee;
		private BRIDATOTableLigne_tva_encaissement tableLigne_tva_encaissementLiee;

		#region Constructeurs

		public BRIDATOTableLigne_ecriture(BRIDATOBddCnx bddcnx)
			: base(bddcnx, false)
		{
		}

		/// <summary>
		/// barchive is passed unchanged to the base table; the other constructor always passes
		/// false.
		/// </summary>
		public BRIDATOTableLigne_ecriture(BRIDATOBddCnx bddcnx, bool barchive = false)
					: base(bddcnx, barchive)
		{
		}

		protected override Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrLigne_ecriture);
		}

		/// <summary>
		/// Forwards raw SQL fragments to the base select and returns its count; the loaded rows
		/// remain in enregistrements and can be read as entities through Entites.
		/// </summary>
		public int SelectEnrsParCondition(string psCondition = "", string psOrderBy = "", string psLimit = "")
		{
			return this.SQLSelectEnregistrements(psCondition, psOrderBy, psLimit);
		}



		/// <summary>
		/// Lazily creates the linked table on this table's connection and creates a new one
		/// whenever the cached instance reports a connection other than the current cnx, so
		/// dependent deletes run on the same connection as this table.
		/// </summary>
		private BRIDATOTableAnalytique TableAnalytiqueLiee
		{
			get
			{
				if (tableAnalytiqueLiee == null || tableAnalytiqueLiee.getCnx() != this.cnx)
				{
					tableAnalytiqueLiee = new BRIDATOTableAnalytique(this.cnx);
				}
				return tableAnalytiqueLiee;
			}
		}

		private BRIDATOTableEcheance TableEcheanceLiee
		{
			get
			{
				if (tableEcheanceLiee == null || tableEcheanceLiee.getCnx() != this.cnx)
				{
					tableEcheanceLiee = new BRIDATOTableEcheance(this.cnx);
				}
				return tableEcheanceLiee;
			}
		}

		private BRIDATOTableLigne_tva_encaissement TableLigne_tva_encaissementLiee
		{
			get
			{
				if (tableLigne_tva_encaissementLiee == null || tableLigne_tva_encaissementLiee.getCnx() != this.cnx)
				{
					tableLigne_tva_encaissementLiee = new BRIDATOTableLigne_tva_encaissement(this.cnx);
				}
				return tableLigne_tva_encaissementLiee;
			}
		}

		/// <summary>
		/// Converts the current enregistrements buffer on every read, so each access returns a new
		/// array reflecting the last select.
		/// </summary>
		public LigneEcriture[] Entites
		{
			get
			{
				return EnrsToEntites(this.enregistrements);
			}
		}

		#endregion

		#region Manipulations d'enregistrements et d'entités

		/// <summary>
		/// Doubles single quotes so a value can be placed inside a quoted SQL literal, for example
		/// O'B becomes O''B; null is returned as null.
		/// </summary>
		private static string EchapperValeur(string valeur)
		{
			return valeur == null ? null : valeur.Replace("'", "''");
		}

		/// <summary>
		/// Copies every mapped column from entity to record; CopieEnrToEntite must list the same
		/// fields in the opposite direction, or a column added to one will be lost on save or load.
		/// </summary>
		private void CopieEntiteToEnr(LigneEcriture entite, ref BRIDATOEnrLigne_ecriture enr)
		{
			enr.iId = entite.Id;
			enr.iJour = entite.Jour;
			enr.iOrdre = entite.Ordre;
			enr.sPiece = entite.Piece;
			enr.sLib = entite.Lib;
			enr.rDebOrg = entite.DebOrg;
			enr.rCreOrg = entite.CreOrg;
			enr.rDebPiv = entite.DebPiv;
			enr.rCrePiv = entite.CrePiv;
			enr.bConv = entite.Conv;
			enr.sLet = entite.Let;
			enr.bLetp1 = entite.Letp1;
			enr.dAnc = entite.Anc;
			enr.dRapp = entite.Rapp;
			enr.iFolio = entite.Folio;
			enr.bVal = entite.Val;
			enr.sRegl = entite.Regl;
			enr.iBqeDossier = entite.BqeDossier;
			enr.iBqeTiers = entite.BqeTiers;
			enr.bExt = entite.Ext;
			enr.sInfosEic = entite.InfosEic;
			enr.rQte = entite.Qte;
			enr.sUnite = entite.Unite;
			enr.bComptage = entite.Comptage;
			enr.iEcrCode = entite.EcrCode;
			enr.sCptCode = entite.CptCode;
			enr.sTvaCode = entite.TvaCode;
			enr.sCptTrf = entite.CptTrf;
			enr.sGed = entite.Ged;
			enr.iRbqCode = entite.RbqCode;
			enr.iCodeMdb = entite.CodeMdb;
			enr.dDateTva = entite.DateTva;
			enr.iValEcr = entite.ValEcr;
			enr.sUnCode = entite.UnCode;
			enr.sUrl = entite.Url;
			enr.sNote = entite.Note;
			enr.rTaux = entite.Taux;
			enr.bLetPartiel = entite.LetPartiel;
			enr.sFacture = entite.Facture;
			enr.rQte2 = entite.Qte2;
			enr.sUnCode2 = entite.UnCode2;
		}

		/// <summary>
		/// Mirror of CopieEntiteToEnr, used by both single and bulk conversions to entities.
		/// </summary>
		private static void CopieEnrToEntite(BRIDATOEnrLigne_ecriture enr, ref LigneEcriture entite)
		{
			entite.Id = enr.iId;
			entite.Jour = enr.iJour;
			entite.Ordre = enr.iOrdre;
			entite.Piece = enr.sPiece;
			entite.Lib = enr.sLib;
			entite.DebOrg = enr.rDebOrg;
			entite.CreOrg = enr.rCreOrg;
			entite.DebPiv = enr.rDebPiv;
			entite.CrePiv = enr.rCrePiv;
			entite.Conv = enr.bConv;
			entite.Let = enr.sLet;
			entite.Letp1 = enr.bLetp1;
			entite.Anc = enr.dAnc;
			entite.Rapp = enr.dRapp;
			entite.Folio = enr.iFolio;
			entite.Val = enr.bVal;
			entite.Regl = enr.sRegl;
			entite.BqeDossier = enr.iBqeDossier;
			entite.BqeTiers = enr.iBqeTiers;
			entite.Ext = enr.bExt;
			entite.InfosEic = enr.sInfosEic;
			entite.Qte = enr.rQte;
			entite.Unite = enr.sUnite;
			entite.Comptage = enr.bComptage;
			entite.EcrCode = enr.iEcrCode;
			entite.CptCode = enr.sCptCode;
			entite.TvaCode = enr.sTvaCode;
			entite.CptTrf = enr.sCptTrf;
			entite.Ged = enr.sGed;
			entite.RbqCode = enr.iRbqCode;
			entite.CodeMdb = enr.iCodeMdb;
			entite.DateTva = enr.dDateTva;
			entite.ValEcr = enr.iValEcr;
			entite.UnCode = enr.sUnCode;
			entite.Url = enr.sUrl;
			entite.Note = enr.sNote;
			entite.Taux = enr.rTaux;
			entite.LetPartiel = enr.bLetPartiel;
			entite.Facture = enr.sFacture;
			entite.Qte2 = enr.rQte2;
			entite.UnCode2 = enr.sUnCode2;
		}

		/// <summary>
		/// Id 0 marks a new line and gets a fresh record; any other id loads the stored record
		/// first, so record state not held by the entity is kept and only the mapped fields are
		/// overwritten.
		/// </summary>
		public BRIDATOEnrLigne_ecriture EntiteToEnr(LigneEcriture entite)
		{
			if (entite == null)
			{
				return null;
			}
			BRIDATOEnrLigne_ecriture enr = (entite.Id == 0) ? new BRIDATOEnrLigne_ecriture() : SelectUnEnregistrement(entite.Id);
			// A positive id that cannot be found throws, for example Id 7 with no stored row; a
			// negative id that is not found falls back to a fresh record instead.
			if (enr == null)
			{
				if (entite.Id > 0)
					throw new Exception(string.Format("Impossible de trouver de LigneEcriture avec l'id : {0}", entite.Id));
				enr = new BRIDATOEnrLigne_ecriture();
			}
			CopieEntiteToEnr(entite, ref enr);
			return enr;
		}

		public BRIDATOEnrLigne_ecriture[] EntiteToEnr(IEnumerable<LigneEcriture> entites)
		{
			// recupAll runs once before the per-entity lookups done by EntiteToEnr.
			recupAll();
			List<BRIDATOEnrLigne_ecriture> enrs = new List<BRIDATOEnrLigne_ecriture>();
			foreach (LigneEcriture entite in entites)
			{
				// Null entities are skipped, so the returned array can be shorter than the input
				// and then no longer lines up with it by index.
				if (entite != null)
					enrs.Add(EntiteToEnr(entite));
			}

			return enrs.ToArray();
		}

		public static LigneEcriture EnrToEntite(BRIDATOEnrLigne_ecriture enr)
		{
			if (enr == null)
			{
				return null;
			}
			LigneEcriture entite = new LigneEcriture();
			CopieEnrToEntite(enr, ref entite);
			return entite;
		}

		/// <summary>
		/// Unlike the entity-to-record list conversion, null records are kept as null entries, so
		/// output positions match input positions.
		/// </summary>
		public static LigneEcriture[] EnrsToEntites(IEnumerable<BRIDATOEnrLigne_ecriture> enrs)
		{
			List<LigneEcriture> entites = new List<LigneEcriture>();
			foreach (BRIDATOEnrLigne_ecriture enr in enrs)
			{
				LigneEcriture entite = (enr == null) ? null : new LigneEcriture();
				if (entite != null)
					CopieEnrToEntite(enr, ref entite);
				entites.Add(entite);
			}

			return entites.ToArray();
		}


		/// <summary>
		/// Null is rejected with an exception rather than returned; the entity returned is built
		/// from the record that the base save hands back, not from the argument.
		/// </summary>
		public LigneEcriture SauvegardeEnregistrement(LigneEcriture entite)
		{
			if (entite == null)
			{
				throw new Exception("Impossible de sauvegarder une entité nulle.");
			}
			BRIDATOEnrLigne_ecriture enr = EntiteToEnr(entite);
			return EnrToEntite(SauvegardeEnregistrement(enr));
		}

		/// <summary>
		/// Goes through EntiteToEnr(IEnumerable), so null entities are dropped before the base save
		/// and never appear in the result.
		/// </summary>
		public LigneEcriture[] SauvegardeEnregistrements(IEnumerable<LigneEcriture> entites)
		{
			BRIDATOEnrLigne_ecriture[] enrs = EntiteToEnr(entites);
			return EnrsToEntites(base.SauvegardeEnregistrements(enrs));
		}

		public LigneEcriture SelectUneEntite(object clePrimaire)
		{
			BRIDATOEnrLigne_ecriture enr = SelectUnEnregistrement(clePrimaire);
			return EnrToEntite(enr);
		}

		/// <summary>
		/// Builds a condition such as (col=5), where col is the column name given by
		/// ChampPourRequete for iBqeTiers.
		/// </summary>
		public BRIDATOEnrLigne_ecriture[] SelectEnrsParBqeTiers(int idLie)
		{
			string condition = string.Format("({0}={1})", "iBqeTiers".ChampPourRequete(typeof(BRIDATOEnrLigne_ecriture)), idLie);
			SQLSelectEnregistrements(condition);
			return enregistrements;
		}

		/// <summary>
		/// A null or empty list returns an empty array without querying, and the enregistrements
		/// buffer is left as it was.
		/// </summary>
		public BRIDATOEnrLigne_ecriture[] SelectEnrsParBqeTiers(IEnumerable<int> idsLies)
		{
			if (idsLies == null || idsLies.Count() == 0)
				return new BRIDATOEnrLigne_ecriture[] { };
			// Each id is prefixed with a comma and Substring(1) strips the first one: ids 3 and 8
			// give ",3,8", then "3,8", then (col IN (3,8)).
			string sIds = "";
			foreach (int i in idsLies)
			{
				sIds += "," + i.ToString();
			}
			string condition = string.Format("({0} IN ({1}))", "iBqeTiers".ChampPourRequete(typeof(BRIDATOEnrLigne_ecriture)), sIds.Substring(1));
			SQLSelectEnregistrements(condition);
			return enregistrements;
		}

		public LigneEcriture[] SelectEntitesParBqeTiers(IEnumerable<int> idLies)
		{
			return EnrsToEntites(SelectEnrsParBqeTiers(idLies));
		}

		public LigneEcriture[] SelectEntitesParBqeTiers(int idLie)
		{
			return EnrsToEntites(SelectEnrsParBqeTiers(idLie));
		}

		/// <summary>
		/// Same pattern as the iBqeTiers selects, applied to iEcrCode.
		/// </summary>
		public BRIDATOEnrLigne_ecriture[] SelectEnrsParEcrCode(int idLie)
		{
			string condition = string.Format("({0}={1})", "iEcrCode".ChampPourRequete(typeof(BRIDATOEnrLigne_ecriture)), idLie);
			SQLSelectEnregistrements(condition);
			return enregistrements;
		}

		public BRIDATOEnrLigne_ecriture[] SelectEnrsParEcrCode(IEnumerable<int> idsLies)
		{
			if (idsLies == null || idsLies.Count() == 0)
				return new BRIDATOEnrLigne_ecriture[] { };
			string sIds = "";
			foreach (int i in idsLies)
			{
				sIds += "," + i.ToString();
			}
			string condition = string.Format("({0} IN ({1}))", "iEcrCode".ChampPourRequete(typeof(BRIDATOEnrLigne_ecriture)), sIds.Substring(1));
			SQLSelectEnregistrements(condition);
			return enregistrements;
		}

		public LigneEcriture[] SelectEntitesParEcrCode(IEnumerable<int> idLies)
		{
			return EnrsToEntites(SelectEnrsParEcrCode(idLies));
		}

		public LigneEcriture[] SelectEntitesParEcrCode(int idLie)
		{
			return EnrsToEntites(SelectEnrsParEcrCode(idLie));
		}

		/// <summary>
		/// The value is escaped and wrapped in single quotes because sCptCode is compared as a SQL
		/// string literal.
		/// </summary>
		public BRIDATOEnrLigne_ecriture[] SelectEnrsParCptCode(string idLie)
		{
			string condition = string.Format("({0}='{1}')", "sCptCode".ChampPourRequete(typeof(BRIDATOEnrLigne_ecriture)), EchapperValeur(idLie));
			SQLSelectEnregistrements(condition);
			return enregistrements;
		}

		/// <summary>
		/// Each value is escaped and quoted; after Substring(1) a leading space remains, so "401"
		/// and "411" give " '401', '411'", which SQL accepts inside IN.
		/// </summary>
		public BRIDATOEnrLigne_ecriture[] SelectEnrsParCptCode(IEnumerable<string> idsLies)
		{
			if (idsLies == null || idsLies.Count() == 0)
				return new BRIDATOEnrLigne_ecriture[] { };
			string sIds = "";
			foreach (string i in idsLies)
			{
				sIds += ", '" + EchapperValeur(i.ToString()) + "'";
			}
			string condition = string.Format("({0} IN ({1}))", "sCptCode".ChampPourRequete(typeof(BRIDATOEnrLigne_ecriture)), sIds.Substring(1));
			SQLSelectEnregistrements(condition);
			return enregistrements;
		}

		public LigneEcriture[] SelectEntitesParCptCode(IEnumerable<string> idLies)
		{
			return EnrsToEntites(SelectEnrsParCptCode(idLies));
		}

		public LigneEcriture[] SelectEntitesParCptCode(string idLie)
		{
			return EnrsToEntites(SelectEnrsParCptCode(idLie));
		}

		/// <summary>
		/// Same quoted-string pattern as the sCptCode selects, applied to sTvaCode.
		/// </summary>
		public BRIDATOEnrLigne_ecriture[] SelectEnrsParTvaCode(string idLie)
		{
			string condition = string.Format("({0}='{1}')", "sTvaCode".ChampPourRequete(typeof(BRIDATOEnrLigne_ecriture)), EchapperValeur(idLie));
			SQLSelectEnregistrements(condition);
			return enregistrements;
		}

		public BRIDATOEnrLigne_ecriture[] SelectEnrsParTvaCode(IEnumerable<string> idsLies)
		{
			if (idsLies == null || idsLies.Count() == 0)
				return new BRIDATOEnrLigne_ecriture[] { };
			string sIds = "";
			foreach (string i in idsLies)
			{
				sIds += ", '" + EchapperValeur(i.ToString()) + "'";
			}
			string condition = string.Format("({0} IN ({1}))", "sTvaCode".ChampPourRequete(typeof(BRIDATOEnrLigne_ecriture)), sIds.Substring(1));
			SQLSelectEnregistrements(condition);
			return enregistrements;
		}

		public LigneEcriture[] SelectEntitesParTvaCode(IEnumerable<string> idLies)
		{
			return EnrsToEntites(SelectEnrsParTvaCode(idLies));
		}

		public LigneEcriture[] SelectEntitesParTvaCode(string idLie)
		{
			return EnrsToEntites(SelectEnrsParTvaCode(idLie));
		}

		/// <summary>
		/// Integer pattern again, for iRbqCode.
		/// </summary>
		public BRIDATOEnrLigne_ecriture[] SelectEnrsParRbqCode(int idLie)
		{
			string condition = string.Format("({0}={1})", "iRbqCode".ChampPourRequete(typeof(BRIDATOEnrLigne_ecriture)), idLie);
			SQLSelectEnregistrements(condition);
			return enregistrements;
		}

		public BRIDATOEnrLigne_ecriture[] SelectEnrsParRbqCode(IEnumerable<int> idsLies)
		{
			if (idsLies == null || idsLies.Count() == 0)
				return new BRIDATOEnrLigne_ecriture[] { };
			string sIds = "";
			foreach (int i in idsLies)
			{
				sIds += "," + i.ToString();
			}
			string condition = string.Format("({0} IN ({1}))", "iRbqCode".ChampPourRequete(typeof(BRIDATOEnrLigne_ecriture)), sIds.Substring(1));
			SQLSelectEnregistrements(condition);
			return enregistrements;
		}

		public LigneEcriture[] SelectEntitesParRbqCode(IEnumerable<int> idLies)
		{
			return EnrsToEntites(SelectEnrsParRbqCode(idLies));
		}

		public LigneEcriture[] SelectEntitesParRbqCode(int idLie)
		{
			return EnrsToEntites(SelectEnrsParRbqCode(idLie));
		}

		/// <summary>
		/// Quoted-string pattern again, for sUnCode.
		/// </summary>
		public BRIDATOEnrLigne_ecriture[] SelectEnrsParUnCode(string idLie)
		{
			string condition = string.Format("({0}='{1}')", "sUnCode".ChampPourRequete(typeof(BRIDATOEnrLigne_ecriture)), EchapperValeur(idLie));
			SQLSelectEnregistrements(condition);
			return enregistrements;
		}

		public BRIDATOEnrLigne_ecriture[] SelectEnrsParUnCode(IEnumerable<string> idsLies)
		{
			if (idsLies == null || idsLies.Count() == 0)
				return new BRIDATOEnrLigne_ecriture[] { };
			string sIds = "";
			foreach (string i in idsLies)
			{
				sIds += ", '" + EchapperValeur(i.ToString()) + "'";
			}
			string condition = string.Format("({0} IN ({1}))", "sUnCode".ChampPourRequete(typeof(BRIDATOEnrLigne_ecriture)), sIds.Substring(1));
			SQLSelectEnregistrements(condition);
			return enregistrements;
		}

		public LigneEcriture[] SelectEntitesParUnCode(IEnumerable<string> idLies)
		{
			return EnrsToEntites(SelectEnrsParUnCode(idLies));
		}

		public LigneEcriture[] SelectEntitesParUnCode(string idLie)
		{
			return EnrsToEntites(SelectEnrsParUnCode(idLie));
		}


		#endregion

		#region DELETE

		/// <summary>
		/// Removes dependents in analytique, then échéance, then TVA encaissement lines, matching
		/// each on the line id; every delete path below calls this before deleting the lines
		/// themselves.
		/// </summary>
		private void SupprimerEnregistrementsLies(int id)
		{
			TableAnalytiqueLiee.DeleteParLeCode(id);
			TableEcheanceLiee.DeleteParLeCode(id);
			TableLigne_tva_encaissementLiee.DeleteParLeCode(id);
		}

		/// <summary>
		/// Bulk form of the cascade, passing all ids to each linked table in one call per table.
		/// </summary>
		private void SupprimerEnregistrementsLies(IEnumerable<int> ids)
		{
			TableAnalytiqueLiee.DeleteParLeCode(ids);
			TableEcheanceLiee.DeleteParLeCode(ids);
			TableLigne_tva_encaissementLiee.DeleteParLeCode(ids);
		}

		public override bool DeleteEnregistrement(BRIDATOEnrLigne_ecriture enregistrement)
		{
			SupprimerEnregistrementsLies(enregistrement.iId);
			return base.DeleteEnregistrement(enregistrement);
		}

		/// <summary>
		/// An int key is used directly as the line id; any other key type is looked up first, and
		/// if no record is found the dependents are left alone while the base delete is still
		/// attempted.
		/// </summary>
		public override bool DeleteEnregistrement(object clePrimaire)
		{
			if (clePrimaire is int)
				SupprimerEnregistrementsLies((int)clePrimaire);
			else
			{
				BRIDATOEnrLigne_ecriture enr = SelectUnEnregistrement(clePrimaire);
				if (enr != null)
					SupprimerEnregistrementsLies(enr.iId);
			}
			return base.DeleteEnregistrement(clePrimaire);
		}

		/// <summary>
		/// Runs the condition as a select first to collect the ids of the lines about to go, which
		/// also replaces the enregistrements buffer; when nothing matches, dependents are skipped
		/// but the base delete still runs.
		/// </summary>
		public override bool DeleteEnregistrements(string condition)
		{
			int nCount = SQLSelectEnregistrements(condition);
			if (nCount > 0)
				SupprimerEnregistrementsLies(enregistrements.Select(e => e.iId));
			return base.DeleteEnregistrements(condition);
		}

		public override bool DeleteEnregistrements(BRIDATOEnrLigne_ecriture[] enregistrements)
		{
			// A null or empty array reports success without touching the database.
			if (enregistrements == null || enregistrements.Count() == 0)
				return true;
			SupprimerEnregistrementsLies(enregistrements.Select(e => e.iId));
			return base.DeleteEnregistrements(enregistrements);
		}

		/// <summary>
		/// Delegates to DeleteEnregistrement(int), so the delete goes through the condition-based
		/// cascade on iId.
		/// </summary>
		public bool DeleteEnregistrement(LigneEcriture entite)
		{
			return DeleteEnregistrement(entite.Id);
		}

		/// <summary>
		/// A call with an int binds to this overload rather than the object one, so integer ids are
		/// deleted through a (col=id) condition and DeleteEnregistrements(string).
		/// </summary>
		public bool DeleteEnregistrement(int id)
		{
			return DeleteEnregistrements(string.Format("({0}={1})", "iId".ChampPourRequete(typeof(BRIDATOEnrLigne_ecriture)), id));
		}

		/// <summary>
		/// Each DeletePar method builds a condition and goes through DeleteEnregistrements(string),
		/// so matching lines have their dependents removed first.
		/// </summary>
		public bool DeleteParBqeTiers(int idLie)
		{
			return DeleteEnregistrements(string.Format("({0}={1})", "iBqeTiers".ChampPourRequete(typeof(BRIDATOEnrLigne_ecriture)), idLie));
		}

		public bool DeleteParBqeTiers(IEnumerable<int> idsLies)
		{
			// An empty or null list returns true with no query, in the same way as the list-based
			// selects.
			if (idsLies == null || idsLies.Count() == 0)
				return true;
			string sIds = "";
			foreach (int i in idsLies)
			{
				sIds += "," + i.ToString();
			}
			return DeleteEnregistrements(string.Format("({0} IN ({1}))", "iBqeTiers".ChampPourRequete(typeof(BRIDATOEnrLigne_ecriture)), sIds.Substring(1)));
		}

		public bool DeleteParEcrCode(int idLie)
		{
			return DeleteEnregistrements(string.Format("({0}={1})", "iEcrCode".ChampPourRequete(typeof(BRIDATOEnrLigne_ecriture)), idLie));
		}

		public bool DeleteParEcrCode(IEnumerable<int> idsLies)
		{
			if (idsLies == null || idsLies.Count() == 0)
				return true;
			string sIds = "";
			foreach (int i in idsLies)
			{
				sIds += "," + i.ToString();
			}
			return DeleteEnregistrements(string.Format("({0} IN ({1}))", "iEcrCode".ChampPourRequete(typeof(BRIDATOEnrLigne_ecriture)), sIds.Substring(1)));
		}

		public bool DeleteParCptCode(string idLie)
		{
			return DeleteEnregistrements(string.Format("({0}='{1}')", "sCptCode".ChampPourRequete(typeof(BRIDATOEnrLigne_ecriture)), EchapperValeur(idLie)));
		}

		/// <summary>
		/// String lists are escaped and quoted in the same way as in SelectEnrsParCptCode before
		/// being passed to the IN condition.
		/// </summary>
		public bool DeleteParCptCode(IEnumerable<string> idsLies)
		{
			if (idsLies == null || idsLies.Count() == 0)
				return true;
			string sIds = "";
			foreach (string i in idsLies)
			{
				sIds += ", '" + EchapperValeur(i.ToString()) + "'";
			}
			return DeleteEnregistrements(string.Format("({0} IN ({1}))", "sCptCode".ChampPourRequete(typeof(BRIDATOEnrLigne_ecriture)), sIds.Substring(1)));
		}

		public bool DeleteParTvaCode(string idLie)
		{
			return DeleteEnregistrements(string.Format("({0}='{1}')", "sTvaCode".ChampPourRequete(typeof(BRIDATOEnrLigne_ecriture)), EchapperValeur(idLie)));
		}

		public bool DeleteParTvaCode(IEnumerable<string> idsLies)
		{
			if (idsLies == null || idsLies.Count() == 0)
				return true;
			string sIds = "";
			foreach (string i in idsLies)
			{
				sIds += ", '" + EchapperValeur(i.ToString()) + "'";
			}
			return DeleteEnregistrements(string.Format("({0} IN ({1}))", "sTvaCode".ChampPourRequete(typeof(BRIDATOEnrLigne_ecriture)), sIds.Substring(1)));
		}

		public bool DeleteParRbqCode(int idLie)
		{
			return DeleteEnregistrements(string.Format("({0}={1})", "iRbqCode".ChampPourRequete(typeof(BRIDATOEnrLigne_ecriture)), idLie));
		}

		public bool DeleteParRbqCode(IEnumerable<int> idsLies)
		{
			if (idsLies == null || idsLies.Count() == 0)
				return true;
			string sIds = "";
			foreach (int i in idsLies)
			{
				sIds += "," + i.ToString();
			}
			return DeleteEnregistrements(string.Format("({0} IN ({1}))", "iRbqCode".ChampPourRequete(typeof(BRIDATOEnrLigne_ecriture)), sIds.Substring(1)));
		}

		public bool DeleteParUnCode(string idLie)
		{
			return DeleteEnregistrements(string.Format("({0}='{1}')", "sUnCode".ChampPourRequete(typeof(BRIDATOEnrLigne_ecriture)), EchapperValeur(idLie)));
		}

		public bool DeleteParUnCode(IEnumerable<string> idsLies)
		{
			if (idsLies == null || idsLies.Count() == 0)
				return true;
			string sIds = "";
			foreach (string i in idsLies)
			{
				sIds += ", '" + EchapperValeur(i.ToString()) + "'";
			}
			return DeleteEnregistrements(string.Format("({0} IN ({1}))", "sUnCode".ChampPourRequete(typeof(BRIDATOEnrLigne_ecriture)), sIds.Substring(1)));
		}


		#endregion

	}
}
