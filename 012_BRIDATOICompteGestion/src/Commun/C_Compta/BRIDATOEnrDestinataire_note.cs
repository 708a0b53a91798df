/*
 * Holds one DESTINATAIRE_NOTE row with three string properties, each mapped to its column by a
 * BRIDATOAttributRubriqueBdd attribute. Each setter uses the same steps as BRIDATOEnrDestinataire:
 * null becomes "", an equal value is ignored, longer text is cut, and the backing field name goes
 * to AjouteHistoriqueModification. BRIDATOTableDestinataire_note converts these records to and
 * from DestinataireNote entities.
 */
using System;
using BRIDATO.SQL;
namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{

	/// <summary>
	/// Enregistrement DESTINATAIRE_NOTE de la base metier
	/// </summary>    
    [BRIDATOAttributTableBdd("DESTINATAIRE_NOTE", false, false)]
    public class BRIDATOEnrDestinataire_note : BRIDATOEnr
	{
		public BRIDATOEnrDestinataire_note()
		{
		}
		
        public override Type getTypeBRIDATOTable()
		{
			return typeof(BRIDATO.ICompte.Gestion.Commun.C_Compta.BRIDATOTableDestinataire_note);
		}
		
        public override string ToString()
        {
            return private_sId.ToString();
        }

		#region Propriétés BRIDATO
		
		/// <summary>
		/// DN_CODE is the one column marked true in the second attribute argument, and the table
		/// class looks rows up and deletes them by this value. Ids keep at most 16 characters.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("DN_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 0)]
		private string private_sId = "";
        public string sId
		{
			get
			{
			    return private_sId;
			}
			set
			{
				if (String.IsNullOrEmpty(value))
					value = "";
				if (value != private_sId)
				{
					if (!String.IsNullOrEmpty(value) && value.Length > 16)
						value = value.Substring(0, 16);
				    private_sId = value;
				    AjouteHistoriqueModification("private_sId");
				}
			}
		}
		
		[BRIDATOAttributRubriqueBdd("DN_LIB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 0)]
		private string private_sLib = "";
        public string sLib
		{
			get
			{
			    return private_sLib;
			}
			set
			{
				if (String.IsNullOrEmpty(value))
					value = "";
				if (value != private_sLib)
				{
					if (!String.IsNullOrEmpty(value) && value.Length > 48)
						value = value.Substring(0, 48);
				    private_sLib = value;
				    AjouteHistoriqueModification("private_sLib");
				}
			}
		}
		
		/// <summary>
		/// DN_MODEL allows up to 255 characters, far more than the other fields; a 300-character
		/// value keeps its first 255.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("DN_MODEL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 0)]
		private string private_sModel = "";
        public string sModel
		{
			get
			{
			    return private_sModel;
			}
			set
			{
				if (String.IsNullOrEmpty(value))
					value = "";
				if (value != private_sModel)
				{
					if (!String.IsNullOrEmpty(value) && value.Length > 255)
						value = value.Substring(0, 255);
				    private_sModel = value;
				    AjouteHistoriqueModification("private_sModel");
				}
			}
		}
		#endregion

	}
}
