/*
 * Maps REGUL_TVA rows between the record class BRIDATOEnrRegul_tva, whose attributes bind each
 * field to a column, and the RegulTva entity, and wraps the inherited table calls in entity-level
 * select, save and delete. A save goes from entity to record, loading the stored record first when
 * the Id is non-zero, then through the base save and back to a new entity. Selects by TVA_CODE or
 * CT_CODE build a condition string, run SQLSelectEnregistrements and return the inherited
 * enregistrements array read right after it. Deletes that build a condition all go through the
 * overridden DeleteEnregistrements(string), which selects with that same condition before calling
 * the base delete.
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
	public  class BRIDATOTableRegul_tva : BRIDATOTable <BRIDATOEnrRegul_tva>
	{
		#region Constructeurs

		/// <summary>
		/// A one-argument call binds here rather than to the next constructor, because C# prefers
		/// the overload that needs no default value filled in; both end up passing false as the
		/// archive flag.
		/// </summary>
		public BRIDATOTableRegul_tva (BRIDATOBddCnx bddcnx) : base (bddcnx, false)
		{ }

		public BRIDATOTableRegul_tva (BRIDATOBddCnx bddcnx, bool barchive = false) : base (bddcnx, barchive)
		{ }
		#endregion


		/// <summary>
		/// Paired with getTypeBRIDATOTable on the record class, so the table type and the record
		/// type each point at the other.
		/// </summary>
		protected override Type getTypeEnregistrement ()
		{ 
			return typeof (BRIDATOEnrRegul_tva);
		}

        /// <summary>
        /// Converts the current enregistrements on every read, so each access yields new RegulTva
        /// objects, and changing them does not change the records.
        /// </summary>
        public RegulTva [] Entites
		{
			get
			{
				return EnrsToEntites(enregistrements);
			}
		}

        /// <summary>
        /// Record setters turn null strings into "", cut strings to their column length and record
        /// a change only when the value differs, so the record may not hold exactly what the entity
        /// held.
        /// </summary>
        private void CopieEntiteToEnr(RegulTva entite, ref BRIDATOEnrRegul_tva enr)
        {
            enr.iId = entite.Id;
            enr.sOperation = entite.Operation;
            enr.sLib = entite.Lib;
            enr.rMontant = entite.Montant;
            enr.bReportEx = entite.ReportEx;
            enr.sTvaCode = entite.TvaCode;
            enr.iCtCode = entite.CtCode;
            enr.sType = entite.Type;
            enr.rTtc = entite.Ttc;
            enr.dDateTaux = entite.DateTaux;
        }

        private static void CopieEnrToEntite(BRIDATOEnrRegul_tva enr, ref RegulTva entite)
        {
            entite.Id = enr.iId;
            entite.Operation = enr.sOperation;
            entite.Lib = enr.sLib;
            entite.Montant = enr.rMontant;
            entite.ReportEx = enr.bReportEx;
            entite.TvaCode = enr.sTvaCode;
            entite.CtCode = enr.iCtCode;
            entite.Type = enr.sType;
            entite.Ttc = enr.rTtc;
            entite.DateTaux = enr.dDateTaux;
        }

        /// <summary>
        /// Id 0 means a new record; any other Id loads the stored record, so the setters compare
        /// the copied values against the stored ones.
        /// </summary>
        public BRIDATOEnrRegul_tva EntiteToEnr(RegulTva entite)
        {
            if (entite == null)
            {
                return null;
            }

            BRIDATOEnrRegul_tva retour;

            retour = entite.Id == 0 ? new BRIDATOEnrRegul_tva() : SelectUnEnregistrement(entite.Id);
                
            // Example: Id 5 with no stored row throws; Id -3 with no row falls through to a fresh
            // record, which then receives iId -3 from the copy.
            if (retour == null)
            {
                if (entite.Id > 0)
				{
					throw new Exception(String.Format("Impossible de trouver de RegulTva avec l'id : {0}", entite.Id));
				}
				retour = new BRIDATOEnrRegul_tva();
            }

            CopieEntiteToEnr(entite, ref retour);

            return retour;
		}

        /// <summary>
        /// Null entities are dropped, so the result can be shorter than the input and its indexes
        /// need not match it; recupAll is called once before the loop.
        /// </summary>
        public BRIDATOEnrRegul_tva [] EntiteToEnr(IEnumerable<RegulTva> entites)
        {
            recupAll();
	        var retour = new List <BRIDATOEnrRegul_tva>();
	        foreach (var entite in entites)
	        {
               if (entite != null)
                {
                    retour.Add(EntiteToEnr(entite));
                }
            }
            return retour.ToArray () ;
        }

        public static RegulTva EnrToEntite (BRIDATOEnrRegul_tva enr)
        {
            if (enr == null)
            {
                return null;
            }

            var retour = new RegulTva ();
			CopieEnrToEntite(enr, ref retour);
            return retour;			
        }
		
        /// <summary>
        /// Unlike the entity-to-record conversion, a null record yields a null entry, so the output
        /// keeps the input's length and order.
        /// </summary>
        public static RegulTva [] EnrsToEntites (IEnumerable <BRIDATOEnrRegul_tva> enrs)
        {
	        var retour = new List <RegulTva> ();
	        foreach (var enr in enrs)
	        {
                RegulTva regul_tvaEntite = enr != null ? new RegulTva() : null;
                if (regul_tvaEntite != null)
                {
                    CopieEnrToEntite(enr, ref regul_tvaEntite);
                }
                retour.Add(regul_tvaEntite);
            }
            return retour.ToArray ();
        }

        /// <summary>
        /// The caller gets a new entity built from the record the base save returns, not the object
        /// passed in.
        /// </summary>
        public RegulTva SauvegardeEnregistrement(RegulTva entite)
        {
            if (entite == null)
            {
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            }
            
			return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        /// <summary>
        /// Because EntiteToEnr drops null entities, the result may be shorter than the input: for
        /// {a, null, b} two entities come back.
        /// </summary>
        public RegulTva[] SauvegardeEnregistrements(IEnumerable<RegulTva> entites)
        {
            BRIDATOEnrRegul_tva[] enregs = EntiteToEnr(entites);

			return EnrsToEntites(SauvegardeEnregistrements(enregs));
        }

        public RegulTva SelectUneEntite(object clePrimaire)
		{
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
		}

		/// <summary>
		/// Null becomes "" and each quote is doubled, so A'B gives (field='A''B'), where field is
		/// what ChampPourRequete returns for sTvaCode.
		/// </summary>
		public BRIDATOEnrRegul_tva [] SelectEnrsParTvaCode (string idLie)
		{
			SQLSelectEnregistrements (String.Format ("({0}='{1}')", typeof (BRIDATOEnrRegul_tva).ChampPourRequete (nameof (BRIDATOEnrRegul_tva.sTvaCode)), (idLie ?? "").Replace ("'", "''")), "", "");
            return enregistrements;
		}
		
        public BRIDATOEnrRegul_tva[] SelectEnrsParTvaCode(IEnumerable<string> idsLies)
		{
            // Null or empty input returns an empty array without any query; otherwise the sequence
            // is enumerated once here and again by the loop.
            if (idsLies == null || idsLies.Count() == 0)
                return new BRIDATOEnrRegul_tva[] { };
            
			string valsId = "";
            // A null element throws at ToString. For {"A","B"} the loop builds ", 'A', 'B'", and
            // Substring(1) drops the leading comma, giving (field IN ( 'A', 'B')).
            foreach (string valId in idsLies)
                valsId = valsId + ", '" + valId.ToString().Replace("'", "''") + "'";

            SQLSelectEnregistrements(String.Format("({0} IN ({1}))",
				                                   typeof(BRIDATOEnrRegul_tva).ChampPourRequete(nameof(BRIDATOEnrRegul_tva.sTvaCode)), valsId.Substring(1)), "", "");

            return enregistrements;
		}

        public RegulTva[] SelectEntitesParTvaCode(IEnumerable<string> idLies)
        {
            return EnrsToEntites(SelectEnrsParTvaCode(idLies));
        }

        public RegulTva[] SelectEntitesParTvaCode(string idLie)
        {
            return EnrsToEntites(SelectEnrsParTvaCode(idLie));
        }

		public BRIDATOEnrRegul_tva [] SelectEnrsParCtCode (int idLie)
		{
			// An int needs no quoting: 12 gives (field=12).
			SQLSelectEnregistrements (String.Format ("({0}={1})", typeof (BRIDATOEnrRegul_tva).ChampPourRequete (nameof (BRIDATOEnrRegul_tva.iCtCode)), idLie), "", "");
            return enregistrements;
		}
		
        public BRIDATOEnrRegul_tva[] SelectEnrsParCtCode(IEnumerable<int> idsLies)
		{
            if (idsLies == null || idsLies.Count() == 0)
                return new BRIDATOEnrRegul_tva[] { };
            
			string valsId = "";
            // For {3, 7} the loop builds ",3,7", and Substring(1) leaves "3,7".
            foreach (int valId in idsLies)
                valsId = valsId + "," + valId.ToString();

            SQLSelectEnregistrements(String.Format("({0} IN ({1}))",
				                                   typeof(BRIDATOEnrRegul_tva).ChampPourRequete(nameof(BRIDATOEnrRegul_tva.iCtCode)), valsId.Substring(1)), "", "");

            return enregistrements;
		}

        public RegulTva[] SelectEntitesParCtCode(IEnumerable<int> idLies)
        {
            return EnrsToEntites(SelectEnrsParCtCode(idLies));
        }

        public RegulTva[] SelectEntitesParCtCode(int idLie)
        {
            return EnrsToEntites(SelectEnrsParCtCode(idLie));
        }

		#region Effacement
		
		public override bool DeleteEnregistrement (BRIDATOEnrRegul_tva enregistrement)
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
		/// Every condition-based delete in this class, including DeleteEnregistrement(int) and the
		/// DeleteParTvaCode and DeleteParCtCode overloads, arrives here and is preceded by a select
		/// on the identical condition.
		/// </summary>
		public override bool DeleteEnregistrements (string condition)
		{
			//O R D R E    N E C E S S A I R E : 
			base.SQLSelectEnregistrements(condition, "", "");
			return base.DeleteEnregistrements(condition);
		}

		/// <summary>
		/// Null or empty returns true without calling the base, so an empty delete counts as
		/// success.
		/// </summary>
		public override bool DeleteEnregistrements (BRIDATOEnrRegul_tva [] enregistrements)
		{
			if (enregistrements == null || enregistrements.Count () == 0)
			{
				return true;
			}
			return base.DeleteEnregistrements (enregistrements);
		}

        /// <summary>
        /// entite.Id is an int, so the int overload below wins over the object one and the delete
        /// goes by condition; a null entite throws NullReferenceException.
        /// </summary>
        public bool DeleteEnregistrement(RegulTva entite)
		{
			return DeleteEnregistrement(entite.Id);
		}

        /// <summary>
        /// Builds the condition on the key field, e.g. id 8 gives (field=8), then deletes through
        /// the condition override.
        /// </summary>
        public bool DeleteEnregistrement(int id)
		{
			return DeleteEnregistrements(String.Format("({0}={1})", typeof(BRIDATOEnrRegul_tva).ChampPourRequete(nameof(BRIDATOEnrRegul_tva.iId)), id));
		}

		// Select : SelectEnrsParTvaCode / Supprimer : DeleteParTvaCode
	
		public bool DeleteParTvaCode (string idLie)
		{
			// Quoting matches SelectEnrsParTvaCode(string): null becomes "" and each ' becomes ''.
			return DeleteEnregistrements (string.Format ("({0}='{1}')",
			                                             typeof (BRIDATOEnrRegul_tva).ChampPourRequete (nameof (BRIDATOEnrRegul_tva.sTvaCode)),
			                                             (idLie ?? "").Replace ("'", "''")));
		}

        public bool DeleteParTvaCode(IEnumerable<string> idsLies)
		{
            // Nothing to delete counts as success; otherwise the IN list is built exactly as in
            // the select by a list of TVA codes.
            if (idsLies == null || idsLies.Count() == 0)
            {
                return true;
            }
            
			string valsId = "";
            foreach (string valId in idsLies)
                valsId = valsId + ", '" + valId.ToString().Replace("'", "''") + "'";

            return DeleteEnregistrements (string.Format("({0} IN ({1}))",
				                                   typeof(BRIDATOEnrRegul_tva).ChampPourRequete(nameof(BRIDATOEnrRegul_tva.sTvaCode)), valsId.Substring(1)));
		}

		// Select : SelectEnrsParCtCode / Supprimer : DeleteParCtCode
	
		public bool DeleteParCtCode (int idLie)
		{
			return DeleteEnregistrements (string.Format ("({0}={1})",
			                                             typeof (BRIDATOEnrRegul_tva).ChampPourRequete (nameof (BRIDATOEnrRegul_tva.iCtCode)),
			                                             idLie));
		}

        public bool DeleteParCtCode(IEnumerable<int> idsLies)
		{
            // An empty list returns true; {3, 7} gives (field IN (3,7)).
            if (idsLies == null || idsLies.Count() == 0)
            {
                return true;
            }
            
			string valsId = "";
            foreach (int valId in idsLies)
                valsId = valsId + "," + valId.ToString();

            return DeleteEnregistrements (string.Format("({0} IN ({1}))",
				                                   typeof(BRIDATOEnrRegul_tva).ChampPourRequete(nameof(BRIDATOEnrRegul_tva.iCtCode)), valsId.Substring(1)));
		}
  
        #endregion

    }

	// Classe représentant un enregistrement de la table REGUL_TVA
	
    [BRIDATOAttributTableBdd ("REGUL_TVA", false, false)]
	public class BRIDATOEnrRegul_tva: BRIDATOEnr
	{
		
		// ^^^^^^^^^^^^^^^^^^
		// Attributs de classe
		// ^^^^^^^^^^^^^^^^^^

        #region Attributs

		[BRIDATOAttributRubriqueBdd ("RGT_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 1, 0)]
		int private_iId;
		
		/// <summary>
		/// The last attribute argument, 2, equals the length the sOperation setter cuts to;
		/// likewise 64 for RGT_LIB, 16 for TVA_CODE and 4 for RGT_TYPE.
		/// </summary>
		[BRIDATOAttributRubriqueBdd ("RGT_OPERATION", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 1, 2)]
		string private_sOperation = "";
		
		[BRIDATOAttributRubriqueBdd ("RGT_LIB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 1, 64)]
		string private_sLib = "";
		
		[BRIDATOAttributRubriqueBdd ("RGT_MONTANT", false, "0", true, false, 1, 0)]
		double private_rMontant;
		
		[BRIDATOAttributRubriqueBdd ("RGT_REPORT_EX", false, "false", true, false, 1, 0)]
		bool private_bReportEx;
		
		[BRIDATOAttributRubriqueBdd ("TVA_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 1, 16)]
		string private_sTvaCode = "";
		
		[BRIDATOAttributRubriqueBdd ("CT_CODE", false, "0", true, false, 1, 0)]
		int private_iCtCode;
		
		[BRIDATOAttributRubriqueBdd ("RGT_TYPE", false, "REGU", true, false, 1, 4)]
		string private_sType = "";
		
		[BRIDATOAttributRubriqueBdd ("RGT_TTC", false, "0", true, false, 1, 0)]
		double private_rTtc;
		
		[BRIDATOAttributRubriqueBdd ("RGT_DATE_TAUX", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 1, 8)]
		DateTime private_dDateTaux;


        #endregion
		
		// ^^^^^^^^^^^^^^^^^^^^^^^
		// Constructeur de la classe
		// ^^^^^^^^^^^^^^^^^^^^^^^

        #region Constructeur

		public BRIDATOEnrRegul_tva ()
		{}

        #endregion

		/// <summary>
		/// Mirrors getTypeEnregistrement on the table class, letting a record reach its table type.
		/// </summary>
		public override Type getTypeBRIDATOTable ()
		{
			return typeof (BRIDATOTableRegul_tva);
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
		/// Setting the same id again records nothing; only a real change calls
		/// AjouteHistoriqueModification with the backing field's name.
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
				
		public string sOperation {
			get { return private_sOperation; }
			// Null and "" are both turned into "" first, so setting null on an empty field records
			// nothing. The comparison runs before truncation: with "AB" stored, setting "ABC"
			// differs, is cut back to "AB", and still records a modification.
			set { 

				if (String.IsNullOrEmpty (value))
				{
					value = "";
				}
				
				if (value != private_sOperation)
				{ 
					// Troncature à la longueur de la colonne
					if (!String.IsNullOrEmpty (value) && value.Length > 2)
					{
						value = value.Substring (0, 2);
					}
					
					private_sOperation = value;
					AjouteHistoriqueModification ("private_sOperation");
				}
			}
		}
				
		public string sLib {
			get { return private_sLib; }
			// Same pattern as sOperation, cut at 64 characters.
			set { 

				if (String.IsNullOrEmpty (value))
				{
					value = "";
				}
				
				if (value != private_sLib)
				{ 
					// Troncature à la longueur de la colonne
					if (!String.IsNullOrEmpty (value) && value.Length > 64)
					{
						value = value.Substring (0, 64);
					}
					
					private_sLib = value;
					AjouteHistoriqueModification ("private_sLib");
				}
			}
		}
				
		public double rMontant {
			get { return private_rMontant; }
			// Exact double comparison: any difference, however small, records a change.
			set
			{
				if (value != private_rMontant)
				{ 
					private_rMontant = value;
					AjouteHistoriqueModification("private_rMontant");
				}
			}
		}
				
		public bool bReportEx {
			get { return private_bReportEx; }
			set
			{
				if (value != private_bReportEx)
				{ 
					private_bReportEx = value;
					AjouteHistoriqueModification("private_bReportEx");
				}
			}
		}
				
		public string sTvaCode {
			get { return private_sTvaCode; }
			// Same pattern as sOperation, cut at 16 characters.
			set { 

				if (String.IsNullOrEmpty (value))
				{
					value = "";
				}
				
				if (value != private_sTvaCode)
				{ 
					// Troncature à la longueur de la colonne
					if (!String.IsNullOrEmpty (value) && value.Length > 16)
					{
						value = value.Substring (0, 16);
					}
					
					private_sTvaCode = value;
					AjouteHistoriqueModification ("private_sTvaCode");
				}
			}
		}
				
		public int iCtCode {
			get { return private_iCtCode; }
			set
			{
				if (value != private_iCtCode)
				{ 
					private_iCtCode = value;
					AjouteHistoriqueModification("private_iCtCode");
				}
			}
		}
				
		public string sType {
			get { return private_sType; }
			// Same pattern as sOperation, cut at 4 characters.
			set { 

				if (String.IsNullOrEmpty (value))
				{
					value = "";
				}
				
				if (value != private_sType)
				{ 
					// Troncature à la longueur de la colonne
					if (!String.IsNullOrEmpty (value) && value.Length > 4)
					{
						value = value.Substring (0, 4);
					}
					
					private_sType = value;
					AjouteHistoriqueModification ("private_sType");
				}
			}
		}
				
		public double rTtc {
			get { return private_rTtc; }
			set
			{
				if (value != private_rTtc)
				{ 
					private_rTtc = value;
					AjouteHistoriqueModification("private_rTtc");
				}
			}
		}
				
		public DateTime dDateTaux {
			get { return private_dDateTaux; }
			// Compares the whole DateTime value, so a change only in the time of day still records
			// a modification.
			set
			{
				if (value != private_dDateTaux)
				{ 
					private_dDateTaux = value;
					AjouteHistoriqueModification("private_dDateTaux");
				}
			}
		}

        #endregion

    }
}
