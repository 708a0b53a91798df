/*
 * Holds one LICENCE_AFFECTATION record made of three numeric columns: its id, ADR_ID and an option
 * integer. Each setter stores a value and calls AjouteHistoriqueModification with the private
 * field's name only when the value differs from the current one, with no other check.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
	[BRIDATOAttributTableBdd("LICENCE_AFFECTATION", false)]
	public class BRIDATOEnrLicence_affectation : BRIDATOEnr
	{
	    public BRIDATOEnrLicence_affectation() : base() { }

	    public override Type getTypeBRIDATOTable()
	    {
	        return typeof(BRIDATOTableLicence_affectation);
	    }

	    public override String ToString()
        {
            return private_idId.ToString();
        }

	    [BRIDATOAttributRubriqueBdd("LICAFF_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.No, true, false, 70, 0)]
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
	    /// ADR_ID is a plain long with no foreign-key attribute, unlike the ECHARGE link in
	    /// LCHARGE. Its initial value is 0.
	    /// </summary>
	    [BRIDATOAttributRubriqueBdd("ADR_ID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.No, true, false, 70, 0)]
	    private long private_idAdr = 0;

	    public long idAdr
	    {
	        get
	        {
	            return private_idAdr;
	        }

	        set
	        {
	            if (value != private_idAdr)
	            {
	                private_idAdr = value;
                    AjouteHistoriqueModification("private_idAdr");
	            }
	        }
	    }

	    /// <summary>
	    /// iOption accepts any int. Because 0 is both its default and a storable value, the record
	    /// cannot tell an unset option from 0.
	    /// </summary>
	    [BRIDATOAttributRubriqueBdd("LICAFF_I_OPTION", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.No, true, false, 400, 0)]
	    private int private_iOption = 0;

	    public int iOption
	    {
	        get
	        {
	            return private_iOption;
	        }

	        set
	        {
	            if (value != private_iOption)
	            {
	                private_iOption = value;
                    AjouteHistoriqueModification("private_iOption");
	            }
	        }
	    }

	}
}
