/*
 * Loads, saves and deletes HISTO_ECRITURE rows through the BRIDATOTable base and converts them to
 * and from HistoEcriture entities. The conversion and save steps mirror the analytic table. The
 * delete overrides first pass the affected iId values to DeleteParHeCode on a
 * BRIDATOTableHisto_ligne_ecriture that shares this table's connection, then delete their own
 * rows. Journal-code filters quote each value and double its single quotes through EchappeSql.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections;
using BRIDATO.SQL;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Extension;
namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
	public class BRIDATOTableHisto_ecriture : BRIDATOTable<BRIDATOEnrHisto_ecriture>
	{
		public BRIDATOTableHisto_ecriture(BRIDATOBddCnx bddcnx) : base(bddcnx)
		{
		}
		public BRIDATOTableHisto_ecriture(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
		{
		}
		protected override Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrHisto_ecriture);
		}
		/// <summary>
		/// Cached line-table instance. Read it only through TableHisto_ligne_ecritureLiee so that
		/// it follows the current connection.
		/// </summary>
		BRIDATOTableHisto_ligne_ecriture tableHisto_ligne_ecritureLiee;
		private BRIDATOTableHisto_ligne_ecriture TableHisto_ligne_ecritureLiee
		{
			get
			{
				// The instance is rebuilt when missing or when its connection is no longer
				// this.cnx, so cascaded deletes run on the same connection as the main delete.
				if (tableHisto_ligne_ecritureLiee == null || tableHisto_ligne_ecritureLiee.getCnx() != this.cnx)
					tableHisto_ligne_ecritureLiee = new BRIDATOTableHisto_ligne_ecriture(this.cnx);
				return tableHisto_ligne_ecritureLiee;
			}
		}

		public HistoEcriture[] Entites
		{
			get
			{
				return EnrsToEntites(enregistrements);
			}
		}
		/// <summary>
		/// Doubles each single quote, so O'B becomes O''B inside a '...' literal. Null passes
		/// through, and String.Format then renders it as empty text.
		/// </summary>
		private static string EchappeSql(string valeur)
		{
			return valeur == null ? null : valeur.Replace("'", "''");
		}
		private void CopieEntiteToEnr(HistoEcriture entite, ref BRIDATOEnrHisto_ecriture enr)
		{
			enr.iId = entite.Id;
			enr.iAnnee = entite.Annee;
			enr.iMois = entite.Mois;
			enr.sMon = entite.Mon;
			enr.sJnlCode = entite.JnlCode;
			enr.sRef = entite.Ref;
			enr.sGed = entite.Ged;
			enr.dDateSai = entite.DateSai;
			enr.sColSai = entite.ColSai;
			enr.dDateVal = entite.DateVal;
			enr.sColVal = entite.ColVal;
			enr.sUrl = entite.Url;
			enr.sNote = entite.Note;
			enr.bExt = entite.Ext;
			enr.iNumFec = entite.NumFec;
			enr.iStatut = entite.Statut;
			enr.sVerifPaniere = entite.VerifPaniere;
			enr.sVerif = entite.Verif;
		}
		private static void CopieEnrToEntite(BRIDATOEnrHisto_ecriture enr, ref HistoEcriture entite)
		{
			entite.Id = enr.iId;
			entite.Annee = enr.iAnnee;
			entite.Mois = enr.iMois;
			entite.Mon = enr.sMon;
			entite.JnlCode = enr.sJnlCode;
			entite.Ref = enr.sRef;
			entite.Ged = enr.sGed;
			entite.DateSai = enr.dDateSai;
			entite.ColSai = enr.sColSai;
			entite.DateVal = enr.dDateVal;
			entite.ColVal = enr.sColVal;
			entite.Url = enr.sUrl;
			entite.Note = enr.sNote;
			entite.Ext = enr.bExt;
			entite.NumFec = enr.iNumFec;
			entite.Statut = enr.iStatut;
			entite.VerifPaniere = enr.sVerifPaniere;
			entite.Verif = enr.sVerif;
		}
		public BRIDATOEnrHisto_ecriture EntiteToEnr(HistoEcriture entite)
		{
			if (entite==null) 
				return null;
			// Follows the same lookup rule as the analytic table. Id 0 builds a new record; a
			// missing positive Id throws; a missing negative Id builds a new one.
			var enr = (entite.Id == 0) ? (new BRIDATOEnrHisto_ecriture()): this.SelectUnEnregistrement(entite.Id);
			if (enr==null)
			{
				if (entite.Id > 0)
					throw new Exception(String.Format("Impossible de trouver de HistoEcriture avec l'id : {0}",entite.Id));
				enr = new BRIDATOEnrHisto_ecriture();
			}
			CopieEntiteToEnr(entite, ref enr);
			return enr;
		}
		public BRIDATOEnrHisto_ecriture[] EntiteToEnr(IEnumerable<HistoEcriture> entites)
		{
			// recupAll runs once before the loop, and null entities are skipped, so the output can
			// be shorter than the input.
			this.recupAll();
			List<BRIDATOEnrHisto_ecriture> lst = new List<BRIDATOEnrHisto_ecriture>();
			foreach (var entite in entites)
			{
				if (entite!=null)
					lst.Add(EntiteToEnr(entite));
			}
			return lst.ToArray();
		}

		public static HistoEcriture EnrToEntite(BRIDATOEnrHisto_ecriture enr)
		{
			if (enr==null)
				return null;
			var entite = new HistoEcriture();
			CopieEnrToEntite(enr, ref entite);
			return entite;
		}
		public static HistoEcriture[] EnrsToEntites(IEnumerable<BRIDATOEnrHisto_ecriture> enrs)
		{
			var lst = new List<HistoEcriture>();
			foreach (var enr in enrs)
			{
				// A null record stays a null entry, so the output positions match the input.
				HistoEcriture entite = ((enr==null) ? null: new HistoEcriture());
				if (entite!=null)
					CopieEnrToEntite(enr, ref entite);
				lst.Add(entite);
			}
			return lst.ToArray();
		}
		public HistoEcriture SauvegardeEnregistrement(HistoEcriture entite)
		{
			if (entite==null)
				throw new Exception("Impossible de sauvegarder une entité nulle.");
			return EnrToEntite(base.SauvegardeEnregistrement(EntiteToEnr(entite)));
		}
		public HistoEcriture[] SauvegardeEnregistrements(IEnumerable<HistoEcriture> entites)
		{
			var enrs = EntiteToEnr(entites);
			return EnrsToEntites(base.SauvegardeEnregistrements(enrs));
		}	
		public HistoEcriture SelectUneEntite(object clePrimaire)
		{
			return EnrToEntite(this.SelectUnEnregistrement(clePrimaire));
		}
		public BRIDATOEnrHisto_ecriture[] SelectEnrsParJnlCode(string idLie)
		{
			// The code is quoted and escaped: "AC" gives (col='AC'), and a null code gives
			// (col='').
			SQLSelectEnregistrements(String.Format("({0}='{1}')", typeof(BRIDATOEnrHisto_ecriture).ChampPourRequete("sJnlCode"), EchappeSql(idLie)), "", "");
			return enregistrements;
		}
		public BRIDATOEnrHisto_ecriture[] SelectEnrsParJnlCode(IEnumerable<string> idsLies)
		{
			if (idsLies == null || idsLies.Count() == 0)
				return new BRIDATOEnrHisto_ecriture[0];
			string strValeurs = "";
			foreach (var val in idsLies)
			{
				// Each value is appended as ", 'X'", and Substring(1) drops only the first comma.
				// So ["AC","VT"] yields " 'AC', 'VT'", which keeps a leading space.
				strValeurs += ", '" + EchappeSql(val.ToString()) + "'";
			}
			SQLSelectEnregistrements(String.Format("({0} IN ({1}))", typeof(BRIDATOEnrHisto_ecriture).ChampPourRequete("sJnlCode"), strValeurs.Substring(1)), "", "");
			return enregistrements;
		}
		public HistoEcriture[] SelectEntitesParJnlCode(IEnumerable<string> idLies)
		{
			return EnrsToEntites(SelectEnrsParJnlCode(idLies));
		}
		public HistoEcriture[] SelectEntitesParJnlCode(string idLie)
		{
			return EnrsToEntites(SelectEnrsParJnlCode(idLie));
		}
		/// <summary>
		/// Cascade helpers that hand entry ids to the line table's DeleteParHeCode; every delete
		/// override calls one of them before its base delete.
		/// </summary>
		private void SupprimerEnregistrementsLies(int id)
		{
			TableHisto_ligne_ecritureLiee.DeleteParHeCode(id);
		}
		private void SupprimerEnregistrementsLies(IEnumerable<int> ids)
		{
			TableHisto_ligne_ecritureLiee.DeleteParHeCode(ids);
		}
		public override bool DeleteEnregistrement(BRIDATOEnrHisto_ecriture enregistrement)
		{
		    // Line rows are removed before the entry itself; the record must not be null, since
		    // its iId is read first.
		    SupprimerEnregistrementsLies(enregistrement.iId);
			return base.DeleteEnregistrement(enregistrement);
		}
		public override bool DeleteEnregistrement(object clePrimaire)
		{
			// An int key is used as the id directly; any other key is resolved by loading the
			// record. If no record is found, no line rows are deleted before the base delete runs.
			if (clePrimaire is int)
				SupprimerEnregistrementsLies((int) clePrimaire);
			else
			{
				var enr = this.SelectUnEnregistrement(clePrimaire);
				if (enr!=null)
					SupprimerEnregistrementsLies(enr.iId);
			}
			return base.DeleteEnregistrement(clePrimaire);
		}
		public override bool DeleteEnregistrements(string condition)
		{
			// Matching rows are loaded first so their ids are known. The cascade runs only when
			// the select returns more than zero; the same condition then goes to the base delete.
			if (SQLSelectEnregistrements(condition, "", "") > 0)
				SupprimerEnregistrementsLies(enregistrements.Select(x => x.iId));
			return base.DeleteEnregistrements(condition);
		}
		public override bool DeleteEnregistrements(BRIDATOEnrHisto_ecriture[] enregistrements)
		{
			if (enregistrements==null || enregistrements.Count()==0)
				return true;
			// Ids come from the array passed in, not from this table's enregistrements; a null or
			// empty array returns true without deleting anything.
			SupprimerEnregistrementsLies(enregistrements.Select(x => x.iId));
			return base.DeleteEnregistrements(enregistrements);
		}
		public bool DeleteEnregistrement(HistoEcriture entite)

		{
			// Binds to the int overload, which builds an iId condition and so cascades through
			// DeleteEnregistrements(string).
			return DeleteEnregistrement(entite.Id);
		}
		public bool DeleteEnregistrement(int id)
		{
			return DeleteEnregistrements(String.Format("({0}={1})", typeof(BRIDATOEnrHisto_ecriture).ChampPourRequete("iId"), id));
		}
		public bool DeleteParJnlCode(string idLie)
		{
			// Deleting by journal code goes through the string-condition overload, which loads the
			// matching entries first so their line rows are removed too.
			return DeleteEnregistrements(String.Format("({0}='{1}')", typeof(BRIDATOEnrHisto_ecriture).ChampPourRequete("sJnlCode"), EchappeSql(idLie)));
		}
		public bool DeleteParJnlCode(IEnumerable<string> idsLies)
		{
			// A null or empty list counts as success, and no query is run.
			if (idsLies == null || idsLies.Count() == 0)
				return true;
			string strValeurs = "";
			foreach (var val in idsLies)
			{
				strValeurs += ", '" + EchappeSql(val.ToString()) + "'";
			}
			return DeleteEnregistrements(String.Format("({0} IN ({1}))", typeof(BRIDATOEnrHisto_ecriture).ChampPourRequete("sJnlCode"), strValeurs.Substring(1)));
		}

	}
}
