/*
 * Converts between rows of the RCM_CERFA table and RcmCerfa entity objects, and routes their
 * saves, selects and deletes through the inherited BRIDATOTable methods. BRIDATOEnrRcm_cerfa holds
 * one row (string code, numeric value, text), clamps string lengths and passes the name of each
 * backing field that actually changes to AjouteHistoriqueModification. Saving maps an entity onto
 * the existing row with the same code, or onto a new record when none is found, hands it to the
 * base save and maps the returned record back. The Entites property and the delete overrides both
 * work on the inherited enregistrements array, which selects refill.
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
	public class BRIDATOTableRcm_cerfa:BRIDATOTable<BRIDATOEnrRcm_cerfa>
	{
		public BRIDATOTableRcm_cerfa(BRIDATOBddCnx bddcnx) : base(bddcnx) { }
		/// <summary>
		/// A call with only a connection binds to the first constructor, because C# prefers the
		/// overload that needs no default value. This one is reached only when barchive is passed
		/// explicitly.
		/// </summary>
		public BRIDATOTableRcm_cerfa(BRIDATOBddCnx bddcnx, bool barchive=false)
			: base(bddcnx, barchive)
		{
		}

		protected override Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrRcm_cerfa);
		}

        /// <summary>
        /// Maps whatever the inherited enregistrements array holds at the moment of the call, so
        /// the result follows the last select; null slots come back as null entities.
        /// </summary>
        public RcmCerfa[] Entites {
            get {
                return EnrsToEntites(enregistrements);
            }
        }
	

		private void CopieEntiteToEnr(RcmCerfa entite, ref BRIDATOEnrRcm_cerfa enr)
		{
			enr.sId = entite.Id;
			enr.rValeur = entite.Valeur;
			enr.sTexte = entite.Texte;
			
		}

		private static void CopieEnrToEntite(BRIDATOEnrRcm_cerfa enr, ref RcmCerfa entite)
		{
			entite.Id = enr.sId;
			entite.Valeur = enr.rValeur;
			entite.Texte = enr.sTexte;
		}

		/// <summary>
		/// The code is looked up first so that an existing row is updated in place, and copying
		/// flags only the fields whose value differs because every setter ignores equal values. A
		/// code that is not found gets a fresh record.
		/// </summary>
		public BRIDATOEnrRcm_cerfa EntiteToEnr(RcmCerfa entite)
		{
			if (entite == null) return null;
			BRIDATOEnrRcm_cerfa temp = SelectUnEnregistrement(entite.Id);
			if (temp==null) temp = new BRIDATOEnrRcm_cerfa();
			CopieEntiteToEnr(entite, ref temp);
			return temp;
		}

		/// <summary>
		/// recupAll runs once before the loop. Null entities are skipped, so [a, null, b] gives two
		/// records and the result can be shorter than the input.
		/// </summary>
		public BRIDATOEnrRcm_cerfa[] EntiteToEnr(IEnumerable<RcmCerfa> entites)
		{
			recupAll();
			List<BRIDATOEnrRcm_cerfa> lstTemp = new List<BRIDATOEnrRcm_cerfa>();
			foreach (RcmCerfa entite in entites)
			{
				if (entite == null) continue;
				lstTemp.Add(EntiteToEnr(entite));
			}
			return lstTemp.ToArray();
		}

		public static RcmCerfa EnrToEntite(BRIDATOEnrRcm_cerfa enr)
		{
			if (enr == null) return null;
			RcmCerfa retour = new RcmCerfa();
			CopieEnrToEntite(enr, ref retour);
			return retour;
		}

		public static RcmCerfa[] EnrsToEntites(IEnumerable<BRIDATOEnrRcm_cerfa> enrs)
		{
			List<RcmCerfa> lstTemp = new List<RcmCerfa>();
			foreach (BRIDATOEnrRcm_cerfa enr in enrs)
			{
				RcmCerfa retour = null;
				if (enr!= null)
				{
					retour = new RcmCerfa();
					CopieEnrToEntite(enr, ref retour);
				}
				lstTemp.Add(retour);
					
			}
			return lstTemp.ToArray();
		}

		public RcmCerfa SauvegardeEnregistrement(RcmCerfa entite)
		{
			if (entite == null) throw new Exception("Impossible de sauvegarder une entité nulle.");
			return EnrToEntite(base.SauvegardeEnregistrement(EntiteToEnr(entite)));
		}

		public RcmCerfa[] SauvegardeEnregistrements(IEnumerable<RcmCerfa> entites)
		{
			return EnrsToEntites(base.SauvegardeEnregistrements(EntiteToEnr(entites)));
		}

		public RcmCerfa SelectUneEntite(object clePrimaire)
		{
			return EnrToEntite(SelectUnEnregistrement(clePrimaire));
		}

		public override bool DeleteEnregistrement(BRIDATOEnrRcm_cerfa enregistrement)
		{
			return base.DeleteEnregistrement(enregistrement);
		}

		public override bool DeleteEnregistrement(object clePrimaire)
		{
			if (!(clePrimaire is string)) SelectUnEnregistrement(clePrimaire);
			return base.DeleteEnregistrement(clePrimaire);
		}

		public override bool DeleteEnregistrements(string condition)
		{
			// The condition is run as a select before the base delete, so enregistrements holds
			// the matched rows at delete time.
			SQLSelectEnregistrements(condition, "", "");
			return base.DeleteEnregistrements(condition);
		}

		public override bool DeleteEnregistrements(BRIDATOEnrRcm_cerfa[] enregistrements)
		{
			if (enregistrements == null || enregistrements.Count() == 0) return true;
			return base.DeleteEnregistrements(enregistrements);
		}


		/// <summary>
		/// entite.Id is a string, so this resolves to the string overload below, which deletes by
		/// condition rather than through the object-key override; entite must not be null.
		/// </summary>
		public bool DeleteEnregistrement(RcmCerfa entite)
		{
			return this.DeleteEnregistrement(entite.Id);
		}

		public bool DeleteEnregistrement(string id)
		{
			// Single quotes are doubled so the code stays one SQL literal: an id of ab'c becomes
			// ='ab''c'.
			return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrRcm_cerfa), nameof(BRIDATOEnrRcm_cerfa.sId))}='{id?.Replace("'", "''")}')");
		}
	}

	
	[BRIDATOAttributTableBdd("RCM_CERFA", false)]
	public class BRIDATOEnrRcm_cerfa:BRIDATOEnr
	{
		#region attributs
		[BRIDATOAttributRubriqueBdd("RCM_VALEUR", false, "0", true, false, 1, 0)]
		private double private_rValeur;
		/// <summary>
		/// The second argument is true only on this column, the code that rows are looked up by;
		/// the last argument, 32, matches the cap in the sId setter.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("RCM_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 32)]
		private string private_sId="";
		[BRIDATOAttributRubriqueBdd("RCM_TEXTE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 128)]
		private string private_sTexte="";
		#endregion

		#region Constructeur(s)
		public BRIDATOEnrRcm_cerfa():base() { }
		#endregion

		#region Methodes
		public override Type getTypeBRIDATOTable()
		{
			return typeof(BRIDATOTableRcm_cerfa);
		}
		#endregion

		#region Accesseurs/Mutateurs
		public override string ToString()
		{
			return this.private_sId.ToString();
		}


		public string sId
		{
			get { return private_sId; }
			set
			{
				// Null becomes empty, and longer values keep only their first 32 characters, so a
				// 40-character code is stored cut to 32.
				if (string.IsNullOrEmpty(value)) value = "";
				if (value != private_sId)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 32) value = value.Substring(0, 32);
					private_sId = value;
					AjouteHistoriqueModification("private_sId");
				}
			}
		}
		
		public double rValeur
		{
			get { return private_rValeur; }
			set
			{
				if (value != private_rValeur)
				{
					private_rValeur = value;
					AjouteHistoriqueModification("private_rValeur");
				}
			}
		}
		
		public string sTexte
		{
			get { return private_sTexte; }
			set
			{
				if (string.IsNullOrEmpty(value)) value = "";
				if (value != private_sTexte)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 128) value = value.Substring(0, 128);
					private_sTexte = value;
					AjouteHistoriqueModification("private_sTexte");
				}
			}
		}
		
		
		#endregion
	}
}
