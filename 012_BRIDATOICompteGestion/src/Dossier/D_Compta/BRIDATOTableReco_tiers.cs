/*
 * Converts between rows of the RECO_TIERS table and RecoTiers entities, each holding an integer
 * key, a type string, a Taux value, four edge values (Left, Right, Top, Bottom) and a TIER_CODE
 * link. BRIDATOEnrReco_tiers holds one row, truncates sType to 10 characters and reports each
 * changed backing field to AjouteHistoriqueModification. BRIDATOTableReco_tiers maps entities to
 * records before the base save, maps the saved records back, and adds selects and deletes filtered
 * by one or many tier codes. Selects fill the inherited enregistrements array, which the
 * by-tier-code methods return and Entites maps, and delete-by-condition runs its select first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using Newtonsoft.Json;
using BRIDATO.ICompte.Gestion.Extension;
using System.ComponentModel.DataAnnotations;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
	public class BRIDATOTableReco_tiers:BRIDATOTable<BRIDATOEnrReco_tiers>
	{
		public BRIDATOTableReco_tiers(BRIDATOBddCnx bddcnx) : base(bddcnx) { }
		/// <summary>
		/// A call passing only the connection binds to the one-argument constructor, since C#
		/// prefers the candidate that needs no default value.
		/// </summary>
		public BRIDATOTableReco_tiers(BRIDATOBddCnx bddcnx, bool barchive=false)
			: base(bddcnx, barchive)
		{
		}

		protected override Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrReco_tiers);
		}

        public RecoTiers[] Entites {
            get {
                return EnrsToEntites(enregistrements);
            }
        }
	

		private void CopieEntiteToEnr(RecoTiers entite, ref BRIDATOEnrReco_tiers enr)
		{
			enr.iId = entite.Id;
			enr.sType = entite.Type;
			enr.rTaux = entite.Taux;
			enr.rLeft = entite.Left;
			enr.rRight = entite.Right;
			enr.rTop = entite.Top;
			enr.rBottom = entite.Bottom;
			enr.iTierCode = entite.TierCode;
			
		}

		private static void CopieEnrToEntite(BRIDATOEnrReco_tiers enr, ref RecoTiers entite)
		{
			entite.Id = enr.iId;
			entite.Type = enr.sType;
			entite.Taux = enr.rTaux;
			entite.Left = enr.rLeft;
			entite.Right = enr.rRight;
			entite.Top = enr.rTop;
			entite.Bottom = enr.rBottom;
			entite.TierCode = enr.iTierCode;
		}

		/// <summary>
		/// An Id of 0 always yields a new record without any lookup. Any other id is looked up: if
		/// it is missing, a positive id throws (for example Id 5 with no row), while a negative id
		/// falls back to a new record, whose iId then takes that negative value from the copy.
		/// </summary>
		public BRIDATOEnrReco_tiers EntiteToEnr(RecoTiers entite)
		{
			if (entite == null) return null;
			BRIDATOEnrReco_tiers temp;
			if (entite.Id == 0)
			{
			   temp = new BRIDATOEnrReco_tiers();
			}
			else
			{
			   temp = SelectUnEnregistrement(entite.Id);
			   if (temp == null)
			   {
			      if (entite.Id > 0) throw new Exception($"Impossible de trouver de {nameof(RecoTiers)} avec l'id : {entite.Id}");
			      temp = new BRIDATOEnrReco_tiers();
			   }
			}

			CopieEntiteToEnr(entite, ref temp);
			return temp;
		}

		/// <summary>
		/// recupAll runs once before mapping. Null entities are dropped, so the result can be
		/// shorter than the input, and a missing positive id anywhere in the list throws.
		/// </summary>
		public BRIDATOEnrReco_tiers[] EntiteToEnr(IEnumerable<RecoTiers> entites)
		{
			recupAll();
			List<BRIDATOEnrReco_tiers> lstTemp = new List<BRIDATOEnrReco_tiers>();
			foreach (RecoTiers entite in entites)
			{
				if (entite == null) continue;
				lstTemp.Add(EntiteToEnr(entite));
			}
			return lstTemp.ToArray();
		}

		public static RecoTiers EnrToEntite(BRIDATOEnrReco_tiers enr)
		{
			if (enr == null) return null;
			RecoTiers retour = new RecoTiers();
			CopieEnrToEntite(enr, ref retour);
			return retour;
		}

		/// <summary>
		/// Null records stay null at their index, so the output length always equals the input
		/// length.
		/// </summary>
		public static RecoTiers[] EnrsToEntites(IEnumerable<BRIDATOEnrReco_tiers> enrs)
		{
			List<RecoTiers> lstTemp = new List<RecoTiers>();
			foreach (BRIDATOEnrReco_tiers enr in enrs)
			{
				RecoTiers retour = null;
				if (enr!= null)
				{
					retour = new RecoTiers();
					CopieEnrToEntite(enr, ref retour);
				}
				lstTemp.Add(retour);
					
			}
			return lstTemp.ToArray();
		}

		public RecoTiers SauvegardeEnregistrement(RecoTiers entite)
		{
			// Null is rejected here, before EntiteToEnr would otherwise return null for it.
			if (entite == null) throw new Exception("Impossible de sauvegarder une entité nulle.");
			return EnrToEntite(base.SauvegardeEnregistrement(EntiteToEnr(entite)));
		}

		public RecoTiers[] SauvegardeEnregistrements(IEnumerable<RecoTiers> entites)
		{
			return EnrsToEntites(base.SauvegardeEnregistrements(EntiteToEnr(entites)));
		}

		public RecoTiers SelectUneEntite(object clePrimaire)
		{
			return EnrToEntite(SelectUnEnregistrement(clePrimaire));
		}

		public BRIDATOEnrReco_tiers[] SelectEnrsParTierCode( int idLie)
		{
			// Returns the inherited enregistrements array as it stands right after this select;
			// the int is written into the condition as is.
			SQLSelectEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrReco_tiers), nameof(BRIDATOEnrReco_tiers.iTierCode))}={idLie})", "", "");
			return enregistrements;
		}

		public BRIDATOEnrReco_tiers[] SelectEnrsParTierCode(IEnumerable<int> idsLies)
		{
			// A null or empty list returns an empty array without any query, which leaves
			// enregistrements untouched and keeps the IN list from being empty.
			if (idsLies == null || idsLies.Count()==0) return new BRIDATOEnrReco_tiers[0]; 
			string ids = "";
			foreach (int id in idsLies)
			{
				// Each id is prefixed with a comma and Substring(1) drops the first one, so ids 3
				// and 7 build ",3,7" and give IN (3,7). The input is enumerated twice: once by
				// Count() and once here.
				ids += "," + id.ToString();
			}
			SQLSelectEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrReco_tiers), nameof(BRIDATOEnrReco_tiers.iTierCode))} IN ({ids.Substring(1)}))", "", "");
			return enregistrements;
		}

		public RecoTiers[] SelectEntitesParTierCode(IEnumerable<int> idLies)
		{
			var enrs = SelectEnrsParTierCode(idLies);
			return EnrsToEntites(enrs);
		}

		public RecoTiers[] SelectEntitesParTierCode( int idLie)
		{
			var enrs = SelectEnrsParTierCode( idLie);
			return EnrsToEntites(enrs);
		}

		public override bool DeleteEnregistrement(BRIDATOEnrReco_tiers enregistrement)
		{
			return base.DeleteEnregistrement(enregistrement);
		}

		public override bool DeleteEnregistrement(object clePrimaire)
		{
			// Keys that are not int go through a select first; int keys go straight to the base
			// delete.
			if (!(clePrimaire is int)) SelectUnEnregistrement(clePrimaire);
			return base.DeleteEnregistrement(clePrimaire);
		}

		public override bool DeleteEnregistrements(string condition)
		{
			// Runs the same condition as a select before the base delete, so enregistrements holds
			// the rows about to be deleted.
			SQLSelectEnregistrements(condition, "", "");
			return base.DeleteEnregistrements(condition);
		}

		public override bool DeleteEnregistrements(BRIDATOEnrReco_tiers[] enregistrements)
		{
			// A null or empty array counts as success without calling the base delete.
			if (enregistrements == null || enregistrements.Count() == 0) return true;
			return base.DeleteEnregistrements(enregistrements);
		}


		public bool DeleteEnregistrement(RecoTiers entite)
		{
			// entite.Id is an int, so this binds to the int overload below, which deletes through
			// a condition on the iId column rather than through the object-key override.
			return this.DeleteEnregistrement(entite.Id);
		}

		public bool DeleteEnregistrement(int id)
		{
			return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrReco_tiers), nameof(BRIDATOEnrReco_tiers.iId))}={id})");
		}

		public bool DeleteParTierCode(int idLie)
		{
			return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrReco_tiers), nameof(BRIDATOEnrReco_tiers.iTierCode))}={idLie})");
		}

		public bool DeleteParTierCode(IEnumerable<int> idsLies)
		{
			// Same empty-list guard and comma-joined IN list as the select above; an empty list
			// reports success with no query.
			if (idsLies == null || idsLies.Count()==0) return true; 
			string ids = "";
			foreach (int id in idsLies)
			{
				ids += "," + id.ToString();
			}
			return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrReco_tiers), nameof(BRIDATOEnrReco_tiers.iTierCode))} IN ({ids.Substring(1)}))");
		}
	}

	
	[BRIDATOAttributTableBdd("RECO_TIERS", false)]
	public class BRIDATOEnrReco_tiers:BRIDATOEnr
	{
		#region attributs
		/// <summary>
		/// Key column: lookups in EntiteToEnr, ToString and deletion by id all go through it.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("RECO_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 0)]
		private int private_iId;
		[BRIDATOAttributRubriqueBdd("RECO_TAUX", false, "0", true, false, 1, 0)]
		private double private_rTaux;
		[BRIDATOAttributRubriqueBdd("RECO_LEFT", false, "0", true, false, 1, 0)]
		private double private_rLeft;
		[BRIDATOAttributRubriqueBdd("RECO_RIGHT", false, "0", true, false, 1, 0)]
		private double private_rRight;
		[BRIDATOAttributRubriqueBdd("RECO_TOP", false, "0", true, false, 1, 0)]
		private double private_rTop;
		[BRIDATOAttributRubriqueBdd("RECO_BOTTOM", false, "0", true, false, 1, 0)]
		private double private_rBottom;
		[BRIDATOAttributRubriqueBdd("TIER_CODE", false, "0", true, false, 1, 0)]
		private int private_iTierCode;
		[BRIDATOAttributRubriqueBdd("RECO_TYPE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 10)]
		private string private_sType="";
		#endregion

		#region Constructeur(s)
		public BRIDATOEnrReco_tiers():base() { }
		#endregion

		#region Methodes
		public override Type getTypeBRIDATOTable()
		{
			return typeof(BRIDATOTableReco_tiers);
		}
		#endregion

		#region Accesseurs/Mutateurs
		public override string ToString()
		{
			return this.private_iId.ToString();
		}


		public int iId
		{
			get { return private_iId; }
			set
			{
				if (value != private_iId)
				{
					private_iId = value;
					AjouteHistoriqueModification("private_iId");
				}
			}
		}
		
		public string sType
		{
			get { return private_sType; }
			set
			{
				// Null becomes empty, and values over 10 characters are cut to their first 10
				// before the comparison result is stored.
				if (string.IsNullOrEmpty(value)) value = "";
				if (value != private_sType)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 10) value = value.Substring(0, 10);
					private_sType = value;
					AjouteHistoriqueModification("private_sType");
				}
			}
		}
		
		public double rTaux
		{
			get { return private_rTaux; }
			set
			{
				if (value != private_rTaux)
				{
					private_rTaux = value;
					AjouteHistoriqueModification("private_rTaux");
				}
			}
		}
		
		public double rLeft
		{
			get { return private_rLeft; }
			set
			{
				if (value != private_rLeft)
				{
					private_rLeft = value;
					AjouteHistoriqueModification("private_rLeft");
				}
			}
		}
		
		public double rRight
		{
			get { return private_rRight; }
			set
			{
				if (value != private_rRight)
				{
					private_rRight = value;
					AjouteHistoriqueModification("private_rRight");
				}
			}
		}
		
		public double rTop
		{
			get { return private_rTop; }
			set
			{
				if (value != private_rTop)
				{
					private_rTop = value;
					AjouteHistoriqueModification("private_rTop");
				}
			}
		}
		
		public double rBottom
		{
			get { return private_rBottom; }
			set
			{
				if (value != private_rBottom)
				{
					private_rBottom = value;
					AjouteHistoriqueModification("private_rBottom");
				}
			}
		}
		
		public int iTierCode
		{
			get { return private_iTierCode; }
			set
			{
				if (value != private_iTierCode)
				{
					private_iTierCode = value;
					AjouteHistoriqueModification("private_iTierCode");
				}
			}
		}
		
		#endregion
	}

}
