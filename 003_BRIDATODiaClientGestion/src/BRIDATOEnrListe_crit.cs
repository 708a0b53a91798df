/*
 * Holds one LISTE_CRIT record: its id, an LST_ID number, a field name cut to 100 characters and a
 * memo value cut to 16777216 characters. Each setter calls AjouteHistoriqueModification with the
 * private field's name only after finding the value changed, and the string setters turn null into
 * "" first. getTypeBRIDATOTable pairs the class with BRIDATOTableListe_crit.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
	[BRIDATOAttributTableBdd("LISTE_CRIT", false)]
	public class BRIDATOEnrListe_crit : BRIDATOEnr
	{
	    public BRIDATOEnrListe_crit() : base() { }

	    public override Type getTypeBRIDATOTable()
	    {
	        return typeof(BRIDATOTableListe_crit);
	    }

	    public override String ToString()
        {
            return private_idId.ToString();
        }

	    [BRIDATOAttributRubriqueBdd("LSTCRIT_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.No, true, false, 1, 0)]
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
	    /// LST_ID is a plain long with no foreign-key attribute; any value, 0 included, is stored
	    /// as given.
	    /// </summary>
	    [BRIDATOAttributRubriqueBdd("LST_ID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.No, true, false, 1, 0)]
	    private long private_idLst = 0;

	    public long idLst
	    {
	        get
	        {
	            return private_idLst;
	        }

	        set
	        {
	            if (value != private_idLst)
	            {
	                private_idLst = value;
                    AjouteHistoriqueModification("private_idLst");
	            }
	        }
	    }

	    [BRIDATOAttributRubriqueBdd("LSTCRIT_CHAMPS", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.No, true, false, 1, 100)]
	    private string private_sChamps = "";

	    public String sChamps
	    {
	        get
	        {
	            return private_sChamps;
	        }

	        set
	        {
	            if (String.IsNullOrEmpty(value))
	            {
	                value = "";
	            }

	            if (value != private_sChamps)
	            {
	                if (!String.IsNullOrEmpty(value))
	                {
	                    // The field name is limited to 100 characters; a longer one is cut to its
	                    // first 100.
	                    if (value.Length > 100)
	                    {
	                        value = value.Substring(0, 100);
	                    }
	                }

	                private_sChamps = value;
                    AjouteHistoriqueModification("private_sChamps");
	            }
	        }
	    }

	    /// <summary>
	    /// LSTCRIT_MEMO_VALEUR allows 16777216 characters, far more than sChamps. The cut applies
	    /// only beyond that length, so ordinary values are stored whole.
	    /// </summary>
	    [BRIDATOAttributRubriqueBdd("LSTCRIT_MEMO_VALEUR", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.No, true, false, 43, 16777216)]
	    private string private_sValeur = "";

	    public String sValeur
	    {
	        get
	        {
	            return private_sValeur;
	        }

	        set
	        {
	            if (String.IsNullOrEmpty(value))
	            {
	                value = "";
	            }

	            // For a long value the inequality check is a full string comparison. Reassigning
	            // the same large text therefore costs a pass over it before it is found unchanged.
	            if (value != private_sValeur)
	            {
	                if (!String.IsNullOrEmpty(value))
	                {
	                    if (value.Length > 16777216)
	                    {
	                        value = value.Substring(0, 16777216);
	                    }
	                }

	                private_sValeur = value;
                    AjouteHistoriqueModification("private_sValeur");
	            }
	        }
	    }

	}
}
