/*
 * Maps rows of the SERVICE table to BRIDATOEnrService records, with BRIDATOTableService as the
 * table class that handles them. Each class names the other's type through getTypeEnregistrement
 * and getTypeBRIDATOTable, which pairs them. The record's two string fields carry column
 * attributes for SERV_CODE and SERV_LIBELLE with lengths 10 and 30. Their setters turn null into
 * empty text, cut values to those lengths, and report each real change through
 * AjouteHistoriqueModification.
 */
using System;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion
{
    #region Classe de description de la table SERVICE
	/// <summary>
	/// Classe de description de la table  
	/// SERVICE                             
	/// </summary>
    internal class BRIDATOTableService : BRIDATOTable<BRIDATOEnrService>
    {
        public BRIDATOTableService(BRIDATOBddCnx bddcnx) : base(bddcnx) { ; }
        /// <summary>
        /// A call with only a connection binds to the public constructor, because C# prefers the
        /// overload that needs no omitted optional argument.
        /// </summary>
        internal BRIDATOTableService(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { ; }
        protected override Type getTypeEnregistrement() { return typeof(BRIDATO.DiaClient.Gestion.BRIDATOEnrService); }
    }

    #endregion

    #region Classe de description de la table SERVICE
    /// <summary>
	/// Classe de description de la table  
	/// SERVICE                             
	/// </summary>
	[BRIDATO.SQL.BRIDATOAttributTableBdd("SERVICE", false)]
	public class BRIDATOEnrService : BRIDATOEnr
	{
		public BRIDATOEnrService()  {}

		public override Type getTypeBRIDATOTable()
		{
			// Must stay paired with BRIDATOTableService.getTypeEnregistrement, which names this
			// record type in return.
			return typeof(BRIDATO.DiaClient.Gestion.BRIDATOTableService);
		}
		#region Description des rubriques 

        /// <summary>
        /// Code    ( string ) 
        /// </summary>
        [BRIDATOAttributRubriqueBdd("SERV_CODE", true, 1, 10)]
        private string                            private_sCode        =        ""                     ;
		
		/// <summary>
        /// libellé    ( string ) 
		///</summary>
		[BRIDATOAttributRubriqueBdd("SERV_LIBELLE", false, 1, 30)]
        private string                            private_sLibelle     =        ""                     ;

        #endregion
    
		
    	#region Affichage du contenu (demandé au niveau applicatif) 
		
		/// <summary>
		/// Affichage du contenu (demandé au niveau applicatif) 
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Returns the code alone, so a service displays as its SERV_CODE.
			return private_sCode.ToString() ; 
		}	
		#endregion
				
		
		#region Description du comportement des magics rubriques de l'enregistrement
				
        /// <summary>
        /// Renseigne la propretes du code    ( string )
        /// </summary>
        public String sCode
        {
            get
			{
				 return private_sCode;
			}
            set
			{
				// Null and empty are treated alike, so assigning null to an empty code records no
				// change.
				if(string.IsNullOrEmpty(value))
				{
					value="";
				}
				// The check runs before truncation: with "ABCDEFGHIJ" stored, assigning
				// "ABCDEFGHIJK" counts as a change even though the stored text stays the same
				// after the cut.
				if(value != private_sCode)
				{			
					if(!string.IsNullOrEmpty(value) && value.Length > 10)
					{
						value = value.Substring(0,10);
					}
					private_sCode = value;
				    // The field name, not the property name, is what gets recorded.
				    AjouteHistoriqueModification("private_sCode");
				}
			}
        }	

        /// <summary>
        /// Renseigne la propretes du Libell    ( string )    ( DB default ''  )
        /// </summary>
        public String sLibelle
        {
            get
			{
				 return private_sLibelle;
			}
            set
			{
				if(string.IsNullOrEmpty(value))
				{
					value="";
				}
				if(value != private_sLibelle)
				{			
					// The 30 matches the column length, so a 35-character label keeps its first 30
					// characters.
					if(!string.IsNullOrEmpty(value) && value.Length > 30)
					{
						value = value.Substring(0,30);
					}
					private_sLibelle = value;
				    AjouteHistoriqueModification("private_sLibelle");
				}
			}
        }

        #endregion
  	}
	#endregion
}
