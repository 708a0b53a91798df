/*
 * Maps RELEVE_BQ rows between the record class BRIDATOEnrReleve_bq and the ReleveBq entity and
 * wraps the inherited table calls in entity-level select, save and delete. A save converts the
 * entity to a record, loading the stored record when the Id is non-zero, runs the base save and
 * converts the returned record back to a new entity. The only select is by primary key. Deletes by
 * id build a key condition and pass through the overridden DeleteEnregistrements(string), which
 * selects on that condition before calling the base delete.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;

using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.SQL;
using Bridato.UtilsDivers;

#endregion

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
	public  class BRIDATOTableReleve_bq : BRIDATOTable <BRIDATOEnrReleve_bq>
	{
		#region Constructeurs

		/// <summary>
		/// A one-argument call binds here, not to the optional-parameter constructor, since C#
		/// prefers the overload needing no default filled in.
		/// </summary>
		public BRIDATOTableReleve_bq (BRIDATOBddCnx bddcnx) : base (bddcnx, false)
		{ }

		public BRIDATOTableReleve_bq (BRIDATOBddCnx bddcnx, bool barchive = false) : base (bddcnx, barchive)
		{ }
		#endregion


		protected override Type getTypeEnregistrement ()
		{ 
			return typeof (BRIDATOEnrReleve_bq);
		}

        /// <summary>
        /// Rebuilt from enregistrements on each read, so callers get fresh ReleveBq objects every
        /// time.
        /// </summary>
        public ReleveBq [] Entites
		{
			get
			{
				return EnrsToEntites(enregistrements);
			}
		}

        /// <summary>
        /// Copies all seven fields through the record setters, which cut sJnlCptCode to 13
        /// characters and record only real changes.
        /// </summary>
        private void CopieEntiteToEnr(ReleveBq entite, ref BRIDATOEnrReleve_bq enr)
        {
            enr.iId = entite.Id;
            enr.sJnlCptCode = entite.JnlCptCode;
            enr.dDate = entite.Date;
            enr.rSolde = entite.Solde;
            enr.bEncours = entite.Encours;
            enr.iDaaId = entite.DaaId;
            enr.bDocInclusDa = entite.DocInclusDa;
        }

        private static void CopieEnrToEntite(BRIDATOEnrReleve_bq enr, ref ReleveBq entite)
        {
            entite.Id = enr.iId;
            entite.JnlCptCode = enr.sJnlCptCode;
            entite.Date = enr.dDate;
            entite.Solde = enr.rSolde;
            entite.Encours = enr.bEncours;
            entite.DaaId = enr.iDaaId;
            entite.DocInclusDa = enr.bDocInclusDa;
        }

        /// <summary>
        /// Id 0 yields a new record; any other Id loads the stored one first so the setters compare
        /// against stored values.
        /// </summary>
        public BRIDATOEnrReleve_bq EntiteToEnr(ReleveBq entite)
        {
            if (entite == null)
            {
                return null;
            }

            BRIDATOEnrReleve_bq retour;

            retour = entite.Id == 0 ? new BRIDATOEnrReleve_bq() : SelectUnEnregistrement(entite.Id);
                
            // Example: Id 4 with no stored row throws; Id -2 with no row gets a fresh record that
            // then takes iId -2.
            if (retour == null)
            {
                if (entite.Id > 0)
				{
					throw new Exception(String.Format("Impossible de trouver de ReleveBq avec l'id : {0}", entite.Id));
				}
				retour = new BRIDATOEnrReleve_bq();
            }

            CopieEntiteToEnr(entite, ref retour);

            return retour;
		}

        /// <summary>
        /// Null entities are skipped, so the output can be shorter than the input; recupAll runs
        /// once before the loop.
        /// </summary>
        public BRIDATOEnrReleve_bq [] EntiteToEnr(IEnumerable<ReleveBq> entites)
        {
            recupAll();
	        var retour = new List <BRIDATOEnrReleve_bq>();
	        foreach (var entite in entites)
	        {
               if (entite != null)
                {
                    retour.Add(EntiteToEnr(entite));
                }
            }
            return retour.ToArray () ;
        }

        public static ReleveBq EnrToEntite (BRIDATOEnrReleve_bq enr)
        {
            if (enr == null)
            {
                return null;
            }

            var retour = new ReleveBq ();
			CopieEnrToEntite(enr, ref retour);
            return retour;			
        }
		
        /// <summary>
        /// A null record gives a null entry, keeping the input's length and order.
        /// </summary>
        public static ReleveBq [] EnrsToEntites (IEnumerable <BRIDATOEnrReleve_bq> enrs)
        {
	        var retour = new List <ReleveBq> ();
	        foreach (var enr in enrs)
	        {
                ReleveBq releve_bqEntite = enr != null ? new ReleveBq() : null;
                if (releve_bqEntite != null)
                {
                    CopieEnrToEntite(enr, ref releve_bqEntite);
                }
                retour.Add(releve_bqEntite);
            }
            return retour.ToArray ();
        }

        public ReleveBq SauvegardeEnregistrement(ReleveBq entite)
        {
            if (entite == null)
            {
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            }
            
			return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        /// <summary>
        /// Since null entities are dropped before saving, {a, null, b} saves and returns two
        /// entities.
        /// </summary>
        public ReleveBq[] SauvegardeEnregistrements(IEnumerable<ReleveBq> entites)
        {
            BRIDATOEnrReleve_bq[] enregs = EntiteToEnr(entites);

			return EnrsToEntites(SauvegardeEnregistrements(enregs));
        }

        public ReleveBq SelectUneEntite(object clePrimaire)
		{
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
		}

		#region Effacement
		
		public override bool DeleteEnregistrement (BRIDATOEnrReleve_bq enregistrement)
		{	
			return base.DeleteEnregistrement (enregistrement);
		}

		public override bool DeleteEnregistrement (object clePrimaire)
		{
			if(!(clePrimaire is int))
			{
                	        SelectUnEnregistrement(clePrimaire);
			}
			return base.DeleteEnregistrement(clePrimaire);
		}
		
		/// <summary>
		/// Selects with exactly the condition the base delete then receives;
		/// DeleteEnregistrement(int) reaches the base delete through here.
		/// </summary>
		public override bool DeleteEnregistrements (string condition)
		{
			//O R D R E    N E C E S S A I R E : 
			base.SQLSelectEnregistrements(condition, "", "");
			return base.DeleteEnregistrements(condition);
		}

		/// <summary>
		/// Null or empty returns true without calling the base.
		/// </summary>
		public override bool DeleteEnregistrements (BRIDATOEnrReleve_bq [] enregistrements)
		{
			if (enregistrements == null || enregistrements.Count () == 0)
			{
				return true;
			}
			return base.DeleteEnregistrements (enregistrements);
		}

        /// <summary>
        /// The int Id selects the int overload over the object one; a null entite throws
        /// NullReferenceException.
        /// </summary>
        public bool DeleteEnregistrement(ReleveBq entite)
		{
			return DeleteEnregistrement(entite.Id);
		}

        /// <summary>
        /// Id 8 gives (field=8), where field is what ChampPourRequete returns for iId.
        /// </summary>
        public bool DeleteEnregistrement(int id)
		{
			return DeleteEnregistrements(String.Format("({0}={1})", typeof(BRIDATOEnrReleve_bq).ChampPourRequete(nameof(BRIDATOEnrReleve_bq.iId)), id));
		}
  
        #endregion

    }

	// Classe représentant un enregistrement de la table RELEVE_BQ
	
    [BRIDATOAttributTableBdd ("RELEVE_BQ", false, false)]
	public class BRIDATOEnrReleve_bq: BRIDATOEnr
	{
		
		// ^^^^^^^^^^^^^^^^^^
		// Attributs de classe
		// ^^^^^^^^^^^^^^^^^^

        #region Attributs

		[BRIDATOAttributRubriqueBdd ("RBQ_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 1, 0)]
		int private_iId;
		
		/// <summary>
		/// The last attribute argument, 13, equals the length the sJnlCptCode setter cuts to.
		/// </summary>
		[BRIDATOAttributRubriqueBdd ("JNL_CPT_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 1, 13)]
		string private_sJnlCptCode = "";
		
		[BRIDATOAttributRubriqueBdd ("RBQ_DATE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 1, 8)]
		DateTime private_dDate;
		
		[BRIDATOAttributRubriqueBdd ("RBQ_SOLDE", false, "0", true, false, 1, 0)]
		double private_rSolde;
		
		[BRIDATOAttributRubriqueBdd ("RBQ_ENCOURS", false, "false", true, false, 1, 0)]
		bool private_bEncours;
		
		[BRIDATOAttributRubriqueBdd ("DAA_ID", false, "-1", true, false, 1, 0)]
		int private_iDaaId;
		
		[BRIDATOAttributRubriqueBdd ("DOC_INCLUS_DA", false, "false", true, false, 1, 0)]
		bool private_bDocInclusDa;


        #endregion
		
		// ^^^^^^^^^^^^^^^^^^^^^^^
		// Constructeur de la classe
		// ^^^^^^^^^^^^^^^^^^^^^^^

        #region Constructeur

		public BRIDATOEnrReleve_bq ()
		{}

        #endregion

		public override Type getTypeBRIDATOTable ()
		{
			return typeof (BRIDATOTableReleve_bq);
		}

        #region Surcharge de ToString

		/// <summary>
		/// Shows only the key, e.g. "42".
		/// </summary>
		public override string ToString()
		{
			return private_iId.ToString();
		}

        #endregion

        #region Accesseurs

		/// <summary>
		/// Only a changed value calls AjouteHistoriqueModification with the backing field's name.
		/// </summary>
		public int iId {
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
				
		public string sJnlCptCode {
			get { return private_sJnlCptCode; }
			set { 

				// Null and "" both become "", so setting null on an empty field records nothing;
				// the comparison runs before truncation, so a 14-character value whose first 13
				// match the stored code still records a change.
				if (String.IsNullOrEmpty (value))
				{
					value = "";
				}
				
				if (value != private_sJnlCptCode)
				{ 
					// Troncature à la longueur de la colonne
					if (!String.IsNullOrEmpty (value) && value.Length > 13)
					{
						value = value.Substring (0, 13);
					}
					
					private_sJnlCptCode = value;
					AjouteHistoriqueModification ("private_sJnlCptCode");
				}
			}
		}
				
		public DateTime dDate {
			get { return private_dDate; }
			set
			{
				// The whole DateTime is compared, so a change in the time of day alone records a
				// modification.
				if (value != private_dDate)
				{ 
					private_dDate = value;
					AjouteHistoriqueModification("private_dDate");
				}
			}
		}
				
		public double rSolde {
			get { return private_rSolde; }
			set
			{
				// Exact double comparison: any difference in the balance records a change.
				if (value != private_rSolde)
				{ 
					private_rSolde = value;
					AjouteHistoriqueModification("private_rSolde");
				}
			}
		}
				
		public bool bEncours {
			get { return private_bEncours; }
			set
			{
				if (value != private_bEncours)
				{ 
					private_bEncours = value;
					AjouteHistoriqueModification("private_bEncours");
				}
			}
		}
				
		public int iDaaId {
			get { return private_iDaaId; }
			set
			{
				if (value != private_iDaaId)
				{ 
					private_iDaaId = value;
					AjouteHistoriqueModification("private_iDaaId");
				}
			}
		}
				
		public bool bDocInclusDa {
			get { return private_bDocInclusDa; }
			set
			{
				if (value != private_bDocInclusDa)
				{ 
					private_bDocInclusDa = value;
					AjouteHistoriqueModification("private_bDocInclusDa");
				}
			}
		}

        #endregion

    }
}
