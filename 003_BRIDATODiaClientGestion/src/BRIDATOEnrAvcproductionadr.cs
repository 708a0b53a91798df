/*
 * Holds one row of the AVCPRODUCTIONADR table as an entity whose private fields are mapped to
 * columns by attributes, with a public property wrapping each field. Every setter ignores an
 * unchanged value; otherwise it stores the value and passes the private field's name to
 * AjouteHistoriqueModification, so only real changes are reported. String setters turn null into
 * an empty string, cut code fields to their declared length, and reject non-empty dates that
 * BRIDATODate.DateValide refuses. Read-only properties choose between real and forced values
 * through bForce, turn the six-character period into a DateTime, and derive a validity flag.
 */
using BRIDATO.SQL;
using BRIDATO.Util;
using System;

namespace BRIDATO.DiaClient.Gestion
{
  [BRIDATOAttributTableBdd("AVCPRODUCTIONADR", false)]
  public class BRIDATOEnrAvcproductionadr : BRIDATOEnr
  {
    /// <summary>
    /// Unlike the properties below, these public fields carry no column attribute, and assigning
    /// them is not passed to AjouteHistoriqueModification.
    /// </summary>
    public BRIDATOEnrAdresse oAdresse;
    public BRIDATOEnrAvcproductionsuivilog[] tblSuiviLog;
    public int iEtatSuiviGlobal;

