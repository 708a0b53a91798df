/*
 * Gives table access to LIGNE_CERFA_TVA records, converts them to and from LigneCerfaTva entities
 * with the same mapping in both directions, and selects by CT_CODE. Deletes cascade: each delete
 * override first removes the linked saisie_ht rows whose LctCode matches the ids being deleted,
 * then calls the base delete. The removal goes through a BRIDATOTableSaisie_ht bound to this
 * table's connection. Condition-based deletes run the condition as a select first to learn which
 * ids will be removed.
 */
using BRIDATO.ICompte.Gestion.Extension;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
	public class BRIDATOTableLigne_cerfa_tva : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrLigne_cerfa_tva>
	{
		public BRIDATOTableLigne_cerfa_tva(BRIDATO.SQL.BRIDATOBddCnx bddcnx) : base(bddcnx, false)
		{
		}
		public BRIDATOTableLigne_cerfa_tva(BRIDATO.SQL.BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
		{
		}

		protected override Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrLigne_cerfa_tva);
		}

		/// <summary>
		/// Cached linked table. The getter rebuilds it when it is missing or its connection differs
		/// from cnx, so the cascade runs on the current connection.
		/// </summary>
		private BRIDATOTableSaisie_ht tableSaisie_htLiee;
		private BRIDATOTableSaisie_ht TableSaisie_htLiee	
		{
			get 
			{
				if (tableSaisie_htLiee == null || tableSaisie_htLiee.getCnx() != cnx)
				{
					tableSaisie_htLiee = new BRIDATOTableSaisie_ht(cnx);
				}
				return tableSaisie_htLiee;
			}
		}			
		public  BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneCerfaTva[] Entites
		{
			get { return EnrsToEntites(enregistrements); }
		}

		private void CopieEntiteToEnr(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneCerfaTva entite, ref BRIDATOEnrLigne_cerfa_tva enr)
		{
			enr.iId = entite.Id;
			enr.sRef = entite.Ref;
			enr.rHt = entite.Ht;
			enr.rTva = entite.Tva;
			enr.sTexte = entite.Texte;
			enr.iCtCode = entite.CtCode;
		}
		private static void CopieEnrToEntite(BRIDATOEnrLigne_cerfa_tva enr, ref BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneCerfaTva entite)
		{
			entite.Id = enr.iId;
			entite.Ref = enr.sRef;
			entite.Ht = enr.rHt;
			entite.Tva = enr.rTva;
			entite.Texte = enr.sTexte;
			entite.CtCode = enr.iCtCode;
		}

		public BRIDATOEnrLigne_cerfa_tva EntiteToEnr( BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneCerfaTva entite)
		{
			if (entite == null)
			{
				return null;				
			}
			// Id 0 creates a new record, and a nonzero id loads the stored one. A positive id that
			// is not found throws, and a negative one falls back to a new record.
			BRIDATOEnrLigne_cerfa_tva enr = entite.Id == 0 ? new BRIDATOEnrLigne_cerfa_tva() : SelectUnEnregistrement(entite.Id);
			if (enr == null)
			{
				if (entite.Id > 0)
				{
					throw new Exception($"Impossible de trouver de {nameof(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneCerfaTva)} avec l'id : {entite.Id}");
				}
				enr = new BRIDATOEnrLigne_cerfa_tva();
			}
			CopieEntiteToEnr(entite, ref enr);			
			return enr;
		}
		public BRIDATOEnrLigne_cerfa_tva[] EntiteToEnr(IEnumerable<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneCerfaTva> entites)
		{
			// recupAll runs before the loop. Null entities are skipped, so the output can be
			// shorter than the input.
			recupAll();			
			List<BRIDATOEnrLigne_cerfa_tva> liste = new List<BRIDATOEnrLigne_cerfa_tva>();
			foreach (var ent in entites)
			{
				if (ent != null)
				{
					liste.Add(EntiteToEnr(ent));
				}
			}
			return liste.ToArray();		
		}
		
		public static BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneCerfaTva EnrToEntite( BRIDATOEnrLigne_cerfa_tva enr)
		{
			if (enr == null)
			{
				return null;				
			}
			BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneCerfaTva entite = new BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneCerfaTva();
			CopieEnrToEntite(enr, ref entite);
			return entite;
		}
		public static BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneCerfaTva[] EnrsToEntites(IEnumerable<BRIDATOEnrLigne_cerfa_tva> enrs)
		{
			List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneCerfaTva> liste = new List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneCerfaTva>();
			foreach (var enr in enrs)
			{
			// Null records stay null in the result, which keeps positions aligned with the input.
			liste.Add(enr == null ? null : new BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneCerfaTva()
				{
					Id = enr.iId,
					Ref = enr.sRef,
					Ht = enr.rHt,
					Tva = enr.rTva,
					Texte = enr.sTexte,
					CtCode = enr.iCtCode,
				});
			}
			return liste.ToArray();
		}		

		public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneCerfaTva SauvegardeEnregistrement(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneCerfaTva entite)
		{
			if (entite == null)
			{
				throw new Exception($"Impossible de sauvegarder une entité nulle.");
			}
			// The entity is checked above, so EntiteToEnr receives a non-null value and returns a
			// record to save, or throws.
			return EnrToEntite(base.SauvegardeEnregistrement(EntiteToEnr(entite)));
		}
		public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneCerfaTva[] SauvegardeEnregistrements(IEnumerable<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneCerfaTva> entites)
		{
			BRIDATOEnrLigne_cerfa_tva[] enrs = EntiteToEnr(entites);		
			return EnrsToEntites(base.SauvegardeEnregistrements(enrs));
		}		
		public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneCerfaTva SelectUneEntite(object clePrimaire)
		{ 
			return EnrToEntite(SelectUnEnregistrement(clePrimaire));
		}
		/// <summary>
		/// Compares iCtCode with an int, so under SQL comparison rules rows whose CT_CODE is NULL
		/// do not match.
		/// </summary>
		public BRIDATOEnrLigne_cerfa_tva[] SelectEnrsParCtCode(int idLie)
		{
			SQLSelectEnregistrements($"({typeof(BRIDATOEnrLigne_cerfa_tva).ChampPourRequete(nameof(BRIDATOEnrLigne_cerfa_tva.iCtCode))}={idLie})");
			return enregistrements;
		}
		public BRIDATOEnrLigne_cerfa_tva[] SelectEnrsParCtCode(IEnumerable<int> idsLies)
		{
			if (idsLies == null || idsLies.Count() == 0)
			{
				return new BRIDATOEnrLigne_cerfa_tva[0];
			}
			// Ids 4 and 9 give ",4,9", then "4,9" after Substring(1).
			string ids = ""; foreach (var id in idsLies) { ids += "," + id.ToString(); }
			SQLSelectEnregistrements($"({typeof(BRIDATOEnrLigne_cerfa_tva).ChampPourRequete(nameof(BRIDATOEnrLigne_cerfa_tva.iCtCode))} IN ({ids.Substring(1)}))");
			return enregistrements;
		}
		public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneCerfaTva[] SelectEntitesParCtCode(IEnumerable<int> idLies)
		{
			return EnrsToEntites(SelectEnrsParCtCode(idLies));
		}
		public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneCerfaTva[] SelectEntitesParCtCode(int idLie)
		{
			return EnrsToEntites(SelectEnrsParCtCode(idLie));
		}		
		/// <summary>
		/// Removes the saisie_ht rows linked through LctCode to this line id.
		/// </summary>
		private void SupprimerEnregistrementsLies(int id)
		{
			TableSaisie_htLiee.DeleteParLctCode(id);
		}
		private void SupprimerEnregistrementsLies(IEnumerable<int> ids)
		{
			TableSaisie_htLiee.DeleteParLctCode(ids);
		}
		
		public override bool DeleteEnregistrement(BRIDATOEnrLigne_cerfa_tva enregistrement)
		{
			// The linked rows are removed before the row itself, and a null record fails here when
			// iId is read.
			SupprimerEnregistrementsLies(enregistrement.iId);
			return base.DeleteEnregistrement(enregistrement);
		}
		public override bool DeleteEnregistrement(object clePrimaire)
		{		
			// An int key is used directly as the id. Any other key is resolved by loading the
			// record, and if none is found no linked rows are removed.
			if (clePrimaire is int)
			{
				SupprimerEnregistrementsLies((int)clePrimaire);
			}
			else
			{
				BRIDATOEnrLigne_cerfa_tva enr = SelectUnEnregistrement(clePrimaire);
				if (enr != null)
				{
					SupprimerEnregistrementsLies(enr.iId);
				}
			}
			return base.DeleteEnregistrement(clePrimaire);
		}
		public override bool DeleteEnregistrements(string condition)
		{
			// Linked rows are removed only when the select reports at least one match, and their
			// ids are read from enregistrements after that select.
			if (SQLSelectEnregistrements(condition) > 0)
			{
			SupprimerEnregistrementsLies(enregistrements.Select(e => e.iId));
			}
			return base.DeleteEnregistrements(condition);
		}
		public override bool DeleteEnregistrements(BRIDATOEnrLigne_cerfa_tva[] enregistrements)
		{
			// A null or empty array returns true and deletes nothing, linked rows included.
			if (enregistrements == null || enregistrements.Count() == 0)
			{
				return true;
			}
			SupprimerEnregistrementsLies(enregistrements.Select(e => e.iId));
			return base.DeleteEnregistrements(enregistrements);
		}
		
		public bool DeleteEnregistrement(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneCerfaTva entite)
		{
			return DeleteEnregistrement(entite.Id);
		}
		/// <summary>
		/// Goes through the condition-based override, so the linked saisie_ht rows are removed too.
		/// </summary>
		public bool DeleteEnregistrement(int id)
		{
			return DeleteEnregistrements($"({typeof(BRIDATOEnrLigne_cerfa_tva).ChampPourRequete(nameof(BRIDATOEnrLigne_cerfa_tva.iId))}={id})");
		}
		public bool DeleteParCtCode(int idLie)
		{
			// Deleting by CT_CODE also cascades, because the condition override selects the
			// matching lines and removes their saisie_ht rows first.
			return DeleteEnregistrements($"({typeof(BRIDATOEnrLigne_cerfa_tva).ChampPourRequete(nameof(BRIDATOEnrLigne_cerfa_tva.iCtCode))}={idLie})");
		}
		public bool DeleteParCtCode(IEnumerable<int> idsLies)
		{
			// An empty list deletes nothing, reports success and avoids an empty IN ().
			if (idsLies == null || idsLies.Count() == 0)
			{
				return true;
			}
			string ids = ""; foreach (var id in idsLies) { ids += "," + id.ToString(); }
			return DeleteEnregistrements($"({typeof(BRIDATOEnrLigne_cerfa_tva).ChampPourRequete(nameof(BRIDATOEnrLigne_cerfa_tva.iCtCode))} IN ({ids.Substring(1)}))");
		}
	}
}
