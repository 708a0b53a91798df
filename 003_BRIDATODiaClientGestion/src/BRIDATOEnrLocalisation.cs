/*
 * Holds one LOCALISATION record whose first column is a 10-character code string rather than a
 * numeric id, plus a 100-character label, an int type, two memo texts cut to 65536 characters and
 * an archive flag. Each setter stores a value and calls AjouteHistoriqueModification with the
 * private field's name only when the value differs from the current one. The string setters turn
 * null into "" and cut longer text first. ToString returns the code, and getTypeBRIDATOTable pairs
 * the class with BRIDATOTableLocalisation.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
	[BRIDATOAttributTableBdd("LOCALISATION", false)]
	public class BRIDATOEnrLocalisation : BRIDATOEnr
	{
	    public BRIDATOEnrLocalisation() : base() { }

	    public override Type getTypeBRIDATOTable()
	    {
	        return typeof(BRIDATOTableLocalisation);
	    }

	    /// <summary>
	    /// ToString returns the code string itself rather than a number, so an unset record gives
	    /// "".
	    /// </summary>
	    public override String ToString()
        {
            return private_sCode.ToString();
        }

	    /// <summary>
	    /// This attribute's second argument is true, as on the id columns of the other records, and
	    /// the value is a string cut to 10 characters.
	    /// </summary>
	    [BRIDATOAttributRubriqueBdd("LOCALIS_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.No, true, false, 92, 10)]
	    private string private_sCode = "";

	    public String sCode
	    {
	        get
	        {
	            return private_sCode;
	        }

	        set
	        {
	            if (String.IsNullOrEmpty(value))
	            {
	                value = "";
	            }

	            if (value != private_sCode)
	            {
	                if (!String.IsNullOrEmpty(value))
	                {
	                    // Codes that share their first 10 characters end up equal: "LOC-000001A"
	                    // and "LOC-000001B" are both stored as "LOC-000001".
	                    if (value.Length > 10)
	                    {
	                        value = value.Substring(0, 10);
	                    }
	                }

	                private_sCode = value;
                    AjouteHistoriqueModification("private_sCode");
	            }
	        }
	    }

	    [BRIDATOAttributRubriqueBdd("LOCALIS_LIBELLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.No, true, false, 92, 100)]
	    private string private_sLibelle = "";

	    public String sLibelle
	    {
	        get
	        {
	            return private_sLibelle;
	        }

	        set
	        {
	            if (String.IsNullOrEmpty(value))
	            {
	                value = "";
	            }

	            if (value != private_sLibelle)
	            {
	                if (!String.IsNullOrEmpty(value))
	                {
	                    if (value.Length > 100)
	                    {
	                        value = value.Substring(0, 100);
	                    }
	                }

	                private_sLibelle = value;
                    AjouteHistoriqueModification("private_sLibelle");
	            }
	        }
	    }

	    /// <summary>
	    /// iType is an unchecked int with 0 as its default.
	    /// </summary>
	    [BRIDATOAttributRubriqueBdd("LOCALIS_I_TYPE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.No, true, false, 92, 0)]
	    private int private_iType = 0;

	    public int iType
	    {
	        get
	        {
	            return private_iType;
	        }

	        set
	        {
	            if (value != private_iType)
	            {
	                private_iType = value;
                    AjouteHistoriqueModification("private_iType");
	            }
	        }
	    }

	    /// <summary>
	    /// sStruct and sStructCrypte are separate text columns with the same 65536-character cut;
	    /// setting one does not change the other.
	    /// </summary>
	    [BRIDATOAttributRubriqueBdd("LOCALIS_MEMO_STRUCT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.No, true, false, 92, 65536)]
	    private string private_sStruct = "";

	    public String sStruct
	    {
	        get
	        {
	            return private_sStruct;
	        }

	        set
	        {
	            if (String.IsNullOrEmpty(value))
	            {
	                value = "";
	            }

	            if (value != private_sStruct)
	            {
	                if (!String.IsNullOrEmpty(value))
	                {
	                    if (value.Length > 65536)
	                    {
	                        value = value.Substring(0, 65536);
	                    }
	                }

	                private_sStruct = value;
                    AjouteHistoriqueModification("private_sStruct");
	            }
	        }
	    }

	    /// <summary>
	    /// Apart from the null-to-empty rule and the 65536-character cut, the text is stored
	    /// exactly as assigned.
	    /// </summary>
	    [BRIDATOAttributRubriqueBdd("LOCALIS_MEMO_STRUCT_CRYPTE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.No, true, false, 454, 65536)]
	    private string private_sStructCrypte = "";

	    public String sStructCrypte
	    {
	        get
	        {
	            return private_sStructCrypte;
	        }

	        set
	        {
	            if (String.IsNullOrEmpty(value))
	            {
	                value = "";
	            }

	            if (value != private_sStructCrypte)
	            {
	                if (!String.IsNullOrEmpty(value))
	                {
	                    if (value.Length > 65536)
	                    {
	                        value = value.Substring(0, 65536);
	                    }
	                }

	                private_sStructCrypte = value;
                    AjouteHistoriqueModification("private_sStructCrypte");
	            }
	        }
	    }

	    /// <summary>
	    /// bArchive starts false. Flipping it twice reports two changes and ends where it began.
	    /// </summary>
	    [BRIDATOAttributRubriqueBdd("LOCALIS_B_ARCHIVE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.No, true, false, 515, 0)]
	    private bool private_bArchive = false;

	    public bool bArchive
	    {
	        get
	        {
	            return private_bArchive;
	        }

	        set
	        {
	            if (value != private_bArchive)
	            {
	                private_bArchive = value;
                    AjouteHistoriqueModification("private_bArchive");
	            }
	        }
	    }

	}
}
