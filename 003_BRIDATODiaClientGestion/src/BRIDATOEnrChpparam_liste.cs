/*
 * Holds one CHPPARAM_LISTE row: a numeric id, a rubric code, an entry code, an ordering integer
 * and a label. The class only carries and records values. Setters skip unchanged input, clean and
 * trim text to its attribute width, then call AjouteHistoriqueModification with the private field
 * name. getTypeBRIDATOTable returns BRIDATOTableChpparam_liste for the table side.
 */
using BRIDATO.SQL;
using System;
using System.Xml.Serialization;



namespace BRIDATO.DiaClient.Gestion
{



  [BRIDATOAttributTableBdd("CHPPARAM_LISTE", false)]
  public class BRIDATOEnrChpparam_liste : BRIDATOEnr
  {

    [BRIDATOAttributRubriqueBdd("CPLST_ID",true,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,2,0)]
    private long private_idId = 0;
    [BRIDATOAttributRubriqueBdd("CPLST_CODE_RUBRIQUE",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,2,100)]
    private string private_sCodeRubrique = "";
    /// <summary>
    /// This column and CPLST_I_ORDRE carry 12 in the sixth attribute argument where the other
    /// columns carry 2; the class itself treats them the same.
    /// </summary>
    [BRIDATOAttributRubriqueBdd("CPLST_CODE",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,12,10)]
    private string private_sCode = "";
    [BRIDATOAttributRubriqueBdd("CPLST_I_ORDRE",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,12,0)]
    private int private_iOrdre = 0;
    [BRIDATOAttributRubriqueBdd("CPLST_LIBELLE",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,2,100)]
    private string private_sLibelle = "";






    public BRIDATOEnrChpparam_liste():base()
    {
    }



    public override Type getTypeBRIDATOTable()
    {
      return typeof(BRIDATOTableChpparam_liste);
    }



    /// <summary>
    /// Prints the numeric id, not the code or label.
    /// </summary>
    public override string ToString()
    {
      return private_idId.ToString();
    }




    public long idId
    {
      get { return private_idId; }
      set
      {
        if(value!=private_idId)
        {
          private_idId=value;
          AjouteHistoriqueModification("private_idId");
        }
      }
    }


    /// <summary>
    /// Up to 100 characters; a null rubric code is stored as an empty string.
    /// </summary>
    public string sCodeRubrique
    {
      get { return private_sCodeRubrique; }
      set
      {
        if(value==null)
        {
          value="";
        }
        if(value!=private_sCodeRubrique)
        {
          if(value!=null && value.Length>100)
          {
            value=value.Substring(0,100);
          }
          private_sCodeRubrique=value;
          AjouteHistoriqueModification("private_sCodeRubrique");
        }
      }
    }


    /// <summary>
    /// Entry codes are cut at 10 characters, so "ABCDEFGHIJK" and "ABCDEFGHIJ" end up stored
    /// identically.
    /// </summary>
    public string sCode
    {
      get { return private_sCode; }
      set
      {
        if(value==null)
        {
          value="";
        }
        if(value!=private_sCode)
        {
          if(value!=null && value.Length>10)
          {
            value=value.Substring(0,10);
          }
          private_sCode=value;
          AjouteHistoriqueModification("private_sCode");
        }
      }
    }


    /// <summary>
    /// Ordering is a plain int; ties and negative values are accepted.
    /// </summary>
    public int iOrdre
    {
      get { return private_iOrdre; }
      set
      {
        if(value!=private_iOrdre)
        {
          private_iOrdre=value;
          AjouteHistoriqueModification("private_iOrdre");
        }
      }
    }


    /// <summary>
    /// The label shares the 100-character limit of the rubric code.
    /// </summary>
    public string sLibelle
    {
      get { return private_sLibelle; }
      set
      {
        if(value==null)
        {
          value="";
        }
        if(value!=private_sLibelle)
        {
          if(value!=null && value.Length>100)
          {
            value=value.Substring(0,100);
          }
          private_sLibelle=value;
          AjouteHistoriqueModification("private_sLibelle");
        }
      }
    }



  }



}
