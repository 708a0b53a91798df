/*
 * Holds one JOURS_FERIES record: an id, a date string, a label and a SOC_CODE string, each kept in
 * a private field whose attribute names its column and exposed through a property. Every string
 * setter turns null into "" and compares the result with the stored value. Only when they differ
 * does it check or cut the value, store it and call AjouteHistoriqueModification with the private
 * field's name. getTypeBRIDATOTable pairs the record with BRIDATOTableJours_feries, and ToString
 * prints the id.
 */
using System;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion
{
	[BRIDATOAttributTableBdd("JOURS_FERIES", false)]
	public class BRIDATOEnrJours_feries : BRIDATOEnr
	{
	    public BRIDATOEnrJours_feries() : base() { }

	    public override Type getTypeBRIDATOTable()
	    {
	        return typeof(BRIDATOTableJours_feries);
	    }

	    public override String ToString()
        {
            return private_idId.ToString();
        }

	    [BRIDATOAttributRubriqueBdd("JOURF_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.No, true, false, 6, 0)]
	    private long private_idId = 0;

	    public long idId
	    {
	        get
	        {
	            return private_idId;
	        }

	        set
	        {
	            // Assigning the id it already holds returns without calling
	            // AjouteHistoriqueModification, so only real changes are reported.
	            if (value != private_idId)
	            {
	                private_idId = value;
                    AjouteHistoriqueModification("private_idId");
	            }
	        }
	    }

	    [BRIDATOAttributRubriqueBdd("JOURF_DATE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.No, true, false, 6, 8)]
	    private string private_dDate = "";

	    public String dDate
	    {
	        get
	        {
	            return private_dDate;
	        }

	        set
	        {
	            // Null and empty are treated alike, so the field never holds null, and assigning
	            // null to an already empty date does nothing.
	            if (String.IsNullOrEmpty(value))
	            {
	                value = "";
	            }

	            if (value != private_dDate)
	            {
	                if (!String.IsNullOrEmpty(value))
	                {
	                    // This check uses the JJMMSAAAA format, not the yyyyMMdd used by the
	                    // LCHARGE dates. The exception is thrown before assignment, so an invalid
	                    // date leaves the old value and reports nothing.
	                    if (!BRIDATODate.DateValide(value, BRIDATODate.Format.JJMMSAAAA))
	                    {
	                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide (Date du jour férié) " );
	                    }
	                }

	                private_dDate = value;
                    AjouteHistoriqueModification("private_dDate");
	            }
	        }
	    }

	    [BRIDATOAttributRubriqueBdd("JOURF_LIBELLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.No, true, false, 6, 50)]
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
	                    // A label longer than 50 characters is cut, not rejected: a 60-character
	                    // label keeps its first 50.
	                    if (value.Length > 50)
	                    {
	                        value = value.Substring(0, 50);
	                    }
	                }

	                private_sLibelle = value;
                    AjouteHistoriqueModification("private_sLibelle");
	            }
	        }
	    }

	    [BRIDATOAttributRubriqueBdd("SOC_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.No, true, false, 6, 10)]
	    private string private_sSoc = "";

	    public String sSoc
	    {
	        get
	        {
	            return private_sSoc;
	        }

	        set
	        {
	            if (String.IsNullOrEmpty(value))
	            {
	                value = "";
	            }

	            if (value != private_sSoc)
	            {
	                if (!String.IsNullOrEmpty(value))
	                {
	                    // SOC_CODE keeps at most 10 characters, e.g. "ABCDEFGHIJKL" becomes
	                    // "ABCDEFGHIJ".
	                    if (value.Length > 10)
	                    {
	                        value = value.Substring(0, 10);
	                    }
	                }

	                private_sSoc = value;
                    AjouteHistoriqueModification("private_sSoc");
	            }
	        }
	    }

	}
}
