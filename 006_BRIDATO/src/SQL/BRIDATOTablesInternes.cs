/*
 * Record classes for internal tables. Each mapped field is tied to a column by attribute, and each
 * record names its table class through getTypeBRIDATOTable.
 */
using System;
using System.Linq;

namespace BRIDATO.SQL
{
  [BRIDATOAttributTableBdd("LOG", false)]
  public class BRIDATOEnrLog : BRIDATOEnr
  {
    [BRIDATOAttributRubriqueBdd("LOG_ID", true)]
    public long idId;
    [BRIDATOAttributRubriqueBdd("REP_ID")]
    public long idRep;
    [BRIDATOAttributRubriqueBdd("LOG_TABLE")]
    public string sTable;
    [BRIDATOAttributRubriqueBdd("LOG_I_TYPEREQ")]
    public int iTypereq;
    [BRIDATOAttributRubriqueBdd("LOG_DATE")]
    public string sDate;
    [BRIDATOAttributRubriqueBdd("LOG_HEURE")]
    public string sHeure;
    [BRIDATOAttributRubriqueBdd("LOG_NOM_PRIMARY")]
    public string sNomPrimary;
    [BRIDATOAttributRubriqueBdd("LOG_MEMO_SQL")]
    public string sRequete;

    public override Type getTypeBRIDATOTable()
    {
      return typeof(BRIDATOTableLog);
    }
  }

  [BRIDATOAttributTableBdd("LOG_CLES", false)]
  class BRIDATOEnrLogCles : BRIDATOEnr
  {
    /// <summary>
    /// This key field is private, unlike the other mapped fields in these records.
    /// </summary>
    [BRIDATOAttributRubriqueBdd("LOGCLES_ID", true)]
    long idId;
    [BRIDATOAttributRubriqueBdd("LOG_ID")]
    public long idLog;
    [BRIDATOAttributRubriqueBdd("LOGCLES_PRIMARY_VAL")]
    public string sPrimaryVal;

    [BRIDATOAttributRubriqueBdd("COL_CODE")]
    public string sColCode;
    [BRIDATOAttributRubriqueBdd("ADR_ID")]
    public long idAdr;
    [BRIDATOAttributRubriqueBdd("EXO_CODE")]
    public string sExoCode;

    public override Type getTypeBRIDATOTable()
    {
      return typeof(BRIDATOTableLogCles);
    }
  }

  [BRIDATOAttributTableBdd("PARAM_REPLIQUE", false)]
  class BRIDATOEnrParamReplique : BRIDATOEnr
  {
    [BRIDATOAttributRubriqueBdd("PARAMREP_TABLE", true)]
    public string sTable;
    [BRIDATOAttributRubriqueBdd("PARAMREP_RUBRIQUE")]
    public string sRubriquesFiltre;
    [BRIDATOAttributRubriqueBdd("PARAMREP_RUBRIQUELIAISON")]
    public string sRubriquesLiée;
    [BRIDATOAttributRubriqueBdd("PARAMREP_TABLEMAITRE")]
    public string sTableMaitre;

    public override Type getTypeBRIDATOTable()
    {
      return typeof(BRIDATOTableParamReplique);
    }

    /// <summary>
    /// Each flag is a substring test on the filter column list, so "ADR_ID,EXO_CODE" sets bAdrId
    /// and bExoCode but not bColCode. A null sRubriquesFiltre makes these getters throw.
    /// </summary>
    public bool bAdrId { get { return this.sRubriquesFiltre.Contains("ADR_ID"); } }
    public bool bExoCode { get { return this.sRubriquesFiltre.Contains("EXO_CODE"); } }
    public bool bColCode { get { return this.sRubriquesFiltre.Contains("COL_CODE"); } }
  }

}
