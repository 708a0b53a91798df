using System;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion
{
    #region Classe de description de la table RELATION_TYPE
	/// <summary>
	/// Classe de description de la table  
	/// RELATION_TYPE                             
	/// </summary>
    internal class BRIDATOTableRelation_type : BRIDATOTable<BRIDATOEnrRelation_type>
    {
        /// <summary>
        /// Table access for RELATION_TYPE; the optional flag is passed on to the base class as the
        /// archive indicator.
        /// </summary>
        public BRIDATOTableRelation_type(BRIDATOBddCnx bddcnx) : base(bddcnx) { ; }
        internal BRIDATOTableRelation_type(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { ; }
        protected override Type getTypeEnregistrement() { return typeof(BRIDATO.DiaClient.Gestion.BRIDATOEnrRelation_type); }
    }

	/// <summary>
	/// Classe de description de la table  
	/// Enregistrement RELATION_TYPE                             
	/// </summary>
	[BRIDATO.SQL.BRIDATOAttributTableBdd("RELATION_TYPE", false)]
	public class BRIDATOEnrRelation_type : BRIDATO.SQL.BRIDATOEnr
	{
		/// <summary>
		/// Record for RELATION_TYPE, keyed by RELTYPE_CODE, which RELATION refers to.
		/// </summary>
		public BRIDATOEnrRelation_type()  {}

		public override Type getTypeBRIDATOTable()
		{
			return typeof(BRIDATO.DiaClient.Gestion.BRIDATOTableRelation_type);
		}
		#region Description des rubriques 

        /// <summary>
        /// Code du type de relation    ( string ) 
        /// </summary>
        [BRIDATOAttributRubriqueBdd("RELTYPE_CODE", true, 94, 10)]
        private string                            private_sCode        =        ""                     ;
		
		/// <summary>
        /// libellé    ( string ) 
		///</summary>
		[BRIDATOAttributRubriqueBdd("RELTYPE_LIBELLE", false, 94, 250)]
        private string                            private_sLibelle     =        ""                     ;
		
		/// <summary>
        /// Flag d'associé    ( bool ) 
		///</summary>
		[BRIDATOAttributRubriqueBdd("RELTYPE_B_ASSOCIE", false, 350, 0)]
        private bool                              private_bAssocie     =        false                  ;

        /// <summary>
        /// Flag de banque    ( bool ) 
		///</summary>
		[BRIDATOAttributRubriqueBdd("RELTYPE_B_BANQUE", false, 350, 0)]
        private bool                              private_bBanque      =        false                  ;

        #endregion
    
		
    	#region Affichage du contenu (demandé au niveau applicatif) 
		
		/// <summary>
		/// Affichage du contenu (demandé au niveau applicatif) 
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Displays only the code.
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
				if(string.IsNullOrEmpty(value))
				{
					value="";
				}
				if(value != private_sCode)
				{			
					// Cut to the 10-character width of RELTYPE_CODE. The stored code must still
					// match the codes that RELATION rows refer to.
					if(!string.IsNullOrEmpty(value) && value.Length > 10)
					{
						value = value.Substring(0,10);
					}
					private_sCode = value;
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
					// Cut to the 250-character width of RELTYPE_LIBELLE.
					if(!string.IsNullOrEmpty(value) && value.Length > 250)
					{
						value = value.Substring(0,250);
					}
					private_sLibelle = value;
				    AjouteHistoriqueModification("private_sLibelle");
				}
			}
        }

        /// <summary>
        /// Renseigne la propretes du flag d'associé    ( bool )
        /// </summary>
        public bool bAssocie
        {
            get
			{
				 return private_bAssocie;
			}
            set
			{
       		    // Only an actual change of the flag is recorded.
       		    if(value != private_bAssocie)
				{			
					private_bAssocie = value;
				    AjouteHistoriqueModification("private_bAssocie");
				}
			}
        }

        /// <summary>
        /// Renseigne la propretes du flag de banque    ( bool )
        /// </summary>
        public bool bBanque
        {
            get
			{
				 return private_bBanque;
			}
            set
			{
       		    if(value != private_bBanque)
				{			
					private_bBanque = value;
				    AjouteHistoriqueModification("private_bBanque");
				}
			}
        }

        #endregion
  	}
	#endregion
}
