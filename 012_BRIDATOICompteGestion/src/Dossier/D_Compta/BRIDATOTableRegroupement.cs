/*
 * Converts between rows of the REGROUPEMENT table, keyed by a string code with a label, and
 * Regroupement entities, and sends saves, selects and deletes through the inherited BRIDATOTable
 * methods. BRIDATOEnrRegroupement keeps the code within 20 characters and the label within 50, and
 * reports each changed backing field to AjouteHistoriqueModification. Saving looks the entity's
 * code up, updates that record or a new one, lets the base save it and returns a fresh entity
 * built from the result. Entites and the delete overrides rely on the inherited enregistrements
 * array, which each select refills.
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
	public class BRIDATOTableRegroupement:BRIDATOTable<BRIDATOEnrRegroupement>
	{
		public BRIDATOTableRegroupement(BRIDATOBddCnx bddcnx) : base(bddcnx) { }
		/// <summary>
		/// With only a connection argument the first constructor is chosen, because C# prefers the
		/// overload that needs no default parameter.
		/// </summary>
		public BRIDATOTableRegroupement(BRIDATOBddCnx bddcnx, bool barchive=false)
			: base(bddcnx, barchive)
		{
		}

		protected override Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrRegroupement);
		}

        /// <summary>
        /// Reflects the last select or load, because it maps the inherited enregistrements array at
        /// call time.
        /// </summary>
        public Regroupement[] Entites {
            get {
                return EnrsToEntites(enregistrements);
            }
        }
	

		private void CopieEntiteToEnr(Regroupement entite, ref BRIDATOEnrRegroupement enr)
		{
			enr.sId = entite.Id;
			enr.sLibelle = entite.Libelle;
			
		}

		private static void CopieEnrToEntite(BRIDATOEnrRegroupement enr, ref Regroupement entite)
		{
			entite.Id = enr.sId;
			entite.Libelle = enr.sLibelle;
		}

		/// <summary>
		/// An existing record with the same code is reused so that only the fields that differ get
		/// flagged by the setters; an unknown code yields a new record.
		/// </summary>
		public BRIDATOEnrRegroupement EntiteToEnr(Regroupement entite)
		{
			if (entite == null) return null;
			BRIDATOEnrRegroupement temp = SelectUnEnregistrement(entite.Id);
			if (temp==null) temp = new BRIDATOEnrRegroupement();
			CopieEntiteToEnr(entite, ref temp);
			return temp;
		}

		/// <summary>
		/// Nulls in the input are skipped after a single recupAll call, so two entities and one
		/// null give two records.
		/// </summary>
		public BRIDATOEnrRegroupement[] EntiteToEnr(IEnumerable<Regroupement> entites)
		{
			recupAll();
			List<BRIDATOEnrRegroupement> lstTemp = new List<BRIDATOEnrRegroupement>();
			foreach (Regroupement entite in entites)
			{
				if (entite == null) continue;
				lstTemp.Add(EntiteToEnr(entite));
			}
			return lstTemp.ToArray();
		}

		public static Regroupement EnrToEntite(BRIDATOEnrRegroupement enr)
		{
			if (enr == null) return null;
			Regroupement retour = new Regroupement();
			CopieEnrToEntite(enr, ref retour);
			return retour;
		}

		/// <summary>
		/// Null records map to null at the same position, keeping the input's length.
		/// </summary>
		public static Regroupement[] EnrsToEntites(IEnumerable<BRIDATOEnrRegroupement> enrs)
		{
			List<Regroupement> lstTemp = new List<Regroupement>();
			foreach (BRIDATOEnrRegroupement enr in enrs)
			{
				Regroupement retour = null;
				if (enr!= null)
				{
					retour = new Regroupement();
					CopieEnrToEntite(enr, ref retour);
				}
				lstTemp.Add(retour);
					
			}
			return lstTemp.ToArray();
		}

		public Regroupement SauvegardeEnregistrement(Regroupement entite)
		{
			// Throws on null instead of passing a null record to the base save.
			if (entite == null) throw new Exception("Impossible de sauvegarder une entité nulle.");
			return EnrToEntite(base.SauvegardeEnregistrement(EntiteToEnr(entite)));
		}

		public Regroupement[] SauvegardeEnregistrements(IEnumerable<Regroupement> entites)
		{
			return EnrsToEntites(base.SauvegardeEnregistrements(EntiteToEnr(entites)));
		}

		public Regroupement SelectUneEntite(object clePrimaire)
		{
			return EnrToEntite(SelectUnEnregistrement(clePrimaire));
		}

		public override bool DeleteEnregistrement(BRIDATOEnrRegroupement enregistrement)
		{
			return base.DeleteEnregistrement(enregistrement);
		}

		public override bool DeleteEnregistrement(object clePrimaire)
		{
			// Only keys that are not strings trigger a select before the base delete.
			if (!(clePrimaire is string)) SelectUnEnregistrement(clePrimaire);
			return base.DeleteEnregistrement(clePrimaire);
		}

		public override bool DeleteEnregistrements(string condition)
		{
			// The select on the condition comes before the base delete, so enregistrements holds
			// the matched rows when it runs.
			SQLSelectEnregistrements(condition, "", "");
			return base.DeleteEnregistrements(condition);
		}

		public override bool DeleteEnregistrements(BRIDATOEnrRegroupement[] enregistrements)
		{
			if (enregistrements == null || enregistrements.Count() == 0) return true;
			return base.DeleteEnregistrements(enregistrements);
		}


		public bool DeleteEnregistrement(Regroupement entite)
		{
			// Binds to the string overload below because entite.Id is a string; a null entite
			// throws on the property access.
			return this.DeleteEnregistrement(entite.Id);
		}

		public bool DeleteEnregistrement(string id)
		{
			// Quotes in the id are doubled, so A'B turns into ='A''B' inside the condition.
			return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrRegroupement), nameof(BRIDATOEnrRegroupement.sId))}='{id?.Replace("'", "''")}')");
		}
	}

	
	[BRIDATOAttributTableBdd("REGROUPEMENT", false)]
	public class BRIDATOEnrRegroupement:BRIDATOEnr
	{
		#region attributs
		/// <summary>
		/// Flagged as the lookup column; its last argument, 20, matches the length cap in the sId
		/// setter.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("REG_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 20)]
		private string private_sId="";
		[BRIDATOAttributRubriqueBdd("REG_LIBELLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 50)]
		private string private_sLibelle="";
		#endregion

		#region Constructeur(s)
		public BRIDATOEnrRegroupement():base() { }
		#endregion

		#region Methodes
		public override Type getTypeBRIDATOTable()
		{
			return typeof(BRIDATOTableRegroupement);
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
				// Null turns into an empty string, and a code longer than 20 characters keeps only
				// its first 20.
				if (string.IsNullOrEmpty(value)) value = "";
				if (value != private_sId)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 20) value = value.Substring(0, 20);
					private_sId = value;
					AjouteHistoriqueModification("private_sId");
				}
			}
		}
		
		public string sLibelle
		{
			get { return private_sLibelle; }
			set
			{
				// Same handling for the label, with a cap of 50 characters matching the
				// REG_LIBELLE attribute.
				if (string.IsNullOrEmpty(value)) value = "";
				if (value != private_sLibelle)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 50) value = value.Substring(0, 50);
					private_sLibelle = value;
					AjouteHistoriqueModification("private_sLibelle");
				}
			}
		}
		
		
		#endregion
	}
}
