/*
 * Holds one LCHARGE record: an id, a link to a BRIDATOEnrEcharge object, two decimal quantities,
 * three double durations, two column codes, three yyyyMMdd dates and a comment. Each setter stores
 * its value and calls AjouteHistoriqueModification with the private field's name only when the new
 * value differs from the stored one. String setters first turn null into "". Date setters throw
 * BRIDATOEnrExceptionDateInvalide on a bad format, and the other strings are cut to the length
 * given as their attribute's last argument (10 or 65536). getTypeBRIDATOTable pairs the class with
 * BRIDATOTableLcharge, whose echarges property uses the same "echarges" name as the link's
 * attribute.
 */
using System;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion
{
	[BRIDATOAttributTableBdd("LCHARGE", false)]
	public class BRIDATOEnrLcharge : BRIDATOEnr
	{
	    public BRIDATOEnrLcharge() : base() { }

	    public override Type getTypeBRIDATOTable()
	    {
	        return typeof(BRIDATOTableLcharge);
	    }

	    /// <summary>
	    /// ToString gives only the numeric id, e.g. "0" for a new record whose id was never set.
	    /// </summary>
	    public override String ToString()
        {
            return private_idId.ToString();
        }

	    [BRIDATOAttributRubriqueBdd("LCHARGE_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.No, true, false, 6, 0)]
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
	    /// The first attribute argument, "echarges", is the same name BRIDATOTableLcharge passes to
	    /// getArrayTableLie, and the column pair joins LCHARGE.ECHARGE_ID to ECHARGE.ECHARGE_ID.
	    /// The field holds the linked object itself rather than its id, and it starts as null.
	    /// </summary>
	    [BRIDATOAttributCleExterneBdd("echarges", "LCHARGE.ECHARGE_ID", "ECHARGE.ECHARGE_ID", 0, 6)]
	    private BRIDATOEnrEcharge private_oEcharge = null;

	    public BRIDATOEnrEcharge oEcharge
	    {
	        get
	        {
	            return private_oEcharge;
	        }

	        set
	        {
	            // Null is accepted and clears the link. The comparison uses whatever != means for
	            // BRIDATOEnrEcharge, and only a value it finds different reaches
	            // AjouteHistoriqueModification.
	            if (value != private_oEcharge)
                {
                    private_oEcharge = value;
                    AjouteHistoriqueModification("private_oEcharge");
                }
            }
        } 


	    /// <summary>
	    /// LCHARGE_M_QTE is held as a decimal, so the change check compares exact decimal values;
	    /// the duration columns below use double instead.
	    /// </summary>
	    [BRIDATOAttributRubriqueBdd("LCHARGE_M_QTE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.No, true, false, 6, 0)]
	    private decimal private_rQte = 0;

	    public decimal rQte
	    {
	        get
	        {
	            return private_rQte;
	        }

	        set
	        {
	            if (value != private_rQte)
	            {
	                private_rQte = value;
                    AjouteHistoriqueModification("private_rQte");
	            }
	        }
	    }

	    /// <summary>
	    /// LCHARGE_M_QTE_REAL follows the same decimal rule as rQte. The two are independent, and
	    /// no setter keeps them in step.
	    /// </summary>
	    [BRIDATOAttributRubriqueBdd("LCHARGE_M_QTE_REAL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.No, true, false, 6, 0)]
	    private decimal private_rQteReal = 0;

	    public decimal rQteReal
	    {
	        get
	        {
	            return private_rQteReal;
	        }

	        set
	        {
	            if (value != private_rQteReal)
	            {
	                private_rQteReal = value;
                    AjouteHistoriqueModification("private_rQteReal");
	            }
	        }
	    }

	    /// <summary>
	    /// COL_CODE keeps at most 10 characters. The cut happens after the inequality check, on the
	    /// value about to be stored.
	    /// </summary>
	    [BRIDATOAttributRubriqueBdd("COL_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.No, true, false, 6, 10)]
	    private string private_sColCode = "";

	    public String sColCode
	    {
	        get
	        {
	            return private_sColCode;
	        }

	        set
	        {
	            if (String.IsNullOrEmpty(value))
	            {
	                value = "";
	            }

	            if (value != private_sColCode)
	            {
	                if (!String.IsNullOrEmpty(value))
	                {
	                    if (value.Length > 10)
	                    {
	                        value = value.Substring(0, 10);
	                    }
	                }

	                private_sColCode = value;
                    AjouteHistoriqueModification("private_sColCode");
	            }
	        }
	    }

	    /// <summary>
	    /// The property r carries LCHARGE_DUREE as a double. Because NaN never equals itself,
	    /// assigning NaN passes the change check on every call.
	    /// </summary>
	    [BRIDATOAttributRubriqueBdd("LCHARGE_DUREE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.No, true, false, 6, 0)]
	    private double private_r = 0;

	    public double r
	    {
	        get
	        {
	            return private_r;
	        }

	        set
	        {
	            if (value != private_r)
	            {
	                private_r = value;
                    AjouteHistoriqueModification("private_r");
	            }
	        }
	    }

	    [BRIDATOAttributRubriqueBdd("LCHARGE_DATE_DEB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.No, true, false, 6, 8)]
	    private string private_dDateDeb = "";

	    public String dDateDeb
	    {
	        get
	        {
	            return private_dDateDeb;
	        }

	        set
	        {
	            if (String.IsNullOrEmpty(value))
	            {
	                value = "";
	            }

	            if (value != private_dDateDeb)
	            {
	                // An empty start date is accepted; a non-empty one must be in yyyyMMdd
	                // format, or the setter throws and keeps the old value.
	                if (!String.IsNullOrEmpty(value))
	                {
	                    if (!BRIDATODate.DateValide(value, BRIDATODate.Format.yyyyMMdd))
	                    {
	                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide (Plage de début de la charge) " );
	                    }
	                }

	                private_dDateDeb = value;
                    AjouteHistoriqueModification("private_dDateDeb");
	            }
	        }
	    }

	    /// <summary>
	    /// LCHARGE_DATE_FIN has no rule tying it to the start date. An end date earlier than
	    /// dDateDeb is stored, because each setter checks only its own format.
	    /// </summary>
	    [BRIDATOAttributRubriqueBdd("LCHARGE_DATE_FIN", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.No, true, false, 6, 8)]
	    private string private_dDateFin = "";

	    public String dDateFin
	    {
	        get
	        {
	            return private_dDateFin;
	        }

	        set
	        {
	            if (String.IsNullOrEmpty(value))
	            {
	                value = "";
	            }

	            if (value != private_dDateFin)
	            {
	                if (!String.IsNullOrEmpty(value))
	                {
	                    if (!BRIDATODate.DateValide(value, BRIDATODate.Format.yyyyMMdd))
	                    {
	                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide (Plage de fin de la charge) " );
	                    }
	                }

	                private_dDateFin = value;
                    AjouteHistoriqueModification("private_dDateFin");
	            }
	        }
	    }

	    /// <summary>
	    /// rPlanifiee maps LCHARGE_DUREE_PLANIFIEE. Like r and rReal, it is a double with the same
	    /// plain inequality check and no rounding.
	    /// </summary>
	    [BRIDATOAttributRubriqueBdd("LCHARGE_DUREE_PLANIFIEE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.No, true, false, 6, 0)]
	    private double private_rPlanifiee = 0;

	    public double rPlanifiee
	    {
	        get
	        {
	            return private_rPlanifiee;
	        }

	        set
	        {
	            if (value != private_rPlanifiee)
	            {
	                private_rPlanifiee = value;
                    AjouteHistoriqueModification("private_rPlanifiee");
	            }
	        }
	    }

	    /// <summary>
	    /// LCHARGE_DATE_TERMINEE is validated on its own, like the two range dates: an empty value
	    /// clears it, and a value not in yyyyMMdd throws and leaves the field as it was.
	    /// </summary>
	    [BRIDATOAttributRubriqueBdd("LCHARGE_DATE_TERMINEE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.No, true, false, 6, 8)]
	    private string private_dDateTerminee = "";

	    public String dDateTerminee
	    {
	        get
	        {
	            return private_dDateTerminee;
	        }

	        set
	        {
	            if (String.IsNullOrEmpty(value))
	            {
	                value = "";
	            }

	            if (value != private_dDateTerminee)
	            {
	                if (!String.IsNullOrEmpty(value))
	                {
	                    if (!BRIDATODate.DateValide(value, BRIDATODate.Format.yyyyMMdd))
	                    {
	                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide (Date de fin de la charge) " );
	                    }
	                }

	                private_dDateTerminee = value;
                    AjouteHistoriqueModification("private_dDateTerminee");
	            }
	        }
	    }

	    /// <summary>
	    /// Comments are cut to 65536 characters, the same number as the attribute's last argument,
	    /// just as the 10-character codes match theirs.
	    /// </summary>
	    [BRIDATOAttributRubriqueBdd("LCHARGE_COMMENTAIRE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.No, true, false, 350, 65536)]
	    private string private_sCommentaire = "";

	    public String sCommentaire
	    {
	        get
	        {
	            return private_sCommentaire;
	        }

	        set
	        {
	            if (String.IsNullOrEmpty(value))
	            {
	                value = "";
	            }

	            if (value != private_sCommentaire)
	            {
	                if (!String.IsNullOrEmpty(value))
	                {
	                    if (value.Length > 65536)
	                    {
	                        value = value.Substring(0, 65536);
	                    }
	                }

	                private_sCommentaire = value;
                    AjouteHistoriqueModification("private_sCommentaire");
	            }
	        }
	    }

	    /// <summary>
	    /// rReal maps LCHARGE_DUREE_REAL. Like r, it is a double with no range check, so negative
	    /// values are stored.
	    /// </summary>
	    [BRIDATOAttributRubriqueBdd("LCHARGE_DUREE_REAL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.No, true, false, 6, 0)]
	    private double private_rReal = 0;

	    public double rReal
	    {
	        get
	        {
	            return private_rReal;
	        }

	        set
	        {
	            if (value != private_rReal)
	            {
	                private_rReal = value;
                    AjouteHistoriqueModification("private_rReal");
	            }
	        }
	    }

	    /// <summary>
	    /// COL_CODE_REAL is cut to 10 characters like sColCode, and the two codes are set
	    /// separately.
	    /// </summary>
	    [BRIDATOAttributRubriqueBdd("COL_CODE_REAL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.No, true, false, 6, 10)]
	    private string private_sColCodeReal = "";

	    public String sColCodeReal
	    {
	        get
	        {
	            return private_sColCodeReal;
	        }

	        set
	        {
	            if (String.IsNullOrEmpty(value))
	            {
	                value = "";
	            }

	            if (value != private_sColCodeReal)
	            {
	                if (!String.IsNullOrEmpty(value))
	                {
	                    if (value.Length > 10)
	                    {
	                        value = value.Substring(0, 10);
	                    }
	                }

	                private_sColCodeReal = value;
                    AjouteHistoriqueModification("private_sColCodeReal");
	            }
	        }
	    }

	}
}
