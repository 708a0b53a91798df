/*
 * Gives table access to LIGNE_BORDEREAU records and converts between BRIDATOEnrLigne_bordereau
 * records and LigneBordereau entities field by field. A save converts the entity to a record,
 * loading the stored record when the id is nonzero, passes it to the base
 * SauvegardeEnregistrement, then maps the result to a new entity. Select and delete helpers build
 * condition strings on BOR_CODE or CPT_CODE, with ChampPourRequete giving the column for a
 * property name, and pass them to SQLSelectEnregistrements or DeleteEnregistrements. The select
 * helpers return the table's enregistrements field, the same array that Entites maps.
 */
using BRIDATO.ICompte.Gestion.Extension;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
	public class BRIDATOTableLigne_bordereau : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrLigne_bordereau>
	{
		public BRIDATOTableLigne_bordereau(BRIDATO.SQL.BRIDATOBddCnx bddcnx) : base(bddcnx, false)
		{
		}
		/// <summary>
		/// barchive goes to the base constructor, and the one-argument constructor passes false.
		/// </summary>
		public BRIDATOTableLigne_bordereau(BRIDATO.SQL.BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
		{
		}

		protected override Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrLigne_bordereau);
		}

		/// <summary>
		/// Converts the records currently held in enregistrements, creating new entities on each
		/// read.
		/// </summary>
		public  BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneBordereau[] Entites
		{
			get { return EnrsToEntites(enregistrements); }
		}

		private void CopieEntiteToEnr(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneBordereau entite, ref BRIDATOEnrLigne_bordereau enr)
		{
			enr.iId = entite.Id;
			enr.sTireur = entite.Tireur;
			enr.sPayeur = entite.Payeur;
			enr.sPiece = entite.Piece;
			enr.rMontant = entite.Montant;
			enr.iBorCode = entite.BorCode;
			enr.sCptCode = entite.CptCode;
			enr.sLeCode = entite.LeCode;
		}
		private static void CopieEnrToEntite(BRIDATOEnrLigne_bordereau enr, ref BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneBordereau entite)
		{
			entite.Id = enr.iId;
			entite.Tireur = enr.sTireur;
			entite.Payeur = enr.sPayeur;
			entite.Piece = enr.sPiece;
			entite.Montant = enr.rMontant;
			entite.BorCode = enr.iBorCode;
			entite.CptCode = enr.sCptCode;
			entite.LeCode = enr.sLeCode;
		}

		/// <summary>
		/// Id 0 means a new row. A nonzero id loads the stored record so that the copy overwrites
		/// it. If no record is found, a positive id throws, while a negative id falls back to a new
		/// record that then receives the negative id from CopieEntiteToEnr.
		/// </summary>
		public BRIDATOEnrLigne_bordereau EntiteToEnr( BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneBordereau entite)
		{
			if (entite == null)
			{
				return null;				
			}
			BRIDATOEnrLigne_bordereau enr = entite.Id == 0 ? new BRIDATOEnrLigne_bordereau() : SelectUnEnregistrement(entite.Id);
			if (enr == null)
			{
				if (entite.Id > 0)
				{
					throw new Exception($"Impossible de trouver de {nameof(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneBordereau)} avec l'id : {entite.Id}");
				}
				enr = new BRIDATOEnrLigne_bordereau();
			}
			CopieEntiteToEnr(entite, ref enr);			
			return enr;
		}
		/// <summary>
		/// recupAll runs once before the loop. Null entities are dropped, so the result can be
		/// shorter than the input and its indexes need not line up with it.
		/// </summary>
		public BRIDATOEnrLigne_bordereau[] EntiteToEnr(IEnumerable<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneBordereau> entites)
		{
			recupAll();			
			List<BRIDATOEnrLigne_bordereau> liste = new List<BRIDATOEnrLigne_bordereau>();
			foreach (var ent in entites)
			{
				if (ent != null)
				{
					liste.Add(EntiteToEnr(ent));
				}
			}
			return liste.ToArray();		
		}
		
		public static BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneBordereau EnrToEntite( BRIDATOEnrLigne_bordereau enr)
		{
			if (enr == null)
			{
				return null;				
			}
			BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneBordereau entite = new BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneBordereau();
			CopieEnrToEntite(enr, ref entite);
			return entite;
		}
		public static BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneBordereau[] EnrsToEntites(IEnumerable<BRIDATOEnrLigne_bordereau> enrs)
		{
			List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneBordereau> liste = new List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneBordereau>();
			foreach (var enr in enrs)
			{
			// Builds each entity inline with the same field mapping as CopieEnrToEntite. Null
			// records stay null, so positions match the input.
			liste.Add(enr == null ? null : new BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneBordereau()
				{
					Id = enr.iId,
					Tireur = enr.sTireur,
					Payeur = enr.sPayeur,
					Piece = enr.sPiece,
					Montant = enr.rMontant,
					BorCode = enr.iBorCode,
					CptCode = enr.sCptCode,
					LeCode = enr.sLeCode,
				});
			}
			return liste.ToArray();
		}		

		public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneBordereau SauvegardeEnregistrement(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneBordereau entite)
		{
			if (entite == null)
			{
				throw new Exception($"Impossible de sauvegarder une entité nulle.");
			}
			// Because of the null check above, EntiteToEnr returns a record here or throws. The
			// record the base returns is mapped to a new entity.
			return EnrToEntite(base.SauvegardeEnregistrement(EntiteToEnr(entite)));
		}
		public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneBordereau[] SauvegardeEnregistrements(IEnumerable<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneBordereau> entites)
		{
			// Null entries are removed during conversion, so the base save only sees the non-null
			// inputs.
			BRIDATOEnrLigne_bordereau[] enrs = EntiteToEnr(entites);		
			return EnrsToEntites(base.SauvegardeEnregistrements(enrs));
		}		
		public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneBordereau SelectUneEntite(object clePrimaire)
		{ 
			return EnrToEntite(SelectUnEnregistrement(clePrimaire));
		}
		public BRIDATOEnrLigne_bordereau[] SelectEnrsParBorCode(int idLie)
		{
			// The condition has the form (column=id), built from an int, so no quoting is needed.
			SQLSelectEnregistrements($"({typeof(BRIDATOEnrLigne_bordereau).ChampPourRequete(nameof(BRIDATOEnrLigne_bordereau.iBorCode))}={idLie})");
			return enregistrements;
		}
		public BRIDATOEnrLigne_bordereau[] SelectEnrsParBorCode(IEnumerable<int> idsLies)
		{
			// A null or empty id list returns an empty array without querying, since IN () would
			// not be valid SQL.
			if (idsLies == null || idsLies.Count() == 0)
			{
				return new BRIDATOEnrLigne_bordereau[0];
			}
			// Each id is prefixed with a comma and Substring(1) drops the first one: ids 3 and 7
			// give ",3,7", then "3,7".
			string ids = ""; foreach (var id in idsLies) { ids += "," + id.ToString(); }
			SQLSelectEnregistrements($"({typeof(BRIDATOEnrLigne_bordereau).ChampPourRequete(nameof(BRIDATOEnrLigne_bordereau.iBorCode))} IN ({ids.Substring(1)}))");
			return enregistrements;
		}
		public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneBordereau[] SelectEntitesParBorCode(IEnumerable<int> idLies)
		{
			return EnrsToEntites(SelectEnrsParBorCode(idLies));
		}
		public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneBordereau[] SelectEntitesParBorCode(int idLie)
		{
			return EnrsToEntites(SelectEnrsParBorCode(idLie));
		}
		public BRIDATOEnrLigne_bordereau[] SelectEnrsParCptCode(string idLie)
		{
			// Single quotes are doubled so the value stays inside the SQL literal. A null code
			// produces ='' and so matches empty codes.
			SQLSelectEnregistrements($"({typeof(BRIDATOEnrLigne_bordereau).ChampPourRequete(nameof(BRIDATOEnrLigne_bordereau.sCptCode))}='{idLie?.Replace("'", "''")}')");
			return enregistrements;
		}
		public BRIDATOEnrLigne_bordereau[] SelectEnrsParCptCode(IEnumerable<string> idsLies)
		{
			if (idsLies == null || idsLies.Count() == 0)
			{
				return new BRIDATOEnrLigne_bordereau[0];
			}
			// For codes A and O'B the built text is ", 'A', 'O''B'". Substring(1) removes the
			// leading comma, leaving " 'A', 'O''B'" inside IN (...).
			string ids = ""; foreach (var id in idsLies) { ids += ", '" + id.ToString().Replace("'", "''") + "'"; }
			SQLSelectEnregistrements($"({typeof(BRIDATOEnrLigne_bordereau).ChampPourRequete(nameof(BRIDATOEnrLigne_bordereau.sCptCode))} IN ({ids.Substring(1)}))");
			return enregistrements;
		}
		public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneBordereau[] SelectEntitesParCptCode(IEnumerable<string> idLies)
		{
			return EnrsToEntites(SelectEnrsParCptCode(idLies));
		}
		public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneBordereau[] SelectEntitesParCptCode(string idLie)
		{
			return EnrsToEntites(SelectEnrsParCptCode(idLie));
		}		
		public override bool DeleteEnregistrement(BRIDATOEnrLigne_bordereau enregistrement)
		{
			return base.DeleteEnregistrement(enregistrement);
		}
		/// <summary>
		/// A key that is not an int is first loaded with SelectUnEnregistrement before the base
		/// delete, while an int key goes straight to the base.
		/// </summary>
		public override bool DeleteEnregistrement(object clePrimaire)
		{		
			if (!(clePrimaire is int))
			{
				SelectUnEnregistrement(clePrimaire);
			}		
			return base.DeleteEnregistrement(clePrimaire);
		}
		/// <summary>
		/// Runs the condition as a select first, then passes it unchanged to the base delete.
		/// </summary>
		public override bool DeleteEnregistrements(string condition)
		{			
			SQLSelectEnregistrements(condition);
			return base.DeleteEnregistrements(condition);
		}
		public override bool DeleteEnregistrements(BRIDATOEnrLigne_bordereau[] enregistrements)
		{
			// A null or empty array counts as success and the base is not called.
			if (enregistrements == null || enregistrements.Count() == 0)
			{
				return true;
			}
			return base.DeleteEnregistrements(enregistrements);
		}
		
		/// <summary>
		/// entite must not be null. Its int Id selects the int overload, which deletes through a
		/// condition on LB_CODE.
		/// </summary>
		public bool DeleteEnregistrement(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneBordereau entite)
		{
			return DeleteEnregistrement(entite.Id);
		}
		public bool DeleteEnregistrement(int id)
		{
			return DeleteEnregistrements($"({typeof(BRIDATOEnrLigne_bordereau).ChampPourRequete(nameof(BRIDATOEnrLigne_bordereau.iId))}={id})");
		}
		public bool DeleteParBorCode(int idLie)
		{
			return DeleteEnregistrements($"({typeof(BRIDATOEnrLigne_bordereau).ChampPourRequete(nameof(BRIDATOEnrLigne_bordereau.iBorCode))}={idLie})");
		}
		public bool DeleteParBorCode(IEnumerable<int> idsLies)
		{
			// An empty list deletes nothing, reports success and avoids an empty IN ().
			if (idsLies == null || idsLies.Count() == 0)
			{
				return true;
			}
			string ids = ""; foreach (var id in idsLies) { ids += "," + id.ToString(); }
			return DeleteEnregistrements($"({typeof(BRIDATOEnrLigne_bordereau).ChampPourRequete(nameof(BRIDATOEnrLigne_bordereau.iBorCode))} IN ({ids.Substring(1)}))");
		}			
		public bool DeleteParCptCode(string idLie)
		{
			return DeleteEnregistrements($"({typeof(BRIDATOEnrLigne_bordereau).ChampPourRequete(nameof(BRIDATOEnrLigne_bordereau.sCptCode))}='{idLie?.Replace("'", "''")}')");
		}
		public bool DeleteParCptCode(IEnumerable<string> idsLies)
		{
			if (idsLies == null || idsLies.Count() == 0)
			{
				return true;
			}
			string ids = ""; foreach (var id in idsLies) { ids += ", '" + id.ToString().Replace("'", "''") + "'"; }
			return DeleteEnregistrements($"({typeof(BRIDATOEnrLigne_bordereau).ChampPourRequete(nameof(BRIDATOEnrLigne_bordereau.sCptCode))} IN ({ids.Substring(1)}))");
		}
	}
}
