/*
 * Holds one row of MODELE_MISSION_TYPE: a 10-character code and a 255-character label. ToString
 * returns the code. Each setter maps null to "", truncates on a change and calls the inherited
 * AjouteHistoriqueModification with the private field's name only when the value differs from the
 * stored one.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Table MODELE_MISSION_TYPE
    /// </summary>
    [BRIDATOAttributTableBdd("MODELE_MISSION_TYPE", false)]
    public class BRIDATOEnrModele_mission_type : BRIDATOEnr
    {
        [BRIDATOAttributRubriqueBdd("MODMISSTY_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.VARCHAR, true, false, 7, 10)]
		private string private_sCode = "";
        [BRIDATOAttributRubriqueBdd("MODMISSTY_LIBELLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.VARCHAR, true, false, 93, 255)]
		private string private_sLibelle = "";
            /// <summary>
        /// Constructeur de l'enregistrement BRIDATOEnrModele_mission_type
        /// </summary>
        public BRIDATOEnrModele_mission_type() : base()
        {

		}

        /// <summary>
        /// Fonction retournant le type de la table associée à l'enregistrement
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableModele_mission_type);
        }

        public override string ToString()
        {
            // An unassigned record returns "", the field's initial value.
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
                // Example: a 15-character code keeps its first 10 characters.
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
                // The label limit is 255 characters, matching the attribute length.
                if (!string.IsNullOrEmpty(value) && value.Length > 255)
                    value = value.Substring(0,255);
				private_sLibelle = value;
				AjouteHistoriqueModification("private_sLibelle");
			}
		}
	}
    }
}
