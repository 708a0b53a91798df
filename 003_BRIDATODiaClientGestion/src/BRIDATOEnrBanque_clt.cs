/*
 * Maps one BANQUE_CLT row: its key, an ADR_ID column and seven text columns for the label,
 * domiciliation, three address lines, postcode and town. Every setter ignores a value equal to the
 * stored one and turns null text into an empty string. It cuts text to the width given in the
 * field's attribute, stores the result and then calls AjouteHistoriqueModification with the
 * private field's name. getTypeBRIDATOTable returns BRIDATOTableBanque_clt, the table type paired
 * with this record.
 */
using BRIDATO.SQL;
using System;
using System.Xml.Serialization;



namespace BRIDATO.DiaClient.Gestion
{



  [BRIDATOAttributTableBdd("BANQUE_CLT", false)]
  public class BRIDATOEnrBanque_clt : BRIDATOEnr
  {

    /// <summary>
    /// ToString prints this id, so the text form of a record is just its number, for example "42".
    /// </summary>
    [BRIDATOAttributRubriqueBdd("BQ_CLT_ID",true,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,350,0)]
    private long private_id = 0;
    /// <summary>
    /// Held as a plain long, not as a linked record object, so nothing here loads or checks the
    /// address row it names; its property, idAdr, sits at the end of the class.
    /// </summary>
    [BRIDATOAttributRubriqueBdd("ADR_ID",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,350,0)]
    private long private_idAdr = 0;
    [BRIDATOAttributRubriqueBdd("BQ_CLT_LIBELLE",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,350,50)]
    private string private_sLibelle = "";
    [BRIDATOAttributRubriqueBdd("BQ_CLT_DOMICILIATION",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,350,50)]
    private string private_sDomiciliation = "";
    [BRIDATOAttributRubriqueBdd("BQ_CLT_ADR1",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,350,50)]
    private string private_sAdr1 = "";
    [BRIDATOAttributRubriqueBdd("BQ_CLT_ADR2",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,350,50)]
    private string private_sAdr2 = "";
    [BRIDATOAttributRubriqueBdd("BQ_CLT_ADR3",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,350,50)]
    private string private_sAdr3 = "";
    /// <summary>
    /// Five characters wide, the narrowest text here; the sCp setter trims to the same width.
    /// </summary>
    [BRIDATOAttributRubriqueBdd("BQ_CLT_CP",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,350,5)]
    private string private_sCp = "";
    [BRIDATOAttributRubriqueBdd("BQ_CLT_VILLE",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,350,50)]
    private string private_sVille = "";






    public BRIDATOEnrBanque_clt():base()
    {
    }



    public override Type getTypeBRIDATOTable()
    {
      return typeof(BRIDATOTableBanque_clt);
    }



    public override string ToString()
    {
      return private_id.ToString();
    }




    /// <summary>
    /// Changing the id is treated like any other column change and is recorded through
    /// AjouteHistoriqueModification.
    /// </summary>
    public long id
    {
      get { return private_id; }
      set
      {
        if(value!=private_id)
        {
          private_id=value;
          AjouteHistoriqueModification("private_id");
        }
      }
    }


    /// <summary>
    /// The label, domiciliation, address lines and town all share the 50-character cut: a
    /// 60-character value keeps its first 50.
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
          if(value!=null && value.Length>50)
          {
            value=value.Substring(0,50);
          }
          private_sLibelle=value;
          AjouteHistoriqueModification("private_sLibelle");
        }
      }
    }


    public string sDomiciliation
    {
      get { return private_sDomiciliation; }
      set
      {
        if(value==null)
        {
          value="";
        }
        if(value!=private_sDomiciliation)
        {
          if(value!=null && value.Length>50)
          {
            value=value.Substring(0,50);
          }
          private_sDomiciliation=value;
          AjouteHistoriqueModification("private_sDomiciliation");
        }
      }
    }


    /// <summary>
    /// Each of the three address lines has its own column and setter and is trimmed on its own, so
    /// text never carries over from one line to the next.
    /// </summary>
    public string sAdr1
    {
      get { return private_sAdr1; }
      set
      {
        if(value==null)
        {
          value="";
        }
        if(value!=private_sAdr1)
        {
          if(value!=null && value.Length>50)
          {
            value=value.Substring(0,50);
          }
          private_sAdr1=value;
          AjouteHistoriqueModification("private_sAdr1");
        }
      }
    }


    public string sAdr2
    {
      get { return private_sAdr2; }
      set
      {
        if(value==null)
        {
          value="";
        }
        if(value!=private_sAdr2)
        {
          if(value!=null && value.Length>50)
          {
            value=value.Substring(0,50);
          }
          private_sAdr2=value;
          AjouteHistoriqueModification("private_sAdr2");
        }
      }
    }


    public string sAdr3
    {
      get { return private_sAdr3; }
      set
      {
        if(value==null)
        {
          value="";
        }
        if(value!=private_sAdr3)
        {
          if(value!=null && value.Length>50)
          {
            value=value.Substring(0,50);
          }
          private_sAdr3=value;
          AjouteHistoriqueModification("private_sAdr3");
        }
      }
    }


    /// <summary>
    /// "750011" is stored as "75001"; the cut counts characters, not digits, and the content is not
    /// validated.
    /// </summary>
    public string sCp
    {
      get { return private_sCp; }
      set
      {
        if(value==null)
        {
          value="";
        }
        if(value!=private_sCp)
        {
          if(value!=null && value.Length>5)
          {
            value=value.Substring(0,5);
          }
          private_sCp=value;
          AjouteHistoriqueModification("private_sCp");
        }
      }
    }


    public string sVille
    {
      get { return private_sVille; }
      set
      {
        if(value==null)
        {
          value="";
        }
        if(value!=private_sVille)
        {
          if(value!=null && value.Length>50)
          {
            value=value.Substring(0,50);
          }
          private_sVille=value;
          AjouteHistoriqueModification("private_sVille");
        }
      }
    }


    /// <summary>
    /// Assigning zero, the initial value, has no effect; any other value is stored and recorded.
    /// </summary>
    public long idAdr
    {
      get { return private_idAdr; }
      set
      {
        if(value!=private_idAdr)
        {
          private_idAdr=value;
          AjouteHistoriqueModification("private_idAdr");
        }
      }
    }



  }



}
