/*
 * Holds one ECRITURE_TYPE row as a change-tracked record with three values: a code of up to 6
 * characters, a label of up to 30 characters and a boolean flag. Each value sits in a private
 * field whose attribute maps it to its column. Every setter stores its value and calls
 * AjouteHistoriqueModification with the field's name only when the value differs from the stored
 * one. The string setters first turn null into "" and cut over-long text to the column length.
 */
using System;
using BRIDATO.SQL;
using System.ComponentModel.DataAnnotations;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
	#region BRIDATOEnrEcriture_type

	/// <summary>
	/// Représente l'enregistrement de la table ECRITURE_TYPE.
	/// </summary>
	[BRIDATOAttributTableBdd("ECRITURE_TYPE", false)]
	public class BRIDATOEnrEcriture_type : BRIDATOEnr
	{
		/// <summary>
		/// Initialisation lorsqu'il n'y a pas encore d'enregistrement.
		/// </summary>
		public BRIDATOEnrEcriture_type() { }

        /// <summary>
        /// Donne le type de la table de l'enregistrement. 
        /// </summary>
        /// <returns>La table de l'enregistrement</returns>
        public override System.Type getTypeBRIDATOTable()
        {
            // Pairs with BRIDATOTableEcriture_type.getTypeEnregistrement, which names this class
            // back, so each side can reach the other's type.
            return typeof(BRIDATOTableEcriture_type);
        }

        /// <summary>
        /// Affichage des références de l'enregistrement.
        /// </summary>
        /// <returns>Les clés primaires de l'enregistrement.</returns>
        public override string ToString()
        {
            // The field starts as "" and the setter maps null to "", so this never throws and
            // gives "" for a record with no code yet.
            return private_sId.ToString();
        }

        #region prop ET_CODE column=ET_CODE index=true

        /// <exclude />
        [BRIDATOAttributRubriqueBdd("ET_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.NOT_NULL, true, false, 1, 6)]
        private String private_sId = "";

        /// <summary>
        /// Code de l'écriture type. 
        /// </summary>
        public String sId
        {
            set
            {
				if (String.IsNullOrEmpty(value))
				{
					value = "";
				}

				// Truncation happens after this test, so writing "ABCDEFGH" over a stored "ABCDEF"
				// passes it, stores "ABCDEF" again and still logs a modification.
				if(value != private_sId)
                {
                    if (!String.IsNullOrEmpty(value))
                    {
                        // Example: "VENTES1" (7 characters) is stored as "VENTES", the 6 matching
                        // the length in the column attribute.
                        if (value.Length > 6)
                        {
                             value = value.Substring(0, 6);
                        }
                    }
                    private_sId = value;
					// History entries use the private field name, not the property name sId or the
					// column name ET_CODE.
					AjouteHistoriqueModification("private_sId");
				}
            }
            get
            {
                return private_sId; 
            }
        }

        #endregion

        #region prop ET_LIB column=ET_LIB

        /// <exclude />
        [BRIDATOAttributRubriqueBdd("ET_LIB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NOT_NULL, true, false, 1, 30)]
        private String private_sLib = "";

        /// <summary>
        /// Libellé de l'écriture type. 
        /// </summary>
        public String sLib
        {
            set
            {
				if (String.IsNullOrEmpty(value))
				{
					value = "";
				}

				if(value != private_sLib)
                {
                    if (!String.IsNullOrEmpty(value))
                    {
                        // Same rule as the code but with a 30 character limit: a 35 character
                        // label keeps only its first 30 characters.
                        if (value.Length > 30)
                        {
                             value = value.Substring(0, 30);
                        }
                    }
                    private_sLib = value;
					AjouteHistoriqueModification("private_sLib");
				}
            }
            get
            {
                return private_sLib; 
            }
        }

        #endregion

        #region prop ET_MASQUE_SAISIE column=ET_MASQUE_SAISIE

        /// <exclude />
        [BRIDATOAttributRubriqueBdd("ET_MASQUE_SAISIE", false, "false", true, false)]
        private bool private_bMasqueSaisie;

        /// <summary>
        /// Masquer la saisie de l'écriture.
        /// </summary>
        public bool bMasqueSaisie
        {
            set
            {
				if(value != private_bMasqueSaisie)
                {
                    private_bMasqueSaisie = value;
					AjouteHistoriqueModification("private_bMasqueSaisie");
				}
            }
            get
            {

                return private_bMasqueSaisie; 
            }
        }

        #endregion
	}

	#endregion
}
