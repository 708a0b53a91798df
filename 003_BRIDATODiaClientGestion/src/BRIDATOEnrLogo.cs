/*
 * Holds one LOGO record: an id, a code of up to 100 characters, a LOGO_CLEEXT value of up to 10
 * characters and a DateTime timestamp. Setters store a value and call AjouteHistoriqueModification
 * with the private field's name only when it differs from the current one. The string setters also
 * turn null into "" and cut longer text. The class is paired with BRIDATOTableLogo, and its
 * ToString prints the id.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
	[BRIDATOAttributTableBdd("LOGO", false)]
	public class BRIDATOEnrLogo : BRIDATOEnr
	{
	    public BRIDATOEnrLogo() : base() { }

	    public override Type getTypeBRIDATOTable()
	    {
	        return typeof(BRIDATOTableLogo);
	    }

	    public override String ToString()
        {
            return private_idId.ToString();
        }

	    [BRIDATOAttributRubriqueBdd("LOGO_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.No, true, false, 600, 0)]
	    private long private_idId = 0;

	    public long idId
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

	    /// <summary>
	    /// LOGO_CODE allows 100 characters while LOGO_CLEEXT allows only 10, so a value copied from
	    /// one to the other can lose its tail.
	    /// </summary>
	    [BRIDATOAttributRubriqueBdd("LOGO_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.No, true, false, 600, 100)]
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
	                    if (value.Length > 100)
	                    {
	                        value = value.Substring(0, 100);
	                    }
	                }

	                private_sCode = value;
                    AjouteHistoriqueModification("private_sCode");
	            }
	        }
	    }

	    [BRIDATOAttributRubriqueBdd("LOGO_CLEEXT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.No, true, false, 600, 10)]
	    private string private_sCleext = "";

	    public String sCleext
	    {
	        get
	        {
	            return private_sCleext;
	        }

	        set
	        {
	            if (String.IsNullOrEmpty(value))
	            {
	                value = "";
	            }

	            if (value != private_sCleext)
	            {
	                if (!String.IsNullOrEmpty(value))
	                {
	                    // For example, the 12-character key "ABCDEFGHIJKL" is stored as
	                    // "ABCDEFGHIJ".
	                    if (value.Length > 10)
	                    {
	                        value = value.Substring(0, 10);
	                    }
	                }

	                private_sCleext = value;
                    AjouteHistoriqueModification("private_sCleext");
	            }
	        }
	    }

	    /// <summary>
	    /// This column carries ACDSQLConst.TimestampRecord instead of ACDSQLConst.No. The setter
	    /// still accepts any DateTime, and the field starts from DateTime.MinValue.
	    /// </summary>
	    [BRIDATOAttributRubriqueBdd("LOGO_TIMESTP", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.TimestampRecord, true, false, 600, 0)]
	    private DateTime private_timestpTimestp = DateTime.MinValue;

	    public DateTime timestpTimestp
	    {
	        get
	        {
	            return private_timestpTimestp;
	        }

	        set
	        {
	            // DateTime equality compares ticks, so assigning the same instant with a different
	            // Kind is not a change.
	            if (value != private_timestpTimestp)
	            {
	                private_timestpTimestp = value;
                    AjouteHistoriqueModification("private_timestpTimestp");
	            }
	        }
	    }

	}
}