    /// <summary>
    /// This is the only column declared with true as its second attribute argument; ToString
    /// returns this value.
    /// </summary>
    [BRIDATOAttributRubriqueBdd("AVCPRODADR_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 400)]
    private Int64 private_idId;
    public Int64 idId
    {
      get { return private_idId; }
      // Assigning the same value records nothing; a different value is stored, and the private
      // field name, not the property name, is passed to AjouteHistoriqueModification.
      set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification("private_idId"); } }
    }
    [BRIDATOAttributRubriqueBdd("ADR_ID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 400)]
    private Int64 private_idAdr;
    public Int64 idAdr
    {
      get { return private_idAdr; }
      set { if (value != private_idAdr) { private_idAdr = value; AjouteHistoriqueModification("private_idAdr"); } }
    }
    /// <summary>
    /// Links this row to its parent record through AVCPRODUCTIONADR.AVCPROD_ID =
    /// AVCPRODUCTION.AVCPROD_ID, under the link name avcproductions.
    /// </summary>
    [BRIDATOAttributCleExterneBdd("avcproductions", "AVCPRODUCTIONADR.AVCPROD_ID", "AVCPRODUCTION.AVCPROD_ID")]
    private BRIDATOEnrAvcproduction private_oAvcproduction;
    public BRIDATOEnrAvcproduction oAvcproduction
    {
      get { return private_oAvcproduction; }
      set { if (value != private_oAvcproduction) { private_oAvcproduction = value; AjouteHistoriqueModification("private_oAvcproduction"); } }
    }
    [BRIDATOAttributRubriqueBdd("AVCPRODADR_AAAAMM", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 400, 6)]
    private string private_sAaaamm = "";
    public string sAaaamm
    {
      get { return private_sAaaamm; }
      // Null becomes an empty string before the comparison, so setting null over an empty value
      // records nothing. Longer input is cut to 6 characters (1234567 becomes 123456), but the
      // comparison runs before the cut, so an over-long value whose first six characters match is
      // still reported as a change.
      set { if (String.IsNullOrEmpty(value)) { value = ""; } if (value != private_sAaaamm) { if (!String.IsNullOrEmpty(value) && value.Length > 6) { value = value.Substring(0, 6); } private_sAaaamm = value; AjouteHistoriqueModification("private_sAaaamm"); } }
    }
    [BRIDATOAttributRubriqueBdd("AVCPRODADR_REGROUP", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 400, 10)]
    private string private_sRegroup = "";
    public string sRegroup
    {
      get { return private_sRegroup; }
      // Same pattern as sAaaamm with a 10-character limit, matching the length in the attribute.
      set { if (String.IsNullOrEmpty(value)) { value = ""; } if (value != private_sRegroup) { if (!String.IsNullOrEmpty(value) && value.Length > 10) { value = value.Substring(0, 10); } private_sRegroup = value; AjouteHistoriqueModification("private_sRegroup"); } }
    }
    [BRIDATOAttributRubriqueBdd("AVCPRODADR_M_REAL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 400)]
    private decimal private_rReal;
    public decimal rReal
    {
      get { return private_rReal; }
      set { if (value != private_rReal) { private_rReal = value; AjouteHistoriqueModification("private_rReal"); } }
    }
    [BRIDATOAttributRubriqueBdd("AVCPRODADR_M_REAL_FORCE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 400)]
    private decimal private_rRealForce;
    public decimal rRealForce
    {
      get { return private_rRealForce; }
      set { if (value != private_rRealForce) { private_rRealForce = value; AjouteHistoriqueModification("private_rRealForce"); } }
    }
    [BRIDATOAttributRubriqueBdd("AVCPRODADR_DATE_REAL_FORCE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 400, 8)]
    private string private_dDateRealForce = "";
    public string dDateRealForce
    {
      get { return private_dDateRealForce; }
      set
      {
        if (String.IsNullOrEmpty(value)) { value = ""; } if (value != private_dDateRealForce)
        {
          // A non-empty value that BRIDATODate.DateValide rejects throws before anything is
          // stored, so the field keeps its previous value; an empty or null value clears the date.
          if (!String.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value)) { throw new BRIDATOEnrExceptionDateInvalide("Date invalide (Date de réalisation forcé) "); } private_dDateRealForce = value; AjouteHistoriqueModification("private_dDateRealForce");
        }
      }
    }
    [BRIDATOAttributRubriqueBdd("AVCPRODADR_DATE_REAL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 400, 8)]
    private string private_dDateReal = "";
    public string dDateReal
    {
      get { return private_dDateReal; }
      set
      {
        if (String.IsNullOrEmpty(value)) { value = ""; } if (value != private_dDateReal)
        {
          // Same check as dDateRealForce; only the exception message differs.
          if (!String.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value)) { throw new BRIDATOEnrExceptionDateInvalide("Date invalide (Date de réalisation) "); } private_dDateReal = value; AjouteHistoriqueModification("private_dDateReal");
        }
      }
    }
    [BRIDATOAttributRubriqueBdd("AVCPRODADR_DATE_PREV", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 400, 8)]
    private string private_dDatePrev = "";
    public string dDatePrev
    {
      get { return private_dDatePrev; }
      // Same check as the other date setters, written on one line.
      set { if (String.IsNullOrEmpty(value)) { value = ""; } if (value != private_dDatePrev) { if (!String.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value)) { throw new BRIDATOEnrExceptionDateInvalide("Date invalide (Date prévue de la réalisation) "); } private_dDatePrev = value; AjouteHistoriqueModification("private_dDatePrev"); } }
    }
    [BRIDATOAttributRubriqueBdd("COL_CODE_VALID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 400, 10)]
    private string private_sColCodeValid = "";
    public string sColCodeValid
    {
      get { return private_sColCodeValid; }
      // Validation code, cut to 10 characters; bvalide reads it together with dDateValid.
      set { if (String.IsNullOrEmpty(value)) { value = ""; } if (value != private_sColCodeValid) { if (!String.IsNullOrEmpty(value) && value.Length > 10) { value = value.Substring(0, 10); } private_sColCodeValid = value; AjouteHistoriqueModification("private_sColCodeValid"); } }
    }
    [BRIDATOAttributRubriqueBdd("AVCPRODADR_DATE_VALID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 400, 8)]
    private string private_dDateValid = "";
    public string dDateValid
    {
      get { return private_dDateValid; }
      set
      {
        if (String.IsNullOrEmpty(value)) { value = ""; } if (value != private_dDateValid)
        {
          if (!String.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value)) { throw new BRIDATOEnrExceptionDateInvalide("Date invalide (Date de pointage) "); } private_dDateValid = value; AjouteHistoriqueModification("private_dDateValid");
        }
      }
    }
    [BRIDATOAttributRubriqueBdd("AVCPRODADR_DATE_SYNCHRO", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 400, 8)]
    private string private_dDateSynchro = "";
    public string dDateSynchro
    {
      get { return private_dDateSynchro; }
      set
      {
        if (String.IsNullOrEmpty(value)) { value = ""; } if (value != private_dDateSynchro)
        {
          if (!String.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value)) { throw new BRIDATOEnrExceptionDateInvalide("Date invalide (Date de dernière mise a jour de l'info) "); } private_dDateSynchro = value; AjouteHistoriqueModification("private_dDateSynchro");
        }
      }
    }
    [BRIDATOAttributRubriqueBdd("AVCPRODADR_REGROUP2", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 400, 10)]
    private string private_sRegroup2 = "";
    public string sRegroup2
    {
      get { return private_sRegroup2; }
      // Same 10-character truncation as sRegroup.
      set { if (String.IsNullOrEmpty(value)) { value = ""; } if (value != private_sRegroup2) { if (!String.IsNullOrEmpty(value) && value.Length > 10) { value = value.Substring(0, 10); } private_sRegroup2 = value; AjouteHistoriqueModification("private_sRegroup2"); } }
    }
    [BRIDATOAttributRubriqueBdd("COL_CODE_SYNCHRO", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 400, 10)]
    private string private_sColCodeSynchro = "";
    public string sColCodeSynchro
    {
      get { return private_sColCodeSynchro; }
      // Same 10-character truncation as sColCodeValid.
      set { if (String.IsNullOrEmpty(value)) { value = ""; } if (value != private_sColCodeSynchro) { if (!String.IsNullOrEmpty(value) && value.Length > 10) { value = value.Substring(0, 10); } private_sColCodeSynchro = value; AjouteHistoriqueModification("private_sColCodeSynchro"); } }
    }
    [BRIDATOAttributRubriqueBdd("AVCPRODADR_B_FORCE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 400)]
    private bool private_bForce;
    public bool bForce
    {
      get { return private_bForce; }
      set { if (value != private_bForce) { private_bForce = value; AjouteHistoriqueModification("private_bForce"); } }
    }
    [BRIDATOAttributRubriqueBdd("BROU_ID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 472)]
    private Int64 private_idBrou;
    public Int64 idBrou
    {
      get { return private_idBrou; }
      set { if (value != private_idBrou) { private_idBrou = value; AjouteHistoriqueModification("private_idBrou"); } }
    }
    [BRIDATOAttributRubriqueBdd("AVCPRODADR_I_ETAT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 472)]
    private int private_iEtat;
    public int iEtat
    {
      get { return private_iEtat; }
      set { if (value != private_iEtat) { private_iEtat = value; AjouteHistoriqueModification("private_iEtat"); } }
    }
    [BRIDATOAttributRubriqueBdd("LBROU_ID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 472)]
    private Int64 private_idLbrou;
    public Int64 idLbrou
    {
      get { return private_idLbrou; }
      set { if (value != private_idLbrou) { private_idLbrou = value; AjouteHistoriqueModification("private_idLbrou"); } }
    }

    /// <summary>
    /// retour la valeur forcé si existe sinon la valeur courante
    /// </summary>
    public decimal rValeur
    {
      get
      {
        // The choice depends on bForce alone: with bForce true and rRealForce at 0, the result is
        // 0 even when rReal holds a value.
        if (bForce)
          return rRealForce;
        else
          return rReal;
      }
    }
    /// <summary>
    /// retourner la date de réalisattion forcé si existe sinon la date de realisation courante
    /// </summary>
    public string dAvancement
    {
      get
      {
        // As in rValeur, bForce alone decides, so a forced flag with an empty dDateRealForce
        // returns an empty string rather than falling back to dDateReal.
        if (bForce)
          return dDateRealForce;
        else
          return dDateReal;
      }
    }

    /// <summary>
    /// Turns the period code into a DateTime: YYYY00 is read as YYYY0115, YYYYMM as YYYYMM01, and
    /// an empty code gives the current time.
    /// </summary>
    public DateTime dAaaammDate
    {
      get
      {
        if (string.IsNullOrEmpty(sAaaamm))
        {
          // An empty period yields DateTime.Now, so two reads can return different values.
          return DateTime.Now;
        }
        // Substring(4, 2) needs at least six characters, so a non-empty sAaaamm shorter than that
        // throws ArgumentOutOfRangeException here.
        if (sAaaamm.Substring(4, 2) == "00")
        {
          return BRIDATODate.DateChaineVersDateTime(sAaaamm.Substring(0, 4) + "0115");
        }
        else
        {
          return BRIDATODate.DateChaineVersDateTime(sAaaamm + "01");

        }
      }
    }
    /// <summary>
    /// True as soon as either the validation code or the validation date is filled; false only when
    /// both are empty.
    /// </summary>
    public bool bvalide
    {
      get
      {
        if (string.IsNullOrEmpty(sColCodeValid) && string.IsNullOrEmpty(dDateValid))
        {
          return false;
        }
        return true;
      }
    }
    public BRIDATOEnrAvcproductionadr()
      : base()
    {
    }
    /// <summary>
    /// Tells the base class which table type handles this record.
    /// </summary>
    public override Type getTypeBRIDATOTable()
    {
      return typeof(BRIDATOTableAvcproductionadr);
    }


    /// <summary>
    /// Shows only the identifier, so an idId of 42 prints as 42.
    /// </summary>
    public override string ToString()
    {
      return private_idId.ToString();
    }
  }
}
