/*
 * Holds one row of the NOTES_CYCLE table in memory: a text key of up to 100 characters, stored in
 * CYC_CODE, and eleven text notes, one for each NOTE_CYCLE_* column. Each private field carries a
 * BRIDATOAttributRubriqueBdd attribute giving its column name and size, and the class carries
 * BRIDATOAttributTableBdd giving the table name. All writes are meant to go through the
 * properties. Each setter turns null into an empty string and returns early when the value is
 * unchanged. Otherwise it stores the value and calls AjouteHistoriqueModification with the name of
 * the private field it changed. getTypeBRIDATOTable pairs this record with
 * BRIDATOTableNotes_cycle.
 */
using System;
using System.Data.SqlClient;

using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
#pragma warning disable IDE1006

	/// <summary>
	/// TABLE : NOTES_CYCLE
	/// Enregistrement de classe BRIDATOEnrNotes_cycle
	/// </summary> 
	[BRIDATOAttributTableBdd("NOTES_CYCLE", false, false)]
	public class BRIDATOEnrNotes_cycle : BRIDATOEnr
	{
		#region Enregistrement de la structure de la table
		/// <summary>
		/// RUBRIQUE : CYC_CODE
		/// TYPE     : char
		/// TAILLE   : 100
		/// </summary>
		[BRIDATOAttributRubriqueBdd("CYC_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.NOTNULLABLE, true, false, pintPositionTable: 1, pintTaille: 100)]
		private string private_sId = "";


		/// <summary>
		/// RUBRIQUE : NOTE_CYCLE_N
		/// TYPE     : nvarchar
		/// TAILLE   : -1
		/// </summary>
		[BRIDATOAttributRubriqueBdd("NOTE_CYCLE_N", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NOTNULLABLE, true, false, pintPositionTable: 1, pintTaille: 0)]
		private string private_sCycleN = "";


		/// <summary>
		/// RUBRIQUE : NOTE_CYCLE_N1
		/// TYPE     : nvarchar
		/// TAILLE   : -1
		/// </summary>
		[BRIDATOAttributRubriqueBdd("NOTE_CYCLE_N1", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NOTNULLABLE, true, false, pintPositionTable: 1, pintTaille: 0)]
		private string private_sCycleN1 = "";


		/// <summary>
		/// RUBRIQUE : NOTE_CYCLE_N2
		/// TYPE     : nvarchar
		/// TAILLE   : -1
		/// </summary>
		[BRIDATOAttributRubriqueBdd("NOTE_CYCLE_N2", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NOTNULLABLE, true, false, pintPositionTable: 1, pintTaille: 0)]
		private string private_sCycleN2 = "";


		/// <summary>
		/// RUBRIQUE : NOTE_CYCLE_N3
		/// TYPE     : nvarchar
		/// TAILLE   : -1
		/// </summary>
		[BRIDATOAttributRubriqueBdd("NOTE_CYCLE_N3", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NOTNULLABLE, true, false, pintPositionTable: 1, pintTaille: 0)]
		private string private_sCycleN3 = "";


		/// <summary>
		/// RUBRIQUE : NOTE_CYCLE_N4
		/// TYPE     : nvarchar
		/// TAILLE   : -1
		/// </summary>
		[BRIDATOAttributRubriqueBdd("NOTE_CYCLE_N4", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NOTNULLABLE, true, false, pintPositionTable: 1, pintTaille: 0)]
		private string private_sCycleN4 = "";


		/// <summary>
		/// RUBRIQUE : NOTE_CYCLE_N5
		/// TYPE     : nvarchar
		/// TAILLE   : -1
		/// </summary>
		[BRIDATOAttributRubriqueBdd("NOTE_CYCLE_N5", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NOTNULLABLE, true, false, pintPositionTable: 1, pintTaille: 0)]
		private string private_sCycleN5 = "";


		/// <summary>
		/// RUBRIQUE : NOTE_CYCLE_N6
		/// TYPE     : nvarchar
		/// TAILLE   : -1
		/// </summary>
		[BRIDATOAttributRubriqueBdd("NOTE_CYCLE_N6", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NOTNULLABLE, true, false, pintPositionTable: 1, pintTaille: 0)]
		private string private_sCycleN6 = "";


		/// <summary>
		/// RUBRIQUE : NOTE_CYCLE_N7
		/// TYPE     : nvarchar
		/// TAILLE   : -1
		/// </summary>
		[BRIDATOAttributRubriqueBdd("NOTE_CYCLE_N7", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NOTNULLABLE, true, false, pintPositionTable: 1, pintTaille: 0)]
		private string private_sCycleN7 = "";


		/// <summary>
		/// RUBRIQUE : NOTE_CYCLE_N8
		/// TYPE     : nvarchar
		/// TAILLE   : -1
		/// </summary>
		[BRIDATOAttributRubriqueBdd("NOTE_CYCLE_N8", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NOTNULLABLE, true, false, pintPositionTable: 1, pintTaille: 0)]
		private string private_sCycleN8 = "";


		/// <summary>
		/// RUBRIQUE : NOTE_CYCLE_N9
		/// TYPE     : nvarchar
		/// TAILLE   : -1
		/// </summary>
		[BRIDATOAttributRubriqueBdd("NOTE_CYCLE_N9", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NOTNULLABLE, true, false, pintPositionTable: 1, pintTaille: 0)]
		private string private_sCycleN9 = "";


		/// <summary>
		/// RUBRIQUE : NOTE_CYCLE_NP1
		/// TYPE     : nvarchar
		/// TAILLE   : -1
		/// </summary>
		[BRIDATOAttributRubriqueBdd("NOTE_CYCLE_NP1", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NOTNULLABLE, true, false, pintPositionTable: 1, pintTaille: 0)]
		private string private_sCycleNp1 = "";
		#endregion Enregistrement de la structure de la table

		#region Constructeurs

		/// <summary>
		/// Parameterless constructor: every field keeps its declared empty-string default, so a
		/// freshly built record holds no null text before any setter runs.
		/// </summary>
		public BRIDATOEnrNotes_cycle() : base()
		{ }

		#endregion Constructeurs

		#region Accesseurs
		/// <summary>
		/// Returns the Type of BRIDATOTableNotes_cycle, pairing this record with its table class.
		/// The two table classes later in this document make the opposite pairing through
		/// getTypeEnregistrement.
		/// </summary>
		public override Type getTypeBRIDATOTable()
		{
			return typeof(BRIDATOTableNotes_cycle);
		}
		/// <summary>
		/// The text form of the record is its CYC_CODE value alone, the only field here whose
		/// attribute has true as its second argument. A record whose key was never set gives an
		/// empty string.
		/// </summary>
		public override string ToString()
		{
			return private_sId.ToString();
		}
		#endregion

		#region get/set

        /// <summary>
        /// Key property backed by CYC_CODE. The setter normalises null, skips unchanged values and
        /// caps the length before it records the change.
        /// </summary>
        public string sId
        {
            get { return private_sId; }
            set
            {
                // Null is turned into an empty string, so this setter never stores null.
                if (string.IsNullOrEmpty(value)) { value = ""; }
                // Assigning the stored value again returns here, and no modification is recorded.
                // This test runs on the value before the length cap below is applied.
                if (value == private_sId) { return; }
                // Keeps only the first 100 characters, the size given for CYC_CODE. For example, a
                // 130-character code is stored as its first 100 characters.
                if ((!string.IsNullOrEmpty(value)) && (value.Length > 100)) { value = value.Substring(0, 100); }
                private_sId = value;
                // Records the change under the private field name, not the property or column
                // name. Keep this string in step with the field name if either is renamed.
                AjouteHistoriqueModification("private_sId");
            }
        }

        /// <summary>
        /// Text of NOTE_CYCLE_N. It uses the same setter steps as sId: null becomes empty, a
        /// repeated value records nothing, and a change is recorded as private_sCycleN.
        /// </summary>
        public string sCycleN
        {
            get { return private_sCycleN; }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value == private_sCycleN) { return; }
                if ((!string.IsNullOrEmpty(value)) && (value.Length > int.MaxValue)) { value = value.Substring(0, 2147483646); }
                // The stored value is always non-null here, because of the mapping two lines
                // above.
                private_sCycleN = value;
                AjouteHistoriqueModification("private_sCycleN");
            }
        }

        /// <summary>
        /// Text of NOTE_CYCLE_N1, with the same null, equality and history handling, recorded as
        /// private_sCycleN1.
        /// </summary>
        public string sCycleN1
        {
            get { return private_sCycleN1; }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value == private_sCycleN1) { return; }
                if ((!string.IsNullOrEmpty(value)) && (value.Length > int.MaxValue)) { value = value.Substring(0, 2147483646); }
                private_sCycleN1 = value;
                AjouteHistoriqueModification("private_sCycleN1");
            }
        }

        /// <summary>
        /// Text of NOTE_CYCLE_N2. A change is recorded as private_sCycleN2, and a repeated value
        /// records nothing.
        /// </summary>
        public string sCycleN2
        {
            get { return private_sCycleN2; }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value == private_sCycleN2) { return; }
                if ((!string.IsNullOrEmpty(value)) && (value.Length > int.MaxValue)) { value = value.Substring(0, 2147483646); }
                private_sCycleN2 = value;
                AjouteHistoriqueModification("private_sCycleN2");
            }
        }

        /// <summary>
        /// Text of NOTE_CYCLE_N3. A change is recorded as private_sCycleN3.
        /// </summary>
        public string sCycleN3
        {
            get { return private_sCycleN3; }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value == private_sCycleN3) { return; }
                if ((!string.IsNullOrEmpty(value)) && (value.Length > int.MaxValue)) { value = value.Substring(0, 2147483646); }
                private_sCycleN3 = value;
                AjouteHistoriqueModification("private_sCycleN3");
            }
        }

        /// <summary>
        /// Text of NOTE_CYCLE_N4. A change is recorded as private_sCycleN4.
        /// </summary>
        public string sCycleN4
        {
            get { return private_sCycleN4; }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value == private_sCycleN4) { return; }
                if ((!string.IsNullOrEmpty(value)) && (value.Length > int.MaxValue)) { value = value.Substring(0, 2147483646); }
                private_sCycleN4 = value;
                AjouteHistoriqueModification("private_sCycleN4");
            }
        }

        /// <summary>
        /// Text of NOTE_CYCLE_N5. A change is recorded as private_sCycleN5.
        /// </summary>
        public string sCycleN5
        {
            get { return private_sCycleN5; }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value == private_sCycleN5) { return; }
                if ((!string.IsNullOrEmpty(value)) && (value.Length > int.MaxValue)) { value = value.Substring(0, 2147483646); }
                private_sCycleN5 = value;
                AjouteHistoriqueModification("private_sCycleN5");
            }
        }

        /// <summary>
        /// Text of NOTE_CYCLE_N6. A change is recorded as private_sCycleN6.
        /// </summary>
        public string sCycleN6
        {
            get { return private_sCycleN6; }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value == private_sCycleN6) { return; }
                if ((!string.IsNullOrEmpty(value)) && (value.Length > int.MaxValue)) { value = value.Substring(0, 2147483646); }
                private_sCycleN6 = value;
                AjouteHistoriqueModification("private_sCycleN6");
            }
        }

        /// <summary>
        /// Text of NOTE_CYCLE_N7. A change is recorded as private_sCycleN7.
        /// </summary>
        public string sCycleN7
        {
            get { return private_sCycleN7; }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value == private_sCycleN7) { return; }
                if ((!string.IsNullOrEmpty(value)) && (value.Length > int.MaxValue)) { value = value.Substring(0, 2147483646); }
                private_sCycleN7 = value;
                AjouteHistoriqueModification("private_sCycleN7");
            }
        }

        /// <summary>
        /// Text of NOTE_CYCLE_N8. A change is recorded as private_sCycleN8.
        /// </summary>
        public string sCycleN8
        {
            get { return private_sCycleN8; }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value == private_sCycleN8) { return; }
                if ((!string.IsNullOrEmpty(value)) && (value.Length > int.MaxValue)) { value = value.Substring(0, 2147483646); }
                private_sCycleN8 = value;
                AjouteHistoriqueModification("private_sCycleN8");
            }
        }

        /// <summary>
        /// Text of NOTE_CYCLE_N9. A change is recorded as private_sCycleN9.
        /// </summary>
        public string sCycleN9
        {
            get { return private_sCycleN9; }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value == private_sCycleN9) { return; }
                if ((!string.IsNullOrEmpty(value)) && (value.Length > int.MaxValue)) { value = value.Substring(0, 2147483646); }
                private_sCycleN9 = value;
                AjouteHistoriqueModification("private_sCycleN9");
            }
        }

        /// <summary>
        /// Text of NOTE_CYCLE_NP1, the last note column. Assigning null to a note that is already
        /// empty changes nothing, because null is first turned into "" and then equals the stored
        /// value.
        /// </summary>
        public string sCycleNp1
        {
            get { return private_sCycleNp1; }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value == private_sCycleNp1) { return; }
                if ((!string.IsNullOrEmpty(value)) && (value.Length > int.MaxValue)) { value = value.Substring(0, 2147483646); }
                private_sCycleNp1 = value;
                AjouteHistoriqueModification("private_sCycleNp1");
            }
        }
        #endregion get set


	}
}
#pragma warning restore IDE1006
