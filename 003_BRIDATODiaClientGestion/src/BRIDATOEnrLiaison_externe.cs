/*
 * Holds one LIAISON_EXTERNE record: an id, two Int32 codes, two DateTime timestamps and three
 * strings cut to 100 characters. Each setter compares the incoming value with its private field
 * and, only when they differ, stores it and calls AjouteHistoriqueModification with the field's
 * name. The string setters turn null into "" and shorten longer text before storing it. The class
 * is paired with BRIDATOTableLiaison_externe and prints its id from ToString.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
	[BRIDATOAttributTableBdd("LIAISON_EXTERNE", false)]
	public class BRIDATOEnrLiaison_externe : BRIDATOEnr
	{
	    public BRIDATOEnrLiaison_externe() : base() { }

	    public override Type getTypeBRIDATOTable()
	    {
	        return typeof(BRIDATOTableLiaison_externe);
	    }

	    /// <summary>
	    /// ToString returns the id digits only, with nothing from the other columns.
	    /// </summary>
	    public override String ToString()
        {
            return private_idId.ToString();
        }

	    [BRIDATOAttributRubriqueBdd("LEXT_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.No, true, false, 515, 0)]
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
	    /// iTypeExt and iTable are plain Int32 codes with no range check. Any integer, negative
	    /// ones included, is stored and reported when it differs.
	    /// </summary>
	    [BRIDATOAttributRubriqueBdd("LEXT_I_TYPE_EXT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.No, true, false, 515, 0)]
	    private Int32 private_iTypeExt = 0;

	    public Int32 iTypeExt
	    {
	        get
	        {
	            return private_iTypeExt;
	        }

	        set
	        {
	            if (value != private_iTypeExt)
	            {
	                private_iTypeExt = value;
                    AjouteHistoriqueModification("private_iTypeExt");
	            }
	        }
	    }

	    [BRIDATOAttributRubriqueBdd("LEXT_I_TABLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.No, true, false, 515, 0)]
	    private Int32 private_iTable = 0;

	    public Int32 iTable
	    {
	        get
	        {
	            return private_iTable;
	        }

	        set
	        {
	            if (value != private_iTable)
	            {
	                private_iTable = value;
                    AjouteHistoriqueModification("private_iTable");
	            }
	        }
	    }

	    /// <summary>
	    /// The two timestamps pass "0" where the other columns pass ACDSQLConst.No, and they start
	    /// at DateTime.MinValue rather than the current time.
	    /// </summary>
	    [BRIDATOAttributRubriqueBdd("LEXT_TIMESTP_MODIF", false, "0", true, false, 515, 0)]
	    private DateTime private_timestpModif = DateTime.MinValue;

	    public DateTime timestpModif
	    {
	        get
	        {
	            return private_timestpModif;
	        }

	        set
	        {
	            // DateTime != compares ticks only. A value that differs from the stored one just
	            // in its Kind (Local, Utc, Unspecified) counts as unchanged and is not stored.
	            if (value != private_timestpModif)
	            {
	                private_timestpModif = value;
                    AjouteHistoriqueModification("private_timestpModif");
	            }
	        }
	    }

	    /// <summary>
	    /// timestpSynchroExt is set independently of timestpModif; nothing here compares the two or
	    /// updates one when the other changes.
	    /// </summary>
	    [BRIDATOAttributRubriqueBdd("LEXT_TIMESTP_SYNCHRO_EXT", false, "0", true, false, 515, 0)]
	    private DateTime private_timestpSynchroExt = DateTime.MinValue;

	    public DateTime timestpSynchroExt
	    {
	        get
	        {
	            return private_timestpSynchroExt;
	        }

	        set
	        {
	            if (value != private_timestpSynchroExt)
	            {
	                private_timestpSynchroExt = value;
                    AjouteHistoriqueModification("private_timestpSynchroExt");
	            }
	        }
	    }

	    /// <summary>
	    /// The external field name is cut to 100 characters, the size given in its attribute; e.g.
	    /// a 120-character name keeps characters 0 to 99.
	    /// </summary>
	    [BRIDATOAttributRubriqueBdd("LEXT_RUBRIQUE_EXT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.No, true, false, 515, 100)]
	    private string private_sRubriqueExt = "";

	    public String sRubriqueExt
	    {
	        get
	        {
	            return private_sRubriqueExt;
	        }

	        set
	        {
	            if (String.IsNullOrEmpty(value))
	            {
	                value = "";
	            }

	            if (value != private_sRubriqueExt)
	            {
	                if (!String.IsNullOrEmpty(value))
	                {
	                    if (value.Length > 100)
	                    {
	                        value = value.Substring(0, 100);
	                    }
	                }

	                private_sRubriqueExt = value;
                    AjouteHistoriqueModification("private_sRubriqueExt");
	            }
	        }
	    }

	    /// <summary>
	    /// sValeur and sValeurExt follow the same 100-character cut and null-to-empty rule, but
	    /// each setter touches only its own field.
	    /// </summary>
	    [BRIDATOAttributRubriqueBdd("LEXT_VALEUR", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.No, true, false, 515, 100)]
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

	            if (value != private_sValeur)
	            {
	                if (!String.IsNullOrEmpty(value))
	                {
	                    if (value.Length > 100)
	                    {
	                        value = value.Substring(0, 100);
	                    }
	                }

	                private_sValeur = value;
                    AjouteHistoriqueModification("private_sValeur");
	            }
	        }
	    }

	    /// <summary>
	    /// Assigning null when the field is already empty does nothing, since null becomes ""
	    /// before the inequality check.
	    /// </summary>
	    [BRIDATOAttributRubriqueBdd("LEXT_VALEUR_EXT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.No, true, false, 515, 100)]
	    private string private_sValeurExt = "";

	    public String sValeurExt
	    {
	        get
	        {
	            return private_sValeurExt;
	        }

	        set
	        {
	            if (String.IsNullOrEmpty(value))
	            {
	                value = "";
	            }

	            if (value != private_sValeurExt)
	            {
	                if (!String.IsNullOrEmpty(value))
	                {
	                    if (value.Length > 100)
	                    {
	                        value = value.Substring(0, 100);
	                    }
	                }

	                private_sValeurExt = value;
                    AjouteHistoriqueModification("private_sValeurExt");
	            }
	        }
	    }

	}
}
