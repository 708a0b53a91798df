/*
 * Holds one row of MODELE_HONORAIRE_TYPE: a 10-character code and a 50-character label. ToString
 * returns the code. Each setter maps null to "", truncates on a change and calls the inherited
 * AjouteHistoriqueModification with the private field's name only when the value differs from the
 * stored one.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Table MODELE_HONORAIRE_TYPE
    /// </summary>
    [BRIDATOAttributTableBdd("MODELE_HONORAIRE_TYPE", false)]
    public class BRIDATOEnrModele_honoraire_type : BRIDATOEnr
    {
        [BRIDATOAttributRubriqueBdd("MODHONOTY_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.VARCHAR, true, false, 550, 10)]
		private string private_sCode = "";
        [BRIDATOAttributRubriqueBdd("MODHONOTY_LIBELLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.VARCHAR, true, false, 550, 50)]
		private string private_sLibelle = "";
            /// <summary>
        /// Constructeur de l'enregistrement BRIDATOEnrModele_honoraire_type
        /// </summary>
        public BRIDATOEnrModele_honoraire_type() : base()
        {

		}

        /// <summary>
        /// Fonction retournant le type de la table associée à l'enregistrement
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableModele_honoraire_type);
        }

        public override string ToString()
        {
            // The code is never null after construction or assignment through sCode, since the
            // field starts as "" and the setter replaces null with "".
            return private_sCode.ToString();
        }

	public string sCode
	{
		get
		{
			return private_sCode;
		}
		set
		{
			if (string.IsNullOrEmpty(value))
				value = "";
			if (value != private_sCode)
            {
                // Example: "ABCDEFGHIJKL" is stored as "ABCDEFGHIJ".
                if (!string.IsNullOrEmpty(value) && value.Length > 10)
                    value = value.Substring(0,10);
				private_sCode = value;
				AjouteHistoriqueModification("private_sCode");
			}
		}
	}
	public string sLibelle
	{
		get
		{
			return private_sLibelle;
		}
		set
		{
			if (string.IsNullOrEmpty(value))
				value = "";
			if (value != private_sLibelle)
            {
                // A label over 50 characters keeps its first 50.
                if (!string.IsNullOrEmpty(value) && value.Length > 50)
                    value = value.Substring(0,50);
				private_sLibelle = value;
				AjouteHistoriqueModification("private_sLibelle");
			}
		}
	}
    }
}
