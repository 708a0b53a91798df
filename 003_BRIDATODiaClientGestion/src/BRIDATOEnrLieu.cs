/*
 * Holds one LIEU record, an id and a label of at most 50 characters, paired with BRIDATOTableLieu;
 * each setter stores a value and reports it through AjouteHistoriqueModification only when it
 * differs from the current one.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
	[BRIDATOAttributTableBdd("LIEU", false)]
	public class BRIDATOEnrLieu : BRIDATOEnr
	{
	    public BRIDATOEnrLieu() : base() { }

	    public override Type getTypeBRIDATOTable()
	    {
	        return typeof(BRIDATOTableLieu);
	    }

	    public override String ToString()
        {
            return private_idId.ToString();
        }

	    [BRIDATOAttributRubriqueBdd("LIEU_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.No, true, false, 6, 0)]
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

	    [BRIDATOAttributRubriqueBdd("LIEU_LIBELLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.No, true, false, 94, 50)]
	    private string private_sLibelle = "";

	    public String sLibelle
	    {
	        get
	        {
	            return private_sLibelle;
	        }

	        set
	        {
	            // Null becomes "", so the label is never null.
	            if (String.IsNullOrEmpty(value))
	            {
	                value = "";
	            }

	            if (value != private_sLibelle)
	            {
	                if (!String.IsNullOrEmpty(value))
	                {
	                    // A label over 50 characters is shortened to its first 50; shorter and
	                    // empty labels are stored as given.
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

	}
}
