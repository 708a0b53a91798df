/*
 * Describes one AVCPRODUCTIONSUIVILOG row, an entry tied to a BRIDATOEnrAvcproductionsuivi through
 * a foreign-key attribute on AVCPRODSUIVI_ID. The row carries two integer codes, a date-time text
 * and a long info text. Each setter compares the value and trims text to the width in its column
 * attribute. It then stores the value and calls AjouteHistoriqueModification with the private
 * field name, so only real changes are reported.
 */
using BRIDATO.SQL;
using System;
using System.Xml.Serialization;



namespace BRIDATO.DiaClient.Gestion
{



  [BRIDATOAttributTableBdd("AVCPRODUCTIONSUIVILOG", false)]
  public class BRIDATOEnrAvcproductionsuivilog : BRIDATOEnr
  {

    [BRIDATOAttributRubriqueBdd("AVCPRODSUIVILOG_ID",true,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,477,0)]
    private long private_idId = 0;
    [BRIDATOAttributCleExterneBdd("avcproductionsuivis","AVCPRODUCTIONSUIVILOG.AVCPRODSUIVI_ID","AVCPRODUCTIONSUIVI.AVCPRODSUIVI_ID",1,477)]
    private BRIDATOEnrAvcproductionsuivi private_oAvcproductionsuivi = null;
    [BRIDATOAttributRubriqueBdd("AVCPRODSUIVILOG_TYPE_SUIVI",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,477,0)]
    private int private_iTypeSuivi = 0;
    [BRIDATOAttributRubriqueBdd("AVCPRODSUIVILOG_ETAT_SUIVI",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,477,0)]
    private int private_iEtatSuivi = 0;
    /// <summary>
    /// The only field here declared with ACDSQLConst.DATEHEURE instead of NULL, yet the value is
    /// kept as a string and this class does not check its format.
    /// </summary>
    [BRIDATOAttributRubriqueBdd("AVCPRODSUIVILOG_DATE_HEURE_SUIVI",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.DATEHEURE,true,false,477,100)]
    private string private_sDateHeureSuivi = "";
    [BRIDATOAttributRubriqueBdd("AVCPRODSUIVILOG_INFO",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,477,65536)]
    private string private_sInfo = "";






    public BRIDATOEnrAvcproductionsuivilog():base()
    {
    }



    public override Type getTypeBRIDATOTable()
    {
      return typeof(BRIDATOTableAvcproductionsuivilog);
    }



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
    /// The log's parent entry is kept as an object; storing null is recorded as a change when a
    /// parent was set.
    /// </summary>
    public BRIDATOEnrAvcproductionsuivi oAvcproductionsuivi
    {
      get { return private_oAvcproductionsuivi; }
      set
      {
        if(value!=private_oAvcproductionsuivi)
        {
          private_oAvcproductionsuivi=value;
          AjouteHistoriqueModification("private_oAvcproductionsuivi");
        }
      }
    }


    /// <summary>
    /// Any int is accepted; no range of type codes is enforced here.
    /// </summary>
    public int iTypeSuivi
    {
      get { return private_iTypeSuivi; }
      set
      {
        if(value!=private_iTypeSuivi)
        {
          private_iTypeSuivi=value;
          AjouteHistoriqueModification("private_iTypeSuivi");
        }
      }
    }


    public int iEtatSuivi
    {
      get { return private_iEtatSuivi; }
      set
      {
        if(value!=private_iEtatSuivi)
        {
          private_iEtatSuivi=value;
          AjouteHistoriqueModification("private_iEtatSuivi");
        }
      }
    }


    /// <summary>
    /// Only length is limited: a string over 100 characters keeps its first 100, and null becomes
    /// empty.
    /// </summary>
    public string sDateHeureSuivi
    {
      get { return private_sDateHeureSuivi; }
      set
      {
        if(value==null)
        {
          value="";
        }
        if(value!=private_sDateHeureSuivi)
        {
          if(value!=null && value.Length>100)
          {
            value=value.Substring(0,100);
          }
          private_sDateHeureSuivi=value;
          AjouteHistoriqueModification("private_sDateHeureSuivi");
        }
      }
    }


    /// <summary>
    /// The 65536 cut matches the field's attribute; a 70000-character text is stored as its first
    /// 65536 characters, while shorter text, including the empty string, is stored whole.
    /// </summary>
    public string sInfo
    {
      get { return private_sInfo; }
      set
      {
        if(value==null)
        {
          value="";
        }
        if(value!=private_sInfo)
        {
          if(value!=null && value.Length>65536)
          {
            value=value.Substring(0,65536);
          }
          private_sInfo=value;
          AjouteHistoriqueModification("private_sInfo");
        }
      }
    }



  }



}
