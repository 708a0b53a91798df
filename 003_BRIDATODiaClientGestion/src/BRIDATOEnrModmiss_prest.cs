/*
 * Represents one row of MODMISS_PREST: an identifier, the MODMISS_ID it belongs to, an order, a
 * linked prestation record, a label, a long description, three integer settings, two codes and a
 * boolean option. Each setter stores a value and calls the inherited AjouteHistoriqueModification
 * with the private field's name only when the new value differs from the current one. The history
 * therefore lists only fields whose value changed. String setters turn null into "" and cut the
 * text to the attribute length, 10, 50 or 65536. The prestation link is held as a
 * BRIDATOEnrPrestation object rather than a code string.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Table MODMISS_PREST
    /// </summary>
    [BRIDATOAttributTableBdd("MODMISS_PREST", false)]
    public class BRIDATOEnrModmiss_prest : BRIDATOEnr
    {
        [BRIDATOAttributRubriqueBdd("MODMISSPR_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.INT64, true, false, 1, 0)]
		private Int64 private_idId;
        /// <summary>
        /// MODMISS_ID is kept as a bare Int64 rather than a record object, unlike the prestation
        /// link; a new record holds 0 until assigned.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("MODMISS_ID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.INT64, true, false, 1, 0)]
		private Int64 private_idModmiss;
        [BRIDATOAttributRubriqueBdd("MODMISSPR_I_ORDRE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.INT32, true, false, 1, 0)]
		private Int32 private_iOrdre;
        /// <summary>
        /// The foreign-key attribute ties MODMISS_PREST.PREST_CODE to PRESTATION.PREST_CODE; no
        /// string field in this class holds PREST_CODE itself.
        /// </summary>
        [BRIDATOAttributCleExterneBdd("prestations", "MODMISS_PREST.PREST_CODE", "PRESTATION.PREST_CODE", 0, 1)]
		private BRIDATOEnrPrestation private_oPrestation;
        [BRIDATOAttributRubriqueBdd("MODMISSPR_LIBELLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.VARCHAR, true, false, 1, 50)]
		private string private_sLibelle = "";
        [BRIDATOAttributRubriqueBdd("MODMISSPR_DESC", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.TEXT, true, false, 121, 65536)]
		private string private_sDesc = "";
        [BRIDATOAttributRubriqueBdd("MODMISSPR_I_CABINET", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.INT32, true, false, 1, 0)]
		private Int32 private_iCabinet;
        [BRIDATOAttributRubriqueBdd("MODMISSPR_I_CLIENT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.INT32, true, false, 1, 0)]
		private Int32 private_iClient;
        [BRIDATOAttributRubriqueBdd("MODMISSPR_I_PERIODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.INT32, true, false, 1, 0)]
		private Int32 private_iPeriode;
        [BRIDATOAttributRubriqueBdd("COL_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.VARCHAR, true, false, 1, 10)]
		private string private_sColCode = "";
        /// <summary>
        /// PREST_CODE_FACT is a separate plain code column, distinct from the PREST_CODE linked
        /// through oPrestation; setting one does not change the other.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PREST_CODE_FACT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.VARCHAR, true, false, 1, 10)]
		private string private_sPrestCodeFact = "";
        /// <summary>
        /// A bool starts as false, so assigning false to a new record records nothing.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("MODMISSPR_B_OPTION", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.BOOLEAN, true, false, 93, 0)]
		private bool private_bOption;
            /// <summary>
        /// Constructeur de l'enregistrement BRIDATOEnrModmiss_prest
        /// </summary>
        public BRIDATOEnrModmiss_prest() : base()
        {

		}

        /// <summary>
        /// Fonction retournant le type de la table associée à l'enregistrement
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableModmiss_prest);
        }

        public override string ToString()
        {
            // Gives the digits of idId, "0" on a record whose identifier was never assigned.
            return private_idId.ToString();
        }

        public Int64 idId
        {
            get
            {
                return private_idId;
            }
            set
            {
                if (value != private_idId)
                {
                    private_idId = value;
                    AjouteHistoriqueModification("private_idId");
                }
            }
        }
        public Int64 idModmiss
        {
            get
            {
                return private_idModmiss;
            }
            set
            {
                if (value != private_idModmiss)
                {
                    private_idModmiss = value;
                    AjouteHistoriqueModification("private_idModmiss");
                }
            }
        }
        public Int32 iOrdre
        {
            get
            {
                return private_iOrdre;
            }
            set
            {
                if (value != private_iOrdre)
                {
                    private_iOrdre = value;
                    AjouteHistoriqueModification("private_iOrdre");
                }
            }
        }
        public BRIDATOEnrPrestation oPrestation
        {
            get
            {
                return private_oPrestation;
            }
            set
            {
                // This setter does not replace null, so the link can be cleared; the test uses the
                // != operator as it resolves for BRIDATOEnrPrestation.
                if (value != private_oPrestation)
                {
                    private_oPrestation = value;
                    AjouteHistoriqueModification("private_oPrestation");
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
                // Example: a 60-character label keeps its first 50 characters.
                if (!string.IsNullOrEmpty(value) && value.Length > 50)
                    value = value.Substring(0,50);
				private_sLibelle = value;
				AjouteHistoriqueModification("private_sLibelle");
			}
		}
	}
	public string sDesc
	{
		get
		{
			return private_sDesc;
		}
		set
		{
			if (string.IsNullOrEmpty(value))
				value = "";
			if (value != private_sDesc)
            {
                // The description cap of 65536 counts UTF-16 characters, as string.Length does.
                if (!string.IsNullOrEmpty(value) && value.Length > 65536)
                    value = value.Substring(0,65536);
				private_sDesc = value;
				AjouteHistoriqueModification("private_sDesc");
			}
		}
	}
        public Int32 iCabinet
        {
            get
            {
                return private_iCabinet;
            }
            set
            {
                // Like iClient and iPeriode below, any Int32 is stored without a range check.
                if (value != private_iCabinet)
                {
                    private_iCabinet = value;
                    AjouteHistoriqueModification("private_iCabinet");
                }
            }
        }
        public Int32 iClient
        {
            get
            {
                return private_iClient;
            }
            set
            {
                if (value != private_iClient)
                {
                    private_iClient = value;
                    AjouteHistoriqueModification("private_iClient");
                }
            }
        }
        public Int32 iPeriode
        {
            get
            {
                return private_iPeriode;
            }
            set
            {
                if (value != private_iPeriode)
                {
                    private_iPeriode = value;
                    AjouteHistoriqueModification("private_iPeriode");
                }
            }
        }
	public string sColCode
	{
		get
		{
			return private_sColCode;
		}
		set
		{
			if (string.IsNullOrEmpty(value))
				value = "";
			if (value != private_sColCode)
            {
                // A collaborator code over 10 characters keeps its first 10.
                if (!string.IsNullOrEmpty(value) && value.Length > 10)
                    value = value.Substring(0,10);
				private_sColCode = value;
				AjouteHistoriqueModification("private_sColCode");
			}
		}
	}
	public string sPrestCodeFact
	{
		get
		{
			return private_sPrestCodeFact;
		}
		set
		{
			if (string.IsNullOrEmpty(value))
				value = "";
			if (value != private_sPrestCodeFact)
            {
                // Same 10-character cap as PREST_CODE_FACT's attribute length.
                if (!string.IsNullOrEmpty(value) && value.Length > 10)
                    value = value.Substring(0,10);
				private_sPrestCodeFact = value;
				AjouteHistoriqueModification("private_sPrestCodeFact");
			}
		}
	}
        public bool bOption
        {
            get
            {
                return private_bOption;
            }
            set
            {
                // Only a real flip between true and false records a modification.
                if (value != private_bOption)
                {
                    private_bOption = value;
                    AjouteHistoriqueModification("private_bOption");
                }
            }
        }
    }
}
