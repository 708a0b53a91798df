using System;

using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion
{
	/// <summary>
	/// Classe de description des enregistrements de la table REGLEMENT
	/// </summary>
	[BRIDATO.SQL.BRIDATOAttributTableBdd("REGLEMENT", false)]
	public class BRIDATOEnrReglement : BRIDATOEnr
	{
		/// <summary>
		/// Record for the REGLEMENT table; the primary key is REG_CODE, so sCode identifies the
		/// row.
		/// </summary>
		public BRIDATOEnrReglement()  {}

		public override Type getTypeBRIDATOTable()
		{
			return typeof(BRIDATO.DiaClient.Gestion.BRIDATOTableReglement);
		}
		
		#region Description des rubriques 

        /// <summary>
        /// Code du règlement    ( string ) 
        /// </summary>
        [BRIDATOAttributRubriqueBdd("REG_CODE", true, 1, 10)]
        private string                            private_sCode        =        ""                     ;        

        /// <summary>
        /// Libellé du règlement    ( string ) 
        /// </summary>
        [BRIDATOAttributRubriqueBdd("REG_LIBELLE", false, 1, 50)]
        private string                            private_sLibelle     =        ""                     ;        

        /// <summary>
        /// Type encaissement       ( BRIDATOEnumenCaisseType ) 
        /// </summary>
        [BRIDATOAttributRubriqueBdd("REG_I_TYPE", false, 30, 0)]
        private int                               private_iType        =        0                      ;        
        
        /// <summary>
        /// Categorie Encaissement  ( BRIDATOEnumenCaisseType ) 
        /// </summary>
        [BRIDATOAttributRubriqueBdd("REG_I_SOUSTYPE", false, 30, 0)]
        private int                               private_iSoustype    =        0                      ;		
		
		#endregion
	
		#region Affichage du contenu (demandé au niveau applicatif) 
		
		/// <summary>
		/// Affichage du contenu (demandé au niveau applicatif) 
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Displays only the code, so two records with the same code show the same text even if
			// their labels differ.
			return private_sCode.ToString() ; 
		}	
		#endregion
		
		#region Description du comportement des magics rubriques de l'enregistrement

        /// <summary>
        /// Renseigne la propretes du code    ( string )    ( DB default ''  )
        /// </summary>
        public String sCode
        {
            get
			{
				 return private_sCode;
			}
            set
			{
				// Null and empty are both stored as "", so a null never reaches the field and null
				// versus empty is never recorded as a change.
				if(string.IsNullOrEmpty(value))
				{
					value="";
				}
				// The comparison runs before truncation, so a value longer than 10 characters
				// whose first 10 match the stored code still records a change, even though the
				// stored text stays the same.
				if(value != private_sCode)
				{			
					if(!string.IsNullOrEmpty(value) && value.Length > 10)
					{
						// Cut to the 10-character width of REG_CODE; for example, "ABCDEFGHIJKL"
						// is stored as "ABCDEFGHIJ".
						value = value.Substring(0,10);
					}
					private_sCode = value;
				    // The change is recorded under the private field name, so this string must
				    // follow any rename of the field.
				    AjouteHistoriqueModification("private_sCode");
				}
			}
        }	
        /// <summary>
        /// Renseigne la propretes du libellé    ( string )    ( DB default ''  )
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
						// Cut to the 50-character width of REG_LIBELLE.
						value = value.Substring(0,50);
					}
					private_sLibelle = value;
				    AjouteHistoriqueModification("private_sLibelle");
				}
			}
        }	
        /// <summary>
        /// Renseigne la propretes du Type encaissement    ( BRIDATOEnumenCaisseType )    ( DB default 0  )
        /// </summary>
        public int iType
        {
            get
			{
				 return private_iType;
			}
            set
			{
       		    // Setting the same value again records no change.
       		    if(value != private_iType)
				{			

					private_iType = value;
				    AjouteHistoriqueModification("private_iType");
				}
			}
        }	
        /// <summary>
        /// Renseigne la propretes du Categorie Encaissement    ( BRIDATOEnumenCaisseType )    ( DB default 0  )
        /// </summary>
        public int iSoustype
        {
            get
			{
				 return private_iSoustype;
			}
            set
			{
       		    if(value != private_iSoustype)
				{			

					private_iSoustype = value;
				    AjouteHistoriqueModification("private_iSoustype");
				}
			}
        }		
        #endregion
	}
}
