using System;

using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion
{
	#region Classe de description de la table RELATION
	/// <summary>
	/// Classe de description de la table  
	/// RELATION                             
	/// </summary>
	[BRIDATO.SQL.BRIDATOAttributTableBdd("RELATION", false)]
	public class BRIDATOEnrRelation : BRIDATOEnr
	{
		/// <summary>
		/// Record for the RELATION table, linking an address, a correspondent and a relation type,
		/// with shares, bank details and SEPA mandate data.
		/// </summary>
		public BRIDATOEnrRelation()  {}

		public override Type getTypeBRIDATOTable()
		{
			return typeof(BRIDATO.DiaClient.Gestion.BRIDATOTableRelation);
		}
		#region Description des rubriques 

        /// <summary>
        /// Identifiant de la relation    ( long ) 
        /// </summary>
        [BRIDATOAttributRubriqueBdd("REL_ID", true, 54, 0)]
        private long private_idId = 0;
        
        /// <summary>
        /// Identifiant de l'adresse    ( long ) 
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ADR_ID", false, 53, 0)]
        private long private_idAdr = 0;
        
        /// <summary>
        /// Clé de la liaison  REL_ADR_ID    
        /// </summary>
        [BRIDATOAttributCleExterneBdd("adressesID", "RELATION.REL_ADR_ID", "ADRESSE.ADR_ID", 0, 53)]
        private BRIDATO.DiaClient.Gestion.BRIDATOEnrAdresse private_oAdresseID  = null;

        /// <summary>
        /// Clé de la liaison  REL_COR_ID    
        /// </summary>
        [BRIDATOAttributCleExterneBdd("correspsID", "RELATION.REL_COR_ID", "CORRESP.COR_ID", 0, 55)]
        private BRIDATO.DiaClient.Gestion.BRIDATOEnrCorresp private_oCorrespID  = null ;

        /// <summary>
        /// Clé de la liaison  RELTYPE_CODE    
        /// </summary>
        [BRIDATOAttributCleExterneBdd("relation_types", "RELATION.RELTYPE_CODE", "RELATION_TYPE.RELTYPE_CODE", 0, 55)]
        private BRIDATO.DiaClient.Gestion.BRIDATOEnrRelation_type private_oRelation_type = null ;

        /// <summary>
        /// Nombre de parts    ( double ) 
        /// </summary>
        [BRIDATOAttributRubriqueBdd("REL_M_NBPART", false, 450, 0)]
        private double                            private_rMNbpart     =        0.00F                  ;

        /// <summary>
        /// Clé de la liaison  REL_BQ_CLT_ID    
        /// </summary>
        [BRIDATOAttributCleExterneBdd("banque_cltsID", "RELATION.REL_BQ_CLT_ID", "BANQUE_CLT.BQ_CLT_ID", 0, 350)]
        private BRIDATO.DiaClient.Gestion.BRIDATOEnrBanque_clt private_oBanque_cltID  = null ;

        /// <summary>
        /// RIB de la transaction bancaire    RIB du chèque    ( string ) 
        /// </summary>
        [BRIDATOAttributRubriqueBdd("REL_RIB", false, 350, 26)]
        private string                            private_sRib         =        ""                     ;        

        /// <summary>
        /// IBAN    ( string ) 
        /// </summary>
        [BRIDATOAttributRubriqueBdd("REL_IBAN", false, 350, 34)]
        private string                            private_sIban        =        ""                     ;        

		/// <summary>
        /// BIC    ( string ) 
        /// </summary>
        [BRIDATOAttributRubriqueBdd("REL_BIC", false, 350, 11)]
        private string                            private_sBic        =        ""                     ;        

        /// <summary>
        /// Libell    ( string ) 
        /// </summary>
        [BRIDATOAttributRubriqueBdd("REL_LIBELLE", false, 400, 50)]
        private string                            private_sLibelle     =        ""                     ;
		
		
		/// <summary>
        /// RUM d'un prélèvement SEPA
        /// </summary>
        [BRIDATOAttributRubriqueBdd("REL_RUM", false, 400, 35)]
        private string                            private_sRum     =        ""                     ;
		
		/// <summary>
        /// Date de la RUM
        /// </summary>
        [BRIDATOAttributRubriqueBdd("REL_DATE_RUM", false, 400, 8)]
        private string                            private_dDateRum     =        ""                     ;
		
		/// <summary>
        /// Date du premier prélèvement
        /// </summary>
        [BRIDATOAttributRubriqueBdd("REL_DATE_FRST", false, 400, 8)]
        private string                            private_dDateFrst     =        ""                     ;
		
		/// <summary>
        /// Date de fin de mandat
        /// </summary>
        [BRIDATOAttributRubriqueBdd("REL_DATE_FIN_MANDAT", false, 450, 8)]
        private string                            private_dDateFinMandat     =        ""                     ;
	
		#endregion
    
		
    	#region Affichage du contenu (demandé au niveau applicatif) 
		
		/// <summary>
		/// Affichage du contenu (demandé au niveau applicatif) 
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Displays only REL_ID.
			return private_idId.ToString() ; 
		}	
		#endregion
				
		
		#region Description du comportement des magics rubriques de l'enregistrement
				
        /// <summary>
        /// Renseigne la propretes du    ( long )    ( DB default 0  )
        /// </summary>
        public long idId
        {
            get
			{
				 return private_idId;
			}
            set
			{
       		    if(value != private_idId)
				{			

					private_idId = value;
				    AjouteHistoriqueModification("private_idId");
				}
			}
        }	
		
		/// <summary>
        /// Renseigne la propretes du adresseID    ( long )    ( DB default 0  )
        /// </summary>
        public long idAdr
        {
            get
			{
				 return private_idAdr;
			}
            set
			{
       		    if(value != private_idAdr)
				{			

					private_idAdr = value;
				    AjouteHistoriqueModification("private_idAdr");
				}
			}
        }	

        /// <summary>
        /// Renseigne la propretes du adresseID
        /// </summary>
        public BRIDATO.DiaClient.Gestion.BRIDATOEnrAdresse oAdresseID
        {
            get
			{
				 return private_oAdresseID;
			}
            set
			{
       		    // The test compares references, so assigning another instance holding the same row
       		    // still counts as a change.
       		    if(value != private_oAdresseID)
				{			

					private_oAdresseID = value;
				    AjouteHistoriqueModification("private_oAdresseID");
				}
			}
        }	

        /// <summary>
        /// Renseigne la propretes du correspsID
        /// </summary>
        public BRIDATO.DiaClient.Gestion.BRIDATOEnrCorresp oCorrespID
        {
            get
			{
				 return private_oCorrespID;
			}
            set
			{
       		    if(value != private_oCorrespID)
				{			

					private_oCorrespID = value;
				    AjouteHistoriqueModification("private_oCorrespID");
				}
			}
        }	

        /// <summary>
        /// Renseigne la propretes du relation_types
        /// </summary>
        public BRIDATO.DiaClient.Gestion.BRIDATOEnrRelation_type oRelation_type
        {
            get
			{
				 return private_oRelation_type;
			}
            set
			{
       		    if(value != private_oRelation_type)
				{			

					private_oRelation_type = value;
				    AjouteHistoriqueModification("private_oRelation_type");
				}
			}
        }	
		
        /// <summary>
        /// Renseigne la propretes du Nombre de parts    ( double )    ( DB default 0.00  )
        /// </summary>
        public double rMNbpart
        {
            get
			{
				 return private_rMNbpart;
			}
            set
			{
       		    // The exact double comparison means any tiny difference in the number of shares is
       		    // recorded as a change.
       		    if(value != private_rMNbpart)
				{			

					private_rMNbpart = value;
				    AjouteHistoriqueModification("private_rMNbpart");
				}
			}
        }	

        /// <summary>
        /// Renseigne la propretes du banque_cltsID
        /// </summary>
        public BRIDATO.DiaClient.Gestion.BRIDATOEnrBanque_clt oBanque_cltID
        {
            get
			{
				 return private_oBanque_cltID;
			}
            set
			{
       		    if(value != private_oBanque_cltID)
				{			

					private_oBanque_cltID = value;
				    AjouteHistoriqueModification("private_oBanque_cltID");
				}
			}
        }	

        /// <summary>
        /// Renseigne la propretes du RIB de la transaction bancaire    Rib du chèque    ( string )    ( DB default ''  )
        /// </summary>
        public String sRib
        {
            get
			{
				 return private_sRib;
			}
            set
			{
				if(string.IsNullOrEmpty(value))
				{
					value="";
				}
				if(value != private_sRib)
				{			
					// Cut to the 26-character width of REL_RIB.
					if(!string.IsNullOrEmpty(value) && value.Length > 26)
					{
						value = value.Substring(0,26);
					}
					private_sRib = value;
				    AjouteHistoriqueModification("private_sRib");
				}
			}
        }	

        /// <summary>
        /// Renseigne la propretes de l'IBAN    ( string )    ( DB default ''  )
        /// </summary>
        public String sIban
        {
            get
			{
				 return private_sIban;
			}
            set
			{
				if(string.IsNullOrEmpty(value))
				{
					value="";
				}
				if(value != private_sIban)
				{			
					// Cut to the 34-character width of REL_IBAN; longer input is shortened
					// silently, with no error.
					if(!string.IsNullOrEmpty(value) && value.Length > 34)
					{
						value = value.Substring(0,34);
					}
					private_sIban = value;
				    AjouteHistoriqueModification("private_sIban");
				}
			}
        }	

		
		/// <summary>
        /// Renseigne la propretes du BIC    ( string )    ( DB default ''  )
        /// </summary>
        public String sBic
        {
            get
			{
				 return private_sBic;
			}
            set
			{
				if(string.IsNullOrEmpty(value))
				{
					value="";
				}
				if(value != private_sBic)
				{			
					// Cut to the 11-character width of REL_BIC.
					if(!string.IsNullOrEmpty(value) && value.Length > 11)
					{
						value = value.Substring(0,11);
					}
					private_sBic = value;
				    AjouteHistoriqueModification("private_sBic");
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
					if(!string.IsNullOrEmpty(value) && value.Length > 50)
					{
						value = value.Substring(0,50);
					}
					private_sLibelle = value;
				    AjouteHistoriqueModification("private_sLibelle");
				}
			}
        }	
		
		
		/// <summary>
        /// Renseigne la propretes de la RUM d'un prélèvement SEPA    ( string )    ( DB default ''  )
        /// </summary>
        public String sRum
        {
            get
			{
				 return private_sRum;
			}
            set
			{
				if(string.IsNullOrEmpty(value))
				{
					value="";
				}
				if(value != private_sRum)
				{			
					// Cut to the 35-character width of REL_RUM.
					if(!string.IsNullOrEmpty(value) && value.Length > 35)
					{
						value = value.Substring(0,35);
					}
					private_sRum = value;
				    AjouteHistoriqueModification("private_sRum");
				}
			}
        }	

        /// <summary>
        /// Date de la RUM   ( date )    ( DB default ' ' )
        /// </summary>
        public  string dDateRum
        {
            get
			{
				 return private_dDateRum;
			}
            set
			{
				// Null is turned into "" first, so an empty date is allowed and skips the check
				// below.
				if(string.IsNullOrEmpty(value))
				{
					value="";
				}
				if(value != private_dDateRum)
				{			
					// A non-empty value must pass the ISO check, otherwise the setter throws and
					// neither the field nor the change history is touched.
					if((value != "") &&(value != null) &&!BRIDATODate.DateValide(value,BRIDATODate.Format.ISO))
					{
						throw new BRIDATOEnrExceptionDateInvalide("Date invalide (Date de la RUM) ");
					}
					private_dDateRum = value;
				    AjouteHistoriqueModification("private_dDateRum");
				}
			}
        }	
		
		/// <summary>
        /// Date du premier prélèvement
        /// </summary>
        public String dDateFrst
        {
            get
			{
				 return private_dDateFrst;
			}
            set
			{
				if(string.IsNullOrEmpty(value))
				{
					value="";
				}
				if(value != private_dDateFrst)
				{			
					// Same rule as the RUM date: it is empty or a valid ISO date, otherwise it
					// throws before the store.
					if((value != "") &&(value != null) &&!BRIDATODate.DateValide(value,BRIDATODate.Format.ISO))
					{
						throw new BRIDATOEnrExceptionDateInvalide("Date invalide (Date du premier prélèvement) ");
					}
					private_dDateFrst = value;
				    AjouteHistoriqueModification("private_dDateFrst");
				}
			}
        }
		
		/// <summary>
        /// Date de fin de mandat
        /// </summary>
        public String dDateFinMandat
        {
            get
			{
				 return private_dDateFinMandat;
			}
            set
			{
				if(string.IsNullOrEmpty(value))
				{
					value="";
				}
				if(value != private_dDateFinMandat)
				{			
					// Same rule for the mandate end date. The end date is not compared with the
					// other dates here.
					if((value != "") &&(value != null) &&!BRIDATODate.DateValide(value,BRIDATODate.Format.ISO))
					{
						throw new BRIDATOEnrExceptionDateInvalide("Date invalide (Date de fin de mandat) ");
					}
					private_dDateFinMandat = value;
				    AjouteHistoriqueModification("private_dDateFinMandat");
				}
			}
        }
		
		#endregion
  	}
	#endregion
}
